/*
 * Lets the user pick one gateway from four sources (serial port, BLE scan, V3 network discovery,
 * V4 IP discovery), shows its details, and on Connect opens, signs in and prepares it before the
 * form closes. A gateway-type radio button drives onGatewayTypeSelected, which stops the other
 * sources, clears the detail fields and starts the chosen one. Results reach FoundGateways and the
 * tree through a UI-thread callback, a background serial probe or polling timers. Top-level tree
 * nodes and FoundGateways are kept in the same order, so a node's Index is the gateway's list
 * index. Cancel sets selectedGateway to null; a successful Connect sets it to an array holding the
 * first checked gateway.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.configurator.gateways;
using mivanor.agv4.configurator.daliforms.others;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using mivanor.agv4.implement.serial;
using mivanor.agv4.implement.ble;
using mivanor.agv4.configurator.util;
using mivanor.agv4.implement.smpip;

namespace mivanor.agv4.configurator.forms.subform
{
	public class SelectGatewayForm : Form, LanguagChangable
	{
		/// <summary>
		/// True while a serial probe is pending or running. Cancel and FormClosing poll it to wait
		/// for the probe thread, and opCOM_SelectedIndexChanged reads it under lock(this) to refuse
		/// a second probe.
		/// </summary>
		private bool ComPortSearching = false;

		/// <summary>
		/// Set only by Cancel. The serial probe thread checks it before touching the UI, and
		/// FormClosing does its cleanup only when it is true.
		/// </summary>
		private bool meclosing = false;
        /// <summary>
        /// Raised while code fills the detail text boxes, so the TextChanged handlers do not copy
        /// those values back into the selected gateway's Configurations.
        /// </summary>
        private bool stopHandleEvents = false;

        private IPV4Discoverer V4Discover;
		private IPV3Discoverer VS3Dicover;
        private WinBLEScanner bleScan;
        private SerialPortScanner serialScan;

        /// <summary>
        /// Result read by the caller after the form closes: an empty array until Connect succeeds,
        /// an array with the chosen gateway after it, and null after Cancel.
        /// </summary>
        public MivanorGateway[] selectedGateway = new MivanorGateway[0];
		/// <summary>
		/// Shared with IPV3Discoverer, which receives this same list in the constructor. Entry i
		/// always matches top-level tree node i.
		/// </summary>
		public List<MivanorGateway> FoundGateways = new List<MivanorGateway>();
		/// <summary>
		/// Port name of the latest combo selection, written and compared under lock(this). The
		/// probe thread compares it with its own snapshot to drop results for a port that is no
		/// longer selected.
		/// </summary>
		private string bkPortName = "";
		/// <summary>
		/// Filled in the constructor in radio-button order, so index 0..3 passed to
		/// onGatewayTypeSelected maps to USB serial, BLE, V3 and V4 IP.
		/// </summary>
		private List<GatewayTypeCatalog> listGatewayCatalogs = new List<GatewayTypeCatalog>();

		/// <summary>
		/// English defaults looked up by key; changeLanguageTextAtPost may replace the values with
		/// localized text for the same keys.
		/// </summary>
		private Dictionary<string, string> suplTexts = new Dictionary<string, string> {
			{ "msgK1", "The activation code is incorrect." },
			{ "msgK2", "The username or password is not correct." },
			{ "msgK3", "Please select a gateway." },
			{ "msgK4", "No Gateway Selected" },
			{ "msgK5", "Please, enter corret ZenriVan DALI Gateway's IP and port number." },
			{ "msgK6", "Invalid IP or Port" },
			{ "msgK7", "The Connection is invalid. Please, select a different port." },
			{ "msgK8", "Type: Serial Port - " },
			{ "msgK9", "Version: " },
			{ "msgK10", "UUID: " },
			{ "msgK11", "Please a gateway and Connect to use."},
			{ "msgK12", "The gateway's firmware is older than this tool's minimum version.\r\nAre you sure to continue?" },
			{ "msgK13", "Gateway Firmware Upgrade is needed" }
		};

		/// <summary>
		/// Index of the checked radio button (0 to 3). The serial probe and timer2_Tick use it to
		/// ignore results that belong to a source the user has left.
		/// </summary>
		private int SelectedGatewayType = 0;
		/// <summary>
		/// Vertical gap between the top of the source box and the top of the gateway list, 177 -
		/// 111 = 66 pixels with the designer layout. It is added to the list when no source box is
		/// shown and removed again when one is shown.
		/// </summary>
		private int ogGLSTShrankSize;

		public SelectGatewayForm()
		{
			// Language text is applied after the designer build, so localized labels replace the
			// designer's defaults before any handler runs.
			InitializeComponent();
			changeLanguageTextAtPost();
            VS3Dicover = new IPV3Discoverer(FoundGateways);
			V4Discover = new IPV4Discoverer(true, CommonAttributes.DefaultV4Username, CommonAttributes.DefaultV4UserPassword);
			serialScan = new SerialPortScanner();
			// A BLE scanner that cannot be created leaves bleScan null; every later use checks for
			// null first.
			try {
				bleScan = new WinBLEScanner();
			} catch (Exception) {
				bleScan = null;
			}

            // The form starts in the state with no source box. The list is moved up into the
            // source row and grown by the same amount, and the BLE source box is placed exactly
            // over the serial one so either can fill that row.
            ogGLSTShrankSize = ogGLST.Top - ogGSrc.Top;
            ogGSrc.Visible = false;
			ogGLST.Top -= ogGLSTShrankSize;
			ogGLST.Height += ogGLSTShrankSize;
			opCGWT.Height += ogGLSTShrankSize;
            ogGSrc2.Top = ogGSrc.Top;
            ogGSrc2.Left = ogGSrc.Left;
            ogGSrc2.Visible = false;

			listGatewayCatalogs.Add(new GatewayTypeCatalog(GatewayTypeCatalog.GWTYPE.USB_SERIAL));
			listGatewayCatalogs.Add(new GatewayTypeCatalog(GatewayTypeCatalog.GWTYPE.BLE_SERIAL));
			listGatewayCatalogs.Add(new GatewayTypeCatalog(GatewayTypeCatalog.GWTYPE.AGV3));
			listGatewayCatalogs.Add(new GatewayTypeCatalog(GatewayTypeCatalog.GWTYPE.AGV4IP));
            // Checking the first radio button fires agRadioButton1_CheckedChanged, which lists COM
            // ports and starts the serial source. The catalogs must therefore already be in place.
            optGwyType0.Checked = true;

			
			btnFMUPDATE2xxx.Visible = false;
		}

		/// <summary>
		/// Stops V4 IP discovery and the vpScher echo timer together, so no echo runs after the
		/// search has ended.
		/// </summary>
		private void stopSearchAGV4SimpleIPServer()
		{
			if (V4Discover != null) {
					V4Discover.stopSearch();
			}
			vpScher.Enabled = false;
		}
		
		private void startSearchAGV4SimpleIPServer()
		{
			if (V4Discover != null) {
					V4Discover.startSearchAGV4SimpleIPServer(IPV4SearchFoundCallback);
			}
		}
		
		/// <summary>
		/// Called by the V4 discoverer for each gateway it finds. Work moves to the UI thread with
		/// Invoke because it changes FoundGateways and the tree.
		/// </summary>
		public void IPV4SearchFoundCallback(MivanorGateway gt)
		{
			if(gt==null) return;
			this.Invoke(new Action(() => {
				   // A gateway counts as new only if no listed entry has the same UUID1 and UUID2
				   // pair. Every listed gateway's connection is closed during this scan, whether
				   // or not it matches.
				   bool isNewGateway= true;
				   if(FoundGateways != null)
				   {
				       ulong uid1 = gt.Cache.DeviceInformation.DeviceUUID1;
				       ulong uid2 = gt.Cache.DeviceInformation.DeviceUUID2;
				       for(int i=0; i<FoundGateways.Count; ++i)
				       {
				           if (FoundGateways[i] != null)
				           {
				              FoundGateways[i].closeConnection();
				              ulong uuid1 = FoundGateways[i].Cache.DeviceInformation.DeviceUUID1;
				              ulong uuid2 = FoundGateways[i].Cache.DeviceInformation.DeviceUUID2;
				              if (uid1 == uuid1 && uid2 == uuid2)
				                  isNewGateway = false;
				           }
				       }
				   }
				   if(!isNewGateway) return;
				   
				   if(gt!=null)
				   {
					   FoundGateways.Add(gt);
					   // VersionCode is printed as four bytes from high to low: 0x01020304 becomes
					   // "1.2, 3.4", followed by " - " and VersionDate.
					   string ver = ((gt.Cache.DeviceInformation.VersionCode >> 24) & 0xFF).ToString() + "." +
						((gt.Cache.DeviceInformation.VersionCode >> 16) & 0xFF).ToString() + ", " +
						((gt.Cache.DeviceInformation.VersionCode >> 8) & 0xFF).ToString() + "." +
						(gt.Cache.DeviceInformation.VersionCode & 0xFF).ToString() + " - " + gt.Cache.DeviceInformation.VersionDate;
						
					   TreeNode parNode = opCGWT.Nodes.Add(gt.Cache.DeviceInformation.DeviceName);
					   parNode.Nodes.Add("IP: " + gt.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION ]);
					   parNode.Nodes.Add(suplTexts["msgK9"] +ver );
					   parNode.Nodes.Add(suplTexts["msgK10"] +gt.Cache.DeviceInformation.DeviceUUID1.ToString("X16") + "."
						+ gt.Cache.DeviceInformation.DeviceUUID2.ToString("X16"));
					   Text = suplTexts["msgK11"];

					   // Gateways whose VersionDate is below the IP recommended version get the
					   // msgK13 suffix, and the node and its child rows are painted light pink.
					   if ((long)(ulong)gt.Cache.DeviceInformation.VersionDate < CommonAttributes.V4IPRecommendVersion) {
					   	parNode.Text = parNode.Text + " - " +suplTexts["msgK13"];
					   	parNode.BackColor = System.Drawing.Color.LightPink;
					   	foreach (TreeNode trN in parNode.Nodes) {
					   		trN.BackColor = parNode.BackColor;
					   	}
					   }
					   // Checking the first node makes it the default choice; opCGWT_AfterCheck
					   // unchecks every other node.
					   opCGWT.Nodes[0].Checked = true;
					   
	               }		
			   }
			
			));
		}

		/// <summary>
		/// Stops every discovery source and the BLE timer so the list stops changing, then runs
		/// checkSelectedGateways through DaemonBackAccessManager with selectedGateway as an
		/// argument.
		/// </summary>
		void btnCNT_Connect_Click(object sender, EventArgs e)
		{
			if (FoundGateways == null || FoundGateways.Count == 0) {
				MessageBox.Show(suplTexts[ "msgK3"], suplTexts["msgK4"],
					MessageBoxButtons.OK);
				return;
			}
			meclosing = false;
			VS3Dicover.stopSearchAGV3Server();
			stopSearchAGV4SimpleIPServer();
			if (bleScan != null) {
				bleScan.stopScanner();
			}
			bleTimer.Enabled = false;
			
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(checkSelectedGateways),
				null, selectedGateway, null, null);
            GC.Collect();
		}

		/// <summary>
		/// Finds the first checked node and prepares its gateway: connection test, sign-in if
		/// asked, then type-specific reads. Every read or write of tree state goes through Invoke.
		/// Any failure or refusal returns without closing the form, so the user can choose again.
		/// </summary>
		private void checkSelectedGateways(ProcessingMessage pm)
		{
			List<MivanorGateway> foundSelectedGateways = new List<MivanorGateway>();
			int nodeCnts = 0;
			this.Invoke(new Action(() => {
				nodeCnts = opCGWT.Nodes.Count;
			}));

			// Node and list indexes line up, so node i is tested against FoundGateways[i]; nodes
			// beyond the list are skipped.
			for (int i = 0; i < nodeCnts; ++i) {
				if (i < FoundGateways.Count) {
					FoundGateways[i].AccessLayer.setOnline();
					bool ndChk = false;
					this.Invoke(new System.Action(()=>{
						ndChk = opCGWT.Nodes[i].Checked;
					}));
					if(ndChk) {
						TestConnectionResult rst = FoundGateways[i].testConnection(100);
                        // A gateway that reports sign-in as required is signed in here. If that
                        // fails, the node is selected and msgK2 is shown.
                        if (rst == TestConnectionResult.AUTHORIZING_REQUIRED ||
							rst == TestConnectionResult.SHOULD_SIGNIN)
                        {
							if (!FoundGateways[i].signIn()) {
								this.Invoke(new System.Action(()=>{
									opCGWT.SelectedNode = opCGWT.Nodes[i];
									MessageBox.Show(suplTexts["msgK2"]);
								}));
								return;
							}
                        }

						if (FoundGateways[i].AccessLayer is MivanorV3AccessImp) {
							MivanorV3AccessImp v3imp = FoundGateways[i].AccessLayer as MivanorV3AccessImp;
							var id = ((AGV3Server)v3imp.agv3Imp).Configurator.GetUniqueIDAndVersion();
							var devInfo = FoundGateways[i].Cache.DeviceInformation;

							if (id != null) {
								// The four 32-bit ID words are packed in pairs, high word first.
								// UniqueID1 = 0x11 and UniqueID2 = 0x22 give UUID1 =
								// 0x0000001100000022.
								devInfo.DeviceUUID1 = (ulong)id.UniqueID1 << 32 |id.UniqueID2;
								devInfo.DeviceUUID2 = (ulong)id.UniqueID3 << 32 |id.UniqueID4;

								(devInfo.AGV3Extend as AGV3ServerParameters).ServiceHostName = ((AGV3Server)v3imp.agv3Imp).Configurator.getServiceHostName();
								(devInfo.AGV3Extend as AGV3ServerParameters).ServiceInstanceName = ((AGV3Server)v3imp.agv3Imp).Configurator.getServiceInstanceName();
								(devInfo.AGV3Extend as AGV3ServerParameters).ProgramProtected = ((AGV3Server)v3imp.agv3Imp).Configurator.isProgramProtected();
								(devInfo.AGV3Extend as AGV3ServerParameters).FirmwareVersion = ((AGV3Server)v3imp.agv3Imp).Configurator.getFirmwareVersion();
								(devInfo.AGV3Extend as AGV3ServerParameters).HardwareVersion = ((AGV3Server)v3imp.agv3Imp).Configurator.getHardwareVersion();

								UInt64 mac0 = ((AGV3Server)v3imp.agv3Imp).Configurator.getMacAddressData();
								// The MAC is stored least significant byte first in the low 48
								// bits. 0x112233445566 is shown as "66-55-44-33-22-11".
								string macaddr = string.Format("{0:X2}", mac0 & 0xFF) + "-";
								macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 8) & 0xFF) + "-";
								macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 16) & 0xFF) + "-";
								macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 24) & 0xFF) + "-";
								macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 32) & 0xFF) + "-";
								macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 40) & 0xFF);
								(devInfo.AGV3Extend as AGV3ServerParameters).MacAddress = macaddr;
							}
							
							// Program protection is switched on for every V3 gateway that has it
							// off before the firmware age check.
							if (!((AGV3Server)v3imp.agv3Imp).Configurator.isProgramProtected()) {
								((AGV3Server)v3imp.agv3Imp).Configurator.turnonProgramProtection();
							}

							// If the firmware is older than required, the user is asked through
							// msgK12; answering No returns without selecting the gateway.
							if (AGV3FirmwareUpdater.isOlderFirmware(FoundGateways[i])) {
								bool goOn = false;
								this.Invoke(new System.Action(()=>{
									goOn = MessageBox.Show(suplTexts["msgK12"], suplTexts["msgK13"], MessageBoxButtons.YesNo) == DialogResult.Yes;
								}));
								if (!goOn) return;
							}
						}

						if (FoundGateways[i].AccessLayer is AGV4SimpleIPAccessImp) {
							MivanorGateway tgw = FoundGateways[i];

							// Device, channel 0, clock, Ethernet and cloud/GRID data are read into
							// the cache. The GRID values read last decide the channel count below.
							tgw.SmartEngineV4.readDeviceInformation(tgw.Cache.DeviceInformation);
							tgw.SmartEngineV4.readChannelState(0, tgw.Cache.DeviceInformation);
							tgw.Cache.DeviceInformation.Clock = tgw.SmartEngineV4.getDeviceClock();
							tgw.SmartEngineV4.readEthernetParameters(tgw.Cache.DeviceInformation);
							tgw.SmartEngineV4.readCloudAndGRIDParameters(tgw.Cache.DeviceInformation);
                            
							// The channel count is clamped to 1..4. GRID enabled with
							// GRIDMaxChannel 6 gives 4 channels, and GRIDMaxChannel 3 gives 3.
							// GRID disabled or a maximum of 1 gives 1.
							if (tgw.Cache.DeviceInformation.USB_GRID_Enabled && 
								tgw.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 1) {
								if (tgw.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 4) {
									tgw.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel = 4;
								}
								tgw.changeChannelSize((int)tgw.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel);
							} else {
								tgw.changeChannelSize(1);
							}
						}
                        foundSelectedGateways.Add(FoundGateways[i]);
                        // Only the first checked gateway is taken; opCGWT_AfterCheck keeps at most
                        // one node checked.
                        break;
					}
				}
			}
			// Reached when no node was checked or the checked node had no matching gateway.
			if (foundSelectedGateways.Count == 0) {
				
				this.Invoke(new Action(() => {
					MessageBox.Show(suplTexts["msgK3"], suplTexts["msgK4"], MessageBoxButtons.OK);
				}));
				return;
			}

			selectedGateway = foundSelectedGateways.ToArray();
			// Each chosen gateway is brought online and tested again with a 3000 timeout before
			// the form closes.
			for (int i = 0; i < selectedGateway.Length; ++i) {
				selectedGateway[i].AccessLayer.setOnline();
				selectedGateway[i].testConnection(3000);
				// V3 gateways also read generic file 0 into a memory stream at this point.
				if (selectedGateway[i].AccessLayer is MivanorV3AccessImp) {
					MivanorV3AccessImp v3imp = selectedGateway[i].AccessLayer as MivanorV3AccessImp;					
					var mmStream = new MemoryStream();
					((AGV3Server)v3imp.agv3Imp).FileStorage.readGenericWholeFile(0, mmStream, null);
					
				}
			}
			this.Invoke(new Action(() => {
				this.Close();
			}));
		}

		/// <summary>
		/// Stops all discovery and marks the form as closing. It then waits up to 20 × 100 ms = 2 s
		/// for a running serial probe before clearing the result.
		/// </summary>
		private void btnCAN_Cancel_Click(object sender, EventArgs e)
		{
			VS3Dicover.stopSearchAGV3Server();
			stopSearchAGV4SimpleIPServer();
			if (bleScan != null) {
				bleScan.stopScanner();
			}
			meclosing = true;
			for (int i = 20; ComPortSearching && i > 0; --i) {
				Thread.Sleep(100);
			}
			selectedGateway = null;
			this.Close();
		}

		/// <summary>
		/// A combo change clears the tree and arms srTimer, which starts the probe thread. It does
		/// nothing while a probe is pending, and for an index outside the item range.
		/// </summary>
		private void opCOM_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (opCOM.SelectedIndex < 0 || opCOM.SelectedIndex >= opCOM.Items.Count) {
				return;
			}
			// The lock pairs with the probe thread's checks, so bkPortName and ComPortSearching
			// change together.
			lock (this) {
				if (ComPortSearching) {
					return;
				}
				bkPortName = opCOM.Items[opCOM.SelectedIndex].ToString();
				opCGWT.Nodes.Clear();
				ComPortSearching = true;
				srTimer.Enabled = true;
			}
		}

		#region FOUND AGV3 SERVER
		
		/// <summary>
		/// Thread body started by srTimer_Tick. ComPortSearching is cleared in finally so waits in
		/// Cancel and FormClosing end even when the probe throws, and exceptions stay on this
		/// thread.
		/// </summary>
		public void backgroundCheckComport()
		{
			try {
				ComPortSearching = true;
				backgroundCheckComport2();
				return;
			} catch (Exception exc) {
				exc.ToString();
			} finally {
				ComPortSearching = false;
			}
			
		}

		/// <summary>
		/// Opens the snapshot port with default credentials, tests the connection and reads the
		/// open device information. A gateway that passes is shown as the single entry of the list.
		/// Each failure path closes the connection and reports msgK7 in the title, unless the port
		/// changed or the form is closing.
		/// </summary>
		public void backgroundCheckComport2()
		{
			// Copied once so the result can be matched to the selection that started this probe;
			// the short sleep runs before the port is opened.
			string portName = bkPortName;
			Thread.Sleep(100);
			MivanorGateway daliGateway = MivanorGatewayManager.createGatewayConnectionBySerialPort(
				portName, CommonAttributes.DefaultV4Username, CommonAttributes.DefaultV4UserPassword);
			daliGateway.AccessLayer.setOnline();
			try {
				if (daliGateway.testConnection(3000) == TestConnectionResult.CONNECTION_INVALID) {
					daliGateway.closeConnection();

					lock (this) {
						// A newer selection or a closing form makes this result stale, so it is
						// dropped without touching the UI.
						if (portName != bkPortName) {
							return;
						}
						if (meclosing || IsDisposed || Disposing) {
							return;
						}
					}

					// Invoke may fail once the form is gone, so the failure is swallowed and the
					// probe just ends.
					try {
						this.Invoke(new Action(() => {
							this.Text = suplTexts["msgK7"];
						}));
					} catch (Exception) {
					}
					return;
				}

				// A port that answers the connection test but does not return device information
				// is reported the same way as an invalid connection.
				if (!daliGateway.SmartEngineV4.readDeviceOpenInformation(
					daliGateway.Cache.DeviceInformation)) {
					daliGateway.closeConnection();
					lock (this) {
						if (portName != bkPortName) {
							return;
						}
						if (meclosing || IsDisposed || Disposing) {
							return;
						}
					}

					try {
						  this.Invoke(new Action(() => {
							  this.Text = suplTexts["msgK7"];
						}));
					} catch (Exception) {
					}
					return;
				}

				string ver = ((daliGateway.Cache.DeviceInformation.VersionCode >> 24) & 0xFF).ToString() + "." +
						((daliGateway.Cache.DeviceInformation.VersionCode >> 16) & 0xFF).ToString() + ", " +
						((daliGateway.Cache.DeviceInformation.VersionCode >> 8) & 0xFF).ToString() + "." +
						(daliGateway.Cache.DeviceInformation.VersionCode & 0xFF).ToString() + " - " + daliGateway.Cache.DeviceInformation.VersionDate;

				// The connection is closed before the gateway is listed; Connect reopens it with
				// setOnline. The finally block closes it again on every path.
				daliGateway.closeConnection();
				lock (this) {
					if (portName != bkPortName) {
						return;
					}
					if (meclosing || IsDisposed || Disposing) {
						return;
					}
				}

				try {
                      this.Invoke(new Action(() => {
                        // A serial source holds exactly one gateway, so the list is replaced, not
                        // appended to, on the UI thread and only while this port is still shown.
                        if (SelectedGatewayType != 0 || portName != bkPortName) return;
                        FoundGateways.Clear();
                        FoundGateways.Add(daliGateway);
                        TreeNode parNode = opCGWT.Nodes.Add(daliGateway.Cache.DeviceInformation.DeviceName);
                        parNode.Nodes.Add(suplTexts["msgK8"] + portName);
                        parNode.Nodes.Add(suplTexts["msgK9"] + ver);
                        parNode.Nodes.Add(suplTexts["msgK10"] + daliGateway.Cache.DeviceInformation.DeviceUUID1.ToString("X16") +
						  "." + daliGateway.Cache.DeviceInformation.DeviceUUID2.ToString("X16"));
                        Text = suplTexts["msgK11"];
						// Serial gateways are compared with the V4 recommended version, not the IP
						// one used in the V4 IP callback.
						if ((long)(ulong)daliGateway.Cache.DeviceInformation.VersionDate < CommonAttributes.V4RecommendVersion) {
							
							parNode.Text = parNode.Text + " - " +suplTexts["msgK13"];
							parNode.BackColor = System.Drawing.Color.LightPink;
							foreach (TreeNode trN in parNode.Nodes) {
								trN.BackColor = parNode.BackColor;
							}
						}
						opCGWT.Nodes[0].Checked = true;

					}));
				} catch (Exception) {
				}
				return;
			} finally {
				daliGateway.closeConnection();
			}
		}
		#endregion
		/// <summary>
		/// Switches the form to one gateway source. Indexes outside 0..3 map to NONE, which still
		/// clears the fields, timers and list but starts no source.
		/// </summary>
		private void onGatewayTypeSelected(int selInx)
		{
			GatewayTypeCatalog.GWTYPE selectedGwType = GatewayTypeCatalog.GWTYPE.NONE;
			if (0<=selInx && selInx<listGatewayCatalogs.Count) {
				var catalog = listGatewayCatalogs[selInx];
				if (catalog is GatewayTypeCatalog) {
					selectedGwType = catalog.GWType;
				}
			}
			// The flag keeps the cleared credential boxes from wiping the Configurations of
			// whatever node is still selected.
			stopHandleEvents = true;
			vpScher.Enabled = false;
			devName.Text = "";
			devConn.Text = "";
			devPort.Text = "";
			usrName.Text = "";
			usrPass.Text = "";
			dvUUID1.Text = "";
			dvVersion.Text = "";
			dvVerDate.Text = "";
			dvDALIChnl.Text = "";
			stopHandleEvents = false;

			v3Timer.Enabled = false;
			bleTimer.Enabled = false;
			FoundGateways.Clear();

			if (selectedGwType == GatewayTypeCatalog.GWTYPE.USB_SERIAL) {
				lock (this) {
					opCGWT.Nodes.Clear();
				}
				// The list shrinks by ogGLSTShrankSize only when neither source box was shown
				// before, so repeated switches never move it twice.
				if (!ogGSrc.Visible) {
					ogGSrc.Visible = true;
					if (!ogGSrc2.Visible) {
						ogGLST.Top += ogGLSTShrankSize;
						ogGLST.Height -= ogGLSTShrankSize;
						opCGWT.Height -= ogGLSTShrankSize;
					}
				}
				ogGLST.Visible = true;
				lbSRC.Visible = true;
				ogGSrc2.Visible = false;
				opCOM.Visible = true;
				btnRescan.Visible = false;
				usrName.Enabled = true;
				usrPass.Enabled = true;
				devConn.BackColor = devName.BackColor;
				devPort.BackColor = devName.BackColor;
				usrName.BackColor = optGwyType0.EditableColor;
				usrPass.BackColor = optGwyType0.EditableColor;
				stopSearchAGV4SimpleIPServer();
				VS3Dicover.stopSearchAGV3Server();
				if (bleScan != null) {
					bleScan.stopScanner();
				}
				// Starts a probe for the port already in the combo; if one is pending it returns
				// at once.
				opCOM_SelectedIndexChanged(null, null);
			}

            if (selectedGwType == GatewayTypeCatalog.GWTYPE.BLE_SERIAL)
            {
                if (!ogGSrc2.Visible) {
					ogGSrc2.Visible = true;
					if (!ogGSrc.Visible) {
						ogGLST.Top += ogGLSTShrankSize;
						ogGLST.Height -= ogGLSTShrankSize;
						opCGWT.Height -= ogGLSTShrankSize;
					}
				}
				lock (this) {
					opCGWT.Nodes.Clear();
					opCGWT.SelectedNode = null;
				}
                ogGLST.Visible = true;
				lbSRC.Visible = true;
				ogGSrc.Visible = false;
                opCOM.Visible = false;
                btnRescan.Visible = true;
				usrName.Enabled = true;
				usrPass.Enabled = true;
				devConn.BackColor = devName.BackColor;
				devPort.BackColor = devName.BackColor;
				usrName.BackColor = optGwyType0.EditableColor;
				usrPass.BackColor = optGwyType0.EditableColor;
				stopSearchAGV4SimpleIPServer();
				VS3Dicover.stopSearchAGV3Server();
				blsPssBar.Value = 0;
				// Reuses a scanner that already found gateways and restarts one that found none.
				// Creation failure leaves bleScan null, and the BLE timer then stops itself on its
				// first tick.
				try {
					if (bleScan == null) {
						bleScan = new WinBLEScanner();
						bleScan.startScanner();
					} else if (bleScan.getFoundGateways().Length == 0) {
						bleScan.stopScanner();
						bleScan = new WinBLEScanner();
						bleScan.startScanner();
					}
				} catch (Exception) {
					bleScan = null;
				}
				bleTimer.Enabled = true;
				bleTimer.Enabled = true;		
            }

			if (selectedGwType == GatewayTypeCatalog.GWTYPE.AGV3) {
				// Leaving a source that showed a box gives the list back its full height.
				if (ogGSrc.Visible || ogGSrc2.Visible) {
					ogGSrc.Visible = false;
					ogGSrc2.Visible = false;
					ogGLST.Top -= ogGLSTShrankSize;
					ogGLST.Height += ogGLSTShrankSize;
					opCGWT.Height += ogGLSTShrankSize;
				}
				lock (this) {
					opCGWT.Nodes.Clear();
					opCGWT.SelectedNode = null;
				}
				ogGLST.Visible = true;
				lbSRC.Visible = false;
				ogGSrc2.Visible = false;
				opCOM.Visible = false;
				btnRescan.Visible = false;
				usrName.Enabled = true;
				usrPass.Enabled = true;
				devConn.BackColor = devName.BackColor;
				devPort.BackColor = devName.BackColor;
				usrName.BackColor = optGwyType0.EditableColor;
				usrPass.BackColor = optGwyType0.EditableColor;
				foundBLEs.Clear();
				stopSearchAGV4SimpleIPServer();
				// V3 discovery fills the shared FoundGateways list, and v3Timer mirrors it into
				// the tree.
				VS3Dicover.startSearchAGV3Server();
				if (bleScan != null) {
					bleScan.stopScanner();
				}
				v3Timer.Enabled = true;
			}

			if (selectedGwType == GatewayTypeCatalog.GWTYPE.AGV4IP) {
				if (ogGSrc.Visible || ogGSrc2.Visible) {
					ogGSrc.Visible = false;
					ogGSrc2.Visible = false;
					ogGLST.Top -= ogGLSTShrankSize;
					ogGLST.Height += ogGLSTShrankSize;
					opCGWT.Height += ogGLSTShrankSize;
				}
				lock (this) {
					opCGWT.Nodes.Clear();
				}
				ogGLST.Visible = true;
				lbSRC.Visible = false;
				ogGSrc2.Visible = false;
				opCOM.Visible = false;
				btnRescan.Visible = false;
				usrName.Enabled = true;
				usrPass.Enabled = true;
				devConn.BackColor = devName.BackColor;
				devPort.BackColor = devName.BackColor;
				usrName.BackColor = optGwyType0.EditableColor;
				usrPass.BackColor = optGwyType0.EditableColor;
				foundBLEs.Clear();
				VS3Dicover.stopSearchAGV3Server();
				if (bleScan != null) {
					bleScan.stopScanner();
				}
				startSearchAGV4SimpleIPServer();
				// The echo timer restarts at 1 s; vpScher_Tick lengthens the interval on each
				// tick.
				vpScher.Interval = 1000;
				vpScher.Enabled = true;
			}
		}

		/// <summary>
		/// Raw BLE devices found before any gateway is recognised. They are shown in the tree but
		/// not added to FoundGateways.
		/// </summary>
		private List<BLEDevices> foundBLEs = new List<BLEDevices>();

		/// <summary>
		/// BLE poll on each tick. Progress is SearchTimePercentage / 5 + ReadingTimePercentage;
		/// with both at 100 that is 20 + 100 = 120, the bar's Maximum, and the next tick stops the
		/// timer.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
        {
			if (bleScan == null || blsPssBar.Value >= blsPssBar.Maximum) {
				bleTimer.Enabled = false;
				return;
			}
			if (bleScan != null) {
				blsPssBar.Value = (bleScan.SearchTimePercentage / 5) + bleScan.ReadingTimePercentage;
			} else {
				blsPssBar.Value = blsPssBar.Maximum;
			}
			// When the scanner reports gateways, the list and tree are rebuilt from them in the
			// same order. Otherwise the tree shows the raw devices.
			MivanorGateway[] gwes = bleScan.getFoundGateways();
			if (gwes != null && gwes.Length>0) {
				if(FoundGateways == null)
					FoundGateways = new List<MivanorGateway>();
				FoundGateways.Clear();
				FoundGateways.AddRange(gwes);

				opCGWT.Nodes.Clear();
				for(int i=0; i<FoundGateways.Count; ++i)
				{
					MivanorGateway gt = FoundGateways[i];
					if(gt != null)
					{
						// Each gateway's connection is closed before it is listed.
						gt.closeConnection();
					}
					if(gt != null)
					{
						string ver = ((gt.Cache.DeviceInformation.VersionCode >> 24) & 0xFF).ToString() + "." +
							((gt.Cache.DeviceInformation.VersionCode >> 16) & 0xFF).ToString() + ", " +
							((gt.Cache.DeviceInformation.VersionCode >> 8) & 0xFF).ToString() + "." +
							(gt.Cache.DeviceInformation.VersionCode & 0xFF).ToString() + " - " + gt.Cache.DeviceInformation.VersionDate;
							
						TreeNode parNode = opCGWT.Nodes.Add(gt.Cache.DeviceInformation.DeviceName);
						parNode.Nodes.Add("BLE: " + gt.Cache.DeviceInformation.AGV4Extend.BLEDeviceName);
						parNode.Nodes.Add(suplTexts["msgK9"] +ver );
						parNode.Nodes.Add(suplTexts["msgK10"] +gt.Cache.DeviceInformation.DeviceUUID1.ToString("X16") + "."
							+ gt.Cache.DeviceInformation.DeviceUUID2.ToString("X16"));
						Text = suplTexts["msgK11"];
						
						// BLE gateways use the same V4 recommended version limit as serial ones.
						if ((long)(ulong)gt.Cache.DeviceInformation.VersionDate < CommonAttributes.V4RecommendVersion) {
							parNode.Text = parNode.Text + " - " +suplTexts["msgK13"];
							parNode.BackColor = System.Drawing.Color.LightPink;
							foreach (TreeNode trN in parNode.Nodes) {
								trN.BackColor = parNode.BackColor;
							}
						}
						if (opCGWT.Nodes.Count > 0) {
							opCGWT.Nodes[0].Checked = true;
							
						}
					}
				}
				return;
			}

            // Device rows reuse existing nodes by index and add or remove nodes until the count
            // matches. Three devices over five old nodes leave three nodes.
            BLEDevices[] devs = bleScan.getFoundDevices();
			foundBLEs.Clear();
			foundBLEs.AddRange(devs);
			for (int i = 0; i < foundBLEs.Count; ++i) {
				UInt64 mac0 = foundBLEs[i].DeviceMacAddress;
				string macaddr = string.Format("{0:X2}", mac0 & 0xFF) + "-";
				macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 8) & 0xFF) + "-";
				macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 16) & 0xFF) + "-";
				macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 24) & 0xFF) + "-";
				macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 32) & 0xFF) + "-";
				macaddr = macaddr + string.Format("{0:X2}", (mac0 >> 40) & 0xFF);
				string devinfo = foundBLEs[i].DeviceName + " - " + macaddr;
				if (i < opCGWT.Nodes.Count) {
					opCGWT.Nodes[i].Name = devinfo;
					opCGWT.Nodes[i].Text = devinfo;
				} else {
					opCGWT.Nodes.Add(devinfo);
				}
			}
			while (opCGWT.Nodes.Count > foundBLEs.Count) {
				opCGWT.Nodes.RemoveAt(foundBLEs.Count);
			}
		}

        /// <summary>
        /// Discards the old scanner and all results, then starts a fresh scan with the progress bar
        /// at zero.
        /// </summary>
        private void btnRescan_BLE_Scan_Click(object sender, EventArgs e)
        {
			if (bleScan != null) {
				bleScan.stopScanner();
			}
			foundBLEs.Clear();
			FoundGateways.Clear();
			opCGWT.Nodes.Clear();
			blsPssBar.Value = 0;
			try {
				bleScan = new WinBLEScanner();
				bleScan.startScanner();
			} catch (Exception) {
				bleScan = null;
			}
			bleTimer.Enabled = true;
        }

		/// <summary>
		/// Stops every source and timer on every close path, including Connect, so no timer or
		/// scanner callback runs after the form is gone.
		/// </summary>
		private void SelectMivanorGatewayForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (bleScan != null) {
				bleScan.stopScanner();
			}
			VS3Dicover.stopSearchAGV3Server();
			stopSearchAGV4SimpleIPServer();
			vpScher.Enabled = false;
			bleTimer.Enabled = false;
			v3Timer.Enabled = false;
			srTimer.Enabled = false;
		}

		/// <summary>
		/// Mirrors FoundGateways into the tree while the V3 source is selected. It works only when
		/// the counts differ: text of shared indexes is refreshed, missing nodes are added, and
		/// extra ones are removed.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (SelectedGatewayType != 2) {
				return;
			}
			if (opCGWT.Nodes.Count == FoundGateways.Count) {
                return;
			}
			for (int i = 0; i < opCGWT.Nodes.Count && i<FoundGateways.Count; ++i) {
				string devinfo = FoundGateways[i].Cache.DeviceInformation.DeviceName + " - " +
					((AGV3ServerParameters)FoundGateways[i].Cache.DeviceInformation.AGV3Extend).ServerIP;
				opCGWT.Nodes[i].Text = devinfo;
			}
			for (int i = opCGWT.Nodes.Count; i < FoundGateways.Count; ++i) {
				string devinfo = FoundGateways[i].Cache.DeviceInformation.DeviceName + " - " +
					((AGV3ServerParameters)FoundGateways[i].Cache.DeviceInformation.AGV3Extend).ServerIP;
				opCGWT.Nodes.Add(devinfo);
				// The first V3 gateway added becomes the checked default.
				if (opCGWT.Nodes.Count == 1) {
					opCGWT.Nodes[0].Checked = true;
				}
			}
			while (opCGWT.Nodes.Count > FoundGateways.Count) {
				opCGWT.Nodes.RemoveAt(FoundGateways.Count);
			}
        }

		/// <summary>
		/// Keeps at most one node checked. Checking a node that has a gateway unchecks all the
		/// others, and their own AfterCheck calls return at the first test because they are
		/// unchecked.
		/// </summary>
		private void opCGWT_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (!e.Node.Checked) {
				return;
			}
			int selInx = e.Node.Index;
			if (selInx >= FoundGateways.Count || selInx < 0) {
				return;
			}
			for (int i = 0; i < opCGWT.Nodes.Count; ++i) {
				if (i != selInx) {
					opCGWT.Nodes[i].Checked = false;
				}
			}
		}

		private void opCGWT_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A click on a child detail row maps to its parent, so node index equals the gateway's
			// list index.
			int selInx = (opCGWT.SelectedNode.Parent ?? opCGWT.SelectedNode).Index;
			if (selInx < 0 || selInx >= FoundGateways.Count) {
				return;
			}
			// Missing username and password keys are added as empty strings, so the reads below
			// always find both keys.
			if (!FoundGateways[selInx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_USERNAME)) {
				FoundGateways[selInx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, "");
			}
			if (!FoundGateways[selInx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_PASSWORD)) {
				FoundGateways[selInx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, "");
			}
            string UserName = FoundGateways[selInx].Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME];
            string UserPass = FoundGateways[selInx].Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD];
			string dvName = FoundGateways[selInx].Cache.DeviceInformation.DeviceName;
			stopHandleEvents = true;
			ckSignIn.Checked = FoundGateways[selInx].Cache.DeviceInformation.SigninRequired;
			dvUUID1.Text = FoundGateways[selInx].Cache.DeviceInformation.DeviceUUID1.ToString("X16") + "."
				+ FoundGateways[selInx].Cache.DeviceInformation.DeviceUUID2.ToString("X16");
			stopHandleEvents = false;
			if (FoundGateways[selInx].AccessLayer is MivanorV3AccessImp) {
				string version = (FoundGateways[selInx].Cache.DeviceInformation.AGV3Extend as AGV3ServerParameters).FirmProtocol;
				// FirmProtocol "2.5.7" gives version "2.5" and date "7". A string with fewer than
				// three parts is shown whole with an empty date.
				string[] verList = version.Split(new char[] { '.' });
				if (verList.Length >= 3) {
					dvVersion.Text = verList[0] + "." + verList[1];
					dvVerDate.Text = verList[2];
				} else {
					dvVersion.Text = version;
					dvVerDate.Text = "";
				}

				devConn.Text = (FoundGateways[selInx].Cache.DeviceInformation.AGV3Extend as AGV3ServerParameters).ServerIP;
				devPort.Text = (FoundGateways[selInx].Cache.DeviceInformation.AGV3Extend as AGV3ServerParameters).TCPPort.ToString();
			} else if (FoundGateways[selInx].AccessLayer is AGV4SimpleIPAccessImp) {
				ulong verInt = FoundGateways[selInx].Cache.DeviceInformation.VersionCode;
                dvVersion.Text = ((verInt >> 24) & 0xFF).ToString() + "." +
							 ((verInt >> 16) & 0xFF).ToString() + ", " +
							 ((verInt >> 8) & 0xFF).ToString() + "." +
							 (verInt & 0xFF).ToString();
				dvVerDate.Text = FoundGateways[selInx].Cache.DeviceInformation.VersionDate.ToString();

				devConn.Text = FoundGateways[selInx].Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION];
				devPort.Text = FoundGateways[selInx].Configurations[APIMivanorGateway.CONFIGURATOR_PORT];
			} else {
				ulong verInt = FoundGateways[selInx].Cache.DeviceInformation.VersionCode;
				dvVersion.Text = ((verInt >> 24) & 0xFF).ToString() + "." +
							((verInt >> 16) & 0xFF).ToString() + ", " +
							((verInt >> 8) & 0xFF).ToString() + "." +
							(verInt & 0xFF).ToString();
				dvVerDate.Text = FoundGateways[selInx].Cache.DeviceInformation.VersionDate.ToString();

				devPort.Text = "";
				devConn.Text = "";
			}
			dvDALIChnl.Text = FoundGateways[selInx].Channels.Length.ToString();
			usrName.Text = UserName;
			usrPass.Text = UserPass;
			devName.Text = dvName;
        }

		/// <summary>
		/// Copies the typed username into the selected gateway's Configurations, the same entry
		/// AfterSelect reads back into the box.
		/// </summary>
		private void usrName_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			TreeNode node = opCGWT.SelectedNode;
			if (node == null) {
				return;
			}
			int selInx = (node.Parent ?? node).Index;
			if (selInx < 0 || selInx >= FoundGateways.Count) {
				return;
			}
			if (!FoundGateways[selInx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_USERNAME)) {
				FoundGateways[selInx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, usrName.Text);
			} else {
				FoundGateways[selInx].Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = usrName.Text;
			}
		}

		/// <summary>
		/// Same as the username handler, for the password key.
		/// </summary>
		private void usrPass_TextChanged(object sender, EventArgs e)
		{
            if (stopHandleEvents)
                return;
            TreeNode node = opCGWT.SelectedNode;
			if (node == null) {
				return;
			}
			int selInx = (node.Parent ?? node).Index;
			if (selInx < 0 || selInx >= FoundGateways.Count) {
				return;
			}
			if (!FoundGateways[selInx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_PASSWORD)) {
				FoundGateways[selInx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, usrPass.Text);
			} else {
				FoundGateways[selInx].Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = usrPass.Text;
			}
		}

		/// <summary>
		/// Localizes controls and suplTexts by the "SELECTGATEWAY" set. It then overrides the type
		/// labels from VarGatewayTypes, where "A;B" replaces only the first two of the DisplayText
		/// entries.
		/// </summary>
		public void changeLanguageTextAtPost()
		{
			ToolDisplayLanguage.roundDisplayTextByName(this, "SELECTGATEWAY");
			ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "SELECTGATEWAY");
			
            string typeLabels = CommonAttributes.VarGatewayTypes;
            if (typeLabels != null && typeLabels.Length > 0) {
                string[] labels = typeLabels.Split(';');
                int maxCnt = GatewayTypeCatalog.DisplayText.Length;
                for (int i = 0; i < maxCnt && i < labels.Length; ++i) {
                    GatewayTypeCatalog.DisplayText[i] = labels[i];
                }
            }
            optGwyType0.Text = GatewayTypeCatalog.DisplayText[0];
            optGwyType1.Text = GatewayTypeCatalog.DisplayText[1];
            optGwyType2.Text = GatewayTypeCatalog.DisplayText[2];
            optGwyType3.Text = GatewayTypeCatalog.DisplayText[3];

        }

        /// <summary>
        /// One-shot: the timer disables itself so each combo selection starts exactly one probe
        /// thread.
        /// </summary>
        private void srTimer_Tick(object sender, EventArgs e)
        {
			srTimer.Enabled = false;
			Thread srThread = new Thread(backgroundCheckComport);
			srThread.Start(); 
        }

		/// <summary>
		/// Brings the selected gateway online, opens the firmware path that fits its access layer,
		/// then sets it offline again. V3 gateways use the updater with force off; the other three
		/// layers use the update form.
		/// </summary>
		private void btnFMUPDATE_FirmUpgrade_Click(object sender, EventArgs e)
		{
			TreeNode node = opCGWT.SelectedNode;
			if (node == null) {
				return;
			}
			int selInx = (node.Parent ?? node).Index;
			if (selInx < 0 || selInx >= FoundGateways.Count) {
				return;
			}

            var gateway = FoundGateways[selInx];
			if (gateway.isOffline()) {
				gateway.setOnline();
			}
			if (gateway.AccessLayer is MivanorV3AccessImp) {
				AGV3FirmwareUpdater.confirmFirmwareupdate(gateway, gateway.AccessLayer as MivanorV3AccessImp, false);
			}
			if (gateway.AccessLayer is AGV4SerialAccessImp) {
				GatewayUpdateFirmware form = new GatewayUpdateFirmware(gateway);
				form.ShowDialog();
			}
			
			if (gateway.AccessLayer is AGV4BLEAccessImp) {
				GatewayUpdateFirmware form = new GatewayUpdateFirmware(gateway);
                form.ShowDialog();
			}
			if (gateway.AccessLayer is AGV4SimpleIPAccessImp) {
                GatewayUpdateFirmware form = new GatewayUpdateFirmware(gateway);
                form.ShowDialog();
            }
			// Every branch ends here, so the gateway is left offline after the update attempt.
			gateway.setOffline();
		}

		/// <summary>
		/// Forced variant: passes true to the V3 updater. Only V3, serial and BLE layers have a
		/// branch here; other layers just go online and back offline.
		/// </summary>
		private void Force_FirmwareUpgrade_Click(object sender, EventArgs e)
		{
			TreeNode node = opCGWT.SelectedNode;
			if (node == null) {
				return;
			}
			int selInx = (node.Parent ?? node).Index;
			if (selInx < 0 || selInx >= FoundGateways.Count) {
				return;
			}

            var gateway = FoundGateways[selInx];
			if (gateway.isOffline()) {
				gateway.setOnline();
			}
			if (gateway.AccessLayer is MivanorV3AccessImp) {
				AGV3FirmwareUpdater.confirmFirmwareupdate(gateway, gateway.AccessLayer as MivanorV3AccessImp, true);
			}
			if (gateway.AccessLayer is AGV4SerialAccessImp) {
				GatewayUpdateFirmware form = new GatewayUpdateFirmware(gateway);
				form.ShowDialog();
			}

			if (gateway.AccessLayer is AGV4BLEAccessImp) {
				GatewayUpdateFirmware form = new GatewayUpdateFirmware(gateway);
                form.ShowDialog();
			}
			gateway.setOffline();
		}

		/// <summary>
		/// Runs the Cancel cleanup again only when Cancel started the close. Closes caused by
		/// Connect keep the selected gateway.
		/// </summary>
		private void SelectGatewayForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (meclosing) {
				stopSearchAGV4SimpleIPServer();
				VS3Dicover.stopSearchAGV3Server();
				if (bleScan != null) {
					bleScan.stopScanner();
				}
				for (int i = 20; ComPortSearching && i > 0; --i) {
					Thread.Sleep(100);
				}
				selectedGateway = null;
			}
		}

		/// <summary>
		/// Self-rescheduling echo: the interval grows by 1 s per tick until it reaches 15 s. The
		/// timer is re-enabled only while echoMessage returns true.
		/// </summary>
		private void vpScher_Tick(object sender, EventArgs e)
		{
			vpScher.Enabled = false;
			if (V4Discover != null) {
				if (vpScher.Interval < 15000) {
					vpScher.Interval = vpScher.Interval + 1000;
				}
				if (V4Discover.echoMessage()) {
					vpScher.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Only the button that became checked acts; the CheckedChanged call from the button being
		/// unchecked falls through. For serial, the port list is refreshed first, and the first
		/// port is selected before the source starts.
		/// </summary>
		private void agRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			if (sender == optGwyType0 && optGwyType0.Checked) {
				var rstList = serialScan.listAvailablePorts();
				opCOM.Items.Clear();
				opCOM.Items.AddRange(rstList);
				if (rstList.Length > 0) {
					opCOM.SelectedIndex = 0;
				}
				SelectedGatewayType = 0;
				onGatewayTypeSelected(0);
                return;
            }

			if (sender == optGwyType1 && optGwyType1.Checked) {
				SelectedGatewayType = 1;
				bleTimer.Enabled = true;
				onGatewayTypeSelected(1);
				return;
			}

			if (sender == optGwyType2 && optGwyType2.Checked) {
				SelectedGatewayType = 2;
				onGatewayTypeSelected(2);
                return;
            }

			if (sender == optGwyType3 && optGwyType3.Checked) {
				SelectedGatewayType = 3;
				onGatewayTypeSelected(3);
				return;
			}
        }

		/// <summary>
		/// Disposes the designer's component container, which owns the four timers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. ogGSrc and ogGSrc2 share the row at y = 111 after the constructor, and
		/// blsPssBar's Maximum of 120 is the limit timer1_Tick checks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.opCOM = new System.Windows.Forms.ComboBox();
			this.btnCNT = new System.Windows.Forms.Button();
			this.btnCAN = new System.Windows.Forms.Button();
			this.bleTimer = new System.Windows.Forms.Timer(this.components);
			this.btnRescan = new System.Windows.Forms.Button();
			this.ogGLST = new System.Windows.Forms.GroupBox();
			this.ogGCT = new System.Windows.Forms.GroupBox();
			this.lbSRC = new System.Windows.Forms.Label();
			this.v3Timer = new System.Windows.Forms.Timer(this.components);
			this.ogGWINF = new System.Windows.Forms.GroupBox();
			this.lbLDCFG = new System.Windows.Forms.Label();
			this.btnFMUPDATE2xxx = new System.Windows.Forms.Button();
			this.btnFMUPDATE = new System.Windows.Forms.Button();
			this.lbDCNL = new System.Windows.Forms.Label();
			this.dvDALIChnl = new System.Windows.Forms.TextBox();
			this.dvVerDate = new System.Windows.Forms.TextBox();
			this.lbVER = new System.Windows.Forms.Label();
			this.dvVersion = new System.Windows.Forms.TextBox();
			this.lbUUID = new System.Windows.Forms.Label();
			this.dvUUID1 = new System.Windows.Forms.TextBox();
			this.devPort = new System.Windows.Forms.TextBox();
			this.lbSEC = new System.Windows.Forms.Label();
			this.lbCNN = new System.Windows.Forms.Label();
			this.devConn = new System.Windows.Forms.TextBox();
			this.lbDVN = new System.Windows.Forms.Label();
			this.devName = new System.Windows.Forms.TextBox();
			this.lbPSW = new System.Windows.Forms.Label();
			this.usrPass = new System.Windows.Forms.TextBox();
			this.lbUNME = new System.Windows.Forms.Label();
			this.usrName = new System.Windows.Forms.TextBox();
			this.srTimer = new System.Windows.Forms.Timer(this.components);
			this.vpScher = new System.Windows.Forms.Timer(this.components);
			this.ogGSrc = new System.Windows.Forms.GroupBox();
			this.ogGSrc2 = new System.Windows.Forms.GroupBox();
			this.blsPssBar = new System.Windows.Forms.ProgressBar();
			this.cbLoadCnf = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ckSignIn = new mivanor.agv4.configurator.util.AGCheckBox();
			this.optGwyType3 = new mivanor.agv4.configurator.util.AGRadioButton();
			this.optGwyType2 = new mivanor.agv4.configurator.util.AGRadioButton();
			this.optGwyType1 = new mivanor.agv4.configurator.util.AGRadioButton();
			this.optGwyType0 = new mivanor.agv4.configurator.util.AGRadioButton();
			this.opCGWT = new mivanor.agv4.configurator.util.AGTreeView();
			this.ogGLST.SuspendLayout();
			this.ogGCT.SuspendLayout();
			this.ogGWINF.SuspendLayout();
			this.ogGSrc.SuspendLayout();
			this.ogGSrc2.SuspendLayout();
			this.SuspendLayout();
			// 
			// opCOM
			// 
			this.opCOM.BackColor = System.Drawing.Color.LightCyan;
			this.opCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.opCOM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.opCOM.FormattingEnabled = true;
			this.opCOM.Location = new System.Drawing.Point(91, 25);
			this.opCOM.Name = "opCOM";
			this.opCOM.Size = new System.Drawing.Size(318, 24);
			this.opCOM.TabIndex = 20;
			this.opCOM.Visible = false;
			this.opCOM.SelectedIndexChanged += new System.EventHandler(this.opCOM_SelectedIndexChanged);
			// 
			// btnCNT
			// 
			this.btnCNT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCNT.Location = new System.Drawing.Point(824, 475);
			this.btnCNT.Name = "btnCNT";
			this.btnCNT.Size = new System.Drawing.Size(150, 35);
			this.btnCNT.TabIndex = 501;
			this.btnCNT.Text = "Connect";
			this.btnCNT.UseVisualStyleBackColor = true;
			this.btnCNT.Click += new System.EventHandler(this.btnCNT_Connect_Click);
			// 
			// btnCAN
			// 
			this.btnCAN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCAN.Location = new System.Drawing.Point(12, 475);
			this.btnCAN.Name = "btnCAN";
			this.btnCAN.Size = new System.Drawing.Size(150, 35);
			this.btnCAN.TabIndex = 500;
			this.btnCAN.Text = "Cancel";
			this.btnCAN.UseVisualStyleBackColor = true;
			this.btnCAN.Click += new System.EventHandler(this.btnCAN_Cancel_Click);
			// 
			// bleTimer
			// 
			this.bleTimer.Interval = 1000;
			this.bleTimer.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// btnRescan
			// 
			this.btnRescan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRescan.Location = new System.Drawing.Point(347, 22);
			this.btnRescan.Name = "btnRescan";
			this.btnRescan.Size = new System.Drawing.Size(120, 28);
			this.btnRescan.TabIndex = 19;
			this.btnRescan.Text = "Rescan";
			this.btnRescan.UseVisualStyleBackColor = true;
			this.btnRescan.Visible = false;
			this.btnRescan.Click += new System.EventHandler(this.btnRescan_BLE_Scan_Click);
			// 
			// ogGLST
			// 
			this.ogGLST.Controls.Add(this.opCGWT);
			this.ogGLST.Location = new System.Drawing.Point(12, 177);
			this.ogGLST.Name = "ogGLST";
			this.ogGLST.Size = new System.Drawing.Size(478, 292);
			this.ogGLST.TabIndex = 50;
			this.ogGLST.TabStop = false;
			this.ogGLST.Text = "Gateway List";
			// 
			// ogGCT
			// 
			this.ogGCT.Controls.Add(this.optGwyType3);
			this.ogGCT.Controls.Add(this.optGwyType2);
			this.ogGCT.Controls.Add(this.optGwyType1);
			this.ogGCT.Controls.Add(this.optGwyType0);
			this.ogGCT.Location = new System.Drawing.Point(12, 12);
			this.ogGCT.Name = "ogGCT";
			this.ogGCT.Size = new System.Drawing.Size(962, 93);
			this.ogGCT.TabIndex = 100;
			this.ogGCT.TabStop = false;
			this.ogGCT.Text = "Gateway Type";
			// 
			// lbSRC
			// 
			this.lbSRC.Location = new System.Drawing.Point(16, 28);
			this.lbSRC.Name = "lbSRC";
			this.lbSRC.Size = new System.Drawing.Size(69, 16);
			this.lbSRC.TabIndex = 15;
			this.lbSRC.Text = "Source:";
			this.lbSRC.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbSRC.Visible = false;
			// 
			// v3Timer
			// 
			this.v3Timer.Interval = 1000;
			this.v3Timer.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// ogGWINF
			// 
			this.ogGWINF.Controls.Add(this.lbLDCFG);
			this.ogGWINF.Controls.Add(this.cbLoadCnf);
			this.ogGWINF.Controls.Add(this.btnFMUPDATE2xxx);
			this.ogGWINF.Controls.Add(this.btnFMUPDATE);
			this.ogGWINF.Controls.Add(this.lbDCNL);
			this.ogGWINF.Controls.Add(this.dvDALIChnl);
			this.ogGWINF.Controls.Add(this.dvVerDate);
			this.ogGWINF.Controls.Add(this.lbVER);
			this.ogGWINF.Controls.Add(this.dvVersion);
			this.ogGWINF.Controls.Add(this.lbUUID);
			this.ogGWINF.Controls.Add(this.dvUUID1);
			this.ogGWINF.Controls.Add(this.devPort);
			this.ogGWINF.Controls.Add(this.lbSEC);
			this.ogGWINF.Controls.Add(this.ckSignIn);
			this.ogGWINF.Controls.Add(this.lbCNN);
			this.ogGWINF.Controls.Add(this.devConn);
			this.ogGWINF.Controls.Add(this.lbDVN);
			this.ogGWINF.Controls.Add(this.devName);
			this.ogGWINF.Controls.Add(this.lbPSW);
			this.ogGWINF.Controls.Add(this.usrPass);
			this.ogGWINF.Controls.Add(this.lbUNME);
			this.ogGWINF.Controls.Add(this.usrName);
			this.ogGWINF.Location = new System.Drawing.Point(496, 111);
			this.ogGWINF.Name = "ogGWINF";
			this.ogGWINF.Size = new System.Drawing.Size(478, 358);
			this.ogGWINF.TabIndex = 200;
			this.ogGWINF.TabStop = false;
			this.ogGWINF.Text = "Gateway Information";
			// 
			// lbLDCFG
			// 
			this.lbLDCFG.Location = new System.Drawing.Point(6, 237);
			this.lbLDCFG.Name = "lbLDCFG";
			this.lbLDCFG.Size = new System.Drawing.Size(128, 16);
			this.lbLDCFG.TabIndex = 37;
			this.lbLDCFG.Text = "Configurations:";
			this.lbLDCFG.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbLDCFG.Visible = false;
			// 
			// btnFMUPDATE2xxx
			// 
			this.btnFMUPDATE2xxx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFMUPDATE2xxx.Location = new System.Drawing.Point(291, 311);
			this.btnFMUPDATE2xxx.Name = "btnFMUPDATE2xxx";
			this.btnFMUPDATE2xxx.Size = new System.Drawing.Size(177, 35);
			this.btnFMUPDATE2xxx.TabIndex = 102;
			this.btnFMUPDATE2xxx.Text = "Force Update";
			this.btnFMUPDATE2xxx.UseVisualStyleBackColor = true;
			this.btnFMUPDATE2xxx.Visible = false;
			this.btnFMUPDATE2xxx.Click += new System.EventHandler(this.Force_FirmwareUpgrade_Click);
			// 
			// btnFMUPDATE
			// 
			this.btnFMUPDATE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFMUPDATE.Location = new System.Drawing.Point(9, 311);
			this.btnFMUPDATE.Name = "btnFMUPDATE";
			this.btnFMUPDATE.Size = new System.Drawing.Size(177, 35);
			this.btnFMUPDATE.TabIndex = 101;
			this.btnFMUPDATE.Text = "Firmware Update";
			this.btnFMUPDATE.UseVisualStyleBackColor = true;
			this.btnFMUPDATE.Click += new System.EventHandler(this.btnFMUPDATE_FirmUpgrade_Click);
			// 
			// lbDCNL
			// 
			this.lbDCNL.Location = new System.Drawing.Point(6, 207);
			this.lbDCNL.Name = "lbDCNL";
			this.lbDCNL.Size = new System.Drawing.Size(128, 16);
			this.lbDCNL.TabIndex = 34;
			this.lbDCNL.Text = "DALI Channels:";
			this.lbDCNL.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dvDALIChnl
			// 
			this.dvDALIChnl.BackColor = System.Drawing.Color.White;
			this.dvDALIChnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dvDALIChnl.Location = new System.Drawing.Point(140, 204);
			this.dvDALIChnl.Name = "dvDALIChnl";
			this.dvDALIChnl.ReadOnly = true;
			this.dvDALIChnl.Size = new System.Drawing.Size(110, 23);
			this.dvDALIChnl.TabIndex = 70;
			// 
			// dvVerDate
			// 
			this.dvVerDate.BackColor = System.Drawing.Color.White;
			this.dvVerDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dvVerDate.Location = new System.Drawing.Point(308, 174);
			this.dvVerDate.Name = "dvVerDate";
			this.dvVerDate.ReadOnly = true;
			this.dvVerDate.Size = new System.Drawing.Size(160, 23);
			this.dvVerDate.TabIndex = 61;
			// 
			// lbVER
			// 
			this.lbVER.Location = new System.Drawing.Point(6, 177);
			this.lbVER.Name = "lbVER";
			this.lbVER.Size = new System.Drawing.Size(128, 16);
			this.lbVER.TabIndex = 31;
			this.lbVER.Text = "Version:";
			this.lbVER.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dvVersion
			// 
			this.dvVersion.BackColor = System.Drawing.Color.White;
			this.dvVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dvVersion.Location = new System.Drawing.Point(140, 174);
			this.dvVersion.Name = "dvVersion";
			this.dvVersion.ReadOnly = true;
			this.dvVersion.Size = new System.Drawing.Size(160, 23);
			this.dvVersion.TabIndex = 60;
			// 
			// lbUUID
			// 
			this.lbUUID.Location = new System.Drawing.Point(6, 147);
			this.lbUUID.Name = "lbUUID";
			this.lbUUID.Size = new System.Drawing.Size(128, 16);
			this.lbUUID.TabIndex = 28;
			this.lbUUID.Text = "Unique ID:";
			this.lbUUID.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dvUUID1
			// 
			this.dvUUID1.BackColor = System.Drawing.Color.White;
			this.dvUUID1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dvUUID1.Location = new System.Drawing.Point(140, 144);
			this.dvUUID1.Name = "dvUUID1";
			this.dvUUID1.ReadOnly = true;
			this.dvUUID1.Size = new System.Drawing.Size(328, 23);
			this.dvUUID1.TabIndex = 50;
			// 
			// devPort
			// 
			this.devPort.BackColor = System.Drawing.Color.White;
			this.devPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.devPort.Location = new System.Drawing.Point(416, 84);
			this.devPort.Name = "devPort";
			this.devPort.ReadOnly = true;
			this.devPort.Size = new System.Drawing.Size(52, 23);
			this.devPort.TabIndex = 31;
			// 
			// lbSEC
			// 
			this.lbSEC.Location = new System.Drawing.Point(6, 27);
			this.lbSEC.Name = "lbSEC";
			this.lbSEC.Size = new System.Drawing.Size(128, 16);
			this.lbSEC.TabIndex = 25;
			this.lbSEC.Text = "Security:";
			this.lbSEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbCNN
			// 
			this.lbCNN.Location = new System.Drawing.Point(6, 87);
			this.lbCNN.Name = "lbCNN";
			this.lbCNN.Size = new System.Drawing.Size(128, 16);
			this.lbCNN.TabIndex = 23;
			this.lbCNN.Text = "Connection:";
			this.lbCNN.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// devConn
			// 
			this.devConn.BackColor = System.Drawing.Color.White;
			this.devConn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.devConn.Location = new System.Drawing.Point(140, 84);
			this.devConn.Name = "devConn";
			this.devConn.ReadOnly = true;
			this.devConn.Size = new System.Drawing.Size(270, 23);
			this.devConn.TabIndex = 30;
			// 
			// lbDVN
			// 
			this.lbDVN.Location = new System.Drawing.Point(6, 57);
			this.lbDVN.Name = "lbDVN";
			this.lbDVN.Size = new System.Drawing.Size(128, 16);
			this.lbDVN.TabIndex = 21;
			this.lbDVN.Text = "Device Name:";
			this.lbDVN.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// devName
			// 
			this.devName.BackColor = System.Drawing.Color.White;
			this.devName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.devName.Location = new System.Drawing.Point(140, 54);
			this.devName.Name = "devName";
			this.devName.ReadOnly = true;
			this.devName.Size = new System.Drawing.Size(328, 23);
			this.devName.TabIndex = 20;
			// 
			// lbPSW
			// 
			this.lbPSW.Location = new System.Drawing.Point(256, 117);
			this.lbPSW.Name = "lbPSW";
			this.lbPSW.Size = new System.Drawing.Size(96, 16);
			this.lbPSW.TabIndex = 19;
			this.lbPSW.Text = "Password:";
			this.lbPSW.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// usrPass
			// 
			this.usrPass.BackColor = System.Drawing.Color.LightCyan;
			this.usrPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.usrPass.Location = new System.Drawing.Point(358, 114);
			this.usrPass.Name = "usrPass";
			this.usrPass.PasswordChar = '*';
			this.usrPass.Size = new System.Drawing.Size(110, 23);
			this.usrPass.TabIndex = 41;
			this.usrPass.TextChanged += new System.EventHandler(this.usrPass_TextChanged);
			// 
			// lbUNME
			// 
			this.lbUNME.Location = new System.Drawing.Point(6, 117);
			this.lbUNME.Name = "lbUNME";
			this.lbUNME.Size = new System.Drawing.Size(128, 16);
			this.lbUNME.TabIndex = 17;
			this.lbUNME.Text = "Username:";
			this.lbUNME.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// usrName
			// 
			this.usrName.BackColor = System.Drawing.Color.LightCyan;
			this.usrName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.usrName.Location = new System.Drawing.Point(140, 114);
			this.usrName.Name = "usrName";
			this.usrName.Size = new System.Drawing.Size(110, 23);
			this.usrName.TabIndex = 40;
			this.usrName.TextChanged += new System.EventHandler(this.usrName_TextChanged);
			// 
			// srTimer
			// 
			this.srTimer.Tick += new System.EventHandler(this.srTimer_Tick);
			// 
			// vpScher
			// 
			this.vpScher.Interval = 1000;
			this.vpScher.Tick += new System.EventHandler(this.vpScher_Tick);
			// 
			// ogGSrc
			// 
			this.ogGSrc.Controls.Add(this.lbSRC);
			this.ogGSrc.Controls.Add(this.opCOM);
			this.ogGSrc.Location = new System.Drawing.Point(12, 111);
			this.ogGSrc.Name = "ogGSrc";
			this.ogGSrc.Size = new System.Drawing.Size(478, 60);
			this.ogGSrc.TabIndex = 502;
			this.ogGSrc.TabStop = false;
			this.ogGSrc.Text = "Gateway Source";
			// 
			// ogGSrc2
			// 
			this.ogGSrc2.Controls.Add(this.blsPssBar);
			this.ogGSrc2.Controls.Add(this.btnRescan);
			this.ogGSrc2.Location = new System.Drawing.Point(243, 111);
			this.ogGSrc2.Name = "ogGSrc2";
			this.ogGSrc2.Size = new System.Drawing.Size(478, 60);
			this.ogGSrc2.TabIndex = 503;
			this.ogGSrc2.TabStop = false;
			this.ogGSrc2.Text = "Gateway Source";
			// 
			// blsPssBar
			// 
			this.blsPssBar.Location = new System.Drawing.Point(10, 25);
			this.blsPssBar.MarqueeAnimationSpeed = 120;
			this.blsPssBar.Maximum = 120;
			this.blsPssBar.Name = "blsPssBar";
			this.blsPssBar.Size = new System.Drawing.Size(331, 23);
			this.blsPssBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.blsPssBar.TabIndex = 20;
			// 
			// cbLoadCnf
			// 
			this.cbLoadCnf.EditableColor = System.Drawing.Color.LightCyan;
			this.cbLoadCnf.FocusedColor = System.Drawing.Color.Transparent;
			this.cbLoadCnf.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.cbLoadCnf.LeftAlight = true;
			this.cbLoadCnf.Location = new System.Drawing.Point(140, 233);
			this.cbLoadCnf.Name = "cbLoadCnf";
			this.cbLoadCnf.ReadOnly = false;
			this.cbLoadCnf.Size = new System.Drawing.Size(328, 24);
			this.cbLoadCnf.TabIndex = 80;
			this.cbLoadCnf.Text = "Load from gateway (IP Gateway only)";
			this.cbLoadCnf.TickColor = System.Drawing.SystemColors.ControlText;
			this.cbLoadCnf.UseVisualStyleBackColor = true;
			this.cbLoadCnf.Visible = false;
			// 
			// ckSignIn
			// 
			this.ckSignIn.EditableColor = System.Drawing.Color.LightCyan;
			this.ckSignIn.FocusedColor = System.Drawing.Color.Transparent;
			this.ckSignIn.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ckSignIn.LeftAlight = true;
			this.ckSignIn.Location = new System.Drawing.Point(140, 23);
			this.ckSignIn.Name = "ckSignIn";
			this.ckSignIn.ReadOnly = true;
			this.ckSignIn.Size = new System.Drawing.Size(328, 24);
			this.ckSignIn.TabIndex = 10;
			this.ckSignIn.Text = "Sign-in username and password is required";
			this.ckSignIn.TickColor = System.Drawing.SystemColors.ControlText;
			this.ckSignIn.UseVisualStyleBackColor = true;
			// 
			// optGwyType3
			// 
			this.optGwyType3.EditableColor = System.Drawing.Color.LightCyan;
			this.optGwyType3.FocusedColor = System.Drawing.Color.Transparent;
			this.optGwyType3.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.optGwyType3.Location = new System.Drawing.Point(9, 56);
			this.optGwyType3.Name = "optGwyType3";
			this.optGwyType3.ReadOnly = false;
			this.optGwyType3.Size = new System.Drawing.Size(300, 24);
			this.optGwyType3.TabIndex = 3;
			this.optGwyType3.TabStop = true;
			this.optGwyType3.Text = "Smart IP Gateways";
			this.optGwyType3.UseVisualStyleBackColor = true;
			this.optGwyType3.CheckedChanged += new System.EventHandler(this.agRadioButton1_CheckedChanged);
			// 
			// optGwyType2
			// 
			this.optGwyType2.EditableColor = System.Drawing.Color.LightCyan;
			this.optGwyType2.FocusedColor = System.Drawing.Color.Transparent;
			this.optGwyType2.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.optGwyType2.Location = new System.Drawing.Point(641, 22);
			this.optGwyType2.Name = "optGwyType2";
			this.optGwyType2.ReadOnly = false;
			this.optGwyType2.Size = new System.Drawing.Size(300, 24);
			this.optGwyType2.TabIndex = 4;
			this.optGwyType2.TabStop = true;
			this.optGwyType2.Text = "SmartLink V3 Gateways";
			this.optGwyType2.UseVisualStyleBackColor = true;
			this.optGwyType2.CheckedChanged += new System.EventHandler(this.agRadioButton1_CheckedChanged);
			// 
			// optGwyType1
			// 
			this.optGwyType1.EditableColor = System.Drawing.Color.LightCyan;
			this.optGwyType1.FocusedColor = System.Drawing.Color.Transparent;
			this.optGwyType1.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.optGwyType1.Location = new System.Drawing.Point(325, 22);
			this.optGwyType1.Name = "optGwyType1";
			this.optGwyType1.ReadOnly = false;
			this.optGwyType1.Size = new System.Drawing.Size(300, 24);
			this.optGwyType1.TabIndex = 2;
			this.optGwyType1.TabStop = true;
			this.optGwyType1.Text = "BLE Gateways";
			this.optGwyType1.UseVisualStyleBackColor = true;
			this.optGwyType1.CheckedChanged += new System.EventHandler(this.agRadioButton1_CheckedChanged);
			// 
			// optGwyType0
			// 
			this.optGwyType0.EditableColor = System.Drawing.Color.LightCyan;
			this.optGwyType0.FocusedColor = System.Drawing.Color.Transparent;
			this.optGwyType0.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.optGwyType0.Location = new System.Drawing.Point(9, 22);
			this.optGwyType0.Name = "optGwyType0";
			this.optGwyType0.ReadOnly = false;
			this.optGwyType0.Size = new System.Drawing.Size(300, 24);
			this.optGwyType0.TabIndex = 1;
			this.optGwyType0.TabStop = true;
			this.optGwyType0.Text = "Serial/COM Port Gateways";
			this.optGwyType0.UseVisualStyleBackColor = true;
			this.optGwyType0.CheckedChanged += new System.EventHandler(this.agRadioButton1_CheckedChanged);
			// 
			// opCGWT
			// 
			this.opCGWT.BackColor = System.Drawing.Color.LightCyan;
			this.opCGWT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.opCGWT.CheckBoxList = new bool[] { true };
			this.opCGWT.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.opCGWT.FullRowSelect = true;
			this.opCGWT.HideSelection = false;
			this.opCGWT.ItemHeight = 28;
			this.opCGWT.Location = new System.Drawing.Point(9, 24);
			this.opCGWT.Name = "opCGWT";
			this.opCGWT.ReadOnly = false;
			this.opCGWT.RingColor = System.Drawing.Color.Red;
			this.opCGWT.Size = new System.Drawing.Size(463, 256);
			this.opCGWT.TabIndex = 16;
			this.opCGWT.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.opCGWT_AfterCheck);
			this.opCGWT.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.opCGWT_AfterSelect);
			// 
			// SelectGatewayForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(988, 524);
			this.Controls.Add(this.ogGSrc2);
			this.Controls.Add(this.ogGSrc);
			this.Controls.Add(this.ogGWINF);
			this.Controls.Add(this.ogGCT);
			this.Controls.Add(this.btnCAN);
			this.Controls.Add(this.ogGLST);
			this.Controls.Add(this.btnCNT);
			this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SelectGatewayForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Gateway";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectGatewayForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectMivanorGatewayForm_FormClosed);
			this.ogGLST.ResumeLayout(false);
			this.ogGCT.ResumeLayout(false);
			this.ogGWINF.ResumeLayout(false);
			this.ogGWINF.PerformLayout();
			this.ogGSrc.ResumeLayout(false);
			this.ogGSrc2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox opCOM;
		private System.Windows.Forms.Button btnCNT;
		private System.Windows.Forms.Button btnCAN;
		/// <summary>
		/// Top-level nodes map one-to-one to FoundGateways; child nodes only hold detail text.
		/// </summary>
		private mivanor.agv4.configurator.util.AGTreeView opCGWT;
		/// <summary>
		/// Drives timer1_Tick, the BLE scan poll.
		/// </summary>
		private System.Windows.Forms.Timer bleTimer;
		private System.Windows.Forms.Button btnRescan;
		private System.Windows.Forms.GroupBox ogGLST;
		private System.Windows.Forms.GroupBox ogGCT;
		private System.Windows.Forms.Label lbSRC;
		/// <summary>
		/// Drives timer2_Tick, the V3 list mirror.
		/// </summary>
		private System.Windows.Forms.Timer v3Timer;
		private System.Windows.Forms.GroupBox ogGWINF;
		private System.Windows.Forms.Label lbPSW;
		public System.Windows.Forms.TextBox usrPass;
		private System.Windows.Forms.Label lbUNME;
		public System.Windows.Forms.TextBox usrName;
		private System.Windows.Forms.Label lbDVN;
		public System.Windows.Forms.TextBox devName;
		private System.Windows.Forms.Label lbCNN;
		public System.Windows.Forms.TextBox devConn;
		private System.Windows.Forms.Label lbSEC;
		private mivanor.agv4.configurator.util.AGCheckBox ckSignIn;
		public System.Windows.Forms.TextBox devPort;
		private System.Windows.Forms.Label lbUUID;
		public System.Windows.Forms.TextBox dvUUID1;
		public System.Windows.Forms.TextBox dvVerDate;
		private System.Windows.Forms.Label lbVER;
		public System.Windows.Forms.TextBox dvVersion;
		private System.Windows.Forms.Label lbDCNL;
		public System.Windows.Forms.TextBox dvDALIChnl;
		/// <summary>
		/// Starts the serial probe thread after a port selection.
		/// </summary>
		private System.Windows.Forms.Timer srTimer;
		private System.Windows.Forms.Button btnFMUPDATE;
		private System.Windows.Forms.Button btnFMUPDATE2xxx;
		private System.Windows.Forms.Label lbLDCFG;
		private mivanor.agv4.configurator.util.AGCheckBox cbLoadCnf;
		/// <summary>
		/// Schedules V4 IP echo messages while that source is active.
		/// </summary>
		private System.Windows.Forms.Timer vpScher;
		private mivanor.agv4.configurator.util.AGRadioButton optGwyType3;
		private mivanor.agv4.configurator.util.AGRadioButton optGwyType2;
		private mivanor.agv4.configurator.util.AGRadioButton optGwyType1;
		private mivanor.agv4.configurator.util.AGRadioButton optGwyType0;
		private System.Windows.Forms.GroupBox ogGSrc;
		private System.Windows.Forms.GroupBox ogGSrc2;
		private System.Windows.Forms.ProgressBar blsPssBar;
    }
}
