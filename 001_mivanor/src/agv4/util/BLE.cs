/*
 * Talks to Bluetooth LE peripherals in two ways. USBBLEScanner sends AT-style text commands over a
 * serial port that opens on first use. WinBLEScanner uses the Windows device APIs: a
 * DeviceWatcher's handlers keep a locked list of discovered endpoints, and getFoundDevices wraps
 * the named ones as BLEDevices. A BLEDevices resolves its GATT services once through
 * getDeviceServices2, which pairs the device first if needed, and builds BLEService trees of
 * included services and BLECharacter objects. Async Windows calls are blocked on with Wait, so
 * every public method here runs synchronously.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Threading;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace mivanor.agv4.util
{
    /// <summary>
    /// Holds one SerialPort for the stored name; every send or read calls setupPort first, so the
    /// port opens on first use and reopens after closeConnection.
    /// </summary>
    public class USBBLEScanner
    {
        /// <summary>
        /// Returns the port names the OS reports, which are candidates for the constructor
        /// argument; no port is opened.
        /// </summary>
        public static string[] listSerialPorts() => SerialPort.GetPortNames();

        private SerialPort sPort = null;
        private string portName = "";
        /// <summary>
        /// Timeouts in milliseconds; the read value only lasts until the first readText, which sets
        /// ReadTimeout to its own wait.
        /// </summary>
        private int ReadWaitTime = 10;
        private int WriteWaitTime = 20;

        /// <summary>
        /// Receive buffer reused by every readText call, so one read returns at most 2048 bytes of
        /// text.
        /// </summary>
        private byte[] receiveBuffers = new byte[2048];

        /// <summary>
        /// Only stores the name; nothing is opened until a command is sent.
        /// </summary>
        public USBBLEScanner(string serialPortName)
        {
            portName = serialPortName;
        }

        /// <summary>
        /// Does nothing when no port exists; clearing the field makes the next send or read build
        /// and open a new port.
        /// </summary>
        public void closeConnection()
        {
            if (sPort == null) return;
            sPort.Close();
            sPort = null;
        }

        public bool isConnected() { if (sPort == null) return false; else return sPort.IsOpen; }

        private void initializeAccess()
        {
          
        }

        /// <summary>
        /// Returns early while the port is open; otherwise, including after the port was closed, a
        /// new SerialPort is configured for 115200 baud, 8 data bits, no parity, one stop bit and
        /// no handshake, then opened, which throws if the port is missing or in use.
        /// </summary>
        private void setupPort()
        {
            if (sPort != null && sPort.IsOpen) return;
            sPort = null;
            sPort = new SerialPort();
            sPort.PortName = portName;
            sPort.BaudRate = 115200;
            sPort.Parity = Parity.None;
            sPort.DataBits = 8;
            sPort.StopBits = StopBits.One;
            sPort.Handshake = Handshake.None;

            sPort.ReadTimeout = ReadWaitTime;
            sPort.WriteTimeout = WriteWaitTime;
            sPort.ReadBufferSize = 1024 * 100; //somehow original buffer size is too small...

            sPort.Open();
            initializeAccess();
        }

        /// <summary>
        /// Sends the UTF-8 bytes of the string with no line terminator appended; the AT command
        /// methods below depend on this call to open the port.
        /// </summary>
        public void sendText(string txt)
        {
            setupPort();
            Byte[] b = Encoding.UTF8.GetBytes(txt);
            sPort.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Waits up to wtime milliseconds and decodes whatever one Read call returns, so a reply
        /// split across reads comes back in pieces. When no data arrives in time, SerialPort.Read
        /// throws TimeoutException instead of returning zero.
        /// </summary>
        public string readText(int wtime = 1000)
        {
            setupPort();
            sPort.ReadTimeout = wtime;
            int rsize = sPort.Read(receiveBuffers, 0, receiveBuffers.Length);
            if (rsize > 0)
            {
                string res = Encoding.UTF8.GetString(receiveBuffers, 0, rsize);
                return res;
            }
            else
            {
                return "";
            }

        }

        public void enterCentralMode()
        {
            sendText("AT+CENTRAL");

        }

        /// <summary>
        /// The name is appended directly after the command text, with no separator.
        /// </summary>
        public void setUSBBLEName(string name)
        {
            sendText("AT+NAME" + name);
        }

        /// <summary>
        /// Sends the query, then reads the reply with the default one-second wait.
        /// </summary>
        public string getDeviceRole()
        {
            sendText("AT?ROLE");
            return readText();
        }

        public string getDeviceName()
        {
            sendText("AT?NAME");
            return readText();
        }

        /// <summary>
        /// Only sends the command; any scan output arriving on the port must be collected with
        /// readText.
        /// </summary>
        public void scanPairedDevices()
        {
            sendText("AT+SCANOLDSTART");
        }

        public void scanAllDevices()
        {
            sendText("AT+SCANNEWSTART");
        }

        public void stopScan()
        {
            sendText("AT+SCANSTOP");
        }
    }

    /// <summary>
    /// Snapshot of one DeviceInformation: its ID, its name and its property bag copied into a Keys
    /// array and a Values array.
    /// </summary>
    public class BLEDevices
    {
        internal DeviceInformation devinfo;
        public string DeviceID;
        public string DeviceName;
        public string[] Keys;
        public object[] Values;
        /// <summary>
        /// Filled by the first getServices call; later calls return it whatever pin they pass.
        /// </summary>
        private BLEService[] svrs = null;

        internal BLEDevices(DeviceInformation i)
        {
            devinfo = i;
            DeviceID = i.Id;
            DeviceName = i.Name;
            var pairs = i.Properties;
            Keys=pairs.Keys.ToArray();
            Values=pairs.Values.ToArray();
           
        }

        public override string ToString()
        {
            return DeviceName;
        }

        /// <summary>
        /// On first call, opens the device by ID, pairing with pin if it is not paired yet, and
        /// wraps each GATT service. An ID that does not resolve yields an empty array, which is
        /// cached too.
        /// </summary>
        public BLEService[] getServices(string pin = "0")
        {            
            if (svrs != null) return svrs;
            GattDeviceService[] sv = WinBLEScanner.getDeviceServices2(DeviceID, pin);
            BLEService[] res = new BLEService[sv.Length];
            for (int i = 0; i < sv.Length; i++) res[i] = new BLEService(sv[i]);
            svrs = res;
            return svrs;
        }

        /// <summary>
        /// Checks each service's own characteristics, then those of its directly included services;
        /// deeper nesting is not searched. Matching is ordinal string equality against
        /// Guid.ToString output, so uuid must be lowercase and hyphenated without braces. Returns
        /// the first match or null.
        /// </summary>
        public BLECharacter searchCharacter(string uuid)
        {
                BLEService[] sv = getServices("0");
                for (int i = 0; i < sv.Length; i++)
                {
                for (int j = 0; j < sv[i].Characters.Length; j++) if (sv[i].Characters[j].UUID == uuid) return sv[i].Characters[j];
                for (int k = 0; k < sv[i].Subservices.Length; k++) {
                    for (int j = 0; j < sv[i].Subservices[k].Characters.Length; j++)
                    {
                        if (sv[i].Subservices[k].Characters[j].UUID == uuid) return sv[i].Subservices[k].Characters[j];
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Wraps one GATT characteristic and buffers the values the device pushes; readBuffer is also
    /// the lock shared by the event handler and readCharacter.
    /// </summary>
    public class BLECharacter
    {
        internal GattCharacteristic character;
        public ushort AttributeHandle;
        public string UUID;
        public string Description;
        private List<byte> readBuffer = new List<byte>();
        internal BLECharacter(GattCharacteristic c) {
            character = c;
            AttributeHandle = character.AttributeHandle;
            UUID = character.Uuid.ToString() ;
            Description = character.UserDescription;

        }
      

        /// <summary>
        /// Returns everything received since the previous call as one array and empties the buffer,
        /// or an empty array if nothing arrived; payloads are concatenated, so their boundaries are
        /// lost.
        /// </summary>
        public byte[] readCharacter()
        {
            lock (readBuffer)
            {
                byte[] bufs = readBuffer.ToArray();
                readBuffer.Clear();
                return bufs;
            }
        }
        /// <summary>
        /// Attaches the handler before writing the client configuration descriptor, so values sent
        /// right after the device is enabled are buffered. Notify is requested when the
        /// characteristic supports it, otherwise Indicate.
        /// </summary>
        public void listenCharacter()
        {
            lock (readBuffer)
            {
                GattCharacteristic ch = character;
                ch.ValueChanged += valuechanged;
            }
            GattClientCharacteristicConfigurationDescriptorValue cccd = character.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Notify)
                ? GattClientCharacteristicConfigurationDescriptorValue.Notify
                : GattClientCharacteristicConfigurationDescriptorValue.Indicate;
            // Blocks until the descriptor write completes; a failure surfaces from Wait as an
            // AggregateException.
            character.WriteClientCharacteristicConfigurationDescriptorAsync(cccd).AsTask().Wait();
        }
        /// <summary>
        /// Runs on a Windows callback thread and appends the raw payload bytes under the lock.
        /// </summary>
        private void valuechanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            lock (readBuffer)
            {
                readBuffer.AddRange(args.CharacteristicValue.ToArray());
            }
        }

        /// <summary>
        /// Starts an asynchronous write of the bytes and returns without waiting for it to finish.
        /// </summary>
        public void writeCharacter(byte[] data)
        {
            var writer = character.WriteValueAsync(data.AsBuffer());
        }

      
    }
    
    /// <summary>
    /// Built eagerly: the constructor recursively wraps every included service and every
    /// characteristic, so one top-level service walks its whole tree.
    /// </summary>
    public class BLEService
    {
        internal GattDeviceService service;
        public string DeviceID;
        public ushort AttributeHandle;
        public string UUID;
        public BLEService[] Subservices;
        public BLECharacter[] Characters;

        internal BLEService(GattDeviceService s)
        {
            service = s;
             DeviceID=service.DeviceId;
             AttributeHandle = service.AttributeHandle;
             UUID= service.Uuid.ToString();
            var sv = service.GetAllIncludedServices().ToArray();
            Subservices = new BLEService[sv.Length];
            for (int i = 0; i < sv.Length; i++) Subservices[i] = new BLEService(sv[i]);
            var ch = service.GetAllCharacteristics().ToArray();
            Characters = new BLECharacter[ch.Length];
            for (int i = 0; i < ch.Length; i++) Characters[i] = new BLECharacter(ch[i]);           
        }
    }

    public class WinBLEScanner
    {
        // Query for extra properties you want returned
        static string[] requestedProperties = { "System.Devices.Aep.SignalStrength",
                                                    "System.Devices.Aep.IsConnected",
                                                    "System.Devices.Aep.Bluetooth.Le.IsConnectable"
                                                    };

        /// <summary>
        /// Advanced Query Syntax filter that limits the watcher to endpoints with the protocol ID
        /// given here.
        /// </summary>
        private static string aqsAllBluetoothLEDevices = "(System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\")";

        /// <summary>
        /// Opens the device and returns an empty array when FromIdAsync yields null. If the device
        /// is unpaired, it pairs with ConfirmOnly while a temporary handler accepts every pairing
        /// request with pin, then detaches that handler. The pairing result is only logged, so a
        /// failed pairing still goes on to read GattServices.
        /// </summary>
        internal static GattDeviceService[] getDeviceServices2(string deviceID, string pin = "0")
        {
            var task = BluetoothLEDevice.FromIdAsync(deviceID);
            task.AsTask().Wait();

            var dev = task.GetResults();
            if (dev == null) return new GattDeviceService[0];
            IReadOnlyList<GattDeviceService> sv;
            if (!dev.DeviceInformation.Pairing.IsPaired)
            {
                TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> hx = (sender, args) => { args.Accept(pin); };
                dev.DeviceInformation.Pairing.Custom.PairingRequested += hx;
                var ars = dev.DeviceInformation.Pairing.Custom.PairAsync(DevicePairingKinds.ConfirmOnly, DevicePairingProtectionLevel.None);
                ars.AsTask().Wait();
                var arp = ars.GetResults();
                // Fixed pause that adds two seconds to every call that has to pair first.
                Thread.Sleep(2000);
                Console.WriteLine("  STS: "+arp);
                Console.WriteLine("  STS: " + arp.Status);
                Console.WriteLine("  STS: " + arp.ProtectionLevelUsed);

                dev.DeviceInformation.Pairing.Custom.PairingRequested -= hx;
            }
             sv = dev.GattServices;

             return sv.ToArray();
        }

        

        static Guid rid = Guid.Parse("6e400003-b5a3-f393-e0a9-e50e24dcca9e");
        static Guid wid= Guid.Parse("6e400002-b5a3-f393-e0a9-e50e24dcca9e");

        /// <summary>
        /// Same open-and-pair sequence as getDeviceServices2 without logging. It returns null when
        /// the ID does not resolve; services are read later, on the first getServices call.
        /// </summary>
        public static BLEDevices getBLEDevice(string deviceID, string pin = "0")
        {
            var task = BluetoothLEDevice.FromIdAsync(deviceID);
            task.AsTask().Wait();

            var dev = task.GetResults();
            if (dev == null) return null;
            if (!dev.DeviceInformation.Pairing.IsPaired)
            {
                TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> hx = (sender, args) => { args.Accept(pin); };
                dev.DeviceInformation.Pairing.Custom.PairingRequested += hx;
                var ars = dev.DeviceInformation.Pairing.Custom.PairAsync(DevicePairingKinds.ConfirmOnly, DevicePairingProtectionLevel.None);
                ars.AsTask().Wait();
                var arp = ars.GetResults();
                Thread.Sleep(2000);

                dev.DeviceInformation.Pairing.Custom.PairingRequested -= hx;
            }
            var devinf = new BLEDevices(dev.DeviceInformation);
            return devinf;
        }

        /// <summary>
        /// Creates a watcher only when none exists, so repeated calls keep the first one. Handlers
        /// are attached before Start so that no early Added event is lost.
        /// </summary>
        public void startScanner()
        {
            if (deviceWatcher != null) return;

            deviceWatcher = DeviceInformation.CreateWatcher(
                    aqsAllBluetoothLEDevices,
                    requestedProperties,
                    DeviceInformationKind.AssociationEndpoint);

            deviceWatcher.Added += DeviceWatcher_Added;
            deviceWatcher.Updated += DeviceWatcher_Updated;
            deviceWatcher.Removed += DeviceWatcher_Removed;
            deviceWatcher.EnumerationCompleted += DeviceWatcher_EnumerationCompleted;
            deviceWatcher.Stopped += DeviceWatcher_Stopped;
            deviceWatcher.Start();
        }

        
        /// <summary>
        /// Stops the watcher and clears the found list, so the next startScanner rebuilds the list
        /// from scratch.
        /// </summary>
        public void stopScanner()
        {
            if (deviceWatcher != null)
            {
                deviceWatcher.Stop();
                deviceWatcher = null;
                foundDevices.Clear();
            }
        }

        private DeviceWatcher deviceWatcher=null;
        /// <summary>
        /// Endpoints seen by the watcher; the list itself is the lock object for every access.
        /// </summary>
        private List<DeviceInformation> foundDevices = new List<DeviceInformation>();


        /// <summary>
        /// Copies under the lock, skipping entries whose Name is an empty string. Each call returns
        /// new wrappers, so services cached by earlier wrappers are not shared.
        /// </summary>
        public BLEDevices[] getFoundDevices()
        {
            lock (foundDevices)
            {
                List<BLEDevices> res = new List<BLEDevices>();
                for (int i = 0; i < foundDevices.Count; i++)
                {
                    if (foundDevices[i].Name != "") res.Add(new BLEDevices(foundDevices[i]));
                }
                return res.ToArray();
            }
        }

        /// <summary>
        /// Uncached counterpart of BLEDevices.getServices: each call reopens the device and
        /// rebuilds the service tree.
        /// </summary>
        public BLEService[] getDeviceServices(string deviceID, string pin = "0")
        {
            GattDeviceService[] sv = getDeviceServices2(deviceID, pin);
            BLEService[] res = new BLEService[sv.Length];
            for (int i = 0; i < sv.Length; i++) res[i] = new BLEService(sv[i]);
            return res;
        }

        private void DeviceWatcher_Stopped(DeviceWatcher sender, Object args)
        {
            Console.WriteLine("Stopped.");
        }

        private void DeviceWatcher_EnumerationCompleted(DeviceWatcher sender, Object args)
        {
            Console.WriteLine("Completed.");
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries still to be checked; every entry
        /// with the ID is removed.
        /// </summary>
        private void DeviceWatcher_Removed(DeviceWatcher sender, DeviceInformationUpdate args)
        {
            lock (foundDevices)
            {
                for (int i = foundDevices.Count - 1; i >= 0; i--)
                {
                    if (foundDevices[i].Id == args.Id)
                    {
                        foundDevices.RemoveAt(i);
                    }
                }
            }
            Console.WriteLine("Removed: " + args.Id);
        }

        /// <summary>
        /// Applies the update to the stored entry in place. Updates for IDs not in the list are
        /// dropped, and only those reach the log line.
        /// </summary>
        private void DeviceWatcher_Updated(DeviceWatcher sender, DeviceInformationUpdate args)
        {
            lock (foundDevices)
            {
                for (int i = foundDevices.Count - 1; i >= 0; i--)
                {
                    if (foundDevices[i].Id == args.Id)
                    {
                        foundDevices[i].Update(args);
                        return;
                    }
                }
            }
            Console.WriteLine("Updated.");
        }

        /// <summary>
        /// Replaces an entry with the same ID instead of adding it twice, so this handler keeps
        /// each ID at most once.
        /// </summary>
        private void DeviceWatcher_Added(DeviceWatcher sender, DeviceInformation deviceInfo)
        {
            lock (foundDevices)
            {
                for (int i = foundDevices.Count - 1; i >= 0; i--)
                {
                    if (foundDevices[i].Id == deviceInfo.Id)
                    {
                        foundDevices[i] = deviceInfo;
                        return;
                    }                        
                }

                foundDevices.Add(deviceInfo);
            }
        }
    }
}
