// Stand-in for the Windows Runtime Bluetooth API (Windows.Devices.Bluetooth.GenericAttributeProfile
// part), which Mono does not have. No service or characteristic is ever handed out (there is no
// device); service queries and writes report Unreachable and ValueChanged is never raised.
namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    using System;
    using System.Collections.Generic;
    using Windows.Foundation;
    using Windows.Storage.Streams;

    public enum GattCommunicationStatus
    {
        Success = 0,
        Unreachable = 1,
        ProtocolError = 2,
        AccessDenied = 3,
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None = 0,
        Notify = 1,
        Indicate = 2,
    }

    public sealed class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(GattCommunicationStatus status)
        {
            Status = status;
        }

        public GattCommunicationStatus Status { get; }

        public IReadOnlyList<GattDeviceService> Services { get; } = new GattDeviceService[0];
    }

    public sealed class GattDeviceService
    {
        private GattDeviceService()
        {
        }

        public ushort AttributeHandle { get; private set; }

        public Guid Uuid { get; private set; }

        public IReadOnlyList<GattDeviceService> GetAllIncludedServices()
        {
            return new GattDeviceService[0];
        }

        public IReadOnlyList<GattCharacteristic> GetAllCharacteristics()
        {
            return new GattCharacteristic[0];
        }
    }

    public sealed class GattCharacteristic
    {
        private GattCharacteristic()
        {
        }

        public ushort AttributeHandle { get; private set; }

        public Guid Uuid { get; private set; }

        public string UserDescription { get; private set; } = "";

        /// <summary>Never raised by the stand-in.</summary>
        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        /// <summary>Nothing is sent; reports Unreachable.</summary>
        public IAsyncOperation<GattCommunicationStatus> WriteValueAsync(IBuffer value)
        {
            return TaskAsyncOperation<GattCommunicationStatus>.FromResult(GattCommunicationStatus.Unreachable);
        }

        /// <summary>Nothing is sent; reports Unreachable.</summary>
        public IAsyncOperation<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            return TaskAsyncOperation<GattCommunicationStatus>.FromResult(GattCommunicationStatus.Unreachable);
        }
    }

    public sealed class GattValueChangedEventArgs
    {
        private GattValueChangedEventArgs()
        {
        }

        public IBuffer CharacteristicValue { get; private set; }
    }
}
