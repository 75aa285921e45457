/*
 * Runs bulk read, upload and reset jobs for DALI control gear and input devices on one gateway,
 * working from the per-channel cache held in each DALIChannelControl. Each public static method
 * unpacks a ProcessingMessage, takes the gateway from Parameter1 and an optional channel from
 * Parameter2, and repeats the same work either over every entry of device.Channels or over the one
 * given channel. Read jobs hand each cached gear or input object to the gateway's DALIQuicks
 * loaders or to DALIQuickAccess, while upload jobs push cached values out through the channel's
 * CtrlGear or CtrlInput. Progress text comes from suplTexts, and cancellation is shared through
 * device.DALIQuicks.CancelReading, pm.isCancel() and pm.Cancel.Value, which is passed by reference
 * so callees can set it partway through a job.
 */
using System;
using System.Collections.Generic;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.gateways {
  /// <summary>
  /// Bulk jobs run against one gateway. Each entry point takes a ProcessingMessage: Parameter1 is
  /// the MivanorGateway and Parameter2 is a DALIChannelControl. When Parameter2 is null, the job
  /// runs on every channel in device.Channels. Otherwise it runs only on that channel.
  /// </summary>
  public class ChannelMultiAccess {
    /// <summary>
    /// Progress templates keyed msgK1 to msgK17. The jobs here replace %1% with a channel letter
    /// plus a cache index, while msgK15 to msgK17 also carry %2% and %3% and are handed whole to
    /// the DALIQuickAccess and DALIQuicks loaders together with pm. Lookups use the indexer, so
    /// removing or renaming a key makes the matching job throw KeyNotFoundException. The dictionary
    /// is public, static and mutable, so any change is seen by every later job.
    /// </summary>
    public static Dictionary<string, string> suplTexts = new Dictionary<string, string>() {
      { "msgK1", "Read luminaire attributes: #%1%" },
      { "msgK2", "Read luminaire memory banks: #%1%" },
      { "msgK3", "Upload luminaire fadings: #%1%" },
      { "msgK4", "Upload luminaire range limits: #%1%" },
      { "msgK5", "Upload luminaire groups: #%1%" },
      { "msgK6", "Upload luminaire scenes: #%1%" },
      { "msgK7", "Upload all luminaire attributes: #%1%" },
      { "msgK8", "Read input devices attributes: #%1%" },
      { "msgK9", "Read input instance/unit attributes: #%1%" },
      { "msgK10", "Read input devices' memory banks: #%1%" },
      { "msgK11", "Upload input devices attributes: #%1%" },
      { "msgK12", "Upload input instance/unit's attributes: #%1%" },
      { "msgK13", "Read luminaire status: #%1%" },
      { "msgK14", "Read intput device status: #%1%" },
      { "msgK15", "Luminaire #%1%, Load Banks: #%2%/%3%" },
      { "msgK16", "Read Input Device #%1%, Instance: #%2%/%3%" },
      { "msgK17", "Input Device #%1%, Load Banks: #%2%/%3%" }
    };

    // Gear Control
    // ------------

    public static void GearLoadAllStatus(ProcessingMessage pm) {
      // A missing gateway ends the job silently with no message. Both casts below are direct
      // casts, so a Parameter1 that is not a MivanorGateway, or a non-null Parameter2 that is not
      // a DALIChannelControl, throws InvalidCastException instead of being skipped.
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      // CancelReading lives on the gateway's DALIQuicks object and outlives any single job, so it
      // is cleared first; otherwise a cancel left over from an earlier job would stop this one
      // before its first channel.
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          // Cancellation is checked once per channel, before any work on it starts; a channel
          // whose read has already begun runs to the end of that call.
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // this doesn't call a processor, so I am doing this manually
          DALIQuickAccess.loadAllDALI102Status(ichannel, pm, CommonAttributes.DALI_ListIncludeUnaddress, suplTexts["msgK13"]);
        }
      } else {
        // this doesn't call a processor, so I am doing this manually
        DALIQuickAccess.loadAllDALI102Status(channel, pm, CommonAttributes.DALI_ListIncludeUnaddress, suplTexts["msgK13"]);
      }
    }

    /// <summary>
    /// Reads the main attribute set of every cached gear through loadDALI102MostData, channel by
    /// channel, optionally starting with the unaddressed entry. The progress text is updated before
    /// each addressed gear, and pm.Cancel.Value is checked before each one, so a cancel raised
    /// inside a load stops the loop at the next gear.
    /// </summary>
    public static void GearLoadAllAttributes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // With DALI_ListIncludeUnaddress set, the cache's GearUnaddr entry is read first. It
          // sets no progress message of its own, so the text from the previous channel's last gear
          // stays visible while it loads.
          if (CommonAttributes.DALI_ListIncludeUnaddress) {
            device.DALIQuicks.loadDALI102MostData(ichannel, ichannel.Cache.GearUnaddr, ref pm.Cancel.Value);
          }
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            if (pm.Cancel.Value) {
              break;
            }
            // The label is the channel letter followed by the position in Cache.Gears, not the
            // gear's short address. For example, ChannelID 1 and i = 5 give 'A' + 1 = 'B', so the
            // text becomes "Read luminaire attributes: #B5".
            pm.setMessage(suplTexts["msgK1"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            device.DALIQuicks.loadDALI102MostData(ichannel, ichannel.Cache.Gears[i], ref pm.Cancel.Value);
          }
        }
      } else {
        if (CommonAttributes.DALI_ListIncludeUnaddress) {
          device.DALIQuicks.loadDALI102MostData(channel, channel.Cache.GearUnaddr, ref pm.Cancel.Value);
        }
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          if (pm.Cancel.Value) {
            break;
          }
          pm.setMessage(suplTexts["msgK1"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          device.DALIQuicks.loadDALI102MostData(channel, channel.Cache.Gears[i], ref pm.Cancel.Value);
        }
      }
    }

    /// <summary>
    /// Like GearLoadAllAttributes, but each gear whose loadDALI102MostData call returns true also
    /// has its memory banks read by DALIQuickAccess.loadAllDALI102Banks. DALI_102LoadAllBanks is
    /// passed through to choose the bank range. msgK15 is handed on as the per-bank progress
    /// template, and pm.Cancel.Value is shared by reference with both calls.
    /// </summary>
    public static void GearLoadAllAttributeMemory(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // The && short-circuits: when DALI_ListIncludeUnaddress is false, the unaddressed entry
          // is not read at all. When the attribute read returns false, its banks are skipped, so
          // bank reading always follows a successful attribute read of the same entry.
          if (CommonAttributes.DALI_ListIncludeUnaddress && device.DALIQuicks.loadDALI102MostData(ichannel, ichannel.Cache.GearUnaddr, ref pm.Cancel.Value)) {
            DALIQuickAccess.loadAllDALI102Banks(ichannel, ichannel.Cache.GearUnaddr, CommonAttributes.DALI_102LoadAllBanks, pm, ref pm.Cancel.Value, suplTexts["msgK15"]);
          }
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            if (pm.Cancel.Value) {
              break;
            }
            pm.setMessage(suplTexts["msgK2"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            if (device.DALIQuicks.loadDALI102MostData(ichannel, ichannel.Cache.Gears[i], ref pm.Cancel.Value)) {
              // msgK2 is shown for the gear first; the bank loader receives msgK15 and pm, so the
              // text may be replaced during the bank read.
              DALIQuickAccess.loadAllDALI102Banks(ichannel, ichannel.Cache.Gears[i], CommonAttributes.DALI_102LoadAllBanks, pm, ref pm.Cancel.Value, suplTexts["msgK15"]);
            }
          }
        }
      } else {
        if (CommonAttributes.DALI_ListIncludeUnaddress && device.DALIQuicks.loadDALI102MostData(channel, channel.Cache.GearUnaddr, ref pm.Cancel.Value)) {
          DALIQuickAccess.loadAllDALI102Banks(channel, channel.Cache.GearUnaddr, CommonAttributes.DALI_102LoadAllBanks, pm, ref pm.Cancel.Value, suplTexts["msgK15"]);
        }
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          if (pm.Cancel.Value) {
            break;
          }
          pm.setMessage(suplTexts["msgK2"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          if (device.DALIQuicks.loadDALI102MostData(channel, channel.Cache.Gears[i], ref pm.Cancel.Value)) {
            DALIQuickAccess.loadAllDALI102Banks(channel, channel.Cache.Gears[i], CommonAttributes.DALI_102LoadAllBanks, pm, ref pm.Cancel.Value, suplTexts["msgK15"]);
          }
        }
      }
    }

    /// <summary>
    /// Writes each cached gear's fade rate, fade time and extended fade time back to the device at
    /// its ShortAddress, three commands per gear, checking pm.Cancel.Value after every command.
    /// Nothing is read back, so the device ends up with whatever the cache holds, including values
    /// never loaded from it.
    /// </summary>
    public static void GearUploadFadings(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          if (pm.Cancel.Value) {
            break;
          }
          // Unlike the read jobs, this loop checks cancellation only after a command has been
          // sent, so at least the fade-rate command for the current gear always goes out.
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            pm.setMessage(suplTexts["msgK3"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            // FadeRate and FadeTime are cast to int for the command, while the extended fade time
            // is taken from getUploadExtFadeTime() rather than a stored field.
            ichannel.CtrlGear.setFadeRate(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].FadeRate);
            if (pm.Cancel.Value) {
              // In the all-channels branch a cancel returns from the whole method, so the
              // remaining channels are skipped without reaching the channel-level check.
              return;
            }
            ichannel.CtrlGear.setFadeTime(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].FadeTime);
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setExtFadeTime(ichannel.Cache.Gears[i].ShortAddress, ichannel.Cache.Gears[i].getUploadExtFadeTime());
            if (pm.Cancel.Value) {
              return;
            }
          }
        }
      } else {
        // Single-channel branch: the same three writes per gear. Here break leaves the gear loop,
        // which has the same effect as return because nothing follows the loop.
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          pm.setMessage(suplTexts["msgK3"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          channel.CtrlGear.setFadeRate(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].FadeRate);
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setFadeTime(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].FadeTime);
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setExtFadeTime(channel.Cache.Gears[i].ShortAddress, channel.Cache.Gears[i].getUploadExtFadeTime());
          if (pm.Cancel.Value) {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Uploads each cached gear's level limits in the fixed order maximum, minimum, system failure
    /// level, power-on level, with a cancel check after each step. For gears reporting device type
    /// DT8, the matching DT8Color value is sent through setTempOutput just before the system
    /// failure and power-on level commands.
    /// </summary>
    public static void GearUploadLimits(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            pm.setMessage(suplTexts["msgK4"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            // MaxLevel and MinLevel are cast to int and sent to the gear's ShortAddress; the cast
            // drops any fractional part if the cached type is not integral.
            ichannel.CtrlGear.setMaxLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].MaxLevel);
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setMinLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].MinLevel);
            if (pm.Cancel.Value) {
              return;
            }

            // For DT8 gear, the colour value for the system failure level is staged with
            // setTempOutput right before the level command, so the two always go out as a pair and
            // in this order. Non-DT8 gear gets only the level command.
            if (ichannel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
              ichannel.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(ichannel, ichannel.Cache.Gears[i].ShortAddress);
            }
            if (pm.Cancel.Value) {
              return;
            }
            // In this job no cancel check sits between the system failure level command and the
            // DT8 staging for the power-on level, so both run once the first has started.
            ichannel.CtrlGear.setSystemFailureLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].SystemFailureLevel);
            if (ichannel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
              ichannel.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(ichannel, ichannel.Cache.Gears[i].ShortAddress);
            }
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setPowerOnLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].PowerOnLevel);
            if (pm.Cancel.Value) {
              return;
            }
          }
        }
      } else {
        // Single-channel version of the same sequence; break exits the gear loop and ends the job.
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          pm.setMessage(suplTexts["msgK4"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          channel.CtrlGear.setMaxLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].MaxLevel);
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setMinLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].MinLevel);
          if (pm.Cancel.Value) {
            break;
          }

          if (channel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
            channel.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(channel, channel.Cache.Gears[i].ShortAddress);
          }
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setSystemFailureLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].SystemFailureLevel);
          if (channel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
            channel.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(channel, channel.Cache.Gears[i].ShortAddress);
          }
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setPowerOnLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].PowerOnLevel);
          if (pm.Cancel.Value) {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes every group bit of every cached gear: for each index j of Groups, true sends
    /// joinDeviceGroup and false sends leaveDeviceGroup. Because cleared bits are sent too, the
    /// device's membership is overwritten with the cache rather than merged with it.
    /// </summary>
    public static void GearUploadGroups(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            pm.setMessage(suplTexts["msgK5"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            // The number of commands per gear equals Groups.Length, so a 16-entry array costs 16
            // bus commands per gear regardless of how many bits are set.
            for (int j = 0; j < ichannel.Cache.Gears[i].Groups.Length; j++) {
              if (ichannel.Cache.Gears[i].Groups[j]) {
                // Example: Groups[3] true and Groups[4] false send joinDeviceGroup(address, 3) and
                // leaveDeviceGroup(address, 4).
                ichannel.CtrlGear.joinDeviceGroup(ichannel.Cache.Gears[i].ShortAddress, j);
              } else {
                ichannel.CtrlGear.leaveDeviceGroup(ichannel.Cache.Gears[i].ShortAddress, j);
              }
              // The inner check stops mid-gear; the outer check after the loop then catches the
              // same flag.
              if (pm.Cancel.Value) {
                return;
              }
            }
            if (pm.Cancel.Value) {
              return;
            }
          }
        }
      } else {
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          pm.setMessage(suplTexts["msgK5"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          for (int j = 0; j < channel.Cache.Gears[i].Groups.Length; j++) {
            if (channel.Cache.Gears[i].Groups[j]) {
              channel.CtrlGear.joinDeviceGroup(channel.Cache.Gears[i].ShortAddress, j);
            } else {
              channel.CtrlGear.leaveDeviceGroup(channel.Cache.Gears[i].ShortAddress, j);
            }
            if (pm.Cancel.Value) {
              break;
            }
          }
          if (pm.Cancel.Value) {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Uploads every cached scene level of every gear with setDeviceSceneLevel, scene index j
    /// paired with Scenes[j]. For DT8 gear, the scene's DT8Color entry is staged with setTempOutput
    /// before each scene level is sent.
    /// </summary>
    public static void GearUploadScenes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
        
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            pm.setMessage(suplTexts["msgK6"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            // The gear is held in a local so the scene loop reads one object; the scene count
            // comes from this gear's own Scenes array.
            DALI102Gear gear = ichannel.Cache.Gears[i];
            for (int j = 0; j < gear.Scenes.Length; j++) {
              // DT8Color.Scenes is indexed with the same j as Scenes, so for DT8 gear it needs at
              // least as many entries as Scenes or this line throws IndexOutOfRangeException.
              if (gear.hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
                gear.DT8Color.Scenes[j].setTempOutput(ichannel, gear.ShortAddress);
              }
              if (pm.Cancel.Value) {
                return;
              }
              // The scene level is cast to int; the index j is passed as the scene number.
              ichannel.CtrlGear.setDeviceSceneLevel(gear.ShortAddress, j, (int) gear.Scenes[j]);
              if (pm.Cancel.Value) {
                return;
              }
            }
            if (pm.Cancel.Value) {
              return;
            }
          }
        }
      } else {
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          pm.setMessage(suplTexts["msgK6"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          DALI102Gear gear = channel.Cache.Gears[i];
          for (int j = 0; j < gear.Scenes.Length; j++) {
            if (gear.hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
              gear.DT8Color.Scenes[j].setTempOutput(channel, gear.ShortAddress);
            }
            if (pm.Cancel.Value) {
              break;
            }
            channel.CtrlGear.setDeviceSceneLevel(gear.ShortAddress, j, (int) gear.Scenes[j]);
            if (pm.Cancel.Value) {
              break;
            }
          }
          if (pm.Cancel.Value) {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Performs the fadings, limits, groups and scenes uploads for one gear after another, all
    /// under one msgK7 message per gear. The order within a gear is fade rate, fade time, extended
    /// fade time, max, min, system failure level, power-on level, groups, then scenes, with a
    /// cancel check between steps, so a cancel leaves the current gear partly written.
    /// </summary>
    public static void GearUploadAllAttributes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          for (int i = 0; i < ichannel.Cache.Gears.Length; i++) {
            pm.setMessage(suplTexts["msgK7"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            // Same three fade writes as GearUploadFadings, each followed by a check that ends the
            // whole job on cancel.
            ichannel.CtrlGear.setFadeRate(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].FadeRate);
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setFadeTime(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].FadeTime);
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setExtFadeTime(ichannel.Cache.Gears[i].ShortAddress, ichannel.Cache.Gears[i].getUploadExtFadeTime());
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setMaxLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].MaxLevel);
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setMinLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].MinLevel);
            if (pm.Cancel.Value) {
              return;
            }

            if (ichannel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
              ichannel.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(ichannel, ichannel.Cache.Gears[i].ShortAddress);
            }
            if (pm.Cancel.Value) {
              return;
            }
            // Here, unlike GearUploadLimits, a cancel check also sits between the system failure
            // level command and the DT8 power-on staging.
            ichannel.CtrlGear.setSystemFailureLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].SystemFailureLevel);
            if (pm.Cancel.Value) {
              return;
            }
            if (ichannel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
              ichannel.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(ichannel, ichannel.Cache.Gears[i].ShortAddress);
            }
            if (pm.Cancel.Value) {
              return;
            }
            ichannel.CtrlGear.setPowerOnLevel(ichannel.Cache.Gears[i].ShortAddress, (int) ichannel.Cache.Gears[i].PowerOnLevel);
            if (pm.Cancel.Value) {
              return;
            }

            // Group writes as in GearUploadGroups: every bit is sent, joining on true and leaving
            // on false.
            for (int j = 0; j < ichannel.Cache.Gears[i].Groups.Length; j++) {
              if (ichannel.Cache.Gears[i].Groups[j]) {
                ichannel.CtrlGear.joinDeviceGroup(ichannel.Cache.Gears[i].ShortAddress, j);
              } else {
                ichannel.CtrlGear.leaveDeviceGroup(ichannel.Cache.Gears[i].ShortAddress, j);
              }
              if (pm.Cancel.Value) {
                return;
              }
            }
            if (pm.Cancel.Value) {
              return;
            }

            // Scene writes as in GearUploadScenes, using the same gear object read through a
            // local.
            DALI102Gear gear = ichannel.Cache.Gears[i];
            for (int j = 0; j < gear.Scenes.Length; j++) {
              if (gear.hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
                gear.DT8Color.Scenes[j].setTempOutput(ichannel, gear.ShortAddress);
              }
              if (pm.Cancel.Value) {
                return;
              }
              ichannel.CtrlGear.setDeviceSceneLevel(gear.ShortAddress, j, (int) gear.Scenes[j]);
              if (pm.Cancel.Value) {
                return;
              }
            }
            if (pm.Cancel.Value) {
              return;
            }
          }
        }
      } else {
        // Single-channel branch: same per-gear sequence, with break instead of return. The break
        // inside the group and scene loops only leaves that inner loop, and the check right after
        // it then leaves the gear loop.
        for (int i = 0; i < channel.Cache.Gears.Length; i++) {
          pm.setMessage(suplTexts["msgK7"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          channel.CtrlGear.setFadeRate(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].FadeRate);
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setFadeTime(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].FadeTime);
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setExtFadeTime(channel.Cache.Gears[i].ShortAddress, channel.Cache.Gears[i].getUploadExtFadeTime());
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setMaxLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].MaxLevel);
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setMinLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].MinLevel);
          if (pm.Cancel.Value) {
            break;
          }

          if (channel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
            channel.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(channel, channel.Cache.Gears[i].ShortAddress);
          }
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setSystemFailureLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].SystemFailureLevel);
          if (pm.Cancel.Value) {
            break;
          }
          if (channel.Cache.Gears[i].hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
            channel.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(channel, channel.Cache.Gears[i].ShortAddress);
          }
          if (pm.Cancel.Value) {
            break;
          }
          channel.CtrlGear.setPowerOnLevel(channel.Cache.Gears[i].ShortAddress, (int) channel.Cache.Gears[i].PowerOnLevel);
          if (pm.Cancel.Value) {
            break;
          }

          for (int j = 0; j < channel.Cache.Gears[i].Groups.Length; j++) {
            if (channel.Cache.Gears[i].Groups[j]) {
              channel.CtrlGear.joinDeviceGroup(channel.Cache.Gears[i].ShortAddress, j);
            } else {
              channel.CtrlGear.leaveDeviceGroup(channel.Cache.Gears[i].ShortAddress, j);
            }
            if (pm.Cancel.Value) {
              break;
            }
          }
          if (pm.Cancel.Value) {
            break;
          }
          DALI102Gear gear = channel.Cache.Gears[i];
          for (int j = 0; j < gear.Scenes.Length; j++) {
            if (gear.hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) {
              gear.DT8Color.Scenes[j].setTempOutput(channel, gear.ShortAddress);
            }
            if (pm.Cancel.Value) {
              break;
            }
            channel.CtrlGear.setDeviceSceneLevel(gear.ShortAddress, j, (int) gear.Scenes[j]);
            if (pm.Cancel.Value) {
              break;
            }
          }
          if (pm.Cancel.Value) {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Sends one resetDevice command per channel to all short addresses, not one per cached gear,
    /// so no progress message is shown and the cache is neither read nor changed.
    /// </summary>
    public static void GearResetAllAttributes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // Only the channel-level check guards this loop; once a reset is sent it is not undone
          // by a later cancel.
          ichannel.CtrlGear.resetDevice(DALIAddress.fromAllShortAddress());
        }
      } else {
        channel.CtrlGear.resetDevice(DALIAddress.fromAllShortAddress());
      }
    }


    // Input Control
    // -------------

    public static void InputLoadAllStatus(ProcessingMessage pm) {
      // Input-device counterpart of GearLoadAllStatus: the per-channel status read is delegated to
      // DALIQuickAccess.loadAllDALI103Status with msgK14 and the unaddressed-entry flag.
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // this doesn't call a processor, so I am doing this manually
          DALIQuickAccess.loadAllDALI103Status(ichannel, pm, CommonAttributes.DALI_ListIncludeUnaddress, suplTexts["msgK14"]);
        }
      } else {
        // this doesn't call a processor, so I am doing this manually
        DALIQuickAccess.loadAllDALI103Status(channel, pm, CommonAttributes.DALI_ListIncludeUnaddress, suplTexts["msgK14"]);
      }
    }

    /// <summary>
    /// Input-device counterpart of GearLoadAllAttributes: each cached input, and with
    /// DALI_ListIncludeUnaddress also InputUnaddr first, is read through loadDALI103MostData, with
    /// a cancel check before each addressed input.
    /// </summary>
    public static void InputLoadAllAttributes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          if (CommonAttributes.DALI_ListIncludeUnaddress) {
            device.DALIQuicks.loadDALI103MostData(ichannel, ichannel.Cache.InputUnaddr, ref pm.Cancel.Value);
          }
          for (int i = 0; i < ichannel.Cache.Inputs.Length; i++) {
            if (pm.Cancel.Value) {
              break;
            }
            // Same label scheme as the gear jobs: channel letter plus index in Cache.Inputs, e.g.
            // channel 0, index 2 gives "#A2".
            pm.setMessage(suplTexts["msgK8"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            device.DALIQuicks.loadDALI103MostData(ichannel, ichannel.Cache.Inputs[i], ref pm.Cancel.Value);
          }
        }
      } else {
        if (CommonAttributes.DALI_ListIncludeUnaddress) {
          device.DALIQuicks.loadDALI103MostData(channel, channel.Cache.InputUnaddr, ref pm.Cancel.Value);
        }
        for (int i = 0; i < channel.Cache.Inputs.Length; i++) {
          if (pm.Cancel.Value) {
            break;
          }
          pm.setMessage(suplTexts["msgK8"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          device.DALIQuicks.loadDALI103MostData(channel, channel.Cache.Inputs[i], ref pm.Cancel.Value);
        }
      }
    }

    /// <summary>
    /// Reads each input's attributes and then, only when that read returns true, its instances
    /// through loadDALI103Instances with msgK16 as the instance progress template. A cancel check
    /// sits between the two calls so a cancel raised during the attribute read skips the instance
    /// read.
    /// </summary>
    public static void InputLoadAllAttributesInstances(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // The unaddressed entry's instances are read only when the flag is set and its attribute
          // read succeeds.
          if (CommonAttributes.DALI_ListIncludeUnaddress && device.DALIQuicks.loadDALI103MostData(ichannel, ichannel.Cache.InputUnaddr, ref pm.Cancel.Value)) {
            // In the all-channels branch this break leaves the channel loop, ending the job; the
            // single-channel branch returns at the same point.
            if (pm.Cancel.Value) {
              break;
            }

            device.DALIQuicks.loadDALI103Instances(ichannel, ichannel.Cache.InputUnaddr, pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
          }
          for (int i = 0; i < ichannel.Cache.Inputs.Length; i++) {
            if (pm.Cancel.Value) {
              break;
            }
            pm.setMessage(suplTexts["msgK9"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            if (device.DALIQuicks.loadDALI103MostData(ichannel, ichannel.Cache.Inputs[i], ref pm.Cancel.Value)) {
              if (pm.Cancel.Value) {
                break;
              }

              // Instances are read per input right after its own attributes, so the instance read
              // always works on freshly loaded device data.
              device.DALIQuicks.loadDALI103Instances(ichannel, ichannel.Cache.Inputs[i], pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
            }
          }
        }
      } else {
        // Single-channel version; return here ends the job before any addressed input is read.
        if (CommonAttributes.DALI_ListIncludeUnaddress && device.DALIQuicks.loadDALI103MostData(channel, channel.Cache.InputUnaddr, ref pm.Cancel.Value)) {
          if (pm.Cancel.Value) {
            return;
          }

          device.DALIQuicks.loadDALI103Instances(channel, channel.Cache.InputUnaddr, pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
        }
        for (int i = 0; i < channel.Cache.Inputs.Length; i++) {
          if (pm.Cancel.Value) {
            break;
          }
          pm.setMessage(suplTexts["msgK9"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          if (device.DALIQuicks.loadDALI103MostData(channel, channel.Cache.Inputs[i], ref pm.Cancel.Value)) {
            if (pm.Cancel.Value) {
              break;
            }

            device.DALIQuicks.loadDALI103Instances(channel, channel.Cache.Inputs[i], pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
          }
        }
      }
    }

    /// <summary>
    /// Extends InputLoadAllAttributesInstances with a third step: after attributes and instances,
    /// DALIQuickAccess.loadAllDALI103Banks reads the input's memory banks using msgK17. Each of the
    /// three steps runs only when the one before completed without a cancel, and bank reading is
    /// reached only when the attribute read returned true.
    /// </summary>
    public static void InputLoadAllAndMemory(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // Unaddressed entry first, when enabled; any cancel inside its three steps breaks out of
          // the channel loop and ends the job.
          if (CommonAttributes.DALI_ListIncludeUnaddress && device.DALIQuicks.loadDALI103MostData(ichannel, ichannel.Cache.InputUnaddr, ref pm.Cancel.Value)) {
            if (pm.Cancel.Value) {
              break;
            }

            device.DALIQuicks.loadDALI103Instances(ichannel, ichannel.Cache.InputUnaddr, pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
            if (pm.Cancel.Value) {
              break;
            }

            // load memory banks - Input
            DALIQuickAccess.loadAllDALI103Banks(ichannel, ichannel.Cache.InputUnaddr, pm, ref pm.Cancel.Value, suplTexts["msgK17"]);
            // This check sits after the bank read so a cancel set during it stops the job before
            // the addressed inputs of this channel are read.
            if (pm.Cancel.Value) {
              break;
            }
          }
          for (int i = 0; i < ichannel.Cache.Inputs.Length; i++) {
            if (pm.Cancel.Value) {
              break;
            }
            // msgK10 is shown per input; the instance and bank loaders receive their own templates
            // and pm, so the text may change while they run.
            pm.setMessage(suplTexts["msgK10"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            if (device.DALIQuicks.loadDALI103MostData(ichannel, ichannel.Cache.Inputs[i], ref pm.Cancel.Value)) {
              if (pm.Cancel.Value) {
                break;
              }

              device.DALIQuicks.loadDALI103Instances(ichannel, ichannel.Cache.Inputs[i], pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
              if (pm.Cancel.Value) {
                break;
              }

              // load memory banks - Input
              DALIQuickAccess.loadAllDALI103Banks(ichannel, ichannel.Cache.Inputs[i], pm, ref pm.Cancel.Value, suplTexts["msgK17"]);
              if (pm.Cancel.Value) {
                break;
              }
            }
          }
        }
      } else {
        // Single-channel branch: return on cancel at any of the three unaddressed steps ends the
        // job; the addressed loop breaks instead, which also ends it.
        if (CommonAttributes.DALI_ListIncludeUnaddress && device.DALIQuicks.loadDALI103MostData(channel, channel.Cache.InputUnaddr, ref pm.Cancel.Value)) {
          if (pm.Cancel.Value) {
            return;
          }

          device.DALIQuicks.loadDALI103Instances(channel, channel.Cache.InputUnaddr, pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
          if (pm.Cancel.Value) {
            return;
          }

          // load memory banks - Input
          DALIQuickAccess.loadAllDALI103Banks(channel, channel.Cache.InputUnaddr, pm, ref pm.Cancel.Value, suplTexts["msgK17"]);
          if (pm.Cancel.Value) {
            return;
          }
        }
        for (int i = 0; i < channel.Cache.Inputs.Length; i++) {
          if (pm.Cancel.Value) {
            break;
          }
          pm.setMessage(suplTexts["msgK10"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          if (device.DALIQuicks.loadDALI103MostData(channel, channel.Cache.Inputs[i], ref pm.Cancel.Value)) {
            if (pm.Cancel.Value) {
              break;
            }

            device.DALIQuicks.loadDALI103Instances(channel, channel.Cache.Inputs[i], pm, ref pm.Cancel.Value, suplTexts["msgK16"]);
            if (pm.Cancel.Value) {
              break;
            }

            // load memory banks - Input
            DALIQuickAccess.loadAllDALI103Banks(channel, channel.Cache.Inputs[i], pm, ref pm.Cancel.Value, suplTexts["msgK17"]);
            if (pm.Cancel.Value) {
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Uploads each cached input device's attributes through uploadDALI103Device, with all input
    /// devices on the channel put into quiescent mode first. Quiescent mode is ended afterwards
    /// only when DALI_MuteAllDevices is false; otherwise the devices are left quiescent.
    /// </summary>
    public static void InputUploadAttributes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
        
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // startQuiescent is addressed to all short addresses, so every input device on the bus
          // is affected, not just the cached ones.
          ichannel.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
          for (int i = 0; i < ichannel.Cache.Inputs.Length; i++) {
            pm.setMessage(suplTexts["msgK11"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            // CancelReading is cleared before every device upload, so the value the next
            // channel-level check sees comes only from the last device uploaded.
            device.DALIQuicks.CancelReading = false;
            // A cancel raised inside the upload breaks out of the input loop, but execution still
            // reaches the stopQuiescent step below.
            device.DALIQuicks.uploadDALI103Device(ichannel, ichannel.Cache.Inputs[i], ref pm.Cancel.Value);
            if (pm.Cancel.Value) {
              break;
            }
          }
          // With DALI_MuteAllDevices true this step is skipped and the channel's input devices
          // remain quiescent after the job, including after a cancel.
          if (!CommonAttributes.DALI_MuteAllDevices) {
            ichannel.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
          }
        }
      } else {
        // Single-channel version of the same quiescent bracket around the per-input uploads.
        channel.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
        for (int i = 0; i < channel.Cache.Inputs.Length; i++) {
          pm.setMessage(suplTexts["msgK11"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          device.DALIQuicks.CancelReading = false;
          device.DALIQuicks.uploadDALI103Device(channel, channel.Cache.Inputs[i], ref pm.Cancel.Value);
          if (pm.Cancel.Value) {
            break;
          }
        }
        if (!CommonAttributes.DALI_MuteAllDevices) {
          channel.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
        }
      }
    }

    /// <summary>
    /// Like InputUploadAttributes, but after each device upload it also uploads every entry of that
    /// input's Instances list through uploadDALI103Instance, inside the same quiescent bracket.
    /// Instances are skipped for an input whose device upload ended with a cancel.
    /// </summary>
    public static void InputUploadAttributesInstances(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
        
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          ichannel.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
          for (int i = 0; i < ichannel.Cache.Inputs.Length; i++) {
            pm.setMessage(suplTexts["msgK12"].Replace("%1%", ((char)('A' + ichannel.ChannelID)) + i.ToString()));
            device.DALIQuicks.CancelReading = false;
            device.DALIQuicks.uploadDALI103Device(ichannel, ichannel.Cache.Inputs[i], ref pm.Cancel.Value);
            if (pm.Cancel.Value) {
              break;
            }
            // Instances is a list read with Count, and each instance upload is followed by a
            // cancel check that breaks out of the instance loop, then out of the input loop.
            for (int j = 0; j < ichannel.Cache.Inputs[i].Instances.Count; j++) {
              device.DALIQuicks.uploadDALI103Instance(ichannel, ichannel.Cache.Inputs[i].Instances[j], ref pm.Cancel.Value);
              if (pm.Cancel.Value) {
                break;
              }
            }
            if (pm.Cancel.Value) {
              break;
            }
          }
          // The stop step is reached after any break above, so a cancelled upload still ends
          // quiescent mode unless DALI_MuteAllDevices is set.
          if (!CommonAttributes.DALI_MuteAllDevices) {
            ichannel.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
          }
        }
      } else {
        // Single-channel version: one quiescent start, device then instance uploads per input, and
        // a conditional stop.
        channel.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
        for (int i = 0; i < channel.Cache.Inputs.Length; i++) {
          pm.setMessage(suplTexts["msgK12"].Replace("%1%", ((char)('A' + channel.ChannelID)) + i.ToString()));
          device.DALIQuicks.CancelReading = false;
          device.DALIQuicks.uploadDALI103Device(channel, channel.Cache.Inputs[i], ref pm.Cancel.Value);
          if (pm.Cancel.Value) {
            break;
          }
          for (int j = 0; j < channel.Cache.Inputs[i].Instances.Count; j++) {
            device.DALIQuicks.uploadDALI103Instance(channel, channel.Cache.Inputs[i].Instances[j], ref pm.Cancel.Value);
            if (pm.Cancel.Value) {
              break;
            }
          }
          if (pm.Cancel.Value) {
            break;
          }
        }
        if (!CommonAttributes.DALI_MuteAllDevices) {
          channel.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
        }
      }
    }

    /// <summary>
    /// Sends one resetDevice command per channel to all input devices at once through CtrlInput.
    /// The all-channels loop checks pm.Cancel.Value after each reset as well as pm.isCancel()
    /// before the next one.
    /// </summary>
    public static void InputResetAllAttributes(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // The reset is a single broadcast, so no progress message is set and nothing in the
          // cache is touched.
          ichannel.CtrlInput.resetDevice(DALIAddress.fromAllShortAddress());
          if (pm.Cancel.Value) {
            break;
          }
        }
      } else {
        // With a single channel there is only one command, so no cancel check is made.
        channel.CtrlInput.resetDevice(DALIAddress.fromAllShortAddress());
      }
    }

    /// <summary>
    /// Broadcasts disableAppController to all input devices on each channel, or on the one given
    /// channel, with the same cancel checks as InputResetAllAttributes.
    /// </summary>
    public static void InputDisableApplicationController(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          // One command per channel; the check after it stops before the next channel is touched.
          ichannel.CtrlInput.disableAppController(DALIAddress.fromAllShortAddress());
          if (pm.Cancel.Value) {
            break;
          }
        }
      } else {
        channel.CtrlInput.disableAppController(DALIAddress.fromAllShortAddress());
      }
    }

    /// <summary>
    /// Counterpart of InputDisableApplicationController, broadcasting enableAppController to all
    /// input devices per channel.
    /// </summary>
    public static void InputEnableApplicationController(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
      
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          ichannel.CtrlInput.enableAppController(DALIAddress.fromAllShortAddress());
          if (pm.Cancel.Value) {
            break;
          }
        }
      } else {
        channel.CtrlInput.enableAppController(DALIAddress.fromAllShortAddress());
      }
    }

    /// <summary>
    /// Broadcasts resetPowerCycle to all input devices on each channel or on the given one, with
    /// one command per channel and a cancel check between channels.
    /// </summary>
    public static void InputResetPowerCycleFlag(ProcessingMessage pm) {
      if (pm.Parameter1 == null) {
        return;
      }
        
      MivanorGateway device = (MivanorGateway) pm.Parameter1;
      DALIChannelControl channel = (DALIChannelControl) pm.Parameter2;
        
      device.DALIQuicks.CancelReading = false;
      if (channel == null) {
        // all channels
        foreach (DALIChannelControl ichannel in device.Channels) {
          if (device.DALIQuicks.CancelReading || pm.isCancel()) {
            break;
          }
          ichannel.CtrlInput.resetPowerCycle(DALIAddress.fromAllShortAddress());
          if (pm.Cancel.Value) {
            break;
          }
        }
      } else {
        channel.CtrlInput.resetPowerCycle(DALIAddress.fromAllShortAddress());
      }
    }
  }
}
