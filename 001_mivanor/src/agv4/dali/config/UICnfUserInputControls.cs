/*
 * Holds the settings of one user input control: its control type, input behaviour and timing, the
 * input instances it listens to with one command and one colour output per instance, extra light,
 * activate and deactivate instance lists, and feedback strings. It writes these settings to a
 * keyed text stream and reads them back. Control types and behaviours are stored by display name
 * and converted with the static name/enum helper pairs. addInputInstance and removeInputInstance
 * can keep ControlCommand and OutputColor the same length as InputInstance. Instances are saved as
 * UUIDs and resolved on load through UIConfiguration.getCachedInstanceByUUID, and any instance not
 * found in that cache is dropped.
 */
using mivanor.agv4.dali.objs;
using System.Collections.Generic;
using System.IO;

namespace mivanor.agv4.dali.config {

    /// <summary>
    /// 使用者介面控制器組態。定義了控制器的控制命令、輸入實例、顏色輸出等屬性，並提供方法來管理這些屬性。此類別用於序列化和反序列化，以便在組態管理中使用。
    /// </summary>
    /// <remarks>
    /// 這個類別扮演了兩個主要角色：
    /// 它作為一個資料容器，持有使用者介面控制器的組態資訊，如控制命令、輸入實例等。
    /// 它提供了一些方法來管理這些屬性，例如根據名稱取得控制器類型、取得輸入行為名稱等。
    /// 此類別用於序列化和反序列化，以便在組態管理中使用。在組態檔案中，控制器的組態會被保存和載入，以確保使用者介面控制器能夠按照預期運作。
    /// </remarks>
    public class UICnfUserInputControls {
        /// <summary>
        /// 控制類型的枚舉，定義了使用者介面控制的不同類型，如單態控制、雙態控制、調光器等。
        /// </summary>
        public enum ControlTypes : int {
            OneState = 0,   // 單態控制
            TwoState,       // 雙態控制
            Dimmer,         // 調光器
            SmartOccupancy, // 智慧佔用
            SmartLight,     // 智慧燈光
            /// <summary>
            /// Default is -1. getControlTypeByName returns it for any name it does not know, and
            /// getControlTypeName turns it, like any other unlisted value, into "Default".
            /// </summary>
            Default = -1,   // 預設
            /// <summary>
            /// The alias names below reuse existing values rather than adding new ones:
            /// MultipleState and ButtonInputInstances are OneState, COLOURWHEEL_CONTROL is Dimmer,
            /// PushButton is SmartLight, and so on. A switch over the type therefore sees only the
            /// five base values plus Default.
            /// </summary>
            MultipleState = OneState,
            ButtonInputInstances = OneState,
            TWO_STATES = TwoState,
            COLOURWHEEL_CONTROL = Dimmer,
            AppC_OccSen = SmartOccupancy,
            PushButton = SmartLight,
        }

        /// <summary>
        /// 輸入行為的枚舉，定義了使用者介面控制的不同輸入行為，如按下、釋放、短按、雙按、長按等。
        /// </summary>
        public enum InputBehaviours : int {
            PressDown = 0,      //按下
            PressRelease,       //釋放
            ShortClick,         //短按
            DoubleClick,        //雙按
            LongPress,          //長按
            /// <summary>
            /// LongStart has no name in getInputBehaviourName. It is saved as "Unknown" and read
            /// back as Unknown.
            /// </summary>
            LongStart,          // 長按開始
            /// <summary>
            /// Paddles is 6 and AlongCCT is 7 because they follow LongStart (5) in sequence.
            /// </summary>
            Paddles,            //撥片
            AlongCCT,           // 隨色溫
            /// <summary>
            /// Unknown is -1, and getInputBehaviourByName returns it for any unrecognised name,
            /// including "Unknown" itself.
            /// </summary>
            Unknown = -1,       //未知行為
            /// <summary>
            /// The alias names below share the values of the base behaviours. CWHEEL_BTN_2BTN is
            /// PressRelease and CWHEEL_BTN_DLONG is Unknown, so they save as "Press Release" and
            /// "Unknown".
            /// </summary>
            Default = PressDown,
            PRESS_DOWN = PressDown,
            OnDown = PressDown,
            PushDown = PressDown,
            RELEASE_UP = PressRelease,
            OnRelease = PressRelease,
            PushUp = PressRelease,
            ReleaseUp = PressRelease,
            CLICK = ShortClick,
            OnClick = ShortClick,
            ShortPress = ShortClick,
            DBLE_CLICK = DoubleClick,
            OnDouble = DoubleClick,
            DoublePress = DoubleClick,
            DoublueClick = DoubleClick,
            LONG_RESPOND = LongPress,
            OnLong = LongPress,
            PADDLE_FEEDBACKS = Paddles,
            CWHEEL_B_ALONG = AlongCCT,
            CWHEEL_BTN_2BTN = PressRelease,
            CWHEEL_BTN_DLONG = Unknown,
        }
        /// <summary>
        /// The initializer makes a new object enabled, but loadFromTokenStream passes "FALSE" as
        /// the fallback, so a stream without an Enabled key loads as disabled.
        /// </summary>
        public bool Enabled = true;                         //是否啟用
        public ControlTypes ControlType = ControlTypes.SmartOccupancy;        //控制類型
        /// <summary>
        /// The same timing string is passed as the load fallback for InputTiming.
        /// </summary>
        public string InputTiming = "BTN:400mS,800mS,400mS,120S;";           //輸入時機
        public List<string> ControlAdditionParameters = new List<string>();    //控制附加參數
        /// <summary>
        /// When the add and remove methods are called with syncPairCMDS true, ControlCommand and
        /// OutputColor hold one entry per InputInstance, at the same index.
        /// </summary>
        public List<string> ControlCommand = new List<string>();   //控制命令
        public List<DALI103InputInstance> InputInstance = new List<DALI103InputInstance>();   //輸入實例
        public List<string> Feedbacks = new List<string>();     //回饋列表

        public List<DALI209ColorOutputState> OutputColor = new List<DALI209ColorOutputState>();   //輸出顏色
        public List<DALI103InputInstance> LightInstance = new List<DALI103InputInstance>();       //燈光實例
        public List<DALI103InputInstance> ActivateInstance = new List<DALI103InputInstance>();    //啟用實例
        public List<DALI103InputInstance> DeactivateInstance = new List<DALI103InputInstance>();  //禁用實例

        /// <summary>
        /// RunInGateway and ControlRegion are neither written nor read by saveToStream and
        /// loadFromTokenStream in this class.
        /// </summary>
        public bool RunInGateway;
        public bool UseApplicationController;

        public UICnfRegion ControlRegion;   //控制區域
        /// <summary>
        /// InputBehaviour starts as PressDown (value 0) because the enum field is
        /// default-initialised.
        /// </summary>
        public InputBehaviours InputBehaviour;   //輸入行為



        /// <summary>
        /// 根據名稱取得控制類型。
        /// </summary>
        /// <param name="nm">名稱。</param>
        /// <returns>控制類型。</returns>
        public static ControlTypes getControlTypeByName(string nm) {
            // Names are matched exactly and case-sensitively against the strings
            // getControlTypeName produces, so the two methods round-trip every base type.
            if (nm == "One State Control")
                return ControlTypes.OneState;
            if (nm == "Two States Control")
                return ControlTypes.TwoState;
            if (nm == "Dimmer")
                return ControlTypes.Dimmer;
            if (nm == "Smart Light")
                return ControlTypes.SmartLight;
            if (nm == "Smart Occupancy")
                return ControlTypes.SmartOccupancy;
            return ControlTypes.Default;
        }

        /// <summary>
        /// 根據控制類型取得名稱。
        /// </summary>
        /// <param name="nm">控制類型。</param>
        /// <returns>名稱。</returns>
        public static string getControlTypeName(ControlTypes nm) {
            switch (nm) {
                case ControlTypes.OneState:
                    return "One State Control";
                case ControlTypes.TwoState:
                    return "Two States Control";
                case ControlTypes.Dimmer:
                    return "Dimmer";
                case ControlTypes.SmartLight:
                    return "Smart Light";
                case ControlTypes.SmartOccupancy:
                    return "Smart Occupancy";
                default:
                    return "Default";
            }
        }

        /// <summary>
        /// 根據輸入行為取得名稱。
        /// </summary>
        /// <param name="nm">輸入行為。</param>
        /// <returns>名稱。</returns>
        public static string getInputBehaviourName(InputBehaviours nm) {
            switch (nm) {
                case InputBehaviours.PressDown:
                    return "Press Down";
                case InputBehaviours.PressRelease:
                    return "Press Release";
                case InputBehaviours.ShortClick:
                    return "Short Click";
                case InputBehaviours.DoubleClick:
                    return "Double Click";
                case InputBehaviours.LongPress:
                    return "Long Press";
                case InputBehaviours.AlongCCT:
                    return "Along CCT";
                case InputBehaviours.Paddles:
                    return "Paddles";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// 根據名稱取得輸入行為。
        /// </summary>
        /// <param name="nm">名稱。</param>
        /// <returns>輸入行為。</returns>
        public static InputBehaviours getInputBehaviourByName(string nm) {
            // This is an exact, case-sensitive match on the strings getInputBehaviourName returns.
            // Anything else, such as "Long Start" or an empty string, gives Unknown.
            if (nm == "Press Down")
                return InputBehaviours.PressDown;
            if (nm == "Press Release")
                return InputBehaviours.PressRelease;
            if (nm == "Short Click")
                return InputBehaviours.ShortClick;
            if (nm == "Double Click")
                return InputBehaviours.DoubleClick;
            if (nm == "Long Press")
                return InputBehaviours.LongPress;
            if (nm == "Along CCT")
                return InputBehaviours.AlongCCT;
            if (nm == "Paddles")
                return InputBehaviours.Paddles;
            return InputBehaviours.Unknown;
        }

        /// <summary>
        /// 取得控制類型名稱。
        /// </summary>
        /// <returns>控制類型名稱。</returns>
        public string getControlTypeName() { return getControlTypeName(ControlType); }


        /// <summary>
        /// 取得輸入行為名稱。
        /// </summary>
        /// <returns>輸入行為名稱。</returns>
        public string getInputBehaviourName() { return getInputBehaviourName(InputBehaviour); }


        /// <summary>
        /// 取得回饋計數。
        /// </summary>
        /// <returns>回饋計數。</returns>
        public int getFeedbackCounter() {
            // Counts distinct feedback strings. Each entry is counted, then uncounted if an equal
            // string appears later, so every value counts once, at its last occurrence. Example:
            // for ["A","B","A"], index 0 finds the later "A" and nets 0, index 1 adds 1 and index
            // 2 adds 1, giving 2. An empty list gives 0.
            int cnt = 0;
            for (int i0 = 0; i0 < this.Feedbacks.Count; i0++) {
                cnt++;
                for (int i1 = i0 + 1; i1 < this.Feedbacks.Count; i1++) {
                    if (this.Feedbacks[i0].Equals(this.Feedbacks[i1])) {
                        cnt--;
                        break;
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// 新增輸入實例。
        /// </summary>
        /// <param name="inst">輸入實例。</param>
        /// <param name="syncPairCMDS">是否同步配對命令。</param>
        /// <returns>索引。</returns>
        public int addInputInstance(DALI103InputInstance inst, bool syncPairCMDS) {
            // IndexOf uses the instance's equality, so an instance already present is not added
            // again and its existing index is returned.
            int ix = this.InputInstance.IndexOf(inst);
            if (ix < 0) {
                this.InputInstance.Add(inst);
                ix = this.InputInstance.Count - 1;
            }
            if (!syncPairCMDS)
                return ix;
            // The lists are trimmed first and then padded: extra commands or colours beyond the
            // instance count are dropped from the end, and missing ones are added so that each
            // instance has a pair.
            while (this.ControlCommand.Count > this.InputInstance.Count)
                this.ControlCommand.RemoveAt(this.ControlCommand.Count - 1);
            while (this.OutputColor.Count > this.InputInstance.Count)
                this.OutputColor.RemoveAt(this.OutputColor.Count - 1);
            while (this.ControlCommand.Count < this.InputInstance.Count)
                this.ControlCommand.Add("S" + this.ControlCommand.Count.ToString());
            while (this.OutputColor.Count < this.InputInstance.Count)
                this.OutputColor.Add(new DALI209ColorOutputState());
            return ix;
        }

        /// <summary>
        /// 移除輸入實例。
        /// </summary>
        /// <param name="inst">輸入實例。</param>
        /// <param name="syncPairCMDS">是否同步配對命令。</param>
        /// <returns>索引。</returns>
        public int removeInputInstance(DALI103InputInstance inst, bool syncPairCMDS) {
            // Returns -1 without touching any list when the instance is absent. Only the first
            // matching entry is removed.
            int ix = this.InputInstance.IndexOf(inst);
            if (ix < 0)
                return ix;
            this.InputInstance.RemoveAt(ix);
            if (!syncPairCMDS)
                return ix;
            // The entry paired with the removed instance is dropped first, so later pairs shift
            // down together; then both lists are trimmed or padded ("D254") to one per instance.
            if (ix < this.ControlCommand.Count)
                this.ControlCommand.RemoveAt(ix);
            // The index guards allow for command or colour lists shorter than the instance list,
            // such as after earlier calls with syncPairCMDS false.
            if (ix < this.OutputColor.Count)
                this.OutputColor.RemoveAt(ix);
            while (this.ControlCommand.Count > this.InputInstance.Count)
                this.ControlCommand.RemoveAt(this.ControlCommand.Count - 1);
            while (this.OutputColor.Count > this.InputInstance.Count)
                this.OutputColor.RemoveAt(this.OutputColor.Count - 1);
            // Example: instances [a,b,c] with commands [c0,c1], and b is removed. ix 1 removes c1,
            // leaving [c0] for [a,c], so "D254" is appended to give [c0,D254].
            while (this.ControlCommand.Count < this.InputInstance.Count)
                this.ControlCommand.Add("D254");
            while (this.OutputColor.Count < this.InputInstance.Count)
                this.OutputColor.Add(new DALI209ColorOutputState());
            return ix;
        }

        /// <summary>
        /// 將 UICnfUserInputControls 的內容序列化到指定的 StreamWriter 中，包含控制器的控制命令、輸入實例等屬性。
        /// </summary>
        /// <param name="otBuf">要序列化到的 StreamWriter，用於寫入序列化後的資料。</param>
        /// <remarks>
        /// 這個方法將 UICnfUserInputControls 物件的狀態序列化為一系列的鍵值對，並寫入指定的 StreamWriter 中。
        /// 每個屬性都使用 SerializeSaver 的 saveToStream 方法進行序列化，確保資料能夠被正確地寫入到輸出流中。
        /// </remarks>
        public virtual void saveToStream(System.IO.StreamWriter otBuf) {
            // Booleans are written as "TRUE" or "FALSE", and on load only the exact string "TRUE"
            // reads as true.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "Enabled", this.Enabled ? "TRUE" : "FALSE");
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AppCtrl", this.UseApplicationController ? "TRUE" : "FALSE");
            // Control type and behaviour are stored by display name, not by number. Aliases
            // therefore save as the name of their value, and unlisted values save as "Default" or
            // "Unknown".
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "ControlType", this.getControlTypeName());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "ControlCommand", this.ControlCommand.ToArray());
            List<string> ss = new List<string>();
            // Instances are stored by UUID. Null entries are skipped, so the saved array can be
            // shorter than InputInstance.
            for (int i0 = 0; i0 < this.InputInstance.Count; i0++) {
                if (this.InputInstance[i0] != null)
                    ss.Add(this.InputInstance[i0].getUUID());
            }
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "InputInstance", ss.ToArray());

            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "InputBehaviour", this.getInputBehaviourName());

            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "InputTiming", this.InputTiming);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "CtrlAddParas", this.ControlAdditionParameters.ToArray());
            for (int i0 = 0; i0 < this.OutputColor.Count; i0++) {
                // Each colour gets its own indexed key: OutputColor_0, OutputColor_1, and so on.
                // The loader reads them back until the first missing index, up to 500.
                mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "OutputColor_" + i0.ToString(), this.OutputColor[i0].serializeSave());
            }
            // The buffer ss is cleared and reused for each of the three remaining instance lists.
            ss.Clear();
            for (int i0 = 0; i0 < this.LightInstance.Count; i0++) {
                if (this.LightInstance[i0] != null)
                    ss.Add(this.LightInstance[i0].getUUID());
            }
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "LightInstance", ss.ToArray());
            ss.Clear();
            for (int i0 = 0; i0 < this.ActivateInstance.Count; i0++) {
                if (this.ActivateInstance[i0] != null)
                    ss.Add(this.ActivateInstance[i0].getUUID());
            }
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "ActivateInstance", ss.ToArray());
            ss.Clear();
            for (int i0 = 0; i0 < this.DeactivateInstance.Count; i0++) {
                if (this.DeactivateInstance[i0] != null)
                    ss.Add(this.DeactivateInstance[i0].getUUID());
            }
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "DeactivateInstance", ss.ToArray());

            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "Feedback", this.Feedbacks.ToArray(), false);
        }

        /// <summary>
        /// 從指定的 SerialTokens 中反序列化 UICnfUserInputControls 的內容，恢復控制器的控制命令、輸入實例等屬性。
        /// </summary>
        /// <param name="uiFile">用於獲取 DALI 103 輸入實例的 UIConfiguration 物件。</param>
        /// <param name="tks">用於反序列化的 SerialTokens，包含序列化後的資料。</param>
        /// <remarks>
        /// 這個方法將指定的 SerialTokens 中的資料反序列化到 UICnfUserInputControls 物件的對應屬性中，恢復控制器的狀態。
        /// 每個屬性都使用 SerialTokens 的對應方法進行反序列化，確保資料能夠被正確地解析和恢復。
        /// </remarks>
        public virtual void loadFromTokenStream(UIConfiguration uiFile, mivanor.agv4.util.SerialTokens tks) {
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            this.UseApplicationController = tks.getSubTokenStringByName("AppCtrl", "FALSE") == "TRUE";
            // An unknown or missing type name becomes ControlTypes.Default (-1).
            this.ControlType = getControlTypeByName(tks.getSubTokenStringByName("ControlType", ""));
            this.ControlCommand.Clear();
            // Lists are cleared before being refilled, so the loaded content replaces what was
            // there rather than extending it.
            this.ControlCommand.AddRange(tks.getSubTokenStringArrayByName("ControlCommand"));
            string[] ss = tks.getSubTokenStringArrayByName("InputInstance");
            this.InputInstance.Clear();
            for (int i0 = 0; i0 < ss.Length; i0++) {
                // UUIDs are resolved through uiFile's cache, and any it cannot find are dropped.
                // InputInstance can therefore come back shorter than both the saved UUID list and
                // ControlCommand.
                DALI103InputInstance inst = uiFile.getCachedInstanceByUUID(ss[i0]);
                if (inst != null)
                    this.InputInstance.Add(inst);
            }
            // A missing key falls back to "Press Down", and a saved "Unknown" reads back as
            // Unknown.
            this.InputBehaviour = getInputBehaviourByName(tks.getSubTokenStringByName("InputBehaviour", "Press Down"));

            this.InputTiming = tks.getSubTokenStringByName("InputTiming", "BTN:400mS,800mS,400mS,120S;");
            this.ControlAdditionParameters.Clear();
            this.ControlAdditionParameters.AddRange(tks.getSubTokenStringArrayByName("CtrlAddParas"));
            this.OutputColor.Clear();
            // Colours are probed by index up to 500, stopping at the first gap, so OutputColor_0,
            // _1 and _3 load two entries.
            for (int i0 = 0; i0 < 500; i0++) {
                mivanor.agv4.util.SerialTokens cldtk = tks.findSubTokenByName("OutputColor_" + i0.ToString());
                if (cldtk == null)
                    break;
                DALI209ColorOutputState newClr = new DALI209ColorOutputState();
                // Each colour is parsed from the token's single value string, which serializeSave
                // produced.
                newClr.deserializeSave(cldtk.value);
                this.OutputColor.Add(newClr);
            }
            // The light, activate and deactivate lists follow the same UUID lookup rule as
            // InputInstance, so any unresolved UUID is dropped.
            ss = tks.getSubTokenStringArrayByName("LightInstance");
            this.LightInstance.Clear();
            for (int i0 = 0; i0 < ss.Length; i0++) {
                DALI103InputInstance inst = uiFile.getCachedInstanceByUUID(ss[i0]);
                if (inst != null)
                    this.LightInstance.Add(inst);
            }
            ss = tks.getSubTokenStringArrayByName("ActivateInstance");
            this.ActivateInstance.Clear();
            for (int i0 = 0; i0 < ss.Length; i0++) {
                DALI103InputInstance inst = uiFile.getCachedInstanceByUUID(ss[i0]);
                if (inst != null)
                    this.ActivateInstance.Add(inst);
            }
            ss = tks.getSubTokenStringArrayByName("DeactivateInstance");
            this.DeactivateInstance.Clear();
            for (int i0 = 0; i0 < ss.Length; i0++) {
                DALI103InputInstance inst = uiFile.getCachedInstanceByUUID(ss[i0]);
                if (inst != null)
                    this.DeactivateInstance.Add(inst);
            }
            // Feedback is looked up as a raw token. If it is absent the list stays empty after
            // Clear; otherwise every value of the token is copied in.
            mivanor.agv4.util.SerialTokens tk0 = tks.findSubTokenByName("Feedback");
            this.Feedbacks.Clear();
            if (tk0 != null)
                this.Feedbacks.AddRange(tk0.values);
        }
    }
}
