using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using mivanor.agv4.dali;
using mivanor.agv4.configurator.daliforms.control103.AGAdvDev;
using mivanor.agv4.dali.input;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.control103.AGAdvDev
{
    /// <summary>
    /// Hands out one settings page per device family. Pages are created on first request and reused
    /// for every later device of that family, so each call rebinds the shared page.
    /// </summary>
    public class ControlDeviceParser
    {
        /// <summary>
        /// Product codes are matched against the first bank only.
        /// </summary>
        static ulong[] AdvancePIRLightOld1GTINS = { 4718008310262, //' AG :: ADV PIR LIGHT 6kHz -> #45" Dome
                                                                   4718008310422, //' AG :: ADV PIR LIGHT 6kHz -> with occupancy -> #45" Dome
                                                                   4718008310415}; //' AG :: ADV PIR LIGHT 6kHz -> no occupancy -> #45" Dome
        static ulong[] AdvanceButtonGTINS = { 4718008310323    ,// Advance Button ::: AG :: ADV Button PUSH TYPE 4
												4718008310330    ,// Advance Button ::: AG :: ADV Button PUSH TYPE 5
												4718008310347};  //    Advance Button ::: AG :: ADV Button PUSH TYPE 6
        static ulong[] AdvanceTouchSwitchGTINS = {  4718008310118    ,// AG :: ADV TOUCH 1 GANG FOR MOBILES
                                                    4718008310125    ,// AG :: ADV TOUCH 2 GANG FOR MOBILES
													4718008310132    ,// AG :: ADV TOUCH 3 GANG FOR MOBILES
													4718008310149    ,// AG :: ADV TOUCH 4 GANG FOR MOBILES
													4718008310156    ,// AG :: ADV TOUCH 5 GANG FOR MOBILES
													4718008310163    ,// AG :: ADV TOUCH 6 GANG FOR MOBILES
													4718008310170    ,// AG :: ADV TOUCH 7 GANG FOR MOBILES
													4718008310187    ,// AG :: ADV TOUCH 8 GANG FOR MOBILES
													4718008310194    ,// AG :: ADV TOUCH 9 GANG FOR MOBILES
													4718008310200    ,// AG :: ADV TOUCH 10 GANG FOR MOBILES
													4718008310217    ,// AG :: ADV TOUCH 11 GANG FOR MOBILES
													4718008310224    ,// AG :: ADV TOUCH 12 GANG FOR MOBILES
													4718008310392};  // AG - Touch16 SI CAP TOUCH - 10 Channel
        static ulong[] AdvancePIRLiteA1GTINS = { 4718008310507,// AG PIR 55 0.3-2M White iPIRLAU-55-055-MR-W
                                                                4718008310545,// AG PIR 55 0.3-1M PLASTIC WHITE
                                                                4718008310552,  // AG PIR-55 PLASTIC White IPIRLAUP-55-015-BS-W
                                                                4711498310026}; // AG PIR 55 0.3-2M White - AG's standard OLD PIR
        static ulong[] AdvanceWallSwitchA1GTINS = { 4718008310514}; // AG Wall Switch PAD
        static ulong[] AdvanceIRTecSensor1GTINS = { 4711498310026 , // AG PIR 55 0.3-2M White - AG's standard OLD PIR
                                                    4711498310057    // AG PIR LITE 55 0.3-2M with IR relaod
                                                                };
        static ulong[] AdvanceAurexGTINS = { 718879805380 }; // AG Aurex -> Zhaga CLAIRE.
 
        static private AG2CtrlDevice_None AdvanceNone   = null;
        static private AG2Ctrl_TouchPadSense AdvTouch   = null;
        static private AG2CtrlDevice_PIRLIGHTV3_Quick AdvPIRQuick   = null;
        static private AG2CtrlDevice_AdvPIRLitSensor AdvPIRLitA1   = null;
        static private AG2CtrlDevice_AdvWallSwitchPad AdvWallSwitchA1  = null;
        static private AG2CtrlDevice_CnfPIRLitSensor CnfPIRLitSensor = null;
        /// <summary>
        /// Drops the cached pages nulled here, so the next lookup builds fresh ones.
        /// </summary>
        public static void clearnUp()
        {
            AdvanceNone = null;
            AdvTouch = null;
            AdvPIRQuick = null;
            AdvPIRLitA1 = null;
            AdvWallSwitchA1 = null;
            CnfPIRLitSensor = null;
        }

        /// <summary>
        /// Common layout for every cached page: fill the host and size to content.
        /// </summary>
        private static void initPage(UserControl ctrl)
        {
            ctrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ctrl.BackColor = SystemColors.Window;
            ctrl.Dock = DockStyle.Fill;
            ctrl.Location = new Point(3, 3);
        }

        /// <summary>
        /// Returns the page for sensors and wall switch pads, always rebinding it to inpdev.
        /// Returns null for a null device or a code in neither list.
        /// </summary>
        public static UserControl getAdvApplicationController(MivanorGateway daligateway, DALI103Inputs inpdev )
        {
            if (inpdev == null) return null ;
            int cnt = inpdev.Banks.Count  ;
            // Stays 0 when the device has no banks. No list holds 0, so such a device gets null.
            ulong gtin = 0;
            if (cnt >= 1)  {
                gtin = inpdev.Banks[0].getASGTIN() ;
            }
            if (AdvanceNone == null)
            {
                AdvanceNone = new AG2CtrlDevice_None();
                initPage(AdvanceNone);
            }
            // Checked before the wall switch list. The two lists share no code, so the order does
            // not decide the result.
            if (AdvancePIRLiteA1GTINS.Contains(gtin))
            {
                if (AdvPIRLitA1 == null)
                {
                    AdvPIRLitA1 = new AG2CtrlDevice_AdvPIRLitSensor();
                    initPage(AdvPIRLitA1);
                }
                // Rebinds the shared page on every call, so it shows the device passed last.
                AdvPIRLitA1.changeEngagedDevice(daligateway, inpdev);
                return AdvPIRLitA1;
            }
            if (AdvanceWallSwitchA1GTINS.Contains(gtin))
            {
                if (AdvWallSwitchA1 == null)
                {
                    AdvWallSwitchA1 = new AG2CtrlDevice_AdvWallSwitchPad();
                    initPage(AdvWallSwitchA1);
                }
                AdvWallSwitchA1.changeEngagedDevice(daligateway, inpdev);
                return AdvWallSwitchA1;
            }
            return null;
             
        }

        /// <summary>
        /// Same lookup for touch panels, older PIR lights and the Aurex sensor. When update is
        /// false, the cached page comes back without rebinding, so it still shows the device it
        /// last engaged, or none if just created.
        /// </summary>
        public static UserControl getAdvancePage(MivanorGateway daligateway, DALI103Inputs inpdev, bool update)
        {
            if (inpdev == null) return null;
            int cnt = inpdev.Banks.Count;
            ulong gtin = 0;
            if (cnt >= 1)
            {
                gtin = inpdev.Banks[0].getASGTIN();
            }
            if (AdvanceTouchSwitchGTINS.Contains(gtin))
            {
                if (AdvTouch == null)
                {
                    AdvTouch = new AG2Ctrl_TouchPadSense();
                    initPage(AdvTouch);
                }
                if (update)
                {
                    AdvTouch.changeEngagedDevice(daligateway, inpdev);
                }
                return AdvTouch;
            }
             if (AdvancePIRLightOld1GTINS.Contains(gtin))
            {
                if (AdvPIRQuick == null)
                {
                    AdvPIRQuick = new AG2CtrlDevice_PIRLIGHTV3_Quick();
                    initPage(AdvPIRQuick);
                }
                if (update)
                {
                    AdvPIRQuick.changeEngagedDevice(daligateway, inpdev);
                }
                return AdvPIRQuick;
            }
            if (AdvanceAurexGTINS.Contains(gtin))
            {
                if (CnfPIRLitSensor == null)
                {
                    CnfPIRLitSensor = new AG2CtrlDevice_CnfPIRLitSensor();
                    initPage(CnfPIRLitSensor);
                }
                if (update)
                {
                    CnfPIRLitSensor.changeEngagedDevice(daligateway, inpdev);
                }
                return CnfPIRLitSensor;
            }
            return null;
        }
    }
}
