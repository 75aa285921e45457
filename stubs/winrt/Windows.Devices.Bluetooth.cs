// Stand-in for the Windows Runtime Bluetooth API (Windows.Devices.Bluetooth part), which Mono does
// not have. It behaves like a machine without a Bluetooth adapter: FromBluetoothAddressAsync
// completes at once with null, so no BluetoothLEDevice is ever handed out.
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
        private BluetoothLEDevice()
        {
        }

        /// <summary>No adapter: completes with null.</summary>
        public static IAsyncOperation<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress)
        {
            return TaskAsyncOperation<BluetoothLEDevice>.FromResult(null);
        }

        public DeviceInformation DeviceInformation { get; private set; }

        public DeviceAccessInformation DeviceAccessInformation { get; } = new DeviceAccessInformation();

        public IReadOnlyList<GattDeviceService> GattServices { get; } = new GattDeviceService[0];

        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesAsync()
        {
            return GetGattServicesAsync(BluetoothCacheMode.Uncached);
        }

        /// <summary>Reports Unreachable with no services.</summary>
        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesAsync(BluetoothCacheMode cacheMode)
        {
            return TaskAsyncOperation<GattDeviceServicesResult>.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Unreachable));
        }

        public void Dispose()
        {
        }
    }
}
