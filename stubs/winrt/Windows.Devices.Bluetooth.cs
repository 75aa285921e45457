// Stand-in for the Windows Runtime Bluetooth API (Windows.Devices.Bluetooth part), which Mono does
// not have. FromBluetoothAddressAsync listens on the stand-in radio (StandInRadio.cs): it hands out
// a BluetoothLEDevice when the gateway in range advertises that address, and null otherwise. The
// device's GATT services are the Nordic UART service of the gateway (GenericAttributeProfile part).
namespace Windows.Devices.Bluetooth
{
    using System;
    using System.Collections.Generic;
    using Windows.Devices.Bluetooth.GenericAttributeProfile;
    using Windows.Devices.Enumeration;
    using Windows.Foundation;

    public enum BluetoothCacheMode
    {
        Cached = 0,
        Uncached = 1,
    }

    public sealed class BluetoothLEDevice : IDisposable
    {
        private readonly ulong address;
        private GattDeviceService[] services;

        private BluetoothLEDevice(StandInRadio.Advertisement ad)
        {
            address = ad.Address;
            DeviceInformation = new DeviceInformation(ad.Name, ad.Address);
            DeviceAccessInformation = new DeviceAccessInformation(ad.Address);
        }

        /// <summary>Completes with the device when the gateway in range has this address, else with null.</summary>
        public static IAsyncOperation<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress)
        {
            StandInRadio.Advertisement ad = StandInRadio.Listen();
            return TaskAsyncOperation<BluetoothLEDevice>.FromResult(ad != null && ad.Address == bluetoothAddress ? new BluetoothLEDevice(ad) : null);
        }

        public DeviceInformation DeviceInformation { get; private set; }

        public DeviceAccessInformation DeviceAccessInformation { get; private set; }

        /// <summary>The device's services as the lookup found them (the same objects GetGattServicesAsync gives).</summary>
        public IReadOnlyList<GattDeviceService> GattServices
        {
            get { return services ?? (services = new[] { new GattDeviceService(address) }); }
        }

        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesAsync()
        {
            return GetGattServicesAsync(BluetoothCacheMode.Uncached);
        }

        /// <summary>The gateway's services while it is in range; Unreachable with none when it is gone.</summary>
        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesAsync(BluetoothCacheMode cacheMode)
        {
            StandInRadio.Advertisement ad = StandInRadio.Listen();
            if (ad == null || ad.Address != address)
            {
                return TaskAsyncOperation<GattDeviceServicesResult>.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Unreachable, new GattDeviceService[0]));
            }
            return TaskAsyncOperation<GattDeviceServicesResult>.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Success, GattServices));
        }

        public void Dispose()
        {
        }
    }
}
