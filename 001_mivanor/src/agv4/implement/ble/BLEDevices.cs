/*
 * Represents one device found by enumeration, built from its DeviceInformation. The constructor
 * copies the property bag into Properties and parses the Bluetooth address property as hex into
 * DeviceMacAddress. All GATT access then goes through WinBLEScanner by that address.
 * rescanServices builds a tree of BLEService objects and caches it in BLEServiceList; getServices
 * returns that cache when present, and searchCharacter walks it by UUID.
 */
namespace mivanor.agv4.implement.ble
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices.WindowsRuntime;
    using Windows.Devices.Bluetooth.GenericAttributeProfile;
    using Windows.Devices.Enumeration;
    using Windows.Storage.Streams;

    public class BLEDevices
    {


        /// <summary>
        /// These strings are property keys for the Properties dictionary; only DeviceAddress is
        /// read in this class.
        /// </summary>
        public static readonly string DisplayName = "System.ItemNameDisplay";
        public static readonly string SignalStrength = "System.Devices.Aep.SignalStrength";
        public static readonly string BLECanPair = "System.Devices.Aep.CanPair";
        public static readonly string BLEIsPaired = "System.Devices.Aep.IsPaired";
        public static readonly string AppConnected = "System.Devices.Aep.IsConnected";
        public static readonly string BLEConnectable = "System.Devices.Aep.Bluetooth.Le.IsConnectable";
        public static readonly string DeviceAddress = "System.DeviceInterface.Bluetooth.DeviceAddress";

        

        public Dictionary<string, object> Properties = new Dictionary<string, object>();


        internal DeviceInformation devinfo;
        public UInt64 DeviceMacAddress;
        public string DeviceName;
        public string[] MainServiceList;
        public string[] Keys;
        public object[] Values;

        /// <summary>
        /// Null means discovery has not run yet; an empty array means a run that failed or found
        /// nothing, and getServices will not retry it.
        /// </summary>
        protected BLEService[] BLEServiceList = null;


        internal BLEDevices(DeviceInformation i)
        {
            this.devinfo = i;
            this.DeviceName = i.Name;
            var props = i.Properties;
            if (props != null)
            {
                Keys = props.Keys.ToArray<string>();
                Values = props.Values.ToArray<object>();
                for (int j = 0; j < Keys.Length; j++)
                {
                    Properties.Add(Keys[j], props[Keys[j]]);
                }
            }

            UInt64 addr;
            // If the address property is absent, null or not plain hex digits, DeviceMacAddress
            // keeps its default of 0; a value such as "A4C138" would give 0xA4C138.
            if (Properties.ContainsKey(DeviceAddress) && Properties[DeviceAddress] != null && UInt64.TryParse(Properties[DeviceAddress].ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out addr))
            {
                DeviceMacAddress = addr;
            }
        }
        public override string ToString()
        {
            return this.DeviceName;
        }

        public bool hasCheckedServices()
        {
            return (this.BLEServiceList != null);
        }
        /// <summary>
        /// Fetches the GATT services by address, wraps each one and loads its included services and
        /// characteristics straight away, then caches the result. Any exception caches and returns
        /// an empty array instead. The pin string is passed unchanged to WinBLEScanner.
        /// </summary>
        public BLEService[] rescanServices(String pin = "0")
        {
            // Starts as true so that if the pairing check itself throws, the finally block does
            // not unpair the device.
            bool isPairedBefore = true;

            try
            {
                isPairedBefore = WinBLEScanner.isBLEDevicePaired(this.DeviceMacAddress, pin);


                GattDeviceService[] wrS;
                wrS = WinBLEScanner.getDeviceServices2(this.DeviceMacAddress, pin);

                // Some attempts return no services, so one retry follows after 1.5 seconds. If the
                // retry returns null, wrS.Length throws, and the catch caches an empty list.
                if (wrS == null || wrS.Length == 0)
                {
                    System.Threading.Thread.Sleep(1500);
                    wrS = WinBLEScanner.getDeviceServices2(this.DeviceMacAddress, pin);
                }
                BLEService[] BLEservice;
                BLEservice = new BLEService[wrS.Length];
                for (int i = 0; i < wrS.Length; i++)
                {
                    BLEservice[i] = new BLEService(wrS[i]);
                    BLEservice[i].getFullServiceList();
                }
                this.BLEServiceList = BLEservice;

                return BLEServiceList;
            }
            catch (Exception ex)
            {
                this.BLEServiceList = new BLEService[0];
                return BLEServiceList;
            }
            finally
            {
                // Undoes any pairing that the discovery calls created, so a device that was
                // unpaired before ends up unpaired again.
                if (isPairedBefore == false) WinBLEScanner.unlinkPairs(this.DeviceMacAddress);
            }
        }

        /// <summary>
        /// Runs discovery only on the first call; later calls return the cached array whatever pin
        /// is passed.
        /// </summary>
        public BLEService[] getServices(String pin = "0")
        {
            if (this.BLEServiceList != null) return this.BLEServiceList;
            this.BLEServiceList = rescanServices(pin);

            return BLEServiceList;
        }
        /// <summary>
        /// Returns the first characteristic whose UUID string equals the argument. It searches each
        /// top-level service's characteristics, then those of its directly included services, one
        /// level deep. Discovery uses the default pin. The comparison is exact, so the argument
        /// must be in Guid.ToString form: lowercase and hyphenated.
        /// </summary>
        public BLECharacter searchCharacter(String uuid)
        {
            BLEService[] services;
            services = getServices();
            if (services == null) return null;
            for (int i = 0; i < services.Length; i++)
            {
                BLECharacter[] ch = services[i].getCharacters();
                for (int j = 0; j < ch.Length; j++)
                {
                    if (ch[j].UUID == uuid) return ch[j];
                }
                BLEService[] sub = services[i].getSubervices();
                for (int k = 0; k < sub.Length; k++)
                {
                    ch = sub[k].getCharacters();
                    for (int j = 0; j < ch.Length; j++)
                    {
                        if (ch[j].UUID == uuid) return ch[j];
                    }
                }
            }
            return null;
        }


    }
}
