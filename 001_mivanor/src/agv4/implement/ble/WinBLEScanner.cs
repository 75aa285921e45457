/*
 * Discovers nearby Bluetooth LE devices with a Windows device watcher, finds which ones expose the
 * TxRx service id from AGV4BLEAccessImp, and turns those into probed gateway entries. It also
 * offers blocking static helpers that pair, unpair and list GATT services by device address.
 * startScanner starts the watcher and a timer thread, and each accepted Added event puts a device
 * in foundAGBLD and starts the shared reader thread if none is running. The reader fills each
 * device's service list. Once the timer has stopped the watcher and set it to null, the reader
 * opens, probes and closes a gateway for each matching device and publishes the list. Callers
 * follow progress through SearchTimePercentage and ReadingTimePercentage and cancel through
 * stopScanner, while the static helpers serialize on the query string field as their lock.
 */
using Windows.Foundation;
using Windows.Devices.Enumeration;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading;

using mivanor.agv4.dali;

using System.Runtime.InteropServices;

namespace mivanor.agv4.implement.ble
{
    public class WinBLEScanner
    {
        /// <summary>
        /// AQS filter for the watcher in startScanner. The same static string instance is also the
        /// lock that serializes the static Bluetooth helpers and the service reads in
        /// readBLEServices.
        /// </summary>
        private static string aqsAllBluetoothLEDevices = "(System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\")";
        /// <summary>
        /// Extra properties the watcher fetches for each endpoint: signal strength, connection
        /// state, device address and connectability.
        /// </summary>
        private static string[] requestedProperties = { "System.Devices.Aep.SignalStrength", "System.Devices.Aep.IsConnected", "System.DeviceInterface.Bluetooth.DeviceAddress", "System.Devices.Aep.Bluetooth.Le.IsConnectable" };

        /// <summary>
        /// Devices accepted during the current scan, in discovery order. The list object is also
        /// the lock for adds, reads and the gateway phase, and startScanner clears it.
        /// </summary>
        private List<BLEDevices> foundAGBLD = new List<BLEDevices>();

        static Guid rid = Guid.Parse("6e400003-b5a3-f393-e0a9-e50e24dcca9e");
        static Guid wid = Guid.Parse("6e400002-b5a3-f393-e0a9-e50e24dcca9e");
        /// <summary>
        /// Set while a scan runs. The timer and stopScanner set it to null, and readBLEServices
        /// takes null as the sign that discovery is over.
        /// </summary>
        DeviceWatcher deviceWatcher = null;

        private List<MivanorGateway> foundGateways = new List<MivanorGateway>();

        /// <summary>
        /// Static, so the reader slot is shared by all instances. Starters check and set it before
        /// starting a reader, and the reader clears it when it ends.
        /// </summary>
        private static Thread readServiceThread = null;

        /// <summary>
        /// Looks the device up by address with a blocking wait. A null device or an empty name
        /// returns false before any unpair is tried. Otherwise it waits for the unpair to finish
        /// and returns true, whatever status the unpair reports.
        /// </summary>
        internal static bool unlinkPairs(UInt64 deviceAddr)
        {
            lock (aqsAllBluetoothLEDevices)
            {
                var asyncOper = BluetoothLEDevice.FromBluetoothAddressAsync(deviceAddr);
                asyncOper.AsTask().Wait();

                BluetoothLEDevice device = asyncOper.GetResults();
                if (device == null) return false;

                if (device.DeviceInformation.Name == "")
                {
                    return false;
                }
                var unpairAsync = device.DeviceInformation.Pairing.UnpairAsync();
                unpairAsync.AsTask().Wait();

                var us = unpairAsync.GetResults().Status;

                return true;
            }
        }
        /// <summary>
        /// Unpairs through the DeviceInformation already held in the record, with no fresh address
        /// lookup, and returns true once the operation has finished.
        /// </summary>
        public static bool unlinkPairs(BLEDevices dev)
        {
            lock (aqsAllBluetoothLEDevices)
            {
                var unpairAsync = dev.devinfo.Pairing.UnpairAsync();
                unpairAsync.AsTask().Wait();

                var us = unpairAsync.GetResults();
            }

            return true;
        }

        /// <summary>
        /// Reads the service table in Cached mode, so the system may answer from its cache instead
        /// of querying the device. Returns null for a missing or unnamed device or a failed query.
        /// After the query the device is disposed on both outcomes, once the services have been
        /// copied out with ToArray.
        /// </summary>
        internal static GattDeviceService[] getGATTPublicServicesOnly(UInt64 deviceAddr)
        {
            lock (aqsAllBluetoothLEDevices)
            {
                var asyncOper = BluetoothLEDevice.FromBluetoothAddressAsync(deviceAddr);
                asyncOper.AsTask().Wait();

                BluetoothLEDevice device = asyncOper.GetResults();
                if (device == null) return null;

                if (device.DeviceInformation.Name == "")
                {
                    return null;
                }
                var result2 = device.GetGattServicesAsync(BluetoothCacheMode.Cached);
                result2.AsTask().Wait();

                var result = result2.GetResults();
                if (result.Status == GattCommunicationStatus.Success)
                {
                    GattDeviceService[] services = result.Services.ToArray();
                    device.Dispose();
                    return services;
                }
                device.Dispose();
            }
            return null;
        }
        /// <summary>
        /// Pairs with the given PIN and then returns the device's services. Unlike
        /// getGATTPublicServicesOnly it returns an empty array, not null, for a failed lookup, an
        /// unnamed device, an unfinished operation, a pairing status other than Paired or
        /// AlreadyPaired, or any exception.
        /// </summary>
        internal static GattDeviceService[] getDeviceServices2(UInt64 deviceAddr, string pin="0")
        {
            lock (aqsAllBluetoothLEDevices)
            {
                var asyncOper = BluetoothLEDevice.FromBluetoothAddressAsync(deviceAddr);
                asyncOper.AsTask().Wait();
                Thread.Sleep(50);

                if (asyncOper.Status != AsyncStatus.Completed || !asyncOper.AsTask().IsCompleted)
                {
                    return new GattDeviceService[0];
                }

                BluetoothLEDevice device = asyncOper.GetResults();
                if (device == null)
                {
                    return new GattDeviceService[0];
                }

                if (device.DeviceInformation.Name == "")
                {
                    return new GattDeviceService[0];
                }

                try
                {
                    // Custom pairing raises PairingRequested, and this handler answers it with the
                    // PIN, which defaults to "0". It is attached before PairAsync is called.
                    TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> pairingRequestedHandler = (sender, args) =>
                    {
                        args.Accept(pin);
                    };
                    device.DeviceInformation.Pairing.Custom.PairingRequested += pairingRequestedHandler;


                    var sub2 = device.DeviceInformation.Pairing.Custom.PairAsync(DevicePairingKinds.ConfirmOnly, DevicePairingProtectionLevel.None);
                    sub2.AsTask().Wait();


                    Thread.Sleep(50);
                    if (sub2.Status != AsyncStatus.Completed || !sub2.AsTask().IsCompleted)
                    {
                        return new GattDeviceService[0];
                    }
                    var p = sub2.GetResults();
                    // Polls up to 50 times, 100 ms apart (about 5 s), while the result reports
                    // OperationAlreadyInProgress.
                    for (int k = 0; k < 50 && p.Status == DevicePairingResultStatus.OperationAlreadyInProgress; k++)
                    {
                        Thread.Sleep(100);
                        p = sub2.GetResults();
                    }
                    Thread.Sleep(100);

                    // An already paired device skips a new service query and returns its
                    // GattServices property as it stands.
                    if (p.Status == DevicePairingResultStatus.AlreadyPaired)
                    {
                        return device.GattServices.ToArray();
                    }

                    for (int k = 0; k < 50 && p.Status == DevicePairingResultStatus.OperationAlreadyInProgress; k++)
                    {
                        Thread.Sleep(100);
                        p = sub2.GetResults();
                    }
                    Thread.Sleep(100);

                    // After a new pairing, services are fetched with the default cache mode. A
                    // failed query falls back to the GattServices property.
                    if (p.Status == DevicePairingResultStatus.Paired)
                    {
                        var asyncOper2 = device.GetGattServicesAsync();
                        asyncOper2.AsTask().Wait();
                        Thread.Sleep(50);

                        if (asyncOper2.Status != AsyncStatus.Completed || !asyncOper2.AsTask().IsCompleted)
                        {
                            return new GattDeviceService[0];
                        }

                        var result = asyncOper2.GetResults();
                        if (result.Status == GattCommunicationStatus.Success)
                        {
                            return result.Services.ToArray();
                        }
                        return device.GattServices.ToArray();
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return new GattDeviceService[0];
        }
        
        /// <summary>
        /// Takes no lock, unlike the other helpers. It only reports the pairing state and attempts
        /// no pairing.
        /// </summary>
        public static bool isBLEDevicePaired(UInt64 deviceAddr, string pin="0")
        {
            var asyncOper = BluetoothLEDevice.FromBluetoothAddressAsync(deviceAddr);
                
            asyncOper.AsTask().Wait();
            if (asyncOper.Status != AsyncStatus.Completed || !asyncOper.AsTask().IsCompleted)
            {
                return false;
            }

            BluetoothLEDevice device = asyncOper.GetResults();
            if (device == null)
            {
                return false;
            }

            return device.DeviceInformation.Pairing.IsPaired;
        }

        /// <summary>
        /// Pairs the device and returns a record holding its DeviceInformation and address. Null
        /// comes only from the lookup checks. Pairing errors are caught, so a device that failed to
        /// pair is still returned.
        /// </summary>
        public static BLEDevices getBLEDevice(UInt64 deviceAddr, string pin="0")
        {
            lock (aqsAllBluetoothLEDevices)
            {
                var asyncOper = BluetoothLEDevice.FromBluetoothAddressAsync(deviceAddr);
                
                asyncOper.AsTask().Wait();
                if (!asyncOper.AsTask().IsCompleted && asyncOper.Status != AsyncStatus.Completed)
                {
                    return null;
                }
                Thread.Sleep(50);

                BluetoothLEDevice device = asyncOper.GetResults();
                if (device == null)
                {
                    return null;
                }

                try
                {
                    TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> pairingRequestedHandler = (sender, args) =>
                    {
                        args.Accept(pin);
                    };
                    device.DeviceInformation.Pairing.Custom.PairingRequested += pairingRequestedHandler;


                    // First tries pairing at Encryption level. If the device is already paired, it
                    // is unpaired and then paired again at level None.
                    var sub2 = device.DeviceInformation.Pairing.Custom.PairAsync(DevicePairingKinds.ConfirmOnly, DevicePairingProtectionLevel.Encryption);
                    sub2.AsTask().Wait();
                    if (!asyncOper.AsTask().IsCompleted && asyncOper.Status != AsyncStatus.Completed)
                    {
                        return null;
                    }
                    Thread.Sleep(50);

                    if (sub2.GetResults().Status == DevicePairingResultStatus.AlreadyPaired)
                    {
                        var sub3 = device.DeviceInformation.Pairing.UnpairAsync();
                        sub3.AsTask().Wait();

                        if (!asyncOper.AsTask().IsCompleted && asyncOper.Status != AsyncStatus.Completed)
                        {
                            return null;
                        }
                        Thread.Sleep(50);

                        if (sub3.GetResults().Status == DeviceUnpairingResultStatus.Unpaired)
                        {
                            sub2 = device.DeviceInformation.Pairing.Custom.PairAsync(DevicePairingKinds.ConfirmOnly, DevicePairingProtectionLevel.None);
                            sub2.AsTask().Wait();
                            if (!asyncOper.AsTask().IsCompleted && asyncOper.Status != AsyncStatus.Completed)
                            {
                                return null;
                            }
                            Thread.Sleep(50);

                            var ev = sub2.GetResults();
                        }
                    }

                    // Waits 200 ms, then up to 10 more steps of 200 ms (2.2 s at most) for access
                    // status Allowed. The record is returned even if that status never comes.
                    Thread.Sleep(200);
                    for (int k = 0; k < 10 && device.DeviceAccessInformation.CurrentStatus != DeviceAccessStatus.Allowed; k++)
                    {
                        Thread.Sleep(200);
                    }
                }
                catch (Exception ex)
                {
                }
                return new BLEDevices(device.DeviceInformation){ DeviceMacAddress = deviceAddr};
            }
        }

        private bool searching;

        /// <summary>
        /// Returns at once if a watcher exists, so a second call during a scan does nothing.
        /// </summary>
        public void startScanner()
        {
            if (deviceWatcher!=null) return;
            deviceWatcher = DeviceInformation.CreateWatcher(aqsAllBluetoothLEDevices, requestedProperties, DeviceInformationKind.AssociationEndpoint);
            deviceWatcher.Added += DeviceWatcher_Added;
            deviceWatcher.Updated += DeviceWatcher_Updated;
            deviceWatcher.Removed += DeviceWatcher_Removed;
            deviceWatcher.EnumerationCompleted += DeviceWatcher_EnumerationCompleted;
            deviceWatcher.Stopped += DeviceWatcher_Stopped;

            // Progress restarts at 0. The first deadline is 2 s ahead, because 200*1000*1000/10 =
            // 20,000,000 ticks of 100 ns.
            SearchTimePercentage = 0;
            ReadingTimePercentage = 0;
            addTickTimes = DateTime.Now.Ticks+200*1000*1000/10;
            foundAGBLD.Clear();

            searching = true;
            askCancel = false;
            deviceWatcher.Start();

            // The timer thread ends discovery and may start the reader. It is not joined, so this
            // method returns at once.
            new Thread(stopScannerAfterSeconds).Start();
        }

        /// <summary>
        /// Scan timer. It runs for up to 10 × 500 ms = 5 s and adds 9 to the progress on each pass,
        /// ending at 90. It exits early once the deadline passes with no new device added. After
        /// that it stops the watcher, and starts service reading if no reader is running.
        /// </summary>
        private void stopScannerAfterSeconds()
        {
            for (int k = 0; k < 10; k++)
            {
                SearchTimePercentage += 9;
                // stopScanner sets the watcher to null, which makes the timer leave without
                // starting a reader.
                if (deviceWatcher == null) return;

                // DeviceWatcher_Added moves the deadline to 1 s after its latest accepted call.
                // With no devices, passes run at about 0, 0.5, 1, 1.5 and 2 s, so the loop breaks
                // near 2 to 2.5 s. Steady discoveries keep it going up to the 5 s cap.
                if (addTickTimes<DateTime.Now.Ticks) break;

                Thread.Sleep(500);
                if (askCancel) return;
            }
            SearchTimePercentage = 90;

            if (askCancel) return;

            if (deviceWatcher != null)
            {
                // Setting deviceWatcher to null is the signal readBLEServices uses to begin the
                // gateway phase, so it is given before a reader is started.
                deviceWatcher.Stop();
                deviceWatcher = null;
            }

            if (askCancel) return;

            // A reader started by DeviceWatcher_Added may still be running, and it reaches the
            // gateway phase itself because the watcher is already null. If it finished earlier,
            // this new reader walks the list again, skips devices already read, and then runs the
            // gateway phase.
            if (readServiceThread==null)
            {
                readServiceThread = new Thread(readBLEServices);
                readServiceThread.Start();
            }
        }

        private bool askCancel=false;
        private long addTickTimes=0;
        /// <summary>
        /// Sets the cancel flag first so the timer and reader quit at their next check. It then
        /// stops the watcher and waits up to 10 × 500 ms = 5 s for the Stopped event to clear
        /// searching. If no watcher is left, it returns without waiting.
        /// </summary>
        public void stopScanner()
        {
            askCancel = true;
            if (deviceWatcher != null)
            {
                deviceWatcher.Stop();
                deviceWatcher = null;

                for (int i = 0; i < 10; i++)
                {
                    if (!searching) break;

                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// True only after a cancel request, once the Stopped event has run and no reader remains.
        /// A scan that ended on its own without stopScanner still reports false.
        /// </summary>
        public bool isStopped()
        {
            if (!askCancel) return false;
            if (searching) return false;
            if (readServiceThread!=null) return false;

            return true;
        }

        /// <summary>
        /// Keeps only devices whose service list contains the TxRx id as an exact string. Unread
        /// devices have a null list and are left out, and so are failed reads, which hold an empty
        /// list.
        /// </summary>
        public BLEDevices[] getFoundDevices()
        {
            lock (foundAGBLD)
            {
                List<BLEDevices> list = new List<BLEDevices>();
                string txRxServiceId = AGV4BLEAccessImp.BLETxRxServiceID.ToString();

                for (int k = 0; k < foundAGBLD.Count; k++)
                {
                    if (foundAGBLD[k].MainServiceList!=null && foundAGBLD[k].MainServiceList.Contains(txRxServiceId))
                    {
                        list.Add(foundAGBLD[k]);
                    }
                }

                return list.ToArray();
            }
        }

        /// <summary>
        /// Returns a copy of the last gateway phase's result. startScanner does not clear it, so it
        /// holds the previous scan's gateways until a new phase replaces them.
        /// </summary>
        public MivanorGateway[] getFoundGateways()
        {
            return foundGateways.ToArray();
        }
        /// <summary>
        /// Progress values for callers, where 100 means idle or done. Searching climbs in steps of
        /// 9 to 90 and jumps to 100 on Stopped. Reading uses 0 to 75 for service reads and 75 to
        /// 100 for gateway checks.
        /// </summary>
        public int SearchTimePercentage = 100;
        public int ReadingTimePercentage = 100;

        /// <summary>
        /// Clearing searching ends stopScanner's wait and lets isStopped report true.
        /// </summary>
        private void DeviceWatcher_Stopped(DeviceWatcher sender, object args)
        {
            searching = false;
            SearchTimePercentage = 100;
        }

        private void DeviceWatcher_EnumerationCompleted(DeviceWatcher sender, object args)
        {
        }

        private void DeviceWatcher_Removed(DeviceWatcher sender, DeviceInformationUpdate args)
        {
        }

        private void DeviceWatcher_Updated(DeviceWatcher sender, DeviceInformationUpdate args)
        {
        }

        private void DeviceWatcher_Added(DeviceWatcher sender, DeviceInformation deviceInfo)
        {
            if (deviceInfo.Name == "")
            {
                return;
            }

            // The deadline moves 1 s ahead (10,000,000 ticks) before the RSSI and duplicate
            // checks, so weak or repeated named adverts also extend the scan.
            addTickTimes = DateTime.Now.Ticks + 100 * 1000 * 1000 / 10;

            var id= deviceInfo.Id;
            var nm = deviceInfo.Name;

            // A missing or non-Int32 signal strength leaves -200, which fails the cutoff. A value
            // of -94 passes and -95 is dropped.
            int rssi = -200;
            if (deviceInfo.Properties.ContainsKey(BLEDevices.SignalStrength))
            {
                object rr = deviceInfo.Properties[BLEDevices.SignalStrength];
                if (rr != null && rr is Int32)
                {
                    rssi = (Int32)rr;
                }
            }
            if (rssi < -94)
            {
                return;
            }


            lock (foundAGBLD)
            {
                // Duplicates are judged by name, not address, so of two devices sharing a name
                // only the first seen is kept.
                for (int k = foundAGBLD.Count - 1; k >= 0; k--)
                {
                    if (foundAGBLD[k].DeviceName == deviceInfo.Name)
                    {
                        return;
                    }
                }
                foundAGBLD.Add(new BLEDevices(deviceInfo));
                // The check and the start both happen under the list lock, so Added events
                // arriving together do not each start a reader.
                if (readServiceThread == null)
                {
                    readServiceThread = new Thread(readBLEServices);
                    readServiceThread.Start();
                }
            }
        }

        /// <summary>
        /// Walks foundAGBLD by index and holds the lock only to pick the next entry. Count is read
        /// again on each pass, so devices added during reading are picked up too. When the walk
        /// ends, it runs the gateway phase if discovery is over.
        /// </summary>
        private void readBLEServices()
        {
            int count = 0;
            while (!askCancel)
            {
                BLEDevices dev = null;
                if (askCancel) break;

                lock (foundAGBLD)
                {
                    if (count >= foundAGBLD.Count) 
                    {
                        count = 0;
                        readServiceThread = null;
                        break;
                    }
                    // Service reads fill 0 to 75 percent. With 4 devices, indexes 0 to 3 give 0,
                    // 18, 37 and 56.
                    ReadingTimePercentage = count * 75 / foundAGBLD.Count;

                    dev = foundAGBLD[count];
                    count++;
                }

                if (dev != null)
                {
                    // Devices that already have a list are skipped, including earlier failures, so
                    // a second reader only reads new entries.
                    if (dev.MainServiceList == null)
                    {
                        lock (aqsAllBluetoothLEDevices)
                        {
                            GattDeviceService[] services = getGATTPublicServicesOnly(dev.DeviceMacAddress);
                            if (services != null)
                            {
                                dev.MainServiceList = new string[services.Length];

                                for (int k = 0; k < services.Length; k++)
                                {
                                    dev.MainServiceList[k] = services[k].Uuid.ToString();
                                }
                            }
                            else
                            {
                                // A failed read stores an empty list, which marks the device as
                                // done so it is not read again.
                                dev.MainServiceList = new string[0];
                            }
                        }
                    }
                }
            }

            // Also cleared on the cancel path, which leaves the loop without the break above, so
            // isStopped and the starters see no reader.
            readServiceThread = null;

            if (askCancel)
            {
                return;
            }
            // If the watcher is still running, the reader ends without this phase. A later Added
            // event or the timer then starts another reader that will reach it.
            if (deviceWatcher == null)
            {
                //try open gateway features
                lock (foundAGBLD)
                {
                    // The list lock is held through every gateway connection, so
                    // DeviceWatcher_Added and getFoundDevices wait until this phase ends.
                    string txRxServiceId = AGV4BLEAccessImp.BLETxRxServiceID.ToString();
                    List<MivanorGateway> foundGWS = new List<MivanorGateway>();
                    for (int k = 0; k < foundAGBLD.Count; k++)
                    {
                        // Gateway checks fill 75 to 100 percent. With 4 devices they show 75, 81,
                        // 87 and 93.
                        ReadingTimePercentage = 75 + k * 25 / foundAGBLD.Count;
                        var b = foundAGBLD[k];
                        if (b.MainServiceList != null && b.MainServiceList.Contains(txRxServiceId))
                        {
                            MivanorGateway agw = MivanorGatewayManager.createGatewayConnectionByBLE(b, "admin", "PASS");
                            if (agw == null)
                            {
                                // A device whose connection can't be built is skipped; the
                                // other gateways are still checked.
                                continue;
                            }

                            // The access layer is marked online before the information read. The
                            // connection is closed on both outcomes, so the kept gateways carry
                            // cached information rather than open links.
                            agw.AccessLayer.setOnline();
                            if (!agw.SmartEngineV4.readDeviceOpenInformation(agw.Cache.DeviceInformation))
                            {
                                agw.closeConnection();
                                agw = null;
                            }
                            else
                            {
                                // Records the advertised BLE name in the cached device information
                                // before the connection is closed.
                                agw.Cache.DeviceInformation.AGV4Extend.BLEDeviceName = b.DeviceName;
                                agw.closeConnection();

                                foundGWS.Add(agw);
                            }
                        }
                    }
                    // The published list is replaced after all devices have been checked.
                    foundGateways.Clear();
                    foundGateways.AddRange(foundGWS);
                }
            }

            // Reached after the gateway phase or when the watcher was still running, but not after
            // a cancel, which returns above with the value unchanged.
            ReadingTimePercentage = 100;
        }
    }
}
