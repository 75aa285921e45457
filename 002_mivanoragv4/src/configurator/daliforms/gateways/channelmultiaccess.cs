/*
 * Runs bulk DALI read, upload and reset jobs on a gateway's channels, each job taking a
 * ProcessingMessage whose Parameter1 holds the MivanorGateway and whose optional Parameter2
 * narrows the job to one DALIChannelControl. Gear jobs work on the channel cache's Gears array,
 * and input-device jobs on its Inputs array. Reads go through the gateway's DALIQuicks helper,
 * while writes go out as CtrlGear commands built from cached values or through DALIQuicks upload
 * calls. Each job first clears DALIQuicks.CancelReading, then checks that flag and pm.isCancel()
 * before each channel, and checks pm.Cancel.Value between device operations. pm.Cancel.Value is
 * passed by reference so the helpers share the same cancel flag.
 */
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.demotool;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali.compliance.dt6;
using mivanor.agv4.configurator.util;
using mivanor.agv4.configurator.daliforms.notify;
using mivanor.agv4.configurator.dataaccess;
using mivanor.agv4.configurator.daliforms.util;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    /// <summary>
    /// Holds no state of its own: every member is static and takes a single ProcessingMessage, so
    /// all inputs, progress and cancellation travel through that message, the gateway and the
    /// channel caches.
    /// </summary>
    public class ChannelMultiAccess
    {

        /// <summary>
        /// Each channel's status is read in one loadAllDALI102Status call that also receives pm, so
        /// progress and stopping inside a channel are handled by that helper.
        /// </summary>
        public static void GearLoadAllStatus(ProcessingMessage pm)
        {
            // Parameter1 must be a MivanorGateway. A null returns without doing anything.
            // Parameter2 is an optional DALIChannelControl, and when it is null or of another
            // type, every channel in ag.Channels is processed.
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            // CancelReading lives on the gateway's shared DALIQuicks helper, so a value left set
            // by an earlier job would otherwise stop this one before its first channel.
            ag.DALIQuicks.CancelReading = false;
            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    // This check only runs between channels; once loadAllDALI102Status has started
                    // on a channel, stopping it depends on what the helper does with pm.
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    ag.DALIQuicks.loadAllDALI102Status(dcx, pm);
                }
            }
            else
                ag.DALIQuicks.loadAllDALI102Status(dcc, pm);
        }

        /// <summary>
        /// Reads the main attribute set of every cached gear, one gear at a time, on all channels
        /// or on the one in Parameter2. The bool that loadDALI102MostData returns is not checked,
        /// so a gear that fails to answer does not stop the loop.
        /// </summary>
        public static void GearLoadAllAttributes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;
            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        // Return rather than break, so a cancel ends the whole job and later
                        // channels are not visited either.
                        if (pm.Cancel.Value) return;
                        // The label joins a channel letter to the cache index: ChannelID 0 gives
                        // 'A', so index 3 on ChannelID 1 is shown as #B3. The number is the
                        // position in Gears, not the gear's ShortAddress.
                        pm.setMessage("Read luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString() + " attributes.");
                        // The cancel flag goes by reference, so the helper reads the same flag the
                        // loop checks and can see a cancel while it is still querying this gear.
                        ag.DALIQuicks.loadDALI102MostData(dcx, dcx.Cache.Gears[i], ref pm.Cancel.Value);
                    }
                }
            }
            else
            {
                // Single-channel path: the same per-gear read, without the channel-level
                // CancelReading and isCancel checks.
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    if (pm.Cancel.Value) return;
                    pm.setMessage("Read luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString() + " attributes.");
                    ag.DALIQuicks.loadDALI102MostData(dcc, dcc.Cache.Gears[i], ref pm.Cancel.Value);
                }
            }
        }

        /// <summary>
        /// Like GearLoadAllAttributes, but after each successful main read it also reads the gear's
        /// memory banks. The bank selection passed in is the CommonAttributes.DALI_102LoadAllBanks
        /// setting.
        /// </summary>
        public static void GearLoadAllAttributeMemory(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;
            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        if (pm.Cancel.Value) return;
                        pm.setMessage("Read luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        // A false result skips the bank read for this gear only and moves on to
                        // the next index, so one silent gear does not end the job.
                        if (!ag.DALIQuicks.loadDALI102MostData(dcx, dcx.Cache.Gears[i], ref pm.Cancel.Value)) continue;
                        // The bank reader receives pm as well as the cancel reference, and the
                        // loop's next check sees any cancel it records.
                        ag.DALIQuicks.loadAllDALI102Banks(dcx, dcx.Cache.Gears[i], CommonAttributes.DALI_102LoadAllBanks, pm, ref pm.Cancel.Value);
                    }
                }
            }
            else
            {
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    if (pm.Cancel.Value) return;
                    pm.setMessage("Read luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    // The same skip rule applies on the single-channel path: banks are read only
                    // for gears whose main read returned true.
                    if (!ag.DALIQuicks.loadDALI102MostData(dcc, dcc.Cache.Gears[i], ref pm.Cancel.Value)) continue;
                    ag.DALIQuicks.loadAllDALI102Banks(dcc, dcc.Cache.Gears[i], CommonAttributes.DALI_102LoadAllBanks, pm, ref pm.Cancel.Value);
                }
            }
        }

        /// <summary>
        /// Writes each cached gear's fade rate, fade time and extended fade time to the device at
        /// its ShortAddress. Cancel is checked after every write, so a stop falls between commands
        /// and can leave one gear partly updated.
        /// </summary>
        public static void GearUploadFadings(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;
            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    // A second check at channel level, so a cancel raised before a channel starts
                    // ends the job before any command for that channel is sent.
                    if (pm.Cancel.Value) return;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        // The label has no trailing text here; for example, index 0 on ChannelID 2
                        // shows as #C0.
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        dcx.CtrlGear.setFadeRate(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].FadeRate);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setFadeTime(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].FadeTime);
                        if (pm.Cancel.Value) return;
                        // The extended fade time sent is the value computed by
                        // getUploadExtFadeTime on the gear object, not a stored property read
                        // directly.
                        dcx.CtrlGear.setExtFadeTime(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].getUploadExtFadeTime());
                        if (pm.Cancel.Value) return;
                    }
                }
            }
            else
            {
                // Single-channel path: same three writes per gear, with no cancel check before the
                // first gear's first write.
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    dcc.CtrlGear.setFadeRate(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].FadeRate);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setFadeTime(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].FadeTime);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setExtFadeTime(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].getUploadExtFadeTime());
                    if (pm.Cancel.Value) return;
                }
            }
        }

        /// <summary>
        /// Writes max level, min level, system failure level and power-on level for each cached
        /// gear. For gear of device type 8, which carries DT8Color data, the matching colour value
        /// is sent as a temporary output just before the system failure and power-on level writes.
        /// </summary>
        public static void GearUploadLimits(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        // Max and min are plain writes of the cached values; nothing here checks
                        // that min does not exceed max before sending.
                        dcx.CtrlGear.setMaxLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].MaxLevel);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setMinLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].MinLevel);
                        if (pm.Cancel.Value) return;
                        // hasDeviceType(8) decides whether DT8Color is touched at all; gear
                        // without that type gets only the level writes.
                        if (dcx.Cache.Gears[i].hasDeviceType(8))
                            dcx.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(dcx, dcx.Cache.Gears[i].ShortAddress);
                        if (pm.Cancel.Value) return;
                        // Sent right after the colour step for the same address, so the temporary
                        // output and the level go out back to back; inserting other commands
                        // between them would separate the two.
                        dcx.CtrlGear.setSystemFailureLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].SystemFailureLevel);
                        if (dcx.Cache.Gears[i].hasDeviceType(8))
                            dcx.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(dcx, dcx.Cache.Gears[i].ShortAddress);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setPowerOnLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].PowerOnLevel);
                        if (pm.Cancel.Value) return;
                    }
                }
            }
            else
            {
                // Single-channel path: the same per-gear order of max, min, DT8 colour plus system
                // failure level, then DT8 colour plus power-on level.
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    dcc.CtrlGear.setMaxLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].MaxLevel);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setMinLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].MinLevel);
                    if (pm.Cancel.Value) return;
                    if (dcc.Cache.Gears[i].hasDeviceType(8))
                        dcc.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(dcc, dcc.Cache.Gears[i].ShortAddress);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setSystemFailureLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].SystemFailureLevel);
                    if (dcc.Cache.Gears[i].hasDeviceType(8))
                        dcc.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(dcc, dcc.Cache.Gears[i].ShortAddress);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setPowerOnLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].PowerOnLevel);
                    if (pm.Cancel.Value) return;
                }
            }
        }

        /// <summary>
        /// Makes each device's group membership match the cached Groups flags. Every index is
        /// written, with a join where the flag is set and a leave where it is clear, so a group
        /// removed in the cache is also removed on the device.
        /// </summary>
        public static void GearUploadGroups(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            { 
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        // Groups.Length sets how many group commands go out per gear. For a gear
                        // whose flags are true only at index 2, this sends a join for 2 and a
                        // leave for every other index.
                        for (int x = 0; x < dcx.Cache.Gears[i].Groups.Length; x++)
                        {
                            if (dcx.Cache.Gears[i].Groups[x])
                                dcx.CtrlGear.joinDeviceGroup(dcx.Cache.Gears[i].ShortAddress, x);
                            else
                                dcx.CtrlGear.leaveDeviceGroup(dcx.Cache.Gears[i].ShortAddress, x);
                            // Checked after every single join or leave, so a cancel can leave a
                            // gear with only some of its groups updated.
                            if (pm.Cancel.Value) return;
                        }
                        // Checked once more after the group loop before the next gear's progress
                        // message is set.
                        if (pm.Cancel.Value) return;
                    }
                }
            }
            else
            {
                // Single-channel path: the same join/leave pass over each cached gear of the
                // channel in Parameter2.
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    for (int x = 0; x < dcc.Cache.Gears[i].Groups.Length; x++)
                    {
                        if (dcc.Cache.Gears[i].Groups[x])
                            dcc.CtrlGear.joinDeviceGroup(dcc.Cache.Gears[i].ShortAddress, x);
                        else
                            dcc.CtrlGear.leaveDeviceGroup(dcc.Cache.Gears[i].ShortAddress, x);
                        if (pm.Cancel.Value) return;
                    }
                    if (pm.Cancel.Value) return;
                }
            }
        }

        /// <summary>
        /// Writes every cached scene level, with entry j of Scenes sent as scene j on the device.
        /// For device type 8 gear, that scene's colour is first sent as a temporary output.
        /// </summary>
        public static void GearUploadScenes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        // A local reference to the cache entry to shorten the per-scene lookups;
                        // it is the same object, not a copy.
                        DALI102Gear d102gear = dcx.Cache.Gears[i];
                        for (int j = 0; j < d102gear.Scenes.Length; j++)
                        {
                            // DT8Color.Scenes is indexed with the same j as Scenes, so for type 8
                            // gear the colour array must be at least as long as Scenes.
                            if (d102gear.hasDeviceType(8))
                                d102gear.DT8Color.Scenes[j].setTempOutput(dcx, d102gear.ShortAddress);
                            if (pm.Cancel.Value) return;
                            // The level write follows its colour step directly for the same
                            // address and scene index.
                            dcx.CtrlGear.setDeviceSceneLevel(d102gear.ShortAddress, j, d102gear.Scenes[j]);
                            if (pm.Cancel.Value) return;
                        }
                        if (pm.Cancel.Value) return;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    // Single-channel path: same per-scene colour-then-level pairing.
                    DALI102Gear d102gear = dcc.Cache.Gears[i];
                    for (int j = 0; j < d102gear.Scenes.Length; j++)
                    {
                        if (d102gear.hasDeviceType(8))
                            d102gear.DT8Color.Scenes[j].setTempOutput(dcc, d102gear.ShortAddress);
                        if (pm.Cancel.Value) return;
                        dcc.CtrlGear.setDeviceSceneLevel(d102gear.ShortAddress, j, d102gear.Scenes[j]);
                        if (pm.Cancel.Value) return;
                    }
                    if (pm.Cancel.Value) return;
                }
            }
        }

        /// <summary>
        /// Runs the fade, limit, group and scene uploads in that order for one gear before moving
        /// on, instead of one pass per kind of attribute. A cancel therefore leaves earlier gears
        /// fully written, the current gear partly written, and later gears untouched.
        /// </summary>
        public static void GearUploadAllAttributes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Gears.Length; i++)
                    {
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        // Fade values come first: rate, time, then the computed extended fade
                        // time.
                        dcx.CtrlGear.setFadeRate(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].FadeRate);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setFadeTime(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].FadeTime);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setExtFadeTime(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].getUploadExtFadeTime());
                        if (pm.Cancel.Value) return;
                        // Limits and stored levels follow, in the same order and with the same DT8
                        // pairing as GearUploadLimits.
                        dcx.CtrlGear.setMaxLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].MaxLevel);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setMinLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].MinLevel);
                        if (pm.Cancel.Value) return;
                        if (dcx.Cache.Gears[i].hasDeviceType(8))
                            dcx.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(dcx, dcx.Cache.Gears[i].ShortAddress);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setSystemFailureLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].SystemFailureLevel);
                        if (pm.Cancel.Value) return;
                        if (dcx.Cache.Gears[i].hasDeviceType(8))
                            dcx.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(dcx, dcx.Cache.Gears[i].ShortAddress);
                        if (pm.Cancel.Value) return;
                        dcx.CtrlGear.setPowerOnLevel(dcx.Cache.Gears[i].ShortAddress, dcx.Cache.Gears[i].PowerOnLevel);
                        if (pm.Cancel.Value) return;
                        // Group membership is then written for every index in Groups, joining or
                        // leaving to match the cached flag.
                        for (int x = 0; x < dcx.Cache.Gears[i].Groups.Length; x++)
                        {
                            if (dcx.Cache.Gears[i].Groups[x])
                                dcx.CtrlGear.joinDeviceGroup(dcx.Cache.Gears[i].ShortAddress, x);
                            else
                                dcx.CtrlGear.leaveDeviceGroup(dcx.Cache.Gears[i].ShortAddress, x);
                            if (pm.Cancel.Value) return;
                        }
                        if (pm.Cancel.Value) return;
                        // Scenes are written last, each type 8 scene colour sent as a temporary
                        // output just before its level.
                        DALI102Gear d102gear = dcx.Cache.Gears[i];
                        for (int j = 0; j < d102gear.Scenes.Length; j++)
                        {
                            if (d102gear.hasDeviceType(8))
                                d102gear.DT8Color.Scenes[j].setTempOutput(dcx, d102gear.ShortAddress);
                            if (pm.Cancel.Value) return;
                            dcx.CtrlGear.setDeviceSceneLevel(d102gear.ShortAddress, j, d102gear.Scenes[j]);
                            if (pm.Cancel.Value) return;
                        }
                        if (pm.Cancel.Value) return;
                    }
                }
            }
            else
            {
                // Single-channel path: the same full per-gear sequence for the channel in
                // Parameter2.
                for (int i = 0; i < dcc.Cache.Gears.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    dcc.CtrlGear.setFadeRate(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].FadeRate);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setFadeTime(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].FadeTime);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setExtFadeTime(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].getUploadExtFadeTime());
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setMaxLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].MaxLevel);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setMinLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].MinLevel);
                    if (pm.Cancel.Value) return;
                    if (dcc.Cache.Gears[i].hasDeviceType(8))
                        dcc.Cache.Gears[i].DT8Color.SystemFailureLevel.setTempOutput(dcc, dcc.Cache.Gears[i].ShortAddress);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setSystemFailureLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].SystemFailureLevel);
                    if (pm.Cancel.Value) return;
                    if (dcc.Cache.Gears[i].hasDeviceType(8))
                        dcc.Cache.Gears[i].DT8Color.PowerOnLevel.setTempOutput(dcc, dcc.Cache.Gears[i].ShortAddress);
                    if (pm.Cancel.Value) return;
                    dcc.CtrlGear.setPowerOnLevel(dcc.Cache.Gears[i].ShortAddress, dcc.Cache.Gears[i].PowerOnLevel);
                    if (pm.Cancel.Value) return;
                    for (int x = 0; x < dcc.Cache.Gears[i].Groups.Length; x++)
                    {
                        if (dcc.Cache.Gears[i].Groups[x])
                            dcc.CtrlGear.joinDeviceGroup(dcc.Cache.Gears[i].ShortAddress, x);
                        else
                            dcc.CtrlGear.leaveDeviceGroup(dcc.Cache.Gears[i].ShortAddress, x);
                        if (pm.Cancel.Value) return;
                    }
                    if (pm.Cancel.Value) return;
                    DALI102Gear d102gear = dcc.Cache.Gears[i];
                    for (int j = 0; j < d102gear.Scenes.Length; j++)
                    {
                        if (d102gear.hasDeviceType(8))
                            d102gear.DT8Color.Scenes[j].setTempOutput(dcc, d102gear.ShortAddress);
                        if (pm.Cancel.Value) return;
                        dcc.CtrlGear.setDeviceSceneLevel(d102gear.ShortAddress, j, d102gear.Scenes[j]);
                        if (pm.Cancel.Value) return;
                    }
                    if (pm.Cancel.Value) return;
                }
            }
        }

        /// <summary>
        /// Resets gear with one resetDevice per channel, addressed with
        /// DALIAddress.fromAllShortAddress() rather than per cached gear. The Gears cache is not
        /// read and no progress message is set.
        /// </summary>
        public static void GearResetAllAttributes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    // Nothing in the cache is changed here, so cached values may differ from the
                    // devices after the reset until they are read again.
                    dcx.CtrlGear.resetDevice(DALIAddress.fromAllShortAddress());
                }
            }
            else
                dcc.CtrlGear.resetDevice(DALIAddress.fromAllShortAddress());
        }

        /// <summary>
        /// Input-device counterpart of GearLoadAllStatus, calling loadAllDALI103Status once per
        /// channel with pm.
        /// </summary>
        public static void InputLoadAllStatus(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    // Channel-level status read; progress and cancel inside the channel are left
                    // to the helper.
                    ag.DALIQuicks.loadAllDALI103Status(dcx, pm);
                }
            }
            else
                ag.DALIQuicks.loadAllDALI103Status(dcc, pm);
        }

        /// <summary>
        /// Reads the main data of each cached input device through loadDALI103MostData; its bool
        /// result is ignored, so a failed read does not stop the loop.
        /// </summary>
        public static void InputLoadAllAttributes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Inputs.Length; i++)
                    {
                        if (pm.Cancel.Value) return;
                        // For example, index 0 on ChannelID 0 produces "Read Input device #A0
                        // attributes."
                        pm.setMessage("Read Input device #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString() + " attributes.");
                        ag.DALIQuicks.loadDALI103MostData(dcx, dcx.Cache.Inputs[i], ref pm.Cancel.Value);
                    }
                }
            }
            else
            {
                for (int i = 0; i < dcc.Cache.Inputs.Length; i++)
                {
                    if (pm.Cancel.Value) return;
                    pm.setMessage("Read Input device #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString() + " attributes.");
                    ag.DALIQuicks.loadDALI103MostData(dcc, dcc.Cache.Inputs[i], ref pm.Cancel.Value);
                }
            }
        }

        /// <summary>
        /// Like InputLoadAllAttributes, but an input device whose main read returns true also has
        /// its instances read.
        /// </summary>
        public static void InputLoadAllAttributesInstances(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Inputs.Length; i++)
                    {
                        if (pm.Cancel.Value) return;
                        pm.setMessage("Read Input device #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString() + " attributes.");
                        if (ag.DALIQuicks.loadDALI103MostData(dcx, dcx.Cache.Inputs[i], ref pm.Cancel.Value))
                        {
                            // Checked between the two reads because the main read shares the
                            // cancel flag by reference and may have seen a cancel.
                            if (pm.Cancel.Value) return;
                            ag.DALIQuicks.loadDALI103Instances(dcx, dcx.Cache.Inputs[i], pm, ref pm.Cancel.Value);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < dcc.Cache.Inputs.Length; i++)
                {
                    if (pm.Cancel.Value) return;
                    pm.setMessage("Read Input device #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString() + " attributes.");
                    // Single-channel path: instances are read only after a main read that returned
                    // true.
                    if (ag.DALIQuicks.loadDALI103MostData(dcc, dcc.Cache.Inputs[i], ref pm.Cancel.Value))
                    {
                        if (pm.Cancel.Value) return;
                        ag.DALIQuicks.loadDALI103Instances(dcc, dcc.Cache.Inputs[i], pm, ref pm.Cancel.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads as much as is available for each input device, in this order: main data,
        /// instances, then memory banks. The later two run only when the main read returns true.
        /// </summary>
        public static void InputLoadAllAndMemory(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;
            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    for (int i = 0; i < dcx.Cache.Inputs.Length; i++)
                    {
                        if (pm.Cancel.Value) return;
                        pm.setMessage("Read Input Device #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        if (ag.DALIQuicks.loadDALI103MostData(dcx, dcx.Cache.Inputs[i], ref pm.Cancel.Value))
                        {
                            if (pm.Cancel.Value) return;
                            ag.DALIQuicks.loadDALI103Instances(dcx, dcx.Cache.Inputs[i], pm, ref pm.Cancel.Value);
                            // A cancel seen during the instance read stops the job before any bank
                            // read starts.
                            if (pm.Cancel.Value) return;
                            ag.DALIQuicks.loadAllDALI103Banks(dcx, dcx.Cache.Inputs[i], pm, ref pm.Cancel.Value);
                            // Return rather than break, so the remaining devices and channels are
                            // skipped as well.
                            if (pm.Cancel.Value) return;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < dcc.Cache.Inputs.Length; i++)
                {
                    if (pm.Cancel.Value) return;
                    pm.setMessage("Read Input Device #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    if (ag.DALIQuicks.loadDALI103MostData(dcc, dcc.Cache.Inputs[i], ref pm.Cancel.Value))
                    {
                        if (pm.Cancel.Value) return;
                        ag.DALIQuicks.loadDALI103Instances(dcc, dcc.Cache.Inputs[i], pm, ref pm.Cancel.Value);
                        if (pm.Cancel.Value) return;
                        ag.DALIQuicks.loadAllDALI103Banks(dcc, dcc.Cache.Inputs[i], pm, ref pm.Cancel.Value);
                        if (pm.Cancel.Value) return;
                    }
                }
            }
        }

        /// <summary>
        /// Uploads each cached input device's attributes through uploadDALI103Device. Before the
        /// uploads, every input device on the channel is put into quiescent mode, which in DALI
        /// stops control devices from sending events, and afterwards quiescent mode is ended unless
        /// DALI_MuteAllDevices is set.
        /// </summary>
        public static void InputUploadAttributes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    // Sent once per channel to all short addresses before the first device upload.
                    dcx.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
                    for (int i = 0; i < dcx.Cache.Inputs.Length; i++)
                    {
                        // The progress text reads "luminaire" here even though these are input
                        // devices; the label is built the same way as in the gear jobs.
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        // Cleared before every device, so a CancelReading value left set by the
                        // previous device's upload does not carry into the next one.
                        ag.DALIQuicks.CancelReading = false;
                        ag.DALIQuicks.uploadDALI103Device(dcx, dcx.Cache.Inputs[i], ref pm.Cancel.Value, false);
                        // break rather than return, so the stopQuiescent step for this channel
                        // still runs after a cancel.
                        if (pm.Cancel.Value) break;
                    }
                    // When DALI_MuteAllDevices is set, devices are left quiescent after the
                    // upload.
                    if (!CommonAttributes.DALI_MuteAllDevices)
                        dcx.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
                }
            }
            else
            {
                // Single-channel path: same start, per-device upload and conditional stop, limited
                // to the channel in Parameter2.
                dcc.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
                for (int i = 0; i < dcc.Cache.Inputs.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    ag.DALIQuicks.CancelReading = false;
                    ag.DALIQuicks.uploadDALI103Device(dcc, dcc.Cache.Inputs[i], ref pm.Cancel.Value, false);
                    if (pm.Cancel.Value) break;
                }
                if (!CommonAttributes.DALI_MuteAllDevices)
                    dcc.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
            }
        }

        /// <summary>
        /// Uploads each input device's attributes and then each of its instances, inside the same
        /// quiescent window as InputUploadAttributes.
        /// </summary>
        public static void InputUploadAttributesInstances(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    dcx.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
                    for (int i = 0; i < dcx.Cache.Inputs.Length; i++)
                    {
                        pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcx.ChannelID)).ToString() + i.ToString());
                        ag.DALIQuicks.CancelReading = false;
                        ag.DALIQuicks.uploadDALI103Device(dcx, dcx.Cache.Inputs[i], ref pm.Cancel.Value, false);
                        // A cancel during the device upload skips its instances; the break still
                        // leads to the stopQuiescent step below.
                        if (pm.Cancel.Value) break;
                        // Instances is walked by Count, and each instance goes to
                        // uploadDALI103Instance with the shared cancel reference.
                        for (int j = 0; j < dcx.Cache.Inputs[i].Instances.Count; j++)
                        {
                            ag.DALIQuicks.uploadDALI103Instance(dcx, dcx.Cache.Inputs[i].Instances[j], ref pm.Cancel.Value, false);
                            if (pm.Cancel.Value) break;
                        }
                        // Ends the device loop when an instance upload was cancelled, again
                        // reaching stopQuiescent.
                        if (pm.Cancel.Value) break;
                    }
                    if (!CommonAttributes.DALI_MuteAllDevices)
                        dcx.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
                }
            }
            else
            {
                // Single-channel path: same device-then-instances order for the channel in
                // Parameter2.
                dcc.CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
                for (int i = 0; i < dcc.Cache.Inputs.Length; i++)
                {
                    pm.setMessage("Upload luminaire #" + ((char)((int)'A' + dcc.ChannelID)).ToString() + i.ToString());
                    ag.DALIQuicks.CancelReading = false;
                    ag.DALIQuicks.uploadDALI103Device(dcc, dcc.Cache.Inputs[i], ref pm.Cancel.Value, false);
                    if (pm.Cancel.Value) break;
                    for (int j = 0; j < dcc.Cache.Inputs[i].Instances.Count; j++)
                    {
                        ag.DALIQuicks.uploadDALI103Instance(dcc, dcc.Cache.Inputs[i].Instances[j], ref pm.Cancel.Value, false);
                        if (pm.Cancel.Value) break;
                    }
                    if (pm.Cancel.Value) break;
                }
                if (!CommonAttributes.DALI_MuteAllDevices)
                    dcc.CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
            }
        }

        /// <summary>
        /// Resets input devices with one resetDevice per channel sent to
        /// DALIAddress.fromAllShortAddress(); the Inputs cache is neither read nor updated.
        /// </summary>
        public static void InputResetAllAttributes(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    dcx.CtrlInput.resetDevice(DALIAddress.fromAllShortAddress());
                    // Checked after each channel's command as well as before it.
                    if (pm.Cancel.Value) break;
                }
            }
            else
                dcc.CtrlInput.resetDevice(DALIAddress.fromAllShortAddress());
        }

        /// <summary>
        /// Sends one disableAppController per channel to all short addresses; no cached data is
        /// read or changed.
        /// </summary>
        public static void InputDisableApplicationController(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    dcx.CtrlInput.disableAppController(DALIAddress.fromAllShortAddress());
                    if (pm.Cancel.Value) break;
                }
            }
            else
                dcc.CtrlInput.disableAppController(DALIAddress.fromAllShortAddress());
        }

        /// <summary>
        /// Counterpart of InputDisableApplicationController, sending enableAppController to all
        /// short addresses per channel.
        /// </summary>
        public static void InputEnableApplicationController(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    dcx.CtrlInput.enableAppController(DALIAddress.fromAllShortAddress());
                    if (pm.Cancel.Value) break;
                }
            }
            else
                dcc.CtrlInput.enableAppController(DALIAddress.fromAllShortAddress());
        }

        /// <summary>
        /// Sends resetPowerCycle to all short addresses on each selected channel, one command per
        /// channel.
        /// </summary>
        public static void InputResetPowerCycleFlag(ProcessingMessage pm)
        {
            if (pm.Parameter1 == null) return;
            MivanorGateway ag = pm.Parameter1 as MivanorGateway;
            DALIChannelControl dcc = pm.Parameter2 as DALIChannelControl;

            ag.DALIQuicks.CancelReading = false;

            if (dcc == null)
            {
                foreach (DALIChannelControl dcx in ag.Channels)
                {
                    if (ag.DALIQuicks.CancelReading || pm.isCancel()) break;
                    dcx.CtrlInput.resetPowerCycle(DALIAddress.fromAllShortAddress());
                    // The cancel check after the command only affects whether later channels are
                    // visited; the command already sent is not undone.
                    if (pm.Cancel.Value) break;
                }
            }
            else
                dcc.CtrlInput.resetPowerCycle(DALIAddress.fromAllShortAddress());
        }

    }
}
