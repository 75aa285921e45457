using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;

namespace mivanor.agv4.dali.config.codegen
{
    /// <summary>
    /// Step 5 of the V4 generator: sets up the input instances a control uses, either for the
    /// generated script (device/instance events) or for the device's own application controller.
    /// The controller's target table of an instance is memory bank INP_CTRL_BANK + instance:
    /// one byte per short address (0..63) and per group (64..79), 1 when the target belongs to
    /// the control's region, otherwise 0.
    /// </summary>
    public static class InputDeviceEventConfiguratorV4
    {
        /// <summary>
        /// Event scheme 2 (IEC 62386-103): events carry short address and instance number, which
        /// is the event word the generated script compares.
        /// </summary>
        const int EVENT_SCHEME_DEVICE_INSTANCE = 2;

        /// <summary>
        /// Push button (IEC 62386-301) events the script reacts to: released, pressed, short,
        /// double, long press start and long press stop.
        /// </summary>
        const uint PUSH_BUTTON_FILTER = 0x5F;

        static List<DALI103InputInstance> getUsedInstances(UICnfRegionUserInputControl ctrl)
        {
            List<DALI103InputInstance> ret = new List<DALI103InputInstance>();
            List<DALI103InputInstance>[] lists = { ctrl.InputInstance, ctrl.LightInstance, ctrl.ActivateInstance, ctrl.DeactivateInstance };
            foreach (List<DALI103InputInstance> lst in lists)
            {
                foreach (DALI103InputInstance inst in lst)
                {
                    if (inst != null && !ret.Contains(inst))
                    {
                        ret.Add(inst);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// "BTN:&lt;short&gt;mS,&lt;double&gt;mS,&lt;repeat&gt;mS,&lt;stuck&gt;S;" in the DALI
        /// units: 20 ms for the first three, 1 s for the stuck timer. Missing or unreadable parts
        /// give -1 (left unchanged).
        /// </summary>
        static int[] parseButtonTiming(string timing)
        {
            int[] ret = { -1, -1, -1, -1 };
            if (timing == null || !timing.StartsWith("BTN:")) return ret;
            string[] flds = timing.Substring(4).Split(';')[0].Split(',');
            for (int i = 0; i < flds.Length && i < 4; i++)
            {
                string f = flds[i].Trim().ToUpper();
                int div = 20;
                if (f.EndsWith("MS")) f = f.Substring(0, f.Length - 2);
                else if (f.EndsWith("S")) { f = f.Substring(0, f.Length - 1); div = 1; }
                int v;
                if (Int32.TryParse(f, out v) && v > 0)
                {
                    ret[i] = (i == 3) ? (div == 1 ? v : v / 1000) : (div == 1 ? v * 50 : v / div);
                }
            }
            return ret;
        }

        /// <summary>
        /// Instances read by the script: event scheme device/instance, push-button filter and
        /// timers, the region's group as primary instance group, enabled. Each owner device is
        /// added once to devices.
        /// </summary>
        public static void modifyInputInstanceParameters(UICnfRegionUserInputControl ctrl, List<DALI103Inputs> devices, ref bool cancel)
        {
            int[] tms = parseButtonTiming(ctrl.InputTiming);
            foreach (DALI103InputInstance inst in getUsedInstances(ctrl))
            {
                if (cancel) return;
                DALI103Inputs dev = inst.OwnerDevice;
                DALI103InstanceCtrl ic = dev.OwnerChannel.CtrlInstance;
                if (!devices.Contains(dev)) devices.Add(dev);

                ic.setInstanceEventScheme(dev.ShortAddress, inst.InstanceSequence, EVENT_SCHEME_DEVICE_INSTANCE);
                inst.EventScheme = EVENT_SCHEME_DEVICE_INSTANCE;
                if (inst.Type == 1)
                {
                    ic.setInstanceEventFilterByte(dev.ShortAddress, inst.InstanceSequence, PUSH_BUTTON_FILTER);
                    inst.EventFilter = PUSH_BUTTON_FILTER;
                    if (tms[0] > 0) { ic.setPushButtonShortTimer(dev.ShortAddress, inst.InstanceSequence, tms[0]); inst.PushButtonShortTimer = (ushort)tms[0]; }
                    if (tms[1] > 0) { ic.setPushButtonDoubleTimer(dev.ShortAddress, inst.InstanceSequence, tms[1]); inst.PushButtonDoubleTimer = (ushort)tms[1]; }
                    if (tms[2] > 0) { ic.setPushButtonRepeatTimer(dev.ShortAddress, inst.InstanceSequence, tms[2]); inst.PushButtonRepeatTimer = (ushort)tms[2]; }
                    if (tms[3] > 0) { ic.setPushButtonStuckTimer(dev.ShortAddress, inst.InstanceSequence, tms[3]); inst.PushButtonStuckTimer = (ushort)tms[3]; }
                }
                if (ctrl.ControlRegion != null && ctrl.ControlRegion.DALIGroupNo >= 0)
                {
                    ic.setInstancePrimaryGroup(dev.ShortAddress, inst.InstanceSequence, ctrl.ControlRegion.DALIGroupNo);
                    inst.PrimaryGroup = (ushort)ctrl.ControlRegion.DALIGroupNo;
                }
                ic.setInstanceEnableness(dev.ShortAddress, inst.InstanceSequence, true);
                inst.setEnabled(true);
            }
        }

        static DALI10xMemoryBank getControllerBank(DALI103InputInstance inst)
        {
            int bankNo = CodeGenProductGTINList.INP_CTRL_BANK + inst.InstanceSequence;
            List<DALI10xMemoryBank> banks = inst.OwnerDevice.Banks;
            while (banks.Count <= bankNo) banks.Add(new DALI10xMemoryBank());
            return banks[bankNo];
        }

        static void fillControllerTable(DALI10xMemoryBank bank, UICnfRegion rg, uint channelID)
        {
            bank.Memory.Clear();
            bank.Memory.AddRange(new byte[CodeGenProductGTINList.ExpectBankSize]);
            if (rg == null) return;
            for (int i = 0; i < rg.MemberUIs.Count; i++)
            {
                DALI102Gear gear = rg.MemberUIs[i].MemberGear;
                if (gear != null && gear.ChannelID == channelID && gear.ShortAddress.Address >= 0 && gear.ShortAddress.Address < 64)
                {
                    bank.Memory[gear.ShortAddress.Address] = 1;
                }
            }
            if (rg.UseDALIGroup && rg.DALIGroupNo >= 0 && rg.DALIGroupNo < 16)
            {
                bank.Memory[64 + rg.DALIGroupNo] = 1;
            }
        }

        /// <summary>
        /// Instances served by the device's application controller: the target table of each
        /// instance is built from the control's region into the cached bank, the instance is
        /// enabled. False when the device has no controller bank for the instance.
        /// </summary>
        public static bool configAppCtrl(UICnfRegionUserInputControl ctrl, ref bool cancel)
        {
            foreach (DALI103InputInstance inst in getUsedInstances(ctrl))
            {
                if (cancel) return false;
                DALI103Inputs dev = inst.OwnerDevice;
                if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK)
                {
                    return false;
                }
                fillControllerTable(getControllerBank(inst), ctrl.ControlRegion, dev.ChannelID);
                if (!dev.OwnerChannel.CtrlInstance.setInstanceEnableness(dev.ShortAddress, inst.InstanceSequence, true))
                {
                    return false;
                }
                inst.setEnabled(true);
            }
            return true;
        }

        /// <summary>
        /// Writes the cached target tables of the control's instances to their devices.
        /// </summary>
        public static bool uploadAppCtrl(UICnfRegionUserInputControl ctrl, ref bool cancel)
        {
            foreach (DALI103InputInstance inst in getUsedInstances(ctrl))
            {
                if (cancel) return false;
                DALI10xMemoryBank bank = getControllerBank(inst);
                if (bank.Memory.Count < CodeGenProductGTINList.ExpectBankSize)
                {
                    return false;
                }
                DALI103Inputs dev = inst.OwnerDevice;
                if (!dev.OwnerChannel.CtrlInput.writeBankMemory(dev.ShortAddress, CodeGenProductGTINList.INP_CTRL_BANK + inst.InstanceSequence,
                    0, bank.Memory.GetRange(0, CodeGenProductGTINList.ExpectBankSize).ToArray()))
                {
                    return false;
                }
                bank.DataIsValid = true;
            }
            return true;
        }

        /// <summary>
        /// An instance no control uses on a device the script reads: disabled, out of its groups.
        /// </summary>
        public static bool disableInstanceParameter(DALI103InputInstance inst, ref bool cancel)
        {
            if (cancel) return false;
            DALI103Inputs dev = inst.OwnerDevice;
            DALI103InstanceCtrl ic = dev.OwnerChannel.CtrlInstance;
            inst.setEnabled(false);
            inst.PrimaryGroup = 255;
            if (!ic.setInstanceEnableness(dev.ShortAddress, inst.InstanceSequence, false))
            {
                return false;
            }
            return ic.setInstancePrimaryGroup(dev.ShortAddress, inst.InstanceSequence, 255);
        }

        /// <summary>
        /// An instance no control uses on a device whose application controller is on: its
        /// target table is emptied, so the controller sends nothing for it.
        /// </summary>
        public static bool configAppCtrlDisableInstance(DALI103InputInstance inst, ref bool cancel)
        {
            if (cancel) return false;
            DALI103Inputs dev = inst.OwnerDevice;
            if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK)
            {
                return true;
            }
            DALI10xMemoryBank bank = getControllerBank(inst);
            fillControllerTable(bank, null, dev.ChannelID);
            return dev.OwnerChannel.CtrlInput.writeBankMemory(dev.ShortAddress, CodeGenProductGTINList.INP_CTRL_BANK + inst.InstanceSequence,
                0, bank.Memory.ToArray());
        }
    }
}
