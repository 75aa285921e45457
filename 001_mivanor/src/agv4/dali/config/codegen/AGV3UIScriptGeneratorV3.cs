using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using mivanor.agv4.dali.extFlash;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali.config.codegen
{
    /// <summary>
    /// UI script generation for V3 gateways. The steps are those of SimpleUIScriptGeneratorV4,
    /// run over the gateway's access layer; step 8 writes the phone UI, the zipped configuration
    /// and the editable texts to the gateway's flash disk. Codes is the V4 generator's script.
    /// </summary>
    public class AGV3UIScriptGeneratorV3
    {
        MivanorConfiguration cnfFile;
        MivanorGateway gateway;
        List<string> EditableText = new List<string>();
        public StringBuilder Codes;

        readonly SimpleUIScriptGeneratorV4 v4;

        public AGV3UIScriptGeneratorV3(MivanorConfiguration cF, MivanorGateway gw)
        {
            cnfFile = cF;
            gateway = gw;
            v4 = new SimpleUIScriptGeneratorV4(gw);
            Codes = v4.Codes;
        }

        public bool step1Initialize() { return v4.step1Initialize(); }

        public bool step2ClearResource(ref bool cancel) { return v4.step2ClearResource(ref cancel); }

        public bool step3GenerateRegionAndInputVariables() { return v4.step3GenerateRegionAndInputVariables(); }

        public bool step4ClearnupInputInstances(ref bool cancel) { return v4.step4ClearnupInputInstances(ref cancel); }

        public bool step5SetupInputInstances(ref bool cancel) { return v4.step5SetupInputInstances(ref cancel); }

        public bool step6GenerateCodes(ref bool cancel) { return v4.step6GenerateCodes(ref cancel); }

        public int step7CompileCodes(bool updateEngine, ref bool cancel) { return v4.step7CompileCodes(updateEngine, ref cancel); }

        /// <summary>
        /// The flags say whether region, scene and lamp names go into the phone UI as editable
        /// texts.
        /// </summary>
        public bool step8GenerateSimpleUIDescriptor(ref bool cancel, bool regionName, bool sceneName, bool lampName)
        {
            EditableText.Clear();
            MemoryStream htmlOut = new MemoryStream();
            if (!step_GenerateSmartPhoneUIDescription(cnfFile, gateway, EditableText, htmlOut, null, ref cancel, regionName, sceneName, lampName))
            {
                return false;
            }
            MivanorExternalFlash disk = gateway.SmartEngineV4.FlashDisk;
            byte[] cnfBytes = cnfFile.compressContent().ToArray();
            // false only says the disk has no directory yet; writing a file gives it one
            disk.initExtFlash(false);
            if (!disk.writeConfigureFile(cnfBytes.Length, cnfBytes, null)) return false;
            if (!disk.writeSmartPhoneUIFile((int)htmlOut.Length, htmlOut.GetBuffer(), null)) return false;
            if (!disk.initParameters(false, null)) return false;
            for (int i = 0; i < EditableText.Count; i++)
            {
                if (!disk.setParameter(i, EditableText[i])) return false;
            }
            return true;
        }

        public bool stepSaveCodeToGateway(ref bool cancel, bool testRun, ref string errorMsg)
        {
            if (!v4.stepSaveCodeToGateway(ref cancel, testRun))
            {
                errorMsg = cancel ? "cancelled" : "the gateway did not take the codes";
                return false;
            }
            return true;
        }

        public bool stepUpdateLuminaires(ref bool cancel, bool ResetAll, bool AddGroup, bool RemoveGroup, bool updateSceneVl, bool updateFadeTime, ref string errorMsg)
        {
            if (!v4.stepUpdateLuminaires(ref cancel, ResetAll, AddGroup, RemoveGroup, updateSceneVl, updateFadeTime))
            {
                errorMsg = cancel ? "cancelled" : "a luminaire's channel is not connected";
                return false;
            }
            return true;
        }

        public bool stepLastRestartEngine(ref bool cancel, bool stopQuiescent)
        {
            return v4.stepLastRestartEngine(stopQuiescent, ref cancel);
        }

        static string attr(string s)
        {
            return WebUtility.HtmlEncode(s ?? "");
        }

        /// <summary>
        /// Text shown by the phone for an element: with useName, the name is added to
        /// editableTexts and the element carries its index as data-text.
        /// </summary>
        static string textOf(List<string> editableTexts, bool useName, string name, string fallback)
        {
            if (!useName || String.IsNullOrEmpty(name))
            {
                return ">" + attr(fallback);
            }
            editableTexts.Add(name);
            return " data-text=\"" + (editableTexts.Count - 1).ToString() + "\">" + attr(name);
        }

        /// <summary>
        /// The phone UI of one gateway: an HTML page with a section per visible region (its group
        /// and fade), a button per scene and an entry per visible lamp ("C5" = channel C, short
        /// address 5). Names go to editableTexts as the flags say.
        /// </summary>
        public static bool step_GenerateSmartPhoneUIDescription(MivanorConfiguration cnf, MivanorGateway gw, List<string> editableTexts,
            MemoryStream htmlOut, ProcessStatusControl pm, ref bool cancel, bool regionName, bool sceneName, bool lampName)
        {
            if (cancel || gw == null) return false;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\">");
            sb.AppendLine("<title>" + attr(gw.Cache.DeviceInformation.DeviceName) + "</title></head><body>");
            for (int i = 0; i < gw.UIConfig.Regions.Count; i++)
            {
                UICnfRegion rg = gw.UIConfig.Regions[i];
                if (!rg.SimpleUI.UserVisilbe) continue;
                if (pm != null) pm.setMessage("Phone UI: " + rg.Name);

                sb.Append("<section data-region=\"" + i + "\" data-group=\"" + (rg.UseDALIGroup ? rg.DALIGroupNo : -1) + "\" data-fade=\"" + rg.FadingSpeed + "\">");
                sb.AppendLine("<h2" + textOf(editableTexts, regionName, rg.Name, "R" + i) + "</h2>");
                for (int j = 0; j < rg.ScenesID.Count; j++)
                {
                    string nm = j < rg.SceneName.Count ? rg.SceneName[j] : "";
                    sb.AppendLine("<button data-scene=\"" + rg.ScenesID[j] + "\"" + textOf(editableTexts, sceneName, nm, "S" + rg.ScenesID[j]) + "</button>");
                }
                for (int j = 0; j < rg.MemberUIs.Count; j++)
                {
                    UICnfDeviceAccessParameter lamp = rg.MemberUIs[j];
                    if (!lamp.UserVisilbe || lamp.MemberGear == null) continue;
                    string id = ((char)('A' + (int)lamp.MemberGear.ChannelID)).ToString() + lamp.MemberGear.ShortAddress.Address.ToString();
                    sb.AppendLine("<div data-lamp=\"" + id + "\"" + textOf(editableTexts, lampName, lamp.MemberGear.DisplayName, id) + "</div>");
                }
                sb.AppendLine("</section>");
            }
            sb.AppendLine("</body></html>");
            byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
            htmlOut.Write(data, 0, data.Length);
            return true;
        }
    }
}
