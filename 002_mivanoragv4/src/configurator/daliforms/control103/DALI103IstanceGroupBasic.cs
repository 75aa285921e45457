/*
 * A WinForms user control for viewing and editing one DALI input instance of a device target on a
 * gateway channel; the target is all devices, unaddressed devices or one of groups 0–31. The
 * constructor fills the selector combo boxes and builds one list of group boxes per instance type.
 * setAccessDevice stores the gateway and channel, swaps the current target for the matching object
 * in that channel's cache, and passes it to changeTargetDevice. changeTargetDevice takes the
 * target's first instance, binds it to the two feedback sub-controls and refreshes the fields,
 * with stopHandleEvents raised while it does. DataChangeEventHandler refreshes the fields when
 * another source reports an attribute change on the selected instance, and
 * updateInstInputValueDisplay formats the raw input value by instance type and resolution.
 */
using mivanor.agv4.configurator.daliforms.control103.subform;
using mivanor.agv4.configurator.util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using uint8  = System.Byte;
using int32  = System.Int32;
using uint32 = System.UInt32;
using int64  = System.Int64;
using uint64 = System.UInt64;

namespace mivanor.agv4.configurator.daliforms.control103
{
	public partial class DALI103IstanceGroupBasic : UserControl, LanguagChangable
	{
		// DeviceGroup 가 할당함.
		private DALI103DeviceGroupBasic associator;

		// 장치의 속성과 인스턴스들의 단축주소를 제공하는 객체.
		private dali.MivanorGateway     gateway;

		// 송수신과 인스턴스 속성상태의 복사본을 갖는 객체.
		private dali.objs.DALI103Inputs         actDevice;

        // 현재 선택된 채널 객체.
        private dali.DALIChannelControl tpChnl;

		// 현재 선택된, 9.1.3절에 정의된 인스턴스 속성.
		private dali.objs.DALI103InputInstance actInstance = new dali.objs.DALI103InputInstance(null, 0);

		// 이벤트 핸들러 실행 중지
		private bool                       stopHandleEvents = false;

        // 전체 선택 여부
        private bool doAllChnls = false;

		// 리프레쉬 플래그
		private bool                       reloadResolution = true;

		/// <summary>
		/// Display texts keyed by message id; the constructor takes the "NONE" entry (msgK07) from
		/// here and appends it as the last item of each instance-group combo box.
		/// </summary>
		private Dictionary<string, string> suplTexts = new Dictionary<string, string>
		{
		   { "msgK01", "Vacant, No Movement" }
		 , { "msgK02", "Vacant, Movement" }
		 , { "msgK03", "Occupied, No Movement" }
		 , { "msgK04", "Occupied, Movement" }
		 , { "msgK05", "Release" }
		 , { "msgK06", "Push Down" }
		 , { "msgK07", "NONE" }

		 , { "msgK11", "Upload attributes" }
		 , { "msgK12", "All" }
		 , { "msgK13", "Unaddressed" }
		 , { "msgK14", "Group " }
		 , { "msgK15", "Instance Group " }
		 , { "msgK17", "GROUP ACTION!! Apply to multiple input instances!!\r\nYou are updating multiple input instances with the unique attributes? Select Yes to continue." }
		 , { "msgK18", "GROUP ACTION!! RECONFIRM!!\r\nClick Yes to update all input instances with the same attributes." }
		};

		/// <summary>
		/// Captions for the value display (Str1–Str6) and for the selector lists (Str7–Str10). The
		/// constructor reads them only after changeLanguageTextAtPost has run, so the lists are
		/// built from whatever these fields hold at that point.
		/// </summary>
		private string Str1 = "Vacant, No Movement";
		private string Str2 = "Vacant, Movement";
		private string Str3 = "Occupied, No Movement";
		private string Str4 = "Occupied, Movement";
		private string Str5 = "Release";
		private string Str6 = "Push Down";
		private string Str7 = "All";
		private string Str8 = "Unaddressed";
		private string Str9 = "Group ";
		private string Str10 = "Instance Group ";

		// 인스턴스 타입별 표시할 그룹박스 목록
		private GroupBox[] gBox_None;
		private GroupBox[] gBox_Light;
		private GroupBox[] gBox_Push;
		private GroupBox[] gBox_Occupancy;
		private GroupBox[] gBox_Absolute;
		private GroupBox[] gBox_General;
		private GroupBox[] gBox_FDBKS;
		/// <summary>
		/// Created in the constructor over panel1 with an empty box list; none of the per-type
		/// arrays is handed to it there.
		/// </summary>
		private GroupBoxReorder gboxReoder;

		private IContainer components;
		private Button btnLDVL;
		private AGCheckBox InstEnable;
		private Label lbEVTSC;
		private Label disValue;
		private ComboBox InstScheme;
		private Button btnUPL;
		private Label lbRES;
		private Button btnDWN;
		private Label lbGRPS;
		private TextBox InstValue;
		private Label lbVALS;
		private TextBox InstRest;
		private AGCheckBox InstError;
		private ComboBox InstGroup2;
		private ComboBox InstGroup1;
		private ComboBox InstGroup0;
		private GroupBox gbp2_2;
		private GroupBox gbp2_3;
		private Button btnDSB;
		private Button btnENB;
		private Panel panel1;
		private Panel panel2;
		private GroupBox gbp2_Abs_2;
		private TextBox ABSdeadTimer;
		private TextBox ABSreportTimer;
		private Label label18;
		private Label lbARPTM;
		private Label label16;
		private Label lbADDTM;
		private GroupBox gbp2_Abs_1;
		private AGCheckBox ABSposition;
		private AGCheckBox ABSswitch;
		private GroupBox gbp2_Light_2;
		private Label lbLDDTM;
		private Label lbLHYSMIN;
		private TextBox LTHdeadtimer;
		private TextBox LTHhytmin;
		private Label label24;
		private Label label23;
		private Label lbLHYSTM;
		private Label lbLRPTM;
		private TextBox LTHhyteresis;
		private TextBox LTHreporttimer;
		private Label label20;
		private GroupBox gbp2_Light_1;
		private AGCheckBox LTHillu;
		private GroupBox gbp2_Button_2;
		private Label lbSHRTM;
		private Label label3;
		private Label label9;
		private TextBox BTNrepeatTimer;
		private Label lbDBLTM;
		private Label lbSTKTM;
		private Label lbRPTM;
		private TextBox BTNshortTimer;
		private TextBox BTNdoubleTimer;
		private TextBox BTNstuckTimer;
		private Label label5;
		private Label label12;
		private GroupBox gbp2_Button_1;
		private AGCheckBox BTNdouble;
		private AGCheckBox BTNshort;
		private AGCheckBox BTNpressed;
		private AGCheckBox BTNreleased;
		private AGCheckBox BTNstuck;
		private AGCheckBox BTNstop;
		private AGCheckBox BTNrepeat;
		private AGCheckBox BTNstart;
		private GroupBox gbp2_Occ;
		private GroupBox gbp2_Occ_2;
		private Button btnCANOHT;
		private GroupBox gbp2_Occ_3;
		private TextBox OCPdetSensitive;
		private Label lbSENS;
		private TextBox OCPdetRange;
		private Label lbDETG;
		private Label lbHLDTM;
		private Label label30;
		private TextBox OCPdeadTimer;
		private Label lbRPTME;
		private Label lbDEDTM;
		private TextBox OCPholdTimer;
		private TextBox OCPreportTimer;
		private Label label33;
		private Label label34;
		private GroupBox gbp2_Occ_1;
		private AGCheckBox OCPsupportSensitive;
		private AGCheckBox OCPsupportRange;
		private AGCheckBox OCPnoMove;
		private AGCheckBox OCPmovement;
		private AGCheckBox OCPrepeat;
		private AGCheckBox OCPvacant;
		private AGCheckBox OCPoccupied;
		private AGCheckBox OCPcatching;
		private Label label41;
		private Label lbDBMIN;
		private TextBox BTNdoubleTimerMin;
		private Label lbSTMIN;
		private TextBox BTNshortTimerMin;
		private Label label40;
		private GroupBox gbp2_Gena;
		private TextBox genFilter;
		private Label lbEVFL;
		private GroupBox gbp3_1a;
		private Label lbINTYPE;
		private ComboBox instType;
		private ComboBox instTarget;
		private ComboBox selDGrp;
		private TextBox dlChannel;
		private Label lbCNADR;
		private GroupBox gbp3_Feedbacka;
		private FeedbackActionControls ignoreFeedbackCtrla;
		private GroupBox gbp3_Feedbackb;
		private FeedbackCapabilityControls ignoreFeedbackCtrlb;
		private GroupBox groupBox4;
		private Label label11;
		private TextBox textBox5;
		private Label label17;
		private TextBox textBox8;
		private Label label21;
		private GroupBox groupBox2;
		private Label label1;
		private Label label2;
		private TextBox textBox1;
		private TextBox textBox2;
		private Label label4;
		private Label label6;
		private Label label7;
		private Label label8;
		private TextBox textBox3;
		private TextBox textBox4;
		private Label label10;
		private GroupBox groupBox3;
		private AGCheckBox agCheckBox1;
		private GroupBox groupBox5;
		private TextBox textBox20;
		private Label label26;
		private TextBox textBox21;
		private TextBox textBox22;
		private Label label28;
		private Label label15;
		private Label label14;
		private TextBox textBox11;
		private TextBox textBox12;
		private TextBox textBox13;
		private Label label13;
		private TextBox textBox6;
		private TextBox textBox7;
		private TextBox textBox10;
		private TextBox textBox9;
		private AGRadioButton GSArmTypL3;
		private AGRadioButton GSArmTypH3;
		private TextBox GSArmHys3;
		private TextBox GSArmVale3;
		private AGCheckBox GSArmAct3;
		private AGRadioButton GSArmTypL2;
		private AGRadioButton GSArmTypH2;
		private TextBox GSArmHys2;
		private TextBox GSArmVale2;
		private AGCheckBox GSArmAct2;
		private AGRadioButton GSArmTypL1;
		private AGRadioButton GSArmTypH1;
		private TextBox GSArmHys1;
		private Label lbGSANo0;
		private TextBox GSArmVale1;
		private AGCheckBox GSArmAct1;
		private GroupBox gbp2_GenB1;
		private AGRadioButton GSArmTypL0;
		private AGRadioButton GSArmTypH0;
		private Label lbGSAHY1;
		private TextBox GSArmHys0;
		private Label lbGSABL1;
		private TextBox GSArmVale0;
		private Label lbGSATP1;
		private AGCheckBox GSArmAct0;
		private Label lbGSAACT1;
		private GroupBox gbp2_GenA1;
		private Label lbGSP10oX;
		private AGCheckBox GSValSigned;
		private Label lbGSVAL1;
		private TextBox GSMeaUnitExt;
		private TextBox GSMeaNameExt;
		private TextBox GSMeaMin;
		private TextBox GSMeaMax;
		private Label lbGSMMXI;
		private TextBox GSMagMin;
		private TextBox GSMagMax;
		private TextBox GSMagVal;
		private Label lbGSMAGN;
		private TextBox GSMeaUnit;
		private Label lbGSName;
		private TextBox GSMeaName;
		private Label lbGSUNIT;
		private GroupBox gbp2_GenA3;
		private Label lbGSALRPTIME;
		private TextBox GSAlarmReport;
		private Label label56;
		private Label lbGSDDTime;
		private Label lbGSHYSMIN;
		private TextBox GSDeadTime;
		private TextBox GSHysMin;
		private Label label38;
		private Label label39;
		private Label lbGSHYS;
		private Label lbGSRPTime;
		private TextBox GSHysteresis;
		private TextBox GSReportTime;
		private Label label44;
		private GroupBox gbp2_GenA2;
		private AGCheckBox GSBit8;
		private AGCheckBox GSBit7;
		private Label gbp2_GenAlarm3;
		private AGCheckBox GSBit6;
		private AGCheckBox GSBit5;
		private Label gbp2_GenAlarm2;
		private AGCheckBox GSBit4;
		private AGCheckBox GSBit3;
		private Label gbp2_GenAlarm1;
		private AGCheckBox GSBit2;
		private AGCheckBox GSBit1;
		private Label gbp2_GenAlarm0;
		private AGCheckBox GSBit0;
		private Label label19;
		private Label label22;
		private GroupBox gbp2_2nb;
		private Label lbInsPrio;
		private Label label69;
		private Label label70;
		private Label label32;
		private Label label35;
		private Label label36;
		private Label label37;
		private Label label48;
		private Label label51;
		private Label label55;
		private Label label57;
		private Label label71;
		private Label label72;
		private Label label25;
		private Label label27;
		private Label label29;
		private Label label31;
		private Label label42;
		private Label label43;
		private Label label58;
		private Label label60;
		private Label label53;
		private Label label54;
		private Label label65;
		private Label label66;
		private Label label67;
		private Label label68;
		private Label label61;
		private Label label62;
		private Label lbGSANo3;
		private Label lbGSANo2;
		private Label lbGSANo1;
		private Label label49;
		private Label label50;
		private Panel panel3;
		private Panel panel6;
		private Panel panel5;
		private Panel panel4;
		private ComboBox instPrio;

		public DALI103IstanceGroupBasic()
		{
			InitializeComponent();

			// Must run before the lists below are built, because those lists copy Str7–Str10 by
			// value into their items.
			changeLanguageTextAtPost();

			// Target selector layout: index 0 is All, index 1 is Unaddressed, and indices 2–33 are
			// groups 0–31, so group n sits at index n+2 (group 5 is index 7). changeTargetDevice
			// relies on this mapping.
			string[] numList = new string[34];
			numList[0] = Str7;
			numList[1] = Str8;
			for (int i = 0; i < 32; i++) numList[i + 2] = Str9 + i.ToString();

			selDGrp.Items.Clear();
			selDGrp.Items.AddRange(numList);

			// Instance target layout: indices 0–6 hold the display names of instance types 0–6,
			// index 7 is All, and indices 8–39 are instance groups 0–31 (instance group 3 is index
			// 11).
			numList = new string[8 + 32];
			numList[0] = DALITypeTexts.getInstanceTypeDisplayName(0);
			numList[1] = DALITypeTexts.getInstanceTypeDisplayName(1);
			numList[2] = DALITypeTexts.getInstanceTypeDisplayName(2);
			numList[3] = DALITypeTexts.getInstanceTypeDisplayName(3);
            numList[4] = DALITypeTexts.getInstanceTypeDisplayName(4);
            numList[5] = DALITypeTexts.getInstanceTypeDisplayName(5);
            numList[6] = DALITypeTexts.getInstanceTypeDisplayName(6);
            numList[7] = Str7;
            for (int i = 0; i < 32; i++) numList[i + 8] = Str10 + i.ToString();

			instTarget.Items.Clear();
			instTarget.Items.AddRange(numList);

			InstGroup0.Items.Clear();
			InstGroup1.Items.Clear();
			InstGroup2.Items.Clear();
			// Items 0–31 are added in order, so the combo index equals the group number. The
			// "NONE" entry added after the loop lands at index 32.
			for (int i = 0; i < 32; i++)
			{
				InstGroup0.Items.Add(i.ToString());
				InstGroup1.Items.Add(i.ToString());
				InstGroup2.Items.Add(i.ToString());
			}
			InstGroup0.Items.Add(suplTexts["msgK07"]);
			InstGroup1.Items.Add(suplTexts["msgK07"]);
			InstGroup2.Items.Add(suplTexts["msgK07"]);

			// make GrouBoxReorder
			gBox_None = new GroupBox[]
			{
				gbp3_1a,
				gbp2_2,
				gbp2_2nb,
				gbp2_3,
				gbp2_Gena,
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

			// Each per-type list begins with the four common boxes (gbp3_1a, gbp2_2, gbp2_2nb,
			// gbp2_3), adds that type's own boxes, and ends with the two feedback boxes. gBox_None
			// has only gbp2_Gena between these, and gBox_FDBKS holds only the feedback pair.
			gBox_Light = new GroupBox[]
			{
				gbp3_1a,
				gbp2_2,
				gbp2_2nb,
				gbp2_3,
				gbp2_Light_1,
				gbp2_Light_2,
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

			gBox_Push = new GroupBox[]
			{
				gbp3_1a,
				gbp2_2,
				gbp2_2nb,
				gbp2_3,
				gbp2_Button_1,
				gbp2_Button_2,
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

			// Occupancy has four type-specific boxes, more than the light, push-button and
			// absolute-input lists, which have two each.
			gBox_Occupancy = new GroupBox[]
			{
				gbp3_1a,
				gbp2_2,
				gbp2_2nb,
				gbp2_3,
				gbp2_Occ_1,
				gbp2_Occ_2,
				gbp2_Occ_3,
				gbp2_Occ,
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

			gBox_Absolute = new GroupBox[]
			{
				gbp3_1a,
				gbp2_2,
				gbp2_2nb,
				gbp2_3,
				gbp2_Abs_1,
				gbp2_Abs_2,
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

			// The general-sensor list adds the three GenA boxes and GenB1, covering the
			// measurement, alarm-bit, timing and alarm-threshold fields.
			gBox_General = new GroupBox[]
			{
				gbp3_1a,
				gbp2_2,
				gbp2_2nb,
				gbp2_3,
				gbp2_GenA1,
				gbp2_GenA2,
				gbp2_GenA3,
				gbp2_GenB1,
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

			gBox_FDBKS = new GroupBox[]
			{
				gbp3_Feedbackb,
				gbp3_Feedbacka,
			};

            gboxReoder = new GroupBoxReorder(new GroupBox[0]
				, panel1, components, genFilter, 1);
		}

		~DALI103IstanceGroupBasic()
		{
			// Detaches DataChangeEventHandler from the notifier using listener id 0 when the
			// control is finalized.
			NotifierManager.removeListener(DataChangeEventHandler, 0);
		}

		// 대상 장치를 변경.
		public void changeTargetDevice(dali.objs.DALI103Inputs dev)
		{
			// The device is stored before the gateway check, so a target chosen before
			// setAccessDevice is remembered. setAccessDevice later maps it to the same address
			// type in the channel cache.
			actDevice = dev;
			if (gateway == null) return;

			// Raised while the combo selection and fields are set programmatically; it is cleared
			// again once updateInstData has finished.
			stopHandleEvents = true;

			// The address type selects the combo index: group 4 gives 4+2=6, unaddressed gives 1,
			// and any other type falls back to 0 (All).
			if (actDevice.ShortAddress.Type == dali.objs.DALIAddress.ADDRESS_TYPE.GROUP)
				selDGrp.SelectedIndex = actDevice.ShortAddress.Address + 2;
			else if (actDevice.ShortAddress.Type == dali.objs.DALIAddress.ADDRESS_TYPE.UNADDRESSED)
				selDGrp.SelectedIndex = 1;
			else
				selDGrp.SelectedIndex = 0;

			// Ensures Instances[0] exists before it is read below. If the list is empty, a
			// placeholder instance created with index -1 is added to the device's list.
			if (actDevice.Instances.Count <= 0)
				actDevice.Instances.Add(new dali.objs.DALI103InputInstance(actDevice, -1));

			// Only the first instance is edited here. Its feedback capability is overwritten with
			// all six capability flags before it is handed to the feedback sub-controls.
			actInstance = actDevice.Instances[0];
			actInstance.Feedback.Capability = (ushort)(dali.objs.DALI103Feedback.CAPABLE_COLOR
				| dali.objs.DALI103Feedback.CAPABLE_BRIGHTNESS
				| dali.objs.DALI103Feedback.CAPABLE_VISUAL
				| dali.objs.DALI103Feedback.CAPABLE_PITCH
				| dali.objs.DALI103Feedback.CAPABLE_VOLUME
				| dali.objs.DALI103Feedback.CAPABLE_AUDIO);

			// With no specific channel (doAllChnls), the sub-controls are bound through their
			// all-channels variant; otherwise they are bound to the single instance.
			if (doAllChnls)
			{
				ignoreFeedbackCtrla.setAccessDeviceAtAllChannels(gateway, actInstance);
				ignoreFeedbackCtrlb.setAccessDeviceAtAllChannels(gateway, actInstance);
			}
			else
			{
				ignoreFeedbackCtrla.setAccessDevice(gateway, actInstance);
				ignoreFeedbackCtrlb.setAccessDevice(gateway, actInstance);
			}

			// Runs after the feedback controls are bound, while stopHandleEvents is still true.
			updateInstData();

			stopHandleEvents = false;
		}

		// 게이트웨이와 채널을 지정. 채널이 null 이면 전체 채널.
		public void setAccessDevice(DALI103DeviceGroupBasic assc, dali.MivanorGateway daligateway, dali.DALIChannelControl chnl)
		{
			reloadResolution = true;
			associator = assc;
			gateway = daligateway;
			tpChnl = chnl;
			// A null channel means all channels; in that case tpChnl is replaced below by channel
			// 0, which is then used only to reach a cache.
			doAllChnls = chnl == null;

			// With no channels, the method returns after storing the gateway and channel, leaving
			// actDevice and the display unchanged.
			if (gateway.Channels.Length == 0) return;

			if (doAllChnls) tpChnl = gateway.Channels[0];

			// The cast throws InvalidCastException if the channel is not an APIDALIChannelControl.
			dali.api.APIDALIChannelControl apiChnl = (dali.api.APIDALIChannelControl)tpChnl;
			// Maps the previous target's address type to the same kind of object in this channel's
			// cache. No device yet, or a non-group, non-unaddressed type, selects InputAll; group
			// 3 selects InputGroups[3].
			if (actDevice == null)
				actDevice = apiChnl.Cache.InputAll;
			else if (actDevice.ShortAddress.Type == dali.objs.DALIAddress.ADDRESS_TYPE.GROUP)
				actDevice = apiChnl.Cache.InputGroups[actDevice.ShortAddress.Address];
			else if (actDevice.ShortAddress.Type == dali.objs.DALIAddress.ADDRESS_TYPE.UNADDRESSED)
				actDevice = apiChnl.Cache.InputUnaddr;
			else
				actDevice = apiChnl.Cache.InputAll;

			changeTargetDevice(actDevice);
		}

		// 이벤트 핸들러.
		void DataChangeEventHandler(object source, object p1, int p2, int p3, int p4)
		{
            // Ignores notifications this control raised itself.
            if (source == this) return;

            // Reacts only to input-instance attribute changes, and only when p1 is the selected
            // instance by reference; changes to any other instance are ignored.
            if (p2 == NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED)
			{
				if (p3 == NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED)
				{
					// 객체를 변환할 수 있는지 체크
					if (!(p1 is dali.objs.DALI103InputInstance)) return;
					// 다른 장치의 인스턴스인 경우
					if ((dali.objs.DALI103InputInstance)p1 != actInstance) return;
					// 지금 선택된 장치의 인스턴스의 데이타가 변한 것만 실행.
					updateInstData();
				}
			}
		}

		// 인스턴스 Value 의 표시.
		// 현재 설정된 Resolution에 대한 배수로 표시
		private void updateInstInputValueDisplay()
		{
			// Shows the raw value in decimal and hex: 26 is displayed as "26, 0x1A".
			InstValue.Text = actInstance.Value.ToString() + ", 0x" + actInstance.Value.ToString("X");
            string ss = "";
            // For type 1 only bit 0 counts: 0 is Release and 1 is Push Down. For type 3 the low
            // two bits are read, bit 1 meaning occupied and bit 0 meaning movement, so a value of
            // 2 shows "Occupied, No Movement".
            if (actInstance.Type == 1) // 0x01
			{
				if ((actInstance.Value & 0x1) == 0x0) ss = Str5; // Release
				if ((actInstance.Value & 0x1) == 0x1) ss = Str6; // Push
			}
            else if (actInstance.Type == 3) // 0x03
            {
				if ((actInstance.Value & 0x3) == 0x0) ss = Str1; // Vacant, No Movement
				if ((actInstance.Value & 0x3) == 0x1) ss = Str2; // Vacant, Movement
				if ((actInstance.Value & 0x3) == 0x2) ss = Str3; // Occupied, No Movement
				if ((actInstance.Value & 0x3) == 0x3) ss = Str4; // Occupied, Movement
			}
            else if (actInstance.Resolution > 32)
            {
                // Resolutions above 32 bits are not scaled; a fixed placeholder is shown instead.
                ss = "xxx/xxx";
			}
            else
            {
                // mxvl becomes 2^Resolution − 1. For resolution 10, shifting all-ones left by 10
                // and inverting leaves 1023. A resolution of 0 yields 0.
                uint64 mxvl = uint64.MaxValue; mxvl <<= actInstance.Resolution; mxvl = ~mxvl;
                uint64 pvalue = actInstance.Value;

                // The value is read as left-aligned in the smallest whole-byte width that holds
                // the resolution, and its top Resolution bits are kept. For example, resolution 10
                // and value 0xABCD: masked to 16 bits and shifted right by 6, this gives 687.
                if (actInstance.Resolution <= 8) pvalue = (pvalue & 0xFF) >> (8-actInstance.Resolution);
                else if (actInstance.Resolution <= 16) pvalue = (pvalue & 0xFFFF) >> (16-actInstance.Resolution);
                else if (actInstance.Resolution <= 24) pvalue = (pvalue & 0xFFFFFF) >> (24-actInstance.Resolution);
                else if (actInstance.Resolution <= 32) pvalue = (pvalue & 0xFFFFFFFF) >> (32-actInstance.Resolution);

                // For type 6, the scaled fraction is followed on a new line by the measured value,
                // formatted with the instance's suggested format string and short unit name.
                if (actInstance.Type == 6)
                {
                    double p = actInstance.getGeneralMeasuredValue();
                    string ms = p.ToString(actInstance.getGeneralsugguestedUnits()) + " "
                        + actInstance.getGeneralMeasurementUnitInShort();

                    ss = pvalue.ToString() + " / " + mxvl.ToString() + ", \r\n" + ms;
                }
                else if (mxvl != 0)
                    ss = pvalue.ToString() + " / " + mxvl.ToString() + ", " + (pvalue * 100 / mxvl).ToString() + "%";
                else
                    ss = "?? / ??, ??%";
            }
            disValue.Text = ss;
        }
    }
}
