/*
 * Wraps one access layer and keeps what belongs to a single gateway: its DALI channels, its
 * configuration key/value pairs, a cached device description and a UI configuration. Connection
 * calls pass through to the access layer. Two background threads, started by startDaemonNotifier,
 * poll that layer for listener notifications and for events. They stop through a shared stopThread
 * flag, which closeConnection, stopDaemonNotifier, the finalizer and an offline isOffline raise.
 * isConnected restarts both threads once both have ended. saveToStream writes the gateway's named
 * sections, and loadFromTokenStream reads the same names back, sizing the channel array before the
 * channel sections are loaded.
 */
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace mivanor.agv4.dali
{
    public class MivanorGateway : APIMivanorGateway
    {
        public IntermediaAccessLayer AccessLayer;
        /// <summary>
        /// Not assigned in the constructor; changeChannelSize reads its current length, so it must
        /// already hold an array when that method is called.
        /// </summary>
        public DALIChannelControl[] Channels;
        /// <summary>
        /// Position of the gateway in its configuration; the first part of cached objects' UUIDs.
        /// </summary>
        public int GWYSequence;

        public readonly MivanorSmartEngine SmartEngineV4;

        private Thread runThread;
        private Thread runThread2;
        private bool stopThread;

        public Dictionary<string, string> Configurations = new Dictionary<string, string>();

        public readonly DALIQuickAccess DALIQuicks = new DALIQuickAccess();
        public readonly DALIGatewayCachedData Cache = new DALIGatewayCachedData();

        public UIConfiguration UIConfig = new UIConfiguration();

        private int pauseTime = 500;

        /// <summary>
        /// The access layer is handed this gateway back through setMivanorGateway, and the UI
        /// configuration is bound to it as its owner.
        /// </summary>
        public MivanorGateway(IntermediaAccessLayer imp)
        {
            this.UIConfig.OwnerGateway = this;

            this.SmartEngineV4 = new MivanorSmartEngine(imp, 0);

            this.AccessLayer = imp;
            imp.setMivanorGateway(this);
        }

        ~MivanorGateway()
        {
            this.stopThread = true;
        }

        /// <summary>
        /// Existing channel objects keep their positions, and new ones are created with their index
        /// as the channel number; shrinking drops the tail. Going from 1 to 4 keeps channel 0 and
        /// creates channels 1, 2 and 3. Always returns true.
        /// </summary>
        public bool changeChannelSize(int newSize)
        {
            DALIChannelControl[] newChnls = new DALIChannelControl[newSize];

            for (int i = 0; i < newChnls.Length; i++)
            {
                if (this.Channels.Length > i)
                    newChnls[i] = this.Channels[i];
                else
                    newChnls[i] = new DALIChannelControl(this, this.AccessLayer, (ushort)i);
            }

            this.Channels = newChnls;

            return true;
        }

        /// <summary>
        /// Raising stopThread when offline makes both daemon loops end on their next check,
        /// including the log thread, which calls this method itself.
        /// </summary>
        public bool isOffline()
        {
            bool off = this.AccessLayer.isOffline();
            if (off) this.stopThread = true;
            return off;
        }

        public void setOffline()
        {
            this.AccessLayer.setOffline();
        }

        /// <summary>
        /// Coming online runs a connection test with a wait of 300, which also updates the result
        /// that lastTestConnection reports.
        /// </summary>
        public void setOnline()
        {
            this.AccessLayer.setOnline();
            this.testConnection(300);
        }

        public override void closeConnection()
        {
            this.stopThread = true;
            this.AccessLayer.closeConnection();
        }

        public bool isConnected()
        {
            bool conn = this.AccessLayer.isConnected();

            // The daemon restarts only after a stop and only when both threads have finished,
            // because each thread clears its own field as it exits.
            if (conn && this.stopThread && this.runThread == null && this.runThread2 == null)
                this.startDaemonNotifier();

            return conn;
        }

        public string getConfigurationValue(string key, string def = "")
        {
            if (this.Configurations.ContainsKey(key))
                return this.Configurations[key];
            else
                return def;
        }

        public override string getGatewayType()
        {
            return this.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, "");
        }

        public bool isSameConnection(MivanorGateway gw)
        {
            // This gateway's value is fetched with a null default and the other's with an empty
            // default, so if this gateway lacks the connect-type or connection entry it never
            // matches.
            if (gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, "") != this.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, null))
                return false;

            if (gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "") != this.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, null))
                return false;

            return true;
        }

        public bool isSameGateway(MivanorGateway gw)
        {
            if (gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, "") != this.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, null))
                return false;

            // Device identity is the pair of UUID halves from the cached device information,
            // checked after the connect type.
            if (gw.Cache.DeviceInformation.DeviceUUID1 != this.Cache.DeviceInformation.DeviceUUID1)
                return false;

            if (gw.Cache.DeviceInformation.DeviceUUID2 != this.Cache.DeviceInformation.DeviceUUID2)
                return false;

            return true;
        }

        private TestConnectionResult lastTest = TestConnectionResult.FAILED;

        public override TestConnectionResult testConnection(int waittime)
        {
            // The result is stored so lastTestConnection can report it without sending another
            // test.
            this.lastTest = this.AccessLayer.sendTest(waittime);
            return this.lastTest;
        }

        public TestConnectionResult lastTestConnection()
        {
            return this.lastTest;
        }

        /// <summary>
        /// Credentials are stored in Configurations only after the access layer accepts them, so
        /// the parameterless signIn and saveToStream can reuse them.
        /// </summary>
        public override bool signIn(string userName, string password)
        {
            if (!this.AccessLayer.signIn(userName, password))
                return false;

            this.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = userName;
            this.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = password;
            return true;
        }

        /// <summary>
        /// Reads the stored credentials with the indexer, which throws KeyNotFoundException if no
        /// username or password entry exists yet.
        /// </summary>
        public bool signIn()
        {
            string userName = this.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME];
            string password = this.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD];

            return this.AccessLayer.signIn(userName, password);
        }

        public bool stopAllRunningCommands()
        {
            // The returned request number ties the following checkResponse call to this request.
            var reqNo = this.AccessLayer.stopAllRunningCommands(0xFF);
            byte[] bits; DateTime returnTime;

            return this.AccessLayer.checkResponse(0xFF, reqNo, out bits, out returnTime, 1000);
        }

        public void startDaemonNotifier()
        {
            // The flag is cleared first, so threads still in their loops after a stop keep running
            // and new threads do not see the old stop value and end at once.
            this.stopThread = false;
            if (this.runThread != null && this.runThread2 != null)
                return;

            this.runThread = new Thread(new ThreadStart(this.thread_NotifyListeners));
            this.runThread.Start();

            this.runThread2 = new Thread(new ThreadStart(this.thread_CheckDALILogs));
            this.runThread2.Start();
        }

        public void stopDaemonNotifier()
        {
            this.stopThread = true;
        }

        /// <summary>
        /// Only the notifier thread's field is checked.
        /// </summary>
        public bool isDaemonRunning()
        {
            return this.runThread != null;
        }

        /// <summary>
        /// Polls the listener notifier every pauseTime milliseconds while connected. A V3 access
        /// layer is polled even when not connected; other layers wait 100 ms between checks.
        /// </summary>
        private void thread_NotifyListeners()
        {
            try
            {
                while (!this.stopThread)
                {
                    if (this.AccessLayer.isConnected())
                    {
                        this.AccessLayer.eventNotifier_NotifyListeners();
                        if (pauseTime > 0)
                            Thread.Sleep(this.pauseTime);
                    }
                    else
                    {
                        if (this.AccessLayer is MivanorV3AccessImp)
                        {
                            this.AccessLayer.eventNotifier_NotifyListeners();
                            if (pauseTime > 0)
                                Thread.Sleep(this.pauseTime);
                        }
                        else
                            Thread.Sleep(100);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            this.runThread = null;
        }

        private void thread_CheckDALILogs()
        {
            try
            {
                // checker counts passes made while disconnected but not offline, and resets
                // whenever events are checked.
                int checker = 0;

                while (!this.stopThread)
                {
                    if (this.AccessLayer.isConnected())
                    {
                        this.AccessLayer.eventNotifier_checkEvents();
                        checker = 0;
                    }
                    else
                    {
                        if (this.AccessLayer is MivanorV3AccessImp)
                        {
                            this.AccessLayer.eventNotifier_checkEvents();
                            checker = 0;
                        }
                        else
                        {
                            // isOffline raises stopThread when it returns true, so the offline
                            // branch sleeps once and the loop then ends.
                            if (!this.isOffline())
                            {
                                // Every eleventh disconnected pass runs a connection test with a
                                // wait of 1500. Starting at 0, each disconnected pass sleeps 500
                                // ms and adds 1, so checker reaches 10 after ten passes, about
                                // five seconds. The test runs on the following pass.
                                if (checker >= 10)
                                {
                                    this.testConnection(1500);
                                    checker = 0;
                                }

                                // isConnected can restart the daemon, but not from here, because
                                // stopThread is false while this loop runs.
                                if (!this.isConnected())
                                    Thread.Sleep(500);

                                checker++;
                            }
                            else
                                Thread.Sleep(500);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            this.runThread2 = null;
        }

        public void registerNotifyListeners(DALIEventListener enot)
        {
            this.AccessLayer.registerNotifyListeners(enot);
        }

        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            this.AccessLayer.unregisterNotifyListeners(enot);
        }

        /// <summary>
        /// Sections are written in the order GatewayInfo, Properties, one Channels_j per channel,
        /// the UI configuration, Cache, and then an END pair; loadFromTokenStream finds sections by
        /// name, not by position.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            otBuf.WriteLine("\"GatewayInfo\" : { ");
            this.Cache.DeviceInformation.saveToStream(otBuf);
            otBuf.WriteLine("\"END\":\"END\"");
            otBuf.WriteLine("}, ");

            otBuf.WriteLine("\"Properties\" : { ");
            var cnt = this.Configurations.Keys.Count;

            // The device UUID halves are written first, as 16 uppercase hex digits each with
            // trailing commas, before the configuration pairs.
            SerializeSaver.saveToStream(otBuf, "GATEWAY_UUID1", this.Cache.DeviceInformation.DeviceUUID1.ToString("X16"), true);
            SerializeSaver.saveToStream(otBuf, "GATEWAY_UUID2", this.Cache.DeviceInformation.DeviceUUID2.ToString("X16"), true);

            for (int i = 0; i < cnt; i++)
            {
                var key = this.Configurations.Keys.ElementAt(i);
                // The last pair is written without a trailing comma, so no comma comes before the
                // closing brace.
                SerializeSaver.saveToStream(otBuf, key, this.Configurations[key], i < cnt - 1);
            }
            otBuf.WriteLine("}, ");

            for (int j = 0; j < this.Channels.Length; j++)
            {
                otBuf.WriteLine(string.Concat(new object[]
                {
                    "\"Channels_",
                    j,
                    "\" : { "
                }));
                this.Channels[j].saveToStream(otBuf);
                otBuf.WriteLine("\"END\":\"END\"");
                otBuf.WriteLine("}, ");
            }
            this.UIConfig.saveToStream(otBuf);
            otBuf.WriteLine("\"Cache\" : { ");
            this.Cache.saveToStream(otBuf);
            otBuf.WriteLine("}, ");
            otBuf.WriteLine("\"END\":\"END\"");
        }

        internal void loadFromTokenStream(SerialTokens tks)
        {
            // When there is no GatewayInfo section, the device information is read from the
            // gateway token itself.
            var subtks = tks.findSubTokenByName("GatewayInfo");
            if (subtks == null)
                this.Cache.DeviceInformation.loadFromTokenStream(tks);
            else
                this.Cache.DeviceInformation.loadFromTokenStream(subtks);

            subtks = tks.findSubTokenByName("Properties");
            this.Configurations.Clear();
            // Every Properties entry becomes a configuration entry, including the GATEWAY_UUID
            // pair written by saveToStream; a repeated name keeps its first value.
            foreach (var tk in subtks.SubTokens)
            {
                if (!this.Configurations.ContainsKey(tk.Name))
                    this.Configurations.Add(tk.Name, tk.value);
            }

            // Only the simple IP access layer resizes channels here, before the channel sections
            // are read. With the USB grid enabled, a GRIDMaxChannel of 6 is capped to 4 and gives
            // 4 channels; a disabled grid or a maximum of 1 gives one channel.
            if (this.AccessLayer is AGV4SimpleIPAccessImp)
            {
                if (this.Cache.DeviceInformation.USB_GRID_Enabled && this.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 1)
                {
                    if (this.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel > 4)
                        this.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel = 4;

                    this.changeChannelSize((int)this.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel);
                }
                else
                    this.changeChannelSize(1);
            }

            // Channel sections beyond the current channel count are ignored, and a missing section
            // leaves that channel's state as it was.
            for (int i = 0; i < this.Channels.Length; i++)
            {
                subtks = tks.findSubTokenByName("Channels_" + i.ToString());
                if (subtks != null)
                {
                    this.Channels[i].loadFromTokenStream(subtks);
                }
            }

            subtks = tks.findSubTokenByName("Cache");
            if (subtks != null)
            {
                this.Cache.loadFromTokenStream(subtks);
            }
        }

        /// <summary>
        /// The UI configuration is loaded after the gateway's own sections, with the owning
        /// configuration passed along.
        /// </summary>
        internal void loadFromTokenStream(MivanorConfiguration cnfFile, SerialTokens tks)
        {
            this.loadFromTokenStream(tks);
            this.UIConfig.loadFromTokenStream(cnfFile, tks);
        }
    }
}
