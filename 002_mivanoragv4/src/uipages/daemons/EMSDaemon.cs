using System;
using System.Collections.Generic;
using System.Threading;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.ems;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.uipages.daemons
{
    /// <summary>
    /// Background reader of the energy and diagnostics data (banks 202-206) of the luminaires the
    /// simple UI's pages show: the EMS members of the floor in ActiveEMSRegion, or of every
    /// region while a page asks for all (OnPageReadAll). Each read refreshes the gear's status,
    /// level and EMS cache, stamps its times, saves an EMSRecord once per EMSSavePeriod minutes
    /// and calls DeamonGearUpdateEvent.
    /// </summary>
    public class EMSDaemon
    {
        public delegate void ProcessHandler(DALI102Gear gear);

        /// <summary>The page's handler of updated gear (one at a time; null for none).</summary>
        public static ProcessHandler DeamonGearUpdateEvent = null;

        /// <summary>The floor whose EMS members are read; null for none.</summary>
        public static UICnfFloorPlan ActiveEMSRegion = null;

        /// <summary>True while an EMS page shows: the EMS members of every region are read.</summary>
        public static bool OnPageReadAll = false;

        /// <summary>The saved records.</summary>
        public static EMSRecordHistory ems = new EMSRecordHistory();

        private static UIConfiguration uiFile = null;
        private static Thread readThread = null;

        /// <summary>
        /// Starts the reader for the configuration's UI file (once while it runs; a later call
        /// only changes the file). Readings pause for pauseMs between two passes.
        /// </summary>
        public static void startDaemon(MivanorConfiguration cnf, int pauseMs = 1000)
        {
            lock (typeof(EMSDaemon))
            {
                uiFile = cnf.mainUIFile();
                if (readThread != null && readThread.IsAlive) return;
                readThread = new Thread(() => readLoop(pauseMs));
                readThread.IsBackground = true;
                readThread.Start();
            }
        }

        /// <summary>
        /// True when dev is one of the luminaires the reader reads now.
        /// </summary>
        public static bool isGearOnEMSReadList(UICnfDeviceAccessParameter dev)
        {
            return getReadList().Contains(dev);
        }

        private static List<UICnfDeviceAccessParameter> getReadList()
        {
            List<UICnfDeviceAccessParameter> list = new List<UICnfDeviceAccessParameter>();
            UIConfiguration ui = uiFile;
            List<UICnfRegion> regions = new List<UICnfRegion>();
            if (OnPageReadAll && ui != null) regions.AddRange(ui.Regions);
            else if (ActiveEMSRegion != null) regions.AddRange(ActiveEMSRegion.Regions);
            foreach (UICnfRegion reg in regions)
            {
                foreach (UICnfDeviceAccessParameter dev in reg.MemberUIs)
                {
                    if (dev.MemberGear != null && dev.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.EMS)
                            && !list.Contains(dev))
                        list.Add(dev);
                }
            }
            return list;
        }

        private static void readLoop(int pauseMs)
        {
            while (!DaemonServer.ServiceAllStop)
            {
                foreach (UICnfDeviceAccessParameter dev in getReadList())
                {
                    if (DaemonServer.ServiceAllStop) return;
                    try
                    {
                        readGear(dev);
                    }
                    catch (Exception e)
                    {
                        UtilClass.logError(e);
                    }
                }
                Thread.Sleep(pauseMs);
            }
        }

        /// <summary>
        /// One reading of dev's gear; nothing when its gateway is offline or not connected.
        /// </summary>
        private static void readGear(UICnfDeviceAccessParameter dev)
        {
            DALI102Gear gear = dev.MemberGear;
            DALIChannelControl ch = gear.OwnerChannel;
            if (ch == null || ch.OwnerGateway == null || ch.OwnerGateway.isOffline() || !ch.OwnerGateway.isConnected()) return;
            DALI102GearStatus st = ch.CtrlGear.getDeviceStatus(gear.ShortAddress);
            int arc = ch.CtrlGear.getDeviceArcLevel(gear.ShortAddress);
            bool changed = false;
            lock (gear)
            {
                gear.Status = st;
                gear.ArcLevel = (short)arc;
                if (!st.NoReply)
                {
                    string before = emsText(gear);
                    for (int bank = 202; bank <= 206; bank++)
                        ch.CtrlGear.readWholeBank(gear, bank);
                    changed = before != emsText(gear);
                }
                gear.ReservedLastUpdateTime = DateTime.Now;
            }
            if (changed) dev.ReservedLastEMSChangeTime = DateTime.Now;
            if (!st.NoReply) ems.addRecordOfGear(gear, DateTime.Now);
            ProcessHandler h = DeamonGearUpdateEvent;
            if (h != null) h(gear);
        }

        private static string emsText(DALI102Gear gear)
        {
            DALIData d = gear.EMSData;
            return d.getInputActivePower() + "/" + d.getOutputPower() + "/" + d.getDriverInputVoltage() + "/"
                + d.getDriverTemperature() + "/" + d.getLuminaireTemperature() + "/" + d.getLuminaireCurrent();
        }
    }

    /// <summary>
    /// The EMS records of the gear, kept for two days: one record per gear per save period.
    /// </summary>
    public class EMSRecordHistory
    {
        private readonly List<EMSRecord> records = new List<EMSRecord>();

        /// <summary>Minutes between two saved records of a gear (the energy manager's setting).</summary>
        public int EMSSavePeriod
        {
            get
            {
                int p = mivanor.agv4.uipages.simpleui.util.ConfigurationFile.EnergyManagerParameters.EMSSavePeriod;
                return p > 0 ? p : 15;
            }
        }

        /// <summary>
        /// Saves the gear's current values unless it already has a record in the same period.
        /// </summary>
        public void addRecordOfGear(DALI102Gear gear, DateTime time)
        {
            int period = EMSSavePeriod;
            lock (records)
            {
                for (int i = records.Count - 1; i >= 0; i--)
                {
                    if (records[i].Gear != gear) continue;
                    if (periodStart(records[i].RecordTime, period) == periodStart(time, period))
                        return;
                    break;
                }
                records.Add(EMSRecord.fromGear(gear, time));
                records.RemoveAll(r => r.RecordTime < time.AddDays(-2));
            }
        }

        private static DateTime periodStart(DateTime t, int period)
        {
            int minute = t.Hour * 60 + t.Minute;
            return t.Date.AddMinutes(minute - minute % period);
        }

        /// <summary>
        /// The newest records of the given gears, count records of each at most, oldest first.
        /// </summary>
        public List<EMSRecord> getLastRecordsOfGears(DALI102Gear[] gears, int count)
        {
            List<EMSRecord> list = new List<EMSRecord>();
            Dictionary<DALI102Gear, int> taken = new Dictionary<DALI102Gear, int>();
            foreach (DALI102Gear g in gears) taken[g] = 0;
            lock (records)
            {
                for (int i = records.Count - 1; i >= 0; i--)
                {
                    int n;
                    if (!taken.TryGetValue(records[i].Gear, out n) || n >= count) continue;
                    taken[records[i].Gear] = n + 1;
                    list.Insert(0, records[i]);
                }
            }
            return list;
        }
    }
}
