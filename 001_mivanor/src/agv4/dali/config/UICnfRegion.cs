using System.Collections.Generic;
using System.IO;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.config
{
    /// <summary>
    /// One region of the user interface: its member luminaires, DALI group, scenes, floor area and
    /// user input controls. The Reserved fields are filled by the script generator and the pages
    /// at run time and are not saved.
    /// </summary>
    public class UICnfRegion
    {
        public string Name = "";
        public List<UICnfDeviceAccessParameter> MemberUIs = new List<UICnfDeviceAccessParameter>();
        public List<UICnfRegionUserInputControl> UserInputControls = new List<UICnfRegionUserInputControl>();
        /// <summary>
        /// The constructor links SimpleUI back to this region; loadFromTokenStream replaces it and
        /// links it again.
        /// </summary>
        public UICnfDeviceAccessParameter SimpleUI = new UICnfDeviceAccessParameter();

        public bool UseDALIGroup = true;
        public int DALIGroupNo = -1;
        public int FadingSpeed;

        public List<string> SceneName = new List<string>();
        public List<int> ScenesID = new List<int>();
        public List<int> ScenesDefault = new List<int>();
        public List<UICnfPoint> FloorAreaDimensions = new List<UICnfPoint>();

        public List<string> ReservedCommandCodes = new List<string>();
        public List<int> ReservedCommandStates = new List<int>();
        public int ReservedRegionStateVar;
        public List<int> ReservedAdditionStateVar = new List<int>();
        public List<string> ReservedAdditionStateVarMemo = new List<string>();
        public List<int> ReservedAdditionTempVar = new List<int>();
        public int ReservedLastUsedScene = -1;

        public UICnfRegion()
        {
            SimpleUI.OwnerRegion = this;
        }

        /// <summary>
        /// The channels of the member gears, each once, in member order.
        /// </summary>
        public List<DALIChannelControl> getAssociatedChannels()
        {
            List<DALIChannelControl> res = new List<DALIChannelControl>();
            foreach (UICnfDeviceAccessParameter m in MemberUIs)
            {
                if (m.MemberGear != null && m.MemberGear.OwnerChannel != null && !res.Contains(m.MemberGear.OwnerChannel))
                {
                    res.Add(m.MemberGear.OwnerChannel);
                }
            }
            return res;
        }

        /// <summary>
        /// Same polygon test as UICnfFloorPlan.isInsideArea, on this region's area.
        /// </summary>
        public bool isInsideArea(int nx, int ny)
        {
            // The area receives this region's list itself, not a copy, so the test sees the
            // current points.
            UICnfFloorPlan area = new UICnfFloorPlan();
            area.FloorAreaDimension = FloorAreaDimensions;
            return area.isInsideArea(nx, ny);
        }

        /// <summary>
        /// Member UIs and input controls are written as indexed nested blocks "MemberUIs_i" and
        /// "UserInputControls_i"; members refer to their gear by UUID.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Name", Name);
            SerializeSaver.saveToStream(otBuf, "UseDALIGroup", UseDALIGroup ? "TRUE" : "FALSE");
            SerializeSaver.saveToStream(otBuf, "DALIGroupNo", DALIGroupNo.ToString());
            SerializeSaver.saveToStream(otBuf, "FadingSpeed", FadingSpeed.ToString());
            SerializeSaver.saveToStream(otBuf, "SceneName", SceneName.ToArray());
            SerializeSaver.saveToStream(otBuf, "ScenesID", ScenesID.ToArray());
            SerializeSaver.saveToStream(otBuf, "ScenesDefault", ScenesDefault.ToArray());
            // Points are flattened as x,y pairs: (10,20),(30,40) is saved as [10,20,30,40].
            List<int> pts = new List<int>();
            foreach (UICnfPoint p in FloorAreaDimensions)
            {
                pts.Add(p.X);
                pts.Add(p.Y);
            }
            SerializeSaver.saveToStream(otBuf, "FloorArea", pts.ToArray());
            otBuf.WriteLine("\"SimpleUI\" : { ");
            SimpleUI.saveToStream(otBuf);
            otBuf.WriteLine("}, ");
            // Indices run from 0 without gaps, which the loader needs because it stops at the
            // first missing index.
            for (int i = 0; i < MemberUIs.Count; i++)
            {
                otBuf.WriteLine("\"MemberUIs_" + i + "\" : { ");
                MemberUIs[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
            for (int i = 0; i < UserInputControls.Count; i++)
            {
                otBuf.WriteLine("\"UserInputControls_" + i + "\" : { ");
                UserInputControls[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
            otBuf.WriteLine("\"END\":\"END\"");
        }

        /// <summary>
        /// Member UIs whose gear is not found in the cache are dropped. Each list stops at the first
        /// missing index.
        /// </summary>
        public void loadFromTokenStream(UIConfiguration uiFile, SerialTokens tks)
        {
            Name = tks.getSubTokenStringByName("Name", "");
            // Only the exact string "TRUE" is true; a missing key defaults to using the DALI
            // group.
            UseDALIGroup = tks.getSubTokenStringByName("UseDALIGroup", "TRUE") == "TRUE";
            DALIGroupNo = tks.getSubTokenIntByName("DALIGroupNo", -1);
            FadingSpeed = tks.getSubTokenIntByName("FadingSpeed", 0);
            SceneName.Clear();
            SceneName.AddRange(tks.getSubTokenStringArrayByName("SceneName"));
            ScenesID.Clear();
            ScenesDefault.Clear();
            FloorAreaDimensions.Clear();
            uint[] v = tks.getSubTokenUINTArrayByName("ScenesID");
            for (int i = 0; v != null && i < v.Length; i++)
            {
                ScenesID.Add((int)v[i]);
            }
            v = tks.getSubTokenUINTArrayByName("ScenesDefault");
            for (int i = 0; v != null && i < v.Length; i++)
            {
                ScenesDefault.Add((int)v[i]);
            }
            v = tks.getSubTokenUINTArrayByName("FloorArea");
            // The array is read in pairs; an odd trailing value is ignored.
            for (int i = 0; v != null && i + 1 < v.Length; i += 2)
            {
                FloorAreaDimensions.Add(new UICnfPoint((int)v[i], (int)v[i + 1]));
            }

            // A fresh SimpleUI is used so values from an earlier load do not linger when the block
            // is missing.
            SimpleUI = new UICnfDeviceAccessParameter();
            SimpleUI.OwnerRegion = this;
            SerialTokens sub = tks.findSubTokenByName("SimpleUI");
            if (sub != null)
            {
                SimpleUI.loadFromTokenStream(uiFile, sub);
            }

            MemberUIs.Clear();
            // At most 256 members are read. Members dropped for a missing gear leave no entry, so
            // the next save numbers the rest from 0 again.
            for (int i = 0; i < 256; i++)
            {
                sub = tks.findSubTokenByName("MemberUIs_" + i);
                if (sub == null)
                {
                    break;
                }
                UICnfDeviceAccessParameter m = new UICnfDeviceAccessParameter();
                m.OwnerRegion = this;
                m.loadFromTokenStream(uiFile, sub);
                if (m.MemberGear != null)
                {
                    MemberUIs.Add(m);
                }
            }

            UserInputControls.Clear();
            // Controls are kept even when their load finds nothing; only a missing index ends the
            // list.
            for (int i = 0; i < 256; i++)
            {
                sub = tks.findSubTokenByName("UserInputControls_" + i);
                if (sub == null)
                {
                    break;
                }
                UICnfRegionUserInputControl ctrl = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.Default);
                ctrl.ControlRegion = this;
                ctrl.loadFromTokenStream(uiFile, sub);
                UserInputControls.Add(ctrl);
            }
        }
    }
}
