using System;
using System.Collections.Generic;
using System.IO;
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.config
{
    /// <summary>
    /// How one luminaire (or, as a region's SimpleUI, the whole region) is offered on the user
    /// interface: its control options, ranges, floor position and icon.
    /// </summary>
    public class UICnfDeviceAccessParameter
    {
        /// <summary>
        /// Values are the designer tags of the option check boxes; the other names are aliases.
        /// </summary>
        public enum UIControlOption
        {
            /// <summary>
            /// A tag never parses to -1, because parseControlMethod requires v &gt;= 0. Value 6 is
            /// not defined, so tag "6" also gives uiocNull.
            /// </summary>
            uiocNull = -1,
            uiocDimmer = 0,
            uiocOnStopOff = 1,
            uiocColorTemp = 2,
            uiocRGBColor = 3,
            uiocXYColor = 4,
            uiocDALIData = 5,
            uiocACPower = 7,
            uiocLVPower = 8,
            /// <summary>
            /// An alias has the same value as its target, so it is saved as the same digit and
            /// loads back as the target. Enum.ToString on such a value may return any of the names.
            /// </summary>
            DIMMER = uiocDimmer,
            COLOR_TEMPERATURE = uiocColorTemp,
            Color = uiocColorTemp,
            FULL_COLOR = uiocRGBColor,
            EMS = uiocDALIData,
            OPT_EMSStatus = uiocDALIData,
            energyMeter = uiocDALIData,
        }

        public DALI102Gear MemberGear;
        public UICnfRegion OwnerRegion;
        public bool UserVisilbe = true;
        public List<UIControlOption> UIControlOptions = new List<UIControlOption>();

        /// <summary>
        /// Mirek is 1,000,000 / kelvin, so 153 is about 6536 K (cooler) and 370 about 2703 K
        /// (warmer).
        /// </summary>
        public int UIDimLevelMin = 1;
        public int UIDimLevelMax = 254;
        public int UICTLevelCoolerMirek = 153;
        public int UICTLevelWarmerMirek = 370;
        public bool UIFullColorRed;
        public bool UIFullColorGreen;
        public bool UIFullColorBlue;
        public bool UIFullColorWhite;
        public bool UIFullColorAmber;
        public bool UIFullColorFree;

        public int UIInputPowerAtMax;
        public int UIDriverMaxInputPower;
        public int UIOutputPowerAtMax;
        public int UIOutputLumenAtMax;

        public int FloorLocationX;
        public int FloorLocationY;
        public int LuminaireIconType;
        /// <summary>
        /// This field is not written by saveToStream, so it starts at MinValue after every load.
        /// </summary>
        public DateTime ReservedLastEMSChangeTime = DateTime.MinValue;

        /// <summary>
        /// Option from a designer tag ("0".."8"); anything else gives uiocNull.
        /// </summary>
        public static UIControlOption parseControlMethod(string tag)
        {
            int v;
            if (int.TryParse(tag, out v) && v >= 0 && Enum.IsDefined(typeof(UIControlOption), v))
            {
                return (UIControlOption)v;
            }
            return UIControlOption.uiocNull;
        }

        /// <summary>
        /// The tag digit of the option, the inverse of parseControlMethod.
        /// </summary>
        public static string convertControlMethodToString(UIControlOption opt)
        {
            return ((int)opt).ToString();
        }

        /// <summary>
        /// Dotted UUID of the member gear as UIConfiguration.getCachedGearByUUID reads it:
        /// "gw.ch.addr", "gw.ch.G.n" for a group or "gw.ch.A.0" for broadcast; null without a gear.
        /// </summary>
        private string getGearUUID()
        {
            if (MemberGear == null || MemberGear.ShortAddress == null)
            {
                return null;
            }
            // Without an owner gateway the UUID starts with 0.
            int gw = 0;
            if (MemberGear.OwnerChannel != null && MemberGear.OwnerChannel.OwnerGateway != null)
            {
                gw = MemberGear.OwnerChannel.OwnerGateway.GWYSequence;
            }
            // Example: gateway 3, channel 1, group 5 gives "3.1.G.5"; short address 12 gives
            // "3.1.12".
            string pre = gw + "." + MemberGear.ChannelID + ".";
            DALIAddress addr = MemberGear.ShortAddress;
            if (addr.Type == DALIAddress.ADDRESS_TYPE.GROUP)
            {
                return pre + "G." + addr.Address;
            }
            if (addr.Type == DALIAddress.ADDRESS_TYPE.ALL)
            {
                return pre + "A.0";
            }
            return pre + addr.Address;
        }

        public void saveToStream(StreamWriter otBuf)
        {
            string uuid = getGearUUID();
            if (uuid != null)
            {
                SerializeSaver.saveToStream(otBuf, "Gear", uuid);
            }
            SerializeSaver.saveToStream(otBuf, "Visible", UserVisilbe ? "TRUE" : "FALSE");
            List<string> opts = new List<string>();
            foreach (UIControlOption o in UIControlOptions)
            {
                opts.Add(convertControlMethodToString(o));
            }
            SerializeSaver.saveToStream(otBuf, "Options", opts.ToArray());
            SerializeSaver.saveToStream(otBuf, "Ranges", new int[] { UIDimLevelMin, UIDimLevelMax, UICTLevelCoolerMirek, UICTLevelWarmerMirek });
            SerializeSaver.saveToStream(otBuf, "FullColor", new int[] {
                UIFullColorRed ? 1 : 0, UIFullColorGreen ? 1 : 0, UIFullColorBlue ? 1 : 0,
                UIFullColorWhite ? 1 : 0, UIFullColorAmber ? 1 : 0, UIFullColorFree ? 1 : 0 });
            SerializeSaver.saveToStream(otBuf, "Power", new int[] { UIInputPowerAtMax, UIDriverMaxInputPower, UIOutputPowerAtMax, UIOutputLumenAtMax });
            SerializeSaver.saveToStream(otBuf, "Floor", new int[] { FloorLocationX, FloorLocationY, LuminaireIconType });
            // The END pair closes the block for the reader.
            otBuf.WriteLine("\"END\":\"END\"");
        }

        /// <summary>
        /// A gear UUID that is not in the cache leaves MemberGear null; arrays that are missing or
        /// too short keep the current values.
        /// </summary>
        public void loadFromTokenStream(UIConfiguration uiFile, SerialTokens tks)
        {
            string uuid = tks.getSubTokenStringByName("Gear", "");
            // An empty string means no gear was saved.
            MemberGear = uuid == "" ? null : uiFile.getCachedGearByUUID(uuid);
            // A missing key reads as visible; any value other than "TRUE" reads as hidden.
            UserVisilbe = tks.getSubTokenStringByName("Visible", "TRUE") == "TRUE";
            // Unknown tags and repeated options are dropped, so a save after a load may write
            // fewer options than were read.
            UIControlOptions.Clear();
            foreach (string s in tks.getSubTokenStringArrayByName("Options"))
            {
                UIControlOption o = parseControlMethod(s);
                if (o != UIControlOption.uiocNull && !UIControlOptions.Contains(o))
                {
                    UIControlOptions.Add(o);
                }
            }
            uint[] v = tks.getSubTokenUINTArrayByName("Ranges");
            if (v != null && v.Length >= 4)
            {
                // The uint to int casts turn values above int.MaxValue negative.
                UIDimLevelMin = (int)v[0];
                UIDimLevelMax = (int)v[1];
                UICTLevelCoolerMirek = (int)v[2];
                UICTLevelWarmerMirek = (int)v[3];
            }
            v = tks.getSubTokenUINTArrayByName("FullColor");
            if (v != null && v.Length >= 6)
            {
                UIFullColorRed = v[0] != 0;
                UIFullColorGreen = v[1] != 0;
                UIFullColorBlue = v[2] != 0;
                UIFullColorWhite = v[3] != 0;
                UIFullColorAmber = v[4] != 0;
                UIFullColorFree = v[5] != 0;
            }
            v = tks.getSubTokenUINTArrayByName("Power");
            if (v != null && v.Length >= 4)
            {
                UIInputPowerAtMax = (int)v[0];
                UIDriverMaxInputPower = (int)v[1];
                UIOutputPowerAtMax = (int)v[2];
                UIOutputLumenAtMax = (int)v[3];
            }
            v = tks.getSubTokenUINTArrayByName("Floor");
            if (v != null && v.Length >= 3)
            {
                FloorLocationX = (int)v[0];
                FloorLocationY = (int)v[1];
                LuminaireIconType = (int)v[2];
            }
        }
    }
}
