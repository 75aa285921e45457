using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// One DALI control gear (IEC 62386-102) as cached for a channel, or the entry for a group or
    /// for all gear: its address, levels (arc levels 0-254, 255 = MASK / not known), fade
    /// settings, groups, scenes, device types, status, memory banks and the DT1 emergency, DT8
    /// colour and energy data.
    /// </summary>
    public class DALI102Gear
    {
        public DALIChannelControl OwnerChannel = null;
        public uint ChannelID = 0;
        public DALIAddress ShortAddress = DALIAddress.fromAllShortAddress();
        public string DisplayName = "";
        public string Version = "";
        public DALI102GearStatus Status = new DALI102GearStatus();
        /// <summary>
        /// When the cached values were last read from the gear.
        /// </summary>
        public DateTime ReservedLastUpdateTime = DateTime.MinValue;

        /// <summary>
        /// Starts at 255 (MASK), so the level counts as not known until it is read from the gear or
        /// set.
        /// </summary>
        public short ArcLevel = 255;
        public short MaxLevel = 254;
        public short MinLevel = 1;
        public short PhysicalMinLevel = 1;
        public short PowerOnLevel = 254;
        public short SystemFailureLevel = 254;
        /// <summary>
        /// Fade time and fade rate codes 0-15 of IEC 62386-102.
        /// </summary>
        public short FadeTime = 0;
        public short FadeRate = 7;
        /// <summary>
        /// The QUERY EXTENDED FADE TIME answer: multiplier in bits 4-6, base in bits 0-3.
        /// </summary>
        public short ExtFadeTime = 0;
        public short OperationMode = 0;

        /// <summary>
        /// Sixteen groups and sixteen scenes, indexed by group and scene number. The group masks
        /// used by copyGroups and convertGroups fit in bits 0-15 of an int.
        /// </summary>
        public bool[] Groups = new bool[16];
        public short[] Scenes = new short[16];
        public short[] DeviceTypes = new short[0];
        public short[] LightSourcces = new short[0];

        /// <summary>
        /// Indexed by bank number.
        /// </summary>
        public List<DALI10xMemoryBank> Banks = new List<DALI10xMemoryBank>();
        public DALIData EMSData;
        public DALI209Color DT8Color = new DALI209Color();
        public DALI202EmergencyData DT1Emergency = new DALI202EmergencyData();

        /// <summary>
        /// The channel may be null; the gear then counts as on channel 0.
        /// </summary>
        public DALI102Gear(DALIChannelControl owner)
        {
            OwnerChannel = owner;
            if (owner != null)
            {
                ChannelID = owner.ChannelID;
            }
            for (int i = 0; i < Scenes.Length; i++)
            {
                // Every scene starts at 255 (MASK), so selfRecallScene leaves the level unchanged
                // for a scene that has not been read.
                Scenes[i] = 255;
            }
            // Set here rather than in a field initializer, because a field initializer cannot
            // refer to this.
            EMSData = new DALIData(this);
        }

        public bool hasDeviceType(int devType)
        {
            return DeviceTypes.Any(t => t == devType);
        }

        /// <summary>
        /// Bit n of the mask sets group n.
        /// </summary>
        public void copyGroups(int grps)
        {
            for (int i = 0; i < Groups.Length; i++)
            {
                // Bits above 15 of the mask are ignored.
                Groups[i] = ((grps >> i) & 1) != 0;
            }
        }

        /// <summary>
        /// The groups as a mask, group n in bit n.
        /// </summary>
        public int convertGroups()
        {
            int grps = 0;
            for (int i = 0; i < Groups.Length; i++)
            {
                if (Groups[i])
                    grps |= 1 << i;
            }
            return grps;
        }

        /// <summary>
        /// The DTR0 value for SET EXTENDED FADE TIME.
        /// </summary>
        public int getUploadExtFadeTime()
        {
            // Keeps bits 0-6 and drops bit 7; for example, 0x9A gives 0x1A.
            return ExtFadeTime & 0x7F;
        }

        /// <summary>
        /// Updates the cached level and colour as the gear does on GO TO SCENE; a scene at MASK
        /// leaves them unchanged.
        /// </summary>
        public void selfRecallScene(int scene)
        {
            // Scene numbers wrap to 0-15 instead of indexing past the arrays; for example, 17
            // recalls scene 1.
            scene &= 0x0F;
            if (Scenes[scene] > 254)
                return;
            ArcLevel = Scenes[scene];
            DALI209ColorOutputState clr = DT8Color.Scenes[scene];
            // A colour temperature of 0xFFFF leaves the current colour as it is. For RGBWAF only
            // the current colour type changes, and no channel values are copied here.
            if (clr.OutputColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE && clr.ColorTemperature != 0xFFFF)
            {
                DT8Color.CurrentColorType = DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE;
                DT8Color.CurrentColorTemperature = clr.ColorTemperature;
            }
            else if (clr.OutputColorType == DALI209Color.COLOR_TYPE_RGBWAF)
            {
                DT8Color.CurrentColorType = DALI209Color.COLOR_TYPE_RGBWAF;
            }
        }

        /// <summary>
        /// The light output of an arc level on the standard logarithmic curve, in percent (0-100);
        /// 0 for off and for 255 (MASK).
        /// </summary>
        public static double getDimmingPercentage(int arc)
        {
            // Negative levels are also treated as off.
            if (arc <= 0 || arc > 254)
                return 0;
            // Arc 1 gives 10^-1 = 0.1 %, arc 254 gives 10^2 = 100 %, and arc 170 gives
            // 10^(169*3/253 - 1), about 10.09 %.
            return Math.Pow(10, (arc - 1) * 3.0 / 253.0 - 1);
        }

        public static string getDimmingPercentageInText(int arc)
        {
            // MASK has no text; arc 0 and negative levels give "0.00%".
            if (arc > 254)
                return "";
            // Written directly so that full output shows as "100%" and not the formula's "100.0%".
            if (arc == 254)
                return "100%";
            double pc = getDimmingPercentage(arc);
            // One decimal from 10 % up, two below it, with the current culture's decimal
            // separator.
            return pc.ToString(pc >= 10 ? "0.0" : "0.00") + "%";
        }

        /// <summary>
        /// Reads a level as the pages show it: an arc level (0-255), or a percentage of light
        /// output ending in "%".
        /// </summary>
        public static bool parseDALIArcLevelByLocalString(string text, out int level)
        {
            level = -1;
            if (text == null)
                return false;
            string s = text.Trim();
            if (s.EndsWith("%"))
            {
                double pc;
                s = s.Substring(0, s.Length - 1).Trim();
                // The number is accepted in the current culture's form first, then in the
                // invariant form.
                if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out pc)
                    && !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out pc))
                    return false;
                // Zero and below is off, and 100 and above is the maximum level 254.
                if (pc <= 0)
                    level = 0;
                else if (pc >= 100)
                    level = 254;
                else
                    level = Math.Max(1, (int)Math.Round(1 + (Math.Log10(pc) + 1) * 253.0 / 3.0));
                return true;
            }
            int lv;
            // A bare number may be 255 (MASK), which a percentage never produces.
            if (!int.TryParse(s, out lv) || lv < 0 || lv > 255)
                return false;
            level = lv;
            return true;
        }

        /// <summary>
        /// As parseDALIArcLevelByLocalString; -1 when the text is not a level.
        /// </summary>
        public static int getDALIArcLevelByLocalString(string text)
        {
            int lv;
            return parseDALIArcLevelByLocalString(text, out lv) ? lv : -1;
        }

        /// <summary>
        /// Writes the gear's settings as entries of the caller's block.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "DisplayName", DisplayName);
            SerializeSaver.saveToStream(otBuf, "Version", Version);
            SerializeSaver.saveToStream(otBuf, "MaxLevel", MaxLevel.ToString());
            SerializeSaver.saveToStream(otBuf, "MinLevel", MinLevel.ToString());
            SerializeSaver.saveToStream(otBuf, "PhysicalMinLevel", PhysicalMinLevel.ToString());
            SerializeSaver.saveToStream(otBuf, "PowerOnLevel", PowerOnLevel.ToString());
            SerializeSaver.saveToStream(otBuf, "SystemFailureLevel", SystemFailureLevel.ToString());
            SerializeSaver.saveToStream(otBuf, "FadeTime", FadeTime.ToString());
            SerializeSaver.saveToStream(otBuf, "FadeRate", FadeRate.ToString());
            SerializeSaver.saveToStream(otBuf, "ExtFadeTime", ExtFadeTime.ToString());
            SerializeSaver.saveToStream(otBuf, "OperationMode", OperationMode.ToString());
            // Groups are saved as "1"/"0" items, and loading sets a group only for "1".
            SerializeSaver.saveToStream(otBuf, "Groups", Groups.Select(g => g ? "1" : "0").ToArray());
            // ArcLevel, Status, Banks and the current DT8 colour are not written.
            SerializeSaver.saveToStream(otBuf, "Scenes", Scenes);
            SerializeSaver.saveToStream(otBuf, "DeviceTypes", DeviceTypes);
            // The key is "LightSources"; loadFromTokenStream reads the same key.
            SerializeSaver.saveToStream(otBuf, "LightSources", LightSourcces);
            SerializeSaver.saveToStream(otBuf, "DT8PowerOn", DT8Color.PowerOnLevel.serializeSave());
            SerializeSaver.saveToStream(otBuf, "DT8SystemFailure", DT8Color.SystemFailureLevel.serializeSave());
            SerializeSaver.saveToStream(otBuf, "DT8Scenes", DT8Color.Scenes.Select(c => c.serializeSave()).ToArray());
            // The item order here is the order of indexes 0-5 that loadFromTokenStream reads back.
            SerializeSaver.saveToStream(otBuf, "DT1Settings", new string[] { DT1Emergency.EmergencyLevel.ToString(),
                DT1Emergency.ProlongTime.ToString(), DT1Emergency.FunctionTestInterval.ToString(),
                DT1Emergency.DurationTestInterval.ToString(), DT1Emergency.FunctionTestDelayTime.ToString(),
                DT1Emergency.DurationTestDelayTime.ToString() });
            // "R" with the invariant culture round-trips the doubles; parseDouble reads them back
            // with the invariant culture.
            SerializeSaver.saveToStream(otBuf, "EMSAtMax", new double[] { EMSData.InputPowerAtMax, EMSData.OutputPowerAtMax,
                EMSData.OutputLumenAtMax, EMSData.DriverMaxInputPower }.Select(d => d.ToString("R", CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// Entries that are missing keep their current values; so do array items that are missing
        /// or do not parse.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            DisplayName = tks.getSubTokenStringByName("DisplayName", DisplayName);
            Version = tks.getSubTokenStringByName("Version", Version);
            MaxLevel = (short)tks.getSubTokenIntByName("MaxLevel", MaxLevel);
            MinLevel = (short)tks.getSubTokenIntByName("MinLevel", MinLevel);
            PhysicalMinLevel = (short)tks.getSubTokenIntByName("PhysicalMinLevel", PhysicalMinLevel);
            PowerOnLevel = (short)tks.getSubTokenIntByName("PowerOnLevel", PowerOnLevel);
            SystemFailureLevel = (short)tks.getSubTokenIntByName("SystemFailureLevel", SystemFailureLevel);
            FadeTime = (short)tks.getSubTokenIntByName("FadeTime", FadeTime);
            FadeRate = (short)tks.getSubTokenIntByName("FadeRate", FadeRate);
            ExtFadeTime = (short)tks.getSubTokenIntByName("ExtFadeTime", ExtFadeTime);
            OperationMode = (short)tks.getSubTokenIntByName("OperationMode", OperationMode);

            var subt = tks.findSubTokenByName("Groups");
            if (subt != null && subt.isArray)
            {
                for (int i = 0; i < Groups.Length && i < subt.values.Count; i++)
                {
                    // Any item other than "1" clears the group.
                    Groups[i] = subt.values[i] == "1";
                }
            }
            subt = tks.findSubTokenByName("Scenes");
            if (subt != null && subt.isArray)
            {
                for (int i = 0; i < Scenes.Length && i < subt.values.Count; i++)
                {
                    Scenes[i] = parseShort(subt.values[i], Scenes[i]);
                }
            }
            // These arrays are replaced as a whole. Items that do not parse are dropped, so the
            // array can come back shorter than it was saved.
            DeviceTypes = loadShorts(tks, "DeviceTypes", DeviceTypes);
            LightSourcces = loadShorts(tks, "LightSources", LightSourcces);

            subt = tks.findSubTokenByName("DT8PowerOn");
            if (subt != null)
            {
                DT8Color.PowerOnLevel.deserializeSave(subt.value);
            }
            subt = tks.findSubTokenByName("DT8SystemFailure");
            if (subt != null)
            {
                DT8Color.SystemFailureLevel.deserializeSave(subt.value);
            }
            subt = tks.findSubTokenByName("DT8Scenes");
            if (subt != null && subt.isArray)
            {
                for (int i = 0; i < DT8Color.Scenes.Length && i < subt.values.Count; i++)
                {
                    DT8Color.Scenes[i].deserializeSave(subt.values[i]);
                }
            }
            subt = tks.findSubTokenByName("DT1Settings");
            // With fewer than six items, the whole entry is ignored.
            if (subt != null && subt.isArray && subt.values.Count >= 6)
            {
                DT1Emergency.EmergencyLevel = parseShort(subt.values[0], DT1Emergency.EmergencyLevel);
                DT1Emergency.ProlongTime = parseShort(subt.values[1], DT1Emergency.ProlongTime);
                DT1Emergency.FunctionTestInterval = parseShort(subt.values[2], DT1Emergency.FunctionTestInterval);
                DT1Emergency.DurationTestInterval = parseShort(subt.values[3], DT1Emergency.DurationTestInterval);
                DT1Emergency.FunctionTestDelayTime = parseShort(subt.values[4], (short)DT1Emergency.FunctionTestDelayTime);
                DT1Emergency.DurationTestDelayTime = parseShort(subt.values[5], (short)DT1Emergency.DurationTestDelayTime);
            }
            subt = tks.findSubTokenByName("EMSAtMax");
            if (subt != null && subt.isArray && subt.values.Count >= 4)
            {
                EMSData.InputPowerAtMax = parseDouble(subt.values[0], EMSData.InputPowerAtMax);
                EMSData.OutputPowerAtMax = parseDouble(subt.values[1], EMSData.OutputPowerAtMax);
                EMSData.OutputLumenAtMax = parseDouble(subt.values[2], EMSData.OutputLumenAtMax);
                EMSData.DriverMaxInputPower = parseDouble(subt.values[3], EMSData.DriverMaxInputPower);
            }
        }

        /// <summary>
        /// Returns def only when the entry is missing or not an array. Otherwise it returns only
        /// the items that parse, which may be an empty array.
        /// </summary>
        private static short[] loadShorts(SerialTokens tks, string name, short[] def)
        {
            var subt = tks.findSubTokenByName(name);
            if (subt == null || !subt.isArray)
                return def;
            List<short> res = new List<short>();
            foreach (string s in subt.values)
            {
                short v;
                if (short.TryParse(s, out v))
                    res.Add(v);
            }
            return res.ToArray();
        }

        private static short parseShort(string s, short def)
        {
            short v;
            return short.TryParse(s, out v) ? v : def;
        }

        private static double parseDouble(string s, double def)
        {
            double v;
            // Reads with the invariant culture, matching the "R" format used when saving.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }
    }
}
