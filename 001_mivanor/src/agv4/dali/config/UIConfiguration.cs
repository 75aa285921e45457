/*
 * Holds the user-interface side of a lighting configuration: regions, floor plans,
 * advanced-control objects, free-form name/value properties and options. It also resolves dotted
 * UUID strings into cached gear, input and input-instance objects. Those lookups go to the owning
 * MivanorConfiguration when one is set, and otherwise parse the UUID against the owning gateway's
 * channel caches. saveToStream writes each part as a named block and loadFromTokenStream reads the
 * same names back, so the key strings in the two methods must stay matched. StorageInfo separately
 * packs four integers into a dot-separated string.
 */
using System;
using System.Collections.Generic;
using System.IO;

using mivanor.agv4.util;
using mivanor.agv4.dali.objs;


namespace mivanor.agv4.dali.config
{
    public class UIConfiguration
    {
        /// <summary>
        /// When non-null, the three getCached lookups delegate to this object and OwnerGateway is
        /// not consulted.
        /// </summary>
        public MivanorConfiguration OwnerConfigFile = null;
        /// <summary>
        /// Gateway whose channel caches back UUID lookups, used only while OwnerConfigFile is null.
        /// </summary>
        public MivanorGateway OwnerGateway = null;
        public long LastUpdatedTime = 0;

        public List<UICnfFloorPlan> Floors = new List<UICnfFloorPlan>();
        /// <summary>
        /// Regions hold the MemberUIs counted by getUsedDeviceCount and the user input controls
        /// scanned by the instance-usage checks.
        /// </summary>
        public List<UICnfRegion> Regions = new List<UICnfRegion>();


        public UICnfAdvCtrl_CircadianLighting AdvCircadianLighting = new UICnfAdvCtrl_CircadianLighting();
        public UICnfAdvCtrl_MiddayRestCCT AdvMiddayRest = new UICnfAdvCtrl_MiddayRestCCT();
        public UICnfAdvCtrl_OfficeOffControl AdvOfficeOff = new UICnfAdvCtrl_OfficeOffControl();
        public UICnfAdvCtrl_EnergyManagement AdvEnergyManager = new UICnfAdvCtrl_EnergyManagement();
        public UICnfAdvCtrl_ModBusTCP AdvModBusTCP = new UICnfAdvCtrl_ModBusTCP();
        public UICnfAdvCtrl_MQTTService AdvMQTT = new UICnfAdvCtrl_MQTTService();
        public UICnfAdvCtrl_CrossChannel AdvCrossChnl = new UICnfAdvCtrl_CrossChannel();


        /// <summary>
        /// Each entry is a name immediately followed by its value in one string, with no separator
        /// added by getProprety or setProprety.
        /// </summary>
        public List<String> AdditionProperties = new List<string>();
        public int MaxUsedDeviceSize = 256;

        /// <summary>
        /// Persisted as a single string under the CnfOpts key.
        /// </summary>
        public UIConfigOptions ConifgOptions = new UIConfigOptions();

        /// <summary>
        /// Six of the advanced controls start disabled; AdvMQTT is left as its own constructor made
        /// it.
        /// </summary>
        public UIConfiguration()
        {
            AdvCircadianLighting.Enabled = false;
            AdvMiddayRest.Enabled = false;
            AdvOfficeOff.Enabled = false;
            AdvEnergyManager.Enabled = false;
            AdvCrossChnl.Enabled = false;
            AdvModBusTCP.Enabled = false;

        }


        /// <summary>
        /// Sums the MemberUIs counts of all regions, so an empty Regions list gives 0 and a member
        /// listed in two regions is counted twice.
        /// </summary>
        public int getUsedDeviceCount()
        {
            int count = 0;
            for (int i = 0; i < Regions.Count; i++)
            {
                count += Regions[i].MemberUIs.Count;
            }
            return count;
        }

        /// <summary>
        /// Only the circadian, midday rest, office-off and energy-management flags are checked; the
        /// cross-channel, Modbus TCP and MQTT controls do not affect the result.
        /// </summary>
        public bool isAnyAdvanceFeatureEnabled()
        {
            return (AdvCircadianLighting.Enabled || AdvMiddayRest.Enabled || AdvOfficeOff.Enabled || AdvEnergyManager.Enabled);
        }

        /// <summary>
        /// Returns the rest of the first entry that starts with name, or def when none does.
        /// Matching is by prefix: with entries "Mode2=1" then "Mode=3", name "Mode" returns "2=1"
        /// while "Mode=" returns "3".
        /// </summary>
        public String getProprety(String name, String def)
        {
            for (int i = 0; i < AdditionProperties.Count; i++)
            {
                if (AdditionProperties[i].StartsWith(name))
                {
                    return AdditionProperties[i].Substring(name.Length);
                }
            }
            return def;
        }
        /// <summary>
        /// Uses the same prefix rule to overwrite the first matching entry, and appends one
        /// otherwise. The stored text is name + pVAL, so setProprety("Mode=", "4") stores "Mode=4"
        /// and getProprety("Mode=", "0") then returns "4".
        /// </summary>
        public void setProprety(String name, String pVAL)
        {
            for (int i = 0; i < AdditionProperties.Count; i++)
            {
                if (AdditionProperties[i].StartsWith(name))
                {
                    AdditionProperties[i] = name + pVAL;
                    return;
                }
            }
            AdditionProperties.Add(name + pVAL);
        }


        /// <summary>
        /// True when inst appears in the InputInstance list of any region's user input control or
        /// of the circadian-lighting control; the light, activate and deactivate lists are not
        /// searched here.
        /// </summary>
        public bool isInstanceUsedByUI(DALI103InputInstance inst)
        {
            for (int i = 0; i < Regions.Count; i++)
            {
                List<UICnfRegionUserInputControl> inpCtrls = Regions[i].UserInputControls;
                for (int j = 0; j < inpCtrls.Count; j++)
                {
                    if (inpCtrls[j].InputInstance.Contains(inst))
                    {
                        return true;
                    }
                }
            }

            if (AdvCircadianLighting.InputInstance.Contains(inst))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Searches the input, light, activate and deactivate lists of each region control other
        /// than inpCtrl, and returns true only if some other control holds inst.
        /// </summary>
        public bool isInstanceUsedByOtherInputControl(UICnfUserInputControls inpCtrl, DALI103InputInstance inst)
        {
            for (int i = 0; i < Regions.Count; i++)
            {
                List<UICnfRegionUserInputControl> inpCtrls = Regions[i].UserInputControls;

                for (int j = 0; j < inpCtrls.Count; j++)
                {
                    // Skipping inpCtrl means an instance held only by that control yields false.
                    if (inpCtrls[j] != inpCtrl)
                    {
                        if (inpCtrls[j].InputInstance.Contains(inst))
                        {
                            return true;
                        }
                        if (inpCtrls[j].LightInstance.Contains(inst))
                        {
                            return true;
                        }

                        if (inpCtrls[j].ActivateInstance.Contains(inst))
                        {
                            return true;
                        }
                        if (inpCtrls[j].DeactivateInstance.Contains(inst))
                        {
                            return true;
                        }
                    }
                }
            }

            // Only the InputInstance list of the circadian control is checked, and the control is
            // skipped when it is inpCtrl.
            if (AdvCircadianLighting != inpCtrl)
            {
                if (AdvCircadianLighting.InputInstance.Contains(inst))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts gz.ch.id for an individual gear, or gz.ch.ty.id where ty is I (individual), G
        /// (group) or A (all); tokens after the fourth are ignored. gz must be 0 and ch below the
        /// gateway's channel count, otherwise the result is null. For example, "0.1.G.3" returns
        /// GearGroups[3] of channel 1 and "0.1.5" returns Gears[5].
        /// </summary>
        public DALI102Gear getCachedGearByUUID(String uuid)
        {
            if (OwnerConfigFile != null)
            {
                return OwnerConfigFile.getCachedGearByUUID(uuid);
            }
            else if (OwnerGateway != null)
            {
                String[] Tks = uuid.Split('.');

                int gz = 0;
                int ch = 0;
                String ty = "I";
                int id = 0;

                if (Tks.Length < 3)
                {
                    return null;
                }
                else if (Tks.Length == 3)
                {
                    // Fewer than three tokens, or any non-integer among the tokens used, gives
                    // null.
                    if (Int32.TryParse(Tks[0], out gz) == false
                        || Int32.TryParse(Tks[1], out ch) == false
                        || Int32.TryParse(Tks[2], out id) == false)
                    {
                        return null;
                    }

                    ty = "I";
                }
                else if (Tks.Length > 3)
                {
                    if (Int32.TryParse(Tks[0], out gz) == false
                        || Int32.TryParse(Tks[1], out ch) == false
                        || Int32.TryParse(Tks[3], out id) == false)
                    {
                        return null;
                    }
                    ty = Tks[2];
                }

                // Only gz 0 is resolved against the gateway.
                if (gz != 0)
                {
                    return null;
                }
                if (ch >= OwnerGateway.Channels.Length)
                {
                    return null;
                }

                DALIChannelControl C = OwnerGateway.Channels[ch];

                if (ty == "I")
                {
                    if (id >= 64)
                    {
                        return null;
                    }
                    return C.Cache.Gears[id];
                }
                else if (ty == "G")
                {
                    if (id >= 16)
                    {
                        return null;
                    }
                    return C.Cache.GearGroups[id];
                }
                else if (ty == "A")
                {
                    if (id >= 64)
                    {
                        return null;
                    }
                    return C.Cache.GearAll;
                }

            }

            // Reached when both owners are null, or when ty is not I, G or A.
            return null;
        }

        /// <summary>
        /// Resolves gz.ch.id like a gear UUID without a type token. gz must be 0, ch below the
        /// channel count and id below 64, and the result is that channel's Inputs[id]. Extra tokens
        /// are ignored; fewer than three tokens, or a non-integer, gives null.
        /// </summary>
        public DALI103Inputs getCachedInputByUUID(String uuid)
        {
            if (OwnerConfigFile != null)
            {
                return OwnerConfigFile.getCachedInputByUUID(uuid);
            }
            else if (OwnerGateway != null)
            {
                String[] Tks = uuid.Split('.');

                int gz = 0;
                int ch = 0;
                int id = 0;

                if (Tks.Length < 3)
                {
                    return null;
                }

                if (Int32.TryParse(Tks[0], out gz) == false
                    || Int32.TryParse(Tks[1], out ch) == false
                    || Int32.TryParse(Tks[2], out id) == false)
                {
                    return null;
                }

                if (gz != 0)
                {
                    return null;
                }
                if (ch >= OwnerGateway.Channels.Length)
                {
                    return null;
                }

                DALIChannelControl C = OwnerGateway.Channels[ch];

                if (id >= 64)
                {
                    return null;
                }
                return C.Cache.Inputs[id];
            }

            return null;
        }

        public DALI103InputInstance getCachedInstanceByUUID(String uuid)
        {
            if (OwnerConfigFile != null)
            {
                return OwnerConfigFile.getCachedInstanceByUUID(uuid);
            }
            else if (OwnerGateway != null)
            {
                String[] Tks = uuid.Split('.');

                int gz = 0;
                int ch = 0;
                int id = 0;
                int inst = 0;

                if (Tks.Length < 4)
                {
                    return null;
                }

                if (Int32.TryParse(Tks[0], out gz) == false
                    || Int32.TryParse(Tks[1], out ch) == false
                    || Int32.TryParse(Tks[2], out id) == false
                    || Int32.TryParse(Tks[3], out inst) == false)
                {
                    return null;
                }

                if (gz != 0)
                {
                    return null;
                }
                if (ch >= OwnerGateway.Channels.Length)
                {
                    return null;
                }

                DALIChannelControl C = OwnerGateway.Channels[ch];

                if (id >= 64)
                {
                    return null;
                }

                DALI103Inputs In = C.Cache.Inputs[id];

                if (inst >= In.Instances.Count)
                {
                    return null;
                }

                return In.Instances[inst];
            }

            return null;
        }

        /// <summary>
        /// Writes each region and floor as a block keyed by its list index (Regions_0, Regions_1,
        /// ...), then the properties array, the options string and one block per advanced control.
        /// Indices are written contiguously from 0, which the load loop relies on, and each block
        /// closes with a line ending in a comma.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {

            for (int i = 0; i < Regions.Count; i++)
            {
                otBuf.WriteLine("\"Regions_" + i + "\" : { ");
                Regions[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
            for (int i = 0; i < Floors.Count; i++)
            {
                otBuf.WriteLine("\"Floors_" + i + "\" : { ");
                Floors[i].saveToStream(otBuf, this);
                otBuf.WriteLine("}, ");
            }

            SerializeSaver.saveToStream(otBuf, "AddPPTs", AdditionProperties.ToArray(), true);

            SerializeSaver.saveToStream(otBuf, "CnfOpts", ConifgOptions.toString(), true);

            otBuf.WriteLine("\"AdvCtrl_Circadian\" : { ");
            AdvCircadianLighting.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"AdvCtrl_Energy\" : { ");
            AdvEnergyManager.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"AdvCtrl_Midday\" : { ");
            AdvMiddayRest.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"AdvCtrl_OfficeOff\" : { ");
            AdvOfficeOff.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"AdvCtrl_CrossChnl\" : { ");
            AdvCrossChnl.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"AdvCtrl_ModBus\" : { ");
            AdvModBusTCP.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"AdvCtrl_MQTT\" : { ");
            AdvMQTT.saveToStream(this, otBuf);
            otBuf.WriteLine("}, ");

        }

        /// <summary>
        /// Rebuilds regions, floors and properties from tks. An advanced control is replaced only
        /// when its block is present; otherwise the object it already holds is kept, not a fresh
        /// default.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            Regions.Clear();
            int IterR = 0;
            // Reads Regions_0 upward and stops at the first missing index or after 250. A gap such
            // as Regions_0 followed by Regions_2 therefore loads only the first region.
            for (IterR = 0; IterR < 250; IterR++)
            {
                SerialTokens regiontks = tks.findSubTokenByName("Regions_" + IterR);
                if (regiontks == null)
                {
                    break;
                }

                UICnfRegion region = new UICnfRegion(); ;
                region.loadFromTokenStream(this, regiontks);
                Regions.Add(region);
            }

            // Regions are complete before any floor loads, and each region and floor receives this
            // configuration while loading.
            Floors.Clear();
            for (IterR = 0; IterR < 250; IterR++)
            {
                SerialTokens flrtks = tks.findSubTokenByName("Floors_" + IterR);
                if (flrtks == null)
                {
                    break;
                }

                UICnfFloorPlan floor = new UICnfFloorPlan();
                floor.loadFromTokenStream(this, flrtks);
                Floors.Add(floor);
            }


            // A null array, meaning the key is absent, leaves the property list empty instead of
            // keeping the old entries.
            String[] strArray = tks.getSubTokenStringArrayByName("AddPPTs");
            this.AdditionProperties.Clear();
            if (strArray != null)
            {
                this.AdditionProperties.AddRange(strArray);
            }


            // A missing CnfOpts key passes an empty string to fromString.
            this.ConifgOptions.fromString(tks.getSubTokenStringByName("CnfOpts", ""));

            SerialTokens advCtrlCircad = tks.findSubTokenByName("AdvCtrl_Circadian");
            if (advCtrlCircad != null)
            {
                // Each present block loads into a new object that then replaces the field, so the
                // previous object is dropped.
                UICnfAdvCtrl_CircadianLighting advCtrl = new UICnfAdvCtrl_CircadianLighting();
                advCtrl.loadFromTokenStream(this, advCtrlCircad);
                this.AdvCircadianLighting = advCtrl;
            }
            SerialTokens advCtrlEnergy = tks.findSubTokenByName("AdvCtrl_Energy");
            if (advCtrlEnergy != null)
            {
                UICnfAdvCtrl_EnergyManagement advCtrl = new UICnfAdvCtrl_EnergyManagement();
                advCtrl.loadFromTokenStream(this, advCtrlEnergy);
                this.AdvEnergyManager = advCtrl;
            }
            SerialTokens advCtrlMidday = tks.findSubTokenByName("AdvCtrl_Midday");
            if (advCtrlMidday != null)
            {
                UICnfAdvCtrl_MiddayRestCCT advCtrl = new UICnfAdvCtrl_MiddayRestCCT(); ;
                advCtrl.loadFromTokenStream(this, advCtrlMidday);
                this.AdvMiddayRest = advCtrl;
            }
            SerialTokens advCtrlOffce = tks.findSubTokenByName("AdvCtrl_OfficeOff");
            if (advCtrlOffce != null)
            {
                UICnfAdvCtrl_OfficeOffControl advCtrl = new UICnfAdvCtrl_OfficeOffControl();
                advCtrl.loadFromTokenStream(this, advCtrlOffce);
                this.AdvOfficeOff = advCtrl;
            }
            SerialTokens advCtrlChnl = tks.findSubTokenByName("AdvCtrl_CrossChnl");
            if (advCtrlChnl != null)
            {
                UICnfAdvCtrl_CrossChannel advCtrl = new UICnfAdvCtrl_CrossChannel();
                advCtrl.loadFromTokenStream(this, advCtrlChnl);
                this.AdvCrossChnl = advCtrl;
            }
            SerialTokens advCtrlModbus = tks.findSubTokenByName("AdvCtrl_ModBus");
            if (advCtrlModbus != null)
            {
                UICnfAdvCtrl_ModBusTCP advCtrl = new UICnfAdvCtrl_ModBusTCP();
                advCtrl.loadFromTokenStream(this, advCtrlModbus);
                this.AdvModBusTCP = advCtrl;
            }
            SerialTokens advCtrlMQTT = tks.findSubTokenByName("AdvCtrl_MQTT");
            // MQTT is loaded in place instead of being replaced. It receives OwnerConfigFile,
            // which the two-argument overload sets before loading.
            if (advCtrlMQTT != null)
            {
                this.AdvMQTT.loadFromTokenStream(this.OwnerConfigFile, this, advCtrlMQTT);
            }
        }

        /// <summary>
        /// Sets OwnerConfigFile first, so the MQTT load and any getCached lookups made while
        /// loading use cnfFile.
        /// </summary>
        public void loadFromTokenStream(MivanorConfiguration cnfFile, SerialTokens tks)
        {
            this.OwnerConfigFile = cnfFile;
            loadFromTokenStream(tks);
        }


    }

    /// <summary>
    /// Four sizes and counts saved as one dot-separated string; for example, 1024, 256, 8 and 4
    /// become "1024.256.8.4".
    /// </summary>
    public class StorageInfo
    {
        public int FlashStorageSize = 0;
        public int FlashStoragePageSize = 0;
        public int RAMVariableCount = 0;
        public int NVMVariableCount = 0;

        public String serializeSave()
        {
            return FlashStorageSize + "." + FlashStoragePageSize + "." + RAMVariableCount + "." + NVMVariableCount;
        }
        /// <summary>
        /// Fewer than four tokens leaves all fields unchanged. Otherwise a token that fails to
        /// parse sets its field to 0, because TryParse writes 0 on failure, and tokens after the
        /// fourth are ignored.
        /// </summary>
        public void deserializeSave(String sbb)
        {
            String[] tks = sbb.Split('.');

            if (tks.Length < 4)
            {
                return;
            }

            Int32.TryParse(tks[0], out FlashStorageSize);
            Int32.TryParse(tks[1], out FlashStoragePageSize);
            Int32.TryParse(tks[2], out RAMVariableCount);
            Int32.TryParse(tks[3], out NVMVariableCount);
        }

    }

}
