/*
 * Shows one simple-IP gateway's cached device information in editable controls and lets the user
 * change it. Reads from the device run through DaemonBackAccessManager.startProcessWaitForm and
 * fill gateway.Cache.DeviceInformation. updateViews then copies that cache into the controls. Each
 * edit handler parses its control and writes the result back into the cache, and Apply Changes
 * sends the cache to the device in one batch. The stopHandleEvents flag keeps handlers quiet while
 * code fills controls. setAccessDevice must run before handlers do real work, because until then
 * gateway is null and the handlers return early.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

using System.Windows.Forms;

using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali;
using mivanor.agv4.dali.extFlash;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.configurator.daliforms.others;
using mivanor.agv4.configurator.gateways.subforms;

using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.daliforms.gateways;

namespace mivanor.agv4.configurator.gateways
{
	public partial class AGV4SmpIPGatewayOptions : UserControl, LanguagChangable
	{
		/// <summary>
		/// Group boxes in display order, handed to GroupBoxReorder. gbp2_6 comes last even though
		/// its number is lower than gbp2_7 to gbp2_10.
		/// </summary>
		GroupBox[] groupBoxs;
        GroupBoxReorder gboxReoder;

        /// <summary>
        /// Kept from setAccessDevice and passed to the log board whenever the gateway's channel
        /// count changes.
        /// </summary>
        MivanorConfiguration Configs;
        /// <summary>
        /// Null until setAccessDevice runs. Almost every edit handler checks for null first and
        /// returns without effect.
        /// </summary>
        MivanorGateway gateway;
		/// <summary>
		/// updateViews casts this to AGV4SimpleIPAccessImp with no type check, so it must be that
		/// type whenever a simple-IP gateway is shown. cnnLocal_CheckedChanged tests the type
		/// before casting.
		/// </summary>
		IntermediaAccessLayer accLayer;

		/// <summary>
		/// Message texts looked up by key. The English values here are defaults, and
		/// changeLanguageTextAtPost replaces them with translated texts. msgK1 and msgK4 carry the
		/// same default text but are used in different branches of testConnectionAlive.
		/// </summary>
		Dictionary<string, string> suplTexts = new Dictionary<string, string>() { { "msgK1", "Connection okay." }, { "msgK2", "Password is not correct." },
            { "msgK3", "Unable to connect." }, { "msgK4", "Connection okay." }, { "msgK5", "USB Serial Port - " }, { "msgK6", "RF BLE - " },
            { "msgK7", "Unknown" }, { "msgK8", "You are about to reboot this gateway.\r\nPlease, click Yes to continue." }, { "msgK9", "Reboot" },
            { "msgK10", "You are about to make changes to the gateway.\r\nPlease click on Yes to continue." }, { "msgK11", "Apply Changes to Gateway" } };

		/// <summary>
		/// True while code (not the user) writes into controls. Change handlers return at once when
		/// it is set, so a refresh does not echo values back into the cache or start device calls.
		/// </summary>
		bool stopHandleEvents;
		
		/// <summary>
		/// The order matters: controls must exist before their texts are translated, and the group
		/// boxes must exist before they are handed to the reorder helper.
		/// </summary>
		public AGV4SmpIPGatewayOptions()
		{
			InitializeComponent();
            changeLanguageTextAtPost();

            groupBoxs = new GroupBox[] { gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5, gbp2_7, gbp2_8, gbp2_9, gbp2_10, gbp2_6 };

            gboxReoder = new GroupBoxReorder(groupBoxs, panel1, this.components, btnFMUD, 2);
            gboxReoder.changeGroupBox(groupBoxs);
		}
		
		/// <summary>
		/// Stores the three references and redraws from whatever the cache already holds. It does
		/// not read from the device; the Download button does that.
		/// </summary>
		public void setAccessDevice(MivanorConfiguration cnf, MivanorGateway daligateway, IntermediaAccessLayer accessLayer) 
		{
			Configs = cnf;
            gateway = daligateway;
			
			accLayer = accessLayer;
			
			updateViews();
		}
		
		/// <summary>
		/// Runs the connection test inside the wait form, with no completion callback.
		/// testConnectionAlive updates the view itself.
		/// </summary>
		void testConnection_Clicked (object sender, EventArgs e) 
		{
			DaemonBackAccessManager.startProcessWaitForm(testConnectionAlive, null);
		}
			
		/// <summary>
		/// Closes the current link first, so the test measures a freshly opened connection rather
		/// than reusing an old one. All control access happens inside Invoke, on the control's own
		/// thread.
		/// </summary>
		void testConnectionAlive(ProcessingMessage pm)
		{
			gateway.closeConnection();

			TestConnectionResult RES = gateway.testConnection(5000);

			this.Invoke((Action)(() => {
				// When the test result is Err_Unknow or Err_Version, a sign-in with the stored
				// user name and password decides between the "okay" and "password" messages.
				// Err_BadNGuz shows "unable to connect", and every other result shows msgK4.
				if ((RES == TestConnectionResult.Err_Unknow) || (RES == TestConnectionResult.Err_Version)) 
				{
					if (gateway.signIn(gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME], 
				                           gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD])) 
					{
						MessageBox.Show(suplTexts["msgK1"]);
					}
					else
					{
						MessageBox.Show(suplTexts["msgK2"]);
					}
				}
				else if (RES == TestConnectionResult.Err_BadNGuz)
				{
					MessageBox.Show(suplTexts["msgK3"]);
				}
				else
				{
					MessageBox.Show(suplTexts["msgK4"]);
				}
		
				// The flag keeps the status check boxes from firing their handlers. Without it,
				// stOffline would call setOffline or setOnline, and stConnected would start
				// another connection attempt.
				stopHandleEvents = true;
				stOffline.Checked = gateway.AccessLayer.isOffline();
		    	stConnected.Checked = gateway.AccessLayer.isConnected();
				stopHandleEvents = false;
		
				NotifierManager.notifyAttributeChanges(this, gateway, NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES, 
				                                       NotifierManager.EVENT_P2_GATEWAY_CONNECTION_CHANGED, 0);
			}));
		}
	
		/// <summary>
		/// Changes nothing itself. It only raises a gateway-state-changed notification with the
		/// button as sender, leaving the reaction to whoever listens.
		/// </summary>
		void changeConnection_Clicked (object sender, EventArgs e) 
		{
			NotifierManager.notifyAttributeChanges(this, sender, NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES, 
			                                       NotifierManager.EVENT_P2_GATEWAY_STATE_CHANGED, 0);
		}

        /// <summary>
        /// Turns a hex string into bytes two characters at a time. For example, "0AFF" gives {0x0A,
        /// 0xFF}. A trailing odd character is dropped by the integer division, and a non-hex pair
        /// makes Convert.ToInt32 throw.
        /// </summary>
        private byte[] decodeString(string str)
        {
            byte[] bytes = new byte[str.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                int value = Convert.ToInt32(str.Substring(i * 2, 2), 16);
                bytes[i] = (byte)value;
            }

            return bytes;
        }

        /// <summary>
        /// Opens the firmware update dialog modally for this gateway.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            GatewayUpdateFirmware gwUpdate = new GatewayUpdateFirmware(this.gateway);
            gwUpdate.ShowDialog();
        }

		/// <summary>
		/// Reads everything from the device in the wait form, then runs updateViews as the
		/// completion step.
		/// </summary>
		void button6_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.startProcessWaitForm(loadDeviceInformation, updateViews);
		}
		
		/// <summary>
		/// Reads the device in a fixed order into the shared cache and stops silently at the first
		/// failure. Any parts read before the failure stay updated in the cache, and the later
		/// parts keep their old values. Channel 0's bus signal monitor is started first, because
		/// its quality reading is taken last.
		/// </summary>
		void loadDeviceInformation(ProcessingMessage pm)
		{
		    if (!gateway.Channels[0].CtrlV4Adva.startDALIBusSignalMonitor(9))
			{
				return;
			}
			
			if (!gateway.SmartEngineV4.readDeviceInformation(gateway.Cache.DeviceInformation))
			{
				return;
			}
			
			if (!gateway.SmartEngineV4.readChannelState(0, gateway.Cache.DeviceInformation))
			{
				return;
			}
				
			// getDeviceClock returns null on failure, and that ends the load here, before the
			// extended, Ethernet and cloud/GRID reads.
			DeviceClock clock = gateway.SmartEngineV4.getDeviceClock();
			
			if (clock == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.Clock = clock;
			
			if (!gateway.SmartEngineV4.readExtendedInformation(gateway.Cache.DeviceInformation))
			{
				return;
			}
            
            if (!gateway.SmartEngineV4.readEthernetParameters(gateway.Cache.DeviceInformation))
            {
                return;
            }
            
            if (!gateway.SmartEngineV4.readCloudAndGRIDParameters(gateway.Cache.DeviceInformation))
            {
                return;
            }
			
			DALISignalQualityInfo info = gateway.Channels[0].CtrlV4Adva.readDALIBusSignalQuality();
			
			if (info == null)
			{
				return;
			}
			
			// Only the high and low signal voltages are copied from the quality info. The voltage
			// box uses the high one.
			gateway.Cache.DeviceInformation.DALIBusVotlageHigh = info.SignalVoltageHigh;
			gateway.Cache.DeviceInformation.DALIBusVotlageLow = info.SignalVoltageLow;
		}
		
		/// <summary>
		/// Copies the cache into every control with stopHandleEvents raised, and the finally block
		/// clears the flag on every exit, including an exception. A gateway that is not of the
		/// simple-IP type returns early and leaves the controls as they were.
		/// </summary>
		void updateViews()
		{
			stopHandleEvents = true;
			
			try
			{
                if (gateway.getGatewayType() != APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP)
				{
					return;
				}
				
                // Missing settings become empty strings, so the box then reads "IP#  : " rather
                // than throwing.
                string ipp = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                string prt = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PORT, "");
                cnnTxt.Text = "IP# " + ipp + " : " + prt;

                // The user name and password boxes are filled from the gateway's Configurations
                // dictionary, not from the device cache. A missing key shows an empty box.
                if (gateway.Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_USERNAME))
                {
                    txUsrName.Text = gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME];
                }
                else
                {
                    txUsrName.Text = "";
                }

                if (gateway.Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_PASSWORD))
                {
                    txUsrPass.Text = gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD];
                }
                else
                {
                    txUsrPass.Text = "";
                }
				
				stOffline.Checked = gateway.AccessLayer.isOffline();
		    	stConnected.Checked = gateway.AccessLayer.isConnected();

                textbox11.Text = gateway.Cache.DeviceInformation.DeviceName;
                // The two 64-bit UUID halves are shown as 16 upper-case hex digits each, joined by
                // a dot.
                textbox12.Text = gateway.Cache.DeviceInformation.DeviceUUID1.ToString("X16") + "." + gateway.Cache.DeviceInformation.DeviceUUID2.ToString("X16");
				uint versionCode = gateway.Cache.DeviceInformation.VersionCode;
				
		    	// Splits the 32-bit version code into four bytes, high byte first. For example,
		    	// 0x01020304 shows as "1.2, 3.4 - " followed by the version date.
		    	textbox13.Text = 
		    		((versionCode >> 24) & 0xff).ToString() + "." + ((versionCode >> 16) & 0xff).ToString() + ", " + 
		    		((versionCode >> 8) & 0xff).ToString() + "." + (versionCode & 0xff).ToString() + 
		    		" - " + gateway.Cache.DeviceInformation.VersionDate.ToString();

                // A firmware date older than CommonAttributes.V4IPRecommendVersion turns the
                // version box pink. Otherwise the normal window colour is restored, so the pink
                // does not stick after a later refresh.
                if (gateway.Cache.DeviceInformation.VersionDate < CommonAttributes.V4IPRecommendVersion)
                {
                    textbox13.BackColor = System.Drawing.Color.LightPink;
                }
                else
                {
                    textbox13.BackColor = System.Drawing.SystemColors.Window;
                }

                // The thread figures in textBox5 and textBox6 come from ThreadInfo but are gated
                // by the StorageInfo null check. textBox4 is blanked in both branches.
                if (gateway.Cache.DeviceInformation.StorageInfo != null)
                {
                    textBox1.Text = gateway.Cache.DeviceInformation.StorageInfo.NVMVariableCount.ToString();
                    textBox2.Text = gateway.Cache.DeviceInformation.StorageInfo.RAMVariableCount.ToString();
                    textBox3.Text = gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize.ToString();
                    textBox4.Text = "";
                    textBox5.Text = gateway.Cache.DeviceInformation.ThreadInfo.MaxThread.ToString();
                    textBox6.Text = gateway.Cache.DeviceInformation.ThreadInfo.LocalAttributeSize.ToString();
                }
                else
                {
                    textBox1.Text = "";
                    textBox2.Text = "";
                    textBox3.Text = "";
                    textBox4.Text = "";
                    textBox5.Text = "";
                    textBox6.Text = "";
                }

		    	if (gateway.Cache.DeviceInformation.Clock != null)
		    	{
		    		textbox14.Text = gateway.Cache.DeviceInformation.Clock.getClockString();
		    	}
		    	else 
		    	{
		    		textbox14.Text = "";
		    	}
								
		    	signinReq.Checked = gateway.Cache.DeviceInformation.SigninRequired;
		    	grEnabled.Checked = gateway.Cache.DeviceInformation.USB_GRID_Enabled;
		    	grSendEvts.Checked = gateway.Cache.DeviceInformation.BLE_GRIDEvt_Enabled;

		    	threadPaused.Checked = gateway.Cache.DeviceInformation.SmartEnginePaused;
		    	daliBusOn.Checked = gateway.Cache.DeviceInformation.DALIBusPowerEnabled;
                ckERRDWN.Checked = gateway.Cache.DeviceInformation.DALIBusSignalDown;
                cbBusOverHeat.Checked = gateway.Cache.DeviceInformation.DALIBusHeatDown;

		    	daliResTemp.Text = gateway.Cache.DeviceInformation.DALIBusRestoreTemperature.ToString();
		    	daliDowTemp.Text = gateway.Cache.DeviceInformation.DALIBusDownTemperature.ToString();
		    	// The cached temperature is in tenths of the shown unit. For example, 253 becomes
		    	// 253 / 10.0 = 25.3, shown as "25.30".
		    	daliCurTemp.Text = (gateway.Cache.DeviceInformation.DALIBusCurrentTemperature / 10.0).ToString("0.00");
                daQuieMdOn.Checked = gateway.Cache.DeviceInformation.DALIQuiescentModeOn;
                daModBusTCP.Checked = gateway.Cache.DeviceInformation.ModBusTCP;
		    	// The high signal voltage is divided by 540.0 and shown with two decimals. For
		    	// example, 5400 shows as "10.00".
		    	daliBsVltg.Text = (gateway.Cache.DeviceInformation.DALIBusVotlageHigh / 540.0).ToString("0.00");
		    

                // The MAC address lives in the low 48 bits, most significant byte first. For
                // example, 0x0011223344AA shows as "00-11-22-33-44-AA". textBox16_TextChanged
                // parses this same format back.
                ulong macadr = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4MacAddress;
                gwMacAdr.Text = ((macadr >> 40) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 32) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 24) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 16) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 8) & 0xff).ToString("X2") + "-"
                              + ((macadr) & 0xff).ToString("X2");
                              
                ulong ipV4 = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4IP;
                gwIPV4.Text = ((ipV4 >> 24) & 0xff).ToString() + "."
                            + ((ipV4 >> 16) & 0xff).ToString() + "."
                            + ((ipV4 >> 8) & 0xff).ToString() + "."
                            + ((ipV4) & 0xff).ToString();
                            
                ulong ipM4 = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4Mask;
                gwIPMsk.Text = ((ipM4 >> 24) & 0xff).ToString() + "."
                            + ((ipM4 >> 16) & 0xff).ToString() + "."
                            + ((ipM4 >> 8) & 0xff).ToString() + "."
                            + ((ipM4) & 0xff).ToString();
                            
                ulong ipG4 = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4Gateway;
                gwIPGate.Text = ((ipG4 >> 24) & 0xff).ToString() + "."
                            + ((ipG4 >> 16) & 0xff).ToString() + "."
                            + ((ipG4 >> 8) & 0xff).ToString() + "."
                            + ((ipG4) & 0xff).ToString();

                gwIPV6.Text = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6IP;
                gwGateIPV6.Text = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6Gateway;
                gwIPV6Px.Text = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6PreFix.ToString();

                // Device codes 4 to 7 select list entries 1 to 4, so code 7 picks "10M Half
                // Duplex". Any other code, including 0, selects entry 0, "Auto Negotation".
                // gwEthCnnType_SelectedIndexChanged maps back the other way.
                uint cnnTyp = (uint)gateway.Cache.DeviceInformation.AGV4Extend.EthernetConnectionType;
                if (cnnTyp == 7)
                {
                    gwEthCnnType.SelectedIndex = 4;
                }
                else if (cnnTyp == 6)
                {
                    gwEthCnnType.SelectedIndex = 3;
                }
                else if (cnnTyp == 5)
                {
                    gwEthCnnType.SelectedIndex = 2;
                }
                else if (cnnTyp == 4)
                {
                    gwEthCnnType.SelectedIndex = 1;
                }
                else
                {
                    gwEthCnnType.SelectedIndex = 0;
                }

                // The cloud, MQTT and NAT address fields hold strings, so their text is shown
                // unchanged.
                cldIPV4.Text = gateway.Cache.DeviceInformation.AGV4Extend.CloudServerV6IP;
                cldIPPrt.Text = gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort.ToString();
                mqttIP.Text = gateway.Cache.DeviceInformation.AGV4Extend.MQTTServerV6IP;
                mqttPrt.Text = gateway.Cache.DeviceInformation.AGV4Extend.MQTTServerPort.ToString();
                mqttName.Text = gateway.Cache.DeviceInformation.AGV4Extend.BLEDeviceName;
                grdChnlID.Text = gateway.Cache.DeviceInformation.AGV4Extend.GRIDChannelID.ToString();
                grdMaxChnl.Text = gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel.ToString();
                grGrpKey.Text = gateway.Cache.DeviceInformation.AGV4Extend.GRIDGroupKey.ToString();
                gwTimeZone.Text = gateway.Cache.DeviceInformation.AGV4Extend.TimeZoneMinutes.ToString();
                natIP.Text = gateway.Cache.DeviceInformation.AGV4Extend.NATBridgeV6IP;
                natPrt.Text = gateway.Cache.DeviceInformation.AGV4Extend.NATBridgePort.ToString();

                // The three radio buttons mirror the access layer's current mode rather than any
                // cached setting.
                AGV4SimpleIPAccessImp imp = (AGV4SimpleIPAccessImp)accLayer;

                cnnLocal.Checked = imp.isLocalMode();
                cnnCloud.Checked = imp.isCloudMode();
                cnnNAT.Checked = imp.isNATMode();
            }
			finally
			{
				stopHandleEvents = false;
			}

            // Runs after the flag is cleared, so the Link Channels button follows the GRID check
            // box. An early return for a gateway of another type skips this line.
            btnLnkGRIDs.Visible = grEnabled.Checked;
        }
        
		/// <summary>
		/// Switches the access layer to offline or online mode to match the box. It then redraws
		/// and announces a gateway-state change.
		/// </summary>
		void stOffline_CheckedChanged (object sender, EventArgs e) 
		{
			if (stopHandleEvents)
			{
				return;
			}
			
	    	if (gateway == null) 
	    	{
		    	return;
		    }
 
	    	if (stOffline.Checked) 
	    	{
	    		gateway.AccessLayer.setOffline();
	    	}
	    	else
	    	{
	    		gateway.AccessLayer.setOnline();
	    	}
	    	
	    	updateViews();
	    	
			NotifierManager.notifyAttributeChanges(this, sender, NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES, 
		                                       NotifierManager.EVENT_P2_GATEWAY_STATE_CHANGED, 0);
	    }
	    
		/// <summary>
		/// Passes the checked state twice. changeConnectionState reads only Parameter2, which is 1
		/// to connect and 0 to disconnect.
		/// </summary>
		void stConnected_CheckedChanged (object sender, EventArgs e) 
		{
			if (stopHandleEvents)
			{
				return;
			}
			
	    	if (gateway == null) 
	    	{
		    	return;
		    }
 
		    DaemonBackAccessManager.startProcessWaitForm(changeConnectionState, 
		                                                 stConnected.Checked, 
		                                                 stConnected.Checked ? 1 : 0);
	    }
		
	    /// <summary>
	    /// The result of testConnection is not checked here. The following updateViews shows the
	    /// real state through isConnected, so a failed attempt simply leaves the box unchecked.
	    /// </summary>
	    void changeConnectionState(ProcessingMessage pm)
		{	
			if (((int)pm.Parameter2) == 1)
			{
				gateway.testConnection(5000);
			}
			else
			{
				gateway.closeConnection();
			}
	    	
	    	this.Invoke((Action)(() => {
		    	updateViews();
		    	
				NotifierManager.notifyAttributeChanges(this, gateway, NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES, 
			                                       NotifierManager.EVENT_P2_GATEWAY_STATE_CHANGED, 0);
			}));
	    }
	    
		/// <summary>
		/// Writes the PC clock to the device, then redraws everything with updateViews.
		/// </summary>
		void button2_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.startProcessWaitForm(syncDeviceClock, updateViews);
		}
		
		/// <summary>
		/// Takes the local time first, before any slow device read, so that the value sent is as
		/// close as possible to the moment of the click.
		/// </summary>
		void syncDeviceClock(ProcessingMessage pm)
		{
			DateTime time = DateTime.Now;
		
			// Uses the cached clock, reading one from the device first when none is cached.
			if (gateway.Cache.DeviceInformation.Clock == null)
			{
				gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
			}
			
			if (gateway.Cache.DeviceInformation.Clock == null)
			{
				return;
			}
			
			// The cached DeviceClock object carries the new time to the device. The clock is then
			// read back so the cache holds what the device really keeps. If that read fails, the
			// cache becomes null and the clock box empties.
			gateway.Cache.DeviceInformation.Clock.fromDateTime(time);
		
			gateway.SmartEngineV4.setDeviceClock(gateway.Cache.DeviceInformation.Clock);
			gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock(); 
		}		
		
		/// <summary>
		/// Reads only the clock and refreshes only the clock box, which is lighter than a full
		/// updateViews.
		/// </summary>
		void button1_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.startProcessWaitForm(readcDeviceClock, updateClockDisplay);
		}
		
		void updateClockDisplay() 
		{
			if (gateway.Cache.DeviceInformation.Clock != null)
			{
				textbox14.Text = gateway.Cache.DeviceInformation.Clock.getClockString();
			}
			else
			{
				textbox14.Text = "";
			}
		}
		
		/// <summary>
		/// On a failed read the previously cached clock is kept, so the box keeps its last good
		/// value.
		/// </summary>
		void readcDeviceClock(ProcessingMessage pm) 
		{
			DeviceClock clock = gateway.SmartEngineV4.getDeviceClock();
			
			if (clock != null)
			{
				gateway.Cache.DeviceInformation.Clock = clock;
			}
		}

		/// <summary>
		/// Unlike the bus-power and pause boxes, this handler makes no device call. It only sets
		/// the cached flag.
		/// </summary>
		void agCheckBox2_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.SigninRequired = signinReq.Checked;
		}

		/// <summary>
		/// Acts on the device at once: channel 0's bus power is switched as soon as the box
		/// changes, not at Apply.
		/// </summary>
		void daliBusOn_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.DALIBusPowerEnabled = daliBusOn.Checked;
			
			if (gateway.Cache.DeviceInformation.DALIBusPowerEnabled)
			{
				gateway.Channels[0].CtrlV4Adva.enableDALIBus();
			}
			else
			{
				gateway.Channels[0].CtrlV4Adva.disableDALIBus();
			}
		}

		/// <summary>
		/// Text that does not parse as an integer leaves the cache unchanged. On Enter or Leave,
		/// txtBox_Leave puts the last accepted value back in the box.
		/// </summary>
		void daliResTemp_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value;
			
			if (!int.TryParse(daliResTemp.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.DALIBusRestoreTemperature = value;
		}

		void daliDowTemp_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value;
			
			if (!int.TryParse(daliDowTemp.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.DALIBusDownTemperature = value;
		}

		/// <summary>
		/// Besides storing the GRID flag, this shows or hides Link Channels, the same way
		/// updateViews does after a refresh.
		/// </summary>
		void bleMDL_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
		
			gateway.Cache.DeviceInformation.USB_GRID_Enabled = grEnabled.Checked;
			btnLnkGRIDs.Visible = grEnabled.Checked;
		}

		/// <summary>
		/// Suspends or resumes the device's engine immediately, and also records the state in the
		/// cache.
		/// </summary>
		void threadPaused_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.SmartEnginePaused = threadPaused.Checked;
			
			if (gateway.Cache.DeviceInformation.SmartEnginePaused)
			{
				gateway.SmartEngineV4.suspendSmartEngine();
			}
			else
			{
				gateway.SmartEngineV4.resumeSmartEngine();
			}
		}

		/// <summary>
		/// Stores the password box into the gateway's Configurations on every keystroke.
		/// testConnectionAlive and changePassword read it from there.
		/// </summary>
		void textBox7_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
	       	gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = txUsrPass.Text;
		}

		/// <summary>
		/// When Show is ticked, password masking is turned off.
		/// </summary>
		void ckSHW_CheckedChanged(object sender, EventArgs e)
		{
			txUsrPass.UseSystemPasswordChar = !ckSHW.Checked;
		}

		/// <summary>
		/// Sends the reboot only after the user answers Yes. It uses the access key derived from
		/// the cached device information.
		/// </summary>
		void button4_Click(object sender, EventArgs e)
		{
            if (MessageBox.Show(suplTexts["msgK8"], suplTexts["msgK9"],
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            gateway.SmartEngineV4.reboot(gateway.Cache.DeviceInformation.getV4AccessKey());
		}

		/// <summary>
		/// The new name reaches the device only when Apply Changes calls changeDeviceName.
		/// </summary>
		void textbox11_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.DeviceName = textbox11.Text;
		}

		/// <summary>
		/// After a Yes, sends five updates in a fixed order without checking their results.
		/// </summary>
		void button5_Click(object sender, EventArgs e)
		{
            if (MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"],
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            gateway.SmartEngineV4.changeDeviceName(gateway.Cache.DeviceInformation.DeviceName);
            gateway.SmartEngineV4.updateEthernetParameters(gateway.Cache.DeviceInformation);
            gateway.SmartEngineV4.updateCloudAndGRIDParameters(gateway.Cache.DeviceInformation);
            gateway.SmartEngineV4.changeBLEDeviceName(gateway.Cache.DeviceInformation.AGV4Extend.BLEDeviceName);
            gateway.SmartEngineV4.updateDeviceParameters(gateway.Cache.DeviceInformation);

			// The channel count is recalculated from the GRID settings. With GRID enabled and a
			// maximum above 1, the maximum is capped at 4: a typed 6 is rewritten to 4 in the
			// cache and gives 4 channels. In every other case the gateway gets 1 channel.
			int oriSize = gateway.Channels.Length;

			if (gateway.Cache.DeviceInformation.USB_GRID_Enabled && 
					gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 1)
			{
				if (gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 4)
				{
					gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel = 4;
				}
				
				gateway.changeChannelSize((int)gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel);
			}
			else 
			{ 
				gateway.changeChannelSize(1);
			}

			// The log board and listeners are told only when the channel count has actually
			// changed.
			if (oriSize != gateway.Channels.Length)
			{
				DALILogBoardForm.logBoard.setWorkingGateway(Configs);
				NotifierManager.notifyAttributeChanges(gateway, null, 
      		                                         NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES, NotifierManager.EVENT_P2_GATEWAY_CHANNELS_CHANGED, 0);
			}
		}

		/// <summary>
		/// The dialog opens pre-filled with the current password. A blank or whitespace-only entry
		/// cancels.
		/// </summary>
		void changePassword_Clicked (object sender, EventArgs e) 
		{
			EnterNewGatewayPasswordForm passwordForm = new EnterNewGatewayPasswordForm(this.txUsrPass.Text);
			passwordForm.ShowDialog();
			
			string newPassword = passwordForm.nPSWD.Text.Trim();
			
			if (newPassword.Length <= 0)
			{
				return;
			}
			
			// If the device rejects the new password, neither the box nor the stored configuration
			// is changed.
			if (!gateway.SmartEngineV4.changePassword(newPassword))
			{
				return;
			}
			
            // Setting the box also runs textBox7_TextChanged, since the flag is clear here. The
            // next line stores the same value again.
            this.txUsrPass.Text = newPassword;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = newPassword;
            // The link signs in again with the new password, so that a reconnect does not use the old one.
            gateway.signIn(gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME], newPassword);
		}
		
		
		/// <summary>
		/// Replaces control texts by control name, and the message table by key, using the
		/// "GATEWAYV4S" section. The constructor calls it, and it is public for LanguagChangable.
		/// </summary>
		public void changeLanguageTextAtPost()
		{
			ToolDisplayLanguage.roundDisplayTextByName(this, "GATEWAYV4S");
			ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "GATEWAYV4S");
		}
		
		/// <summary>
		/// Stores only the cached Send Events flag.
		/// </summary>
		void bleAVA_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
		
			gateway.Cache.DeviceInformation.BLE_GRIDEvt_Enabled = grSendEvts.Checked;
		}

		/// <summary>
		/// The parsed int is cast to uint, so a negative entry wraps around: -1 is stored as
		/// 4294967295.
		/// </summary>
		void textBox8_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value = 0;
			
			if (!int.TryParse(grdChnlID.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.GRIDChannelID = (uint)value;
		}
		
		/// <summary>
		/// The same int-to-uint cast applies here, and no port range is checked.
		/// </summary>
		void textBox18_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value = 0;

            if (!int.TryParse(cldIPPrt.Text, out value))
			{
				return;
			}
			
            gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort = (uint)value;
		}

		/// <summary>
		/// Needs at least six dash-separated hex parts, and any extra parts are ignored. Each part
		/// contributes only its low byte, shifted in from the left, so "00-11-22-33-44-AA" becomes
		/// 0x0011223344AA. A non-hex part makes Convert throw, and the catch leaves the cache
		/// unchanged.
		/// </summary>
		void textBox16_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string[] sections = gwMacAdr.Text.Split('-');
			
			if (sections.Length < 6)
			{
				return;
			}
			
			ulong value = 0;
				
			try {
				for (int i = 0; i < 6; ++i)
				{
					int segment = Convert.ToInt32(sections[i], 16);
					value = (value << 8) + (uint)(segment & 0xff);
				}
			}
			catch (Exception)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4MacAddress = value;
		}

		void textBox9_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string[] sections = gwIPV4.Text.Split('.');
			
			if (sections.Length < 4)
			{
				return;
			}
			
			ulong value = 0;
			int segment;
			
			for (int i = 0; i < 4; ++i)
			{
				if (!int.TryParse(sections[i], out segment))
				{
					return;
				}
				
				value = (value << 8) + (uint)(segment & 0xff);
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4IP = value;
		}

		/// <summary>
		/// Same parsing as the IPv4 address box, stored as the mask.
		/// </summary>
		void textBox10_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string[] sections = gwIPMsk.Text.Split('.');
			
			if (sections.Length < 4)
			{
				return;
			}
			
			ulong value = 0;
			int segment;
			
			for (int i = 0; i < 4; ++i)
			{
				if (!int.TryParse(sections[i], out segment))
				{
					return;
				}
				
				value = (value << 8) + (uint)(segment & 0xff);
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4Mask = value;
		}

		/// <summary>
		/// Same parsing again, stored as the IPv4 gateway.
		/// </summary>
		void textBox15_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string[] sections = gwIPGate.Text.Split('.');
			
			if (sections.Length < 4)
			{
				return;
			}
			
			ulong value = 0;
			int segment;
			
			for (int i = 0; i < 4; ++i)
			{
				if (!int.TryParse(sections[i], out segment))
				{
					return;
				}
				
				value = (value << 8) + (uint)(segment & 0xff);
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4Gateway = value;
		}

		/// <summary>
		/// Any text that parses as an IP address is accepted, IPv4 or IPv6, and the typed text is
		/// stored as it is, not the parsed form.
		/// </summary>
		void textBox17_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string p = cldIPV4.Text;
            IPAddress ip;

            if (!System.Net.IPAddress.TryParse(p, out ip))
            {
                return;
            }

            gateway.Cache.DeviceInformation.AGV4Extend.CloudServerV6IP = p;
		}

		/// <summary>
		/// Minutes may be negative, and no range is checked.
		/// </summary>
		void textBox21_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value = 0;
			
			if (!int.TryParse(gwTimeZone.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.TimeZoneMinutes = value;
		}
		
		/// <summary>
		/// Called every 500 ms while timer1 runs. timer1 is public, so the owner decides when
		/// polling starts. Nothing happens while the control is detached from a parent.
		/// </summary>
		void timer1_Tick(object sender, EventArgs e)
		{
			try
            {
		    	if (this.Parent == null)
		    	{
		    		return;
		    	}
 
		    	if (gateway.isConnected()) 
		    	{
                    // A failed poll closes the link and unticks Connected. Because
                    // stopHandleEvents is clear, stConnected_CheckedChanged then also runs and
                    // starts a disconnect in the wait form.
                    if (!gateway.SmartEngineV4.readChannelState(0, gateway.Cache.DeviceInformation))
		            {
						gateway.closeConnection();
						stConnected.Checked = false;
		            	return;
		            }
		            
					// The clock is read on every tick. A failed read leaves null in the cache, and
					// the clock box is then emptied.
					gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();

		         	daliCurTemp.Text = (gateway.Cache.DeviceInformation.DALIBusCurrentTemperature / 10.0).ToString("0.00");
		                         
                    if (gateway.Cache.DeviceInformation.Clock != null)
                    {
                        textbox14.Text = gateway.Cache.DeviceInformation.Clock.getClockString();
                    }
                    else
                    {
                        textbox14.Text = "";
                    }
                }
		    	else
		    	{
                    // Every exception is swallowed, so one failed poll does not stop later ticks.
                    gateway.isOffline();
                }
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// Only IPv6 text is accepted. An IPv4 address parses, but its address family check rejects
		/// it.
		/// </summary>
		void gwIPV6_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
            string p = gwIPV6.Text;
            IPAddress ip;
            
            if (!System.Net.IPAddress.TryParse(p, out ip))
            {
                return;
            }
            
            if (ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                return;
            }
            
            gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6IP = p;
            
		}

		void gwGateIPV6_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}

            string p = gwGateIPV6.Text;
            IPAddress ip;

            if (!System.Net.IPAddress.TryParse(p, out ip))
            {
                return;
            }

            if (ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                return;
            }

            gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6Gateway = p;
        }

		/// <summary>
		/// Any integer is accepted as the prefix length, with no range check.
		/// </summary>
		void gwIPV6Px_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}

            int pxLen;
            
            if (!int.TryParse(gwIPV6Px.Text, out pxLen))
            {
                return;
            }
            
            gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6PreFix = pxLen;
        }

        /// <summary>
        /// Enter behaves like leaving the box, and marking the key handled stops it from going
        /// further.
        /// </summary>
        void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                txtBox_Leave(sender, e);
            }
        }

		/// <summary>
		/// Rewrites the box that raised the event from the cache, so partial or rejected input
		/// snaps back to the last accepted value. For example, "1.2.3" in the IPv4 box is never
		/// stored, and the old address returns. Setting Text re-runs the box's TextChanged handler,
		/// which parses the same value again.
		/// </summary>
		void txtBox_Leave(object sender, EventArgs e)
		{
			if (daliResTemp == sender)
			{
                daliResTemp.Text = gateway.Cache.DeviceInformation.DALIBusRestoreTemperature.ToString();
			}
			
			if (daliDowTemp == sender)
			{
  		    	daliDowTemp.Text = gateway.Cache.DeviceInformation.DALIBusDownTemperature.ToString();
			}

			if (daliCurTemp == sender)
			{
		    	daliCurTemp.Text = (gateway.Cache.DeviceInformation.DALIBusCurrentTemperature / 10.0).ToString("0.00");
			}
			
			if (daliBsVltg == sender)
			{
		    	daliBsVltg.Text = (gateway.Cache.DeviceInformation.DALIBusVotlageHigh / 540.0).ToString("0.00");
			}

            if (gwMacAdr == sender)
            {
                ulong macadr = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4MacAddress;
                gwMacAdr.Text = ((macadr >> 40) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 32) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 24) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 16) & 0xff).ToString("X2") + "-"
                              + ((macadr >> 8) & 0xff).ToString("X2") + "-"
                              + ((macadr) & 0xff).ToString("X2");
            }

            if (gwIPV4 == sender)
            {
                ulong ipV4 = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4IP;
                gwIPV4.Text = ((ipV4 >> 24) & 0xff).ToString() + "."
                            + ((ipV4 >> 16) & 0xff).ToString() + "."
                            + ((ipV4 >> 8) & 0xff).ToString() + "."
                            + ((ipV4) & 0xff).ToString();
            }

            if (gwIPMsk == sender)
            {
                ulong ipM4 = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4Mask;
                gwIPMsk.Text = ((ipM4 >> 24) & 0xff).ToString() + "."
                            + ((ipM4 >> 16) & 0xff).ToString() + "."
                            + ((ipM4 >> 8) & 0xff).ToString() + "."
                            + ((ipM4) & 0xff).ToString();
            }

            if (gwIPGate == sender)
            {
                ulong ipG4 = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV4Gateway;
                gwIPGate.Text = ((ipG4 >> 24) & 0xff).ToString() + "."
                            + ((ipG4 >> 16) & 0xff).ToString() + "."
                            + ((ipG4 >> 8) & 0xff).ToString() + "."
                            + ((ipG4) & 0xff).ToString();
            }

            if (gwIPV6 == sender)
            {
                gwIPV6.Text = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6IP;
            }

            if (gwGateIPV6 == sender)
            {
                gwGateIPV6.Text = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6Gateway;
            }

            if (gwIPV6Px == sender)
            {
                gwIPV6Px.Text = gateway.Cache.DeviceInformation.AGV4Extend.EthernetV6PreFix.ToString();
            }

            if (cldIPV4 == sender)
            {
                cldIPV4.Text = gateway.Cache.DeviceInformation.AGV4Extend.CloudServerV6IP;
            }

            if (cldIPPrt == sender)
            {
                cldIPPrt.Text = gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort.ToString();
            }

            if (grdChnlID == sender)
            {
                grdChnlID.Text = gateway.Cache.DeviceInformation.AGV4Extend.GRIDChannelID.ToString();
            }

            if (gwTimeZone == sender)
            {
                gwTimeZone.Text = gateway.Cache.DeviceInformation.AGV4Extend.TimeZoneMinutes.ToString();
            }
		}
		/// <summary>
		/// Runs the flash initialisation in the wait form, with no completion callback.
		/// </summary>
		void button1_Click_2(object sender, EventArgs e)
		{
			DaemonBackAccessManager.startProcessWaitForm(FlashDiskInitialize);
		}

		/// <summary>
		/// The flash is reformatted only when initialising it fails, and the processing message is
		/// handed on to the reformat.
		/// </summary>
		void FlashDiskInitialize(ProcessingMessage pm)
		{
			MivanorExternalFlash flash = gateway.SmartEngineV4.FlashDisk;

            if (!flash.initExtFlash(false))
            {
				flash.reformatFlash(pm);
            }
		}
		
		/// <summary>
		/// Like the cloud address box, this accepts either address family and stores the typed
		/// text.
		/// </summary>
		void mqttIP_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string p = mqttIP.Text;
            IPAddress ip;

            if (!System.Net.IPAddress.TryParse(p, out ip))
            {
                return;
            }

            gateway.Cache.DeviceInformation.AGV4Extend.MQTTServerV6IP = p;
		}

		/// <summary>
		/// Negative values wrap through the uint cast, and no port range is checked.
		/// </summary>
		void mqttPrt_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value = 0;

            if (!int.TryParse(mqttPrt.Text, out value))
			{
				return;
			}
			
            gateway.Cache.DeviceInformation.AGV4Extend.MQTTServerPort = (uint)value;
		}

		/// <summary>
		/// Shared by the Local, Cloud and NAT radio buttons. Each switch raises two events, one for
		/// the button being unchecked and one for the button being checked. Only the newly checked
		/// button acts, because the unchecked one returns here.
		/// </summary>
		void cnnLocal_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
            
            if (sender is AGRadioButton)
            {
                AGRadioButton agr = (AGRadioButton)sender;

                if (!agr.Checked)
                {
                    return;
                }
            }
            
            if (accLayer is AGV4SimpleIPAccessImp)
            {
                AGV4SimpleIPAccessImp imp = (AGV4SimpleIPAccessImp)accLayer;

                bool makeCloud = false;
                
                // Cloud mode also needs a non-zero cloud port and both UUID halves non-zero.
                // Otherwise control falls through to NAT when NAT is checked, or to Ethernet mode.
                // For example, choosing Cloud with port 0 ends in Ethernet mode, and updateViews
                // then moves the selection back to Local.
                if (!cnnLocal.Checked && cnnCloud.Checked)
                {
                    makeCloud = true;
                }
                
                makeCloud &= (gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort != 0);
                makeCloud &= (gateway.Cache.DeviceInformation.DeviceUUID1 != 0);
                makeCloud &= (gateway.Cache.DeviceInformation.DeviceUUID2 != 0);

                if (makeCloud)
                {
                    imp.changeCloudIPandPort(gateway.Cache.DeviceInformation.AGV4Extend.getCloudServerIPv4(), (int)gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort, 
                                             gateway.Cache.DeviceInformation.DeviceUUID1, gateway.Cache.DeviceInformation.DeviceUUID2);

                    imp.enterCloudMode();
                }
                else if (cnnNAT.Checked)
                {
                    imp.changeNATIPandPort(gateway.Cache.DeviceInformation.AGV4Extend.NATBridgeV6IP, (int)gateway.Cache.DeviceInformation.AGV4Extend.NATBridgePort);
                    imp.changeToNATMode();
                }
                else
                {
                    imp.changeToEthernetMode();
                }
            }

            // Redraws the radio buttons from the mode the access layer actually entered, which can
            // differ from the button that was clicked.
            updateViews();
		}

		/// <summary>
		/// Stores the group key, with a negative entry wrapping through the uint cast.
		/// </summary>
		void grGrpKey_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value = 0;
			
			if (!int.TryParse(grGrpKey.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.GRIDGroupKey = (uint)value;
		}

		/// <summary>
		/// Stored as typed. The cap at 4 channels is applied only by Apply Changes and Link
		/// Channels.
		/// </summary>
		void grdMaxChnl_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value = 0;
			
			if (!int.TryParse(grdMaxChnl.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel = (uint)value;
		}

		/// <summary>
		/// After the modal link dialog, resizes the channels by the same rule as Apply Changes. It
		/// then always resets the log board and notifies listeners, even when the count did not
		/// change.
		/// </summary>
		void linkChannel_Clicked(object sender, EventArgs e)
		{
			AGV4IPLinkGRIDDevices linkForm = new AGV4IPLinkGRIDDevices(this.gateway);
			linkForm.ShowDialog();

			if (gateway.Cache.DeviceInformation.USB_GRID_Enabled && 
					gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 1)
			{
				if (gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 4)
				{
					gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel = 4;
				}
				
				gateway.changeChannelSize((int)gateway.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel);
			}
			else 
			{ 
				gateway.changeChannelSize(1);
			}

			DALILogBoardForm.logBoard.setWorkingGateway(Configs);
			NotifierManager.notifyAttributeChanges(gateway, null, 
                                                  NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES, NotifierManager.EVENT_P2_GATEWAY_CHANNELS_CHANGED, 0);
		}

		/// <summary>
		/// Either address family is accepted, and the typed text is stored.
		/// </summary>
		void natIP_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			string p = natIP.Text;
            IPAddress ip;

            if (!System.Net.IPAddress.TryParse(p, out ip))
            {
                return;
            }

            gateway.Cache.DeviceInformation.AGV4Extend.NATBridgeV6IP = p;
		}

		/// <summary>
		/// Negative values wrap through the uint cast.
		/// </summary>
		void natPrt_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			int value;
			
			if (!int.TryParse(natPrt.Text, out value))
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.NATBridgePort = (uint)value;
		}

		/// <summary>
		/// Stores the cached flag only; no device call is made.
		/// </summary>
		void daModBusTCP_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.ModBusTCP = daModBusTCP.Checked;
		}

		/// <summary>
		/// Stores the cached flag only; no device call is made.
		/// </summary>
		void daQuieMdOn_CheckedChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.DALIQuiescentModeOn = daQuieMdOn.Checked;
		}

		/// <summary>
		/// The MQTT name box writes BLEDeviceName. Apply Changes sends that value through
		/// changeBLEDeviceName.
		/// </summary>
		void mqttName_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			
			if (gateway == null)
			{
				return;
			}
			
			gateway.Cache.DeviceInformation.AGV4Extend.BLEDeviceName = mqttName.Text;
		}

        /// <summary>
        /// The reverse of the mapping in updateViews: list entries 1 to 4 store codes 4 to 7, and
        /// entry 0 stores 0.
        /// </summary>
        void gwEthCnnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
            {
                return;
            }

            int sdx = gwEthCnnType.SelectedIndex;

            if (sdx == 1)
            {
                gateway.Cache.DeviceInformation.AGV4Extend.EthernetConnectionType = 4;
            }
            else if (sdx == 2)
            {
                gateway.Cache.DeviceInformation.AGV4Extend.EthernetConnectionType = 5;
            }
            else if (sdx == 3)
            {
                gateway.Cache.DeviceInformation.AGV4Extend.EthernetConnectionType = 6;
            }
            else if (sdx == 4)
            {
                gateway.Cache.DeviceInformation.AGV4Extend.EthernetConnectionType = 7;
            }
            else
            {
                gateway.Cache.DeviceInformation.AGV4Extend.EthernetConnectionType = 0;
            }
        }

        /// <summary>
        /// When Show is ticked, masking on the user name box is turned off.
        /// </summary>
        void ckSHM_CheckedChanged(object sender, EventArgs e)
        {
            txUsrName.UseSystemPasswordChar = !ckSHM.Checked;
        }
        
        /// <summary>
        /// Stores the user name in Configurations on every keystroke. The connection test uses it
        /// to sign in.
        /// </summary>
        void txUsrName_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
            {
                return;
            }

            if (gateway == null)
            {
                return;
            }

            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = txUsrName.Text;
        }
	}
}
