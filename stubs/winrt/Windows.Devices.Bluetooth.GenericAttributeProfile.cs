// Stand-in for the Windows Runtime Bluetooth API (Windows.Devices.Bluetooth.GenericAttributeProfile
// part), which Mono does not have. The gateway offers one service, the Nordic UART service
// (6e400001-...), with its TX characteristic (6e400002-..., written by the client) and its RX
// characteristic (6e400003-..., notifying). The service opens a link on the stand-in radio
// (StandInRadio.cs) when the client writes TX or switches RX notifications on, and again after the
// link was dropped; what the gateway sends comes back as ValueChanged of RX once notifications are on.
namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices.WindowsRuntime;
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
        internal GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> services)
        {
            Status = status;
            Services = services;
        }

        public GattCommunicationStatus Status { get; }

        public IReadOnlyList<GattDeviceService> Services { get; }
    }

    public sealed class GattDeviceService
    {
        private readonly ulong address;
        private readonly GattCharacteristic tx;
        private readonly GattCharacteristic rx;
        private RadioLink link;

        internal GattDeviceService(ulong address)
        {
            this.address = address;
            Uuid = Guid.Parse("6e400001-b5a3-f393-e0a9-e50e24dcca9e");
            AttributeHandle = 0x000C;
            tx = new GattCharacteristic(this, Guid.Parse("6e400002-b5a3-f393-e0a9-e50e24dcca9e"), 0x000E, "TX");
            rx = new GattCharacteristic(this, Guid.Parse("6e400003-b5a3-f393-e0a9-e50e24dcca9e"), 0x0010, "RX");
        }

        public ushort AttributeHandle { get; private set; }

        public Guid Uuid { get; private set; }

        public IReadOnlyList<GattDeviceService> GetAllIncludedServices()
        {
            return new GattDeviceService[0];
        }

        public IReadOnlyList<GattCharacteristic> GetAllCharacteristics()
        {
            return new[] { tx, rx };
        }

        /// <summary>The open link, opened now if there is none; null when the gateway is out of range.</summary>
        internal RadioLink Link()
        {
            lock (this)
            {
                if (link == null || link.Closed) link = StandInRadio.Connect(address, rx.Notify);
                return link;
            }
        }
    }

    public sealed class GattCharacteristic
    {
        private readonly GattDeviceService service;
        private readonly bool isTx;
        private volatile bool notifying;

        internal GattCharacteristic(GattDeviceService service, Guid uuid, ushort handle, string description)
        {
            this.service = service;
            Uuid = uuid;
            AttributeHandle = handle;
            UserDescription = description;
            isTx = description == "TX";
        }

        public ushort AttributeHandle { get; private set; }

        public Guid Uuid { get; private set; }

        public string UserDescription { get; private set; }

        /// <summary>Raised on the radio's thread for each piece the gateway sends, while notifications are on (RX).</summary>
        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        /// <summary>TX: sends the bytes to the gateway. RX cannot be written (ProtocolError).</summary>
        public IAsyncOperation<GattCommunicationStatus> WriteValueAsync(IBuffer value)
        {
            GattCommunicationStatus st = GattCommunicationStatus.ProtocolError;
            if (isTx)
            {
                RadioLink l = service.Link();
                st = l != null && l.Send(value.ToArray()) ? GattCommunicationStatus.Success : GattCommunicationStatus.Unreachable;
            }
            return TaskAsyncOperation<GattCommunicationStatus>.FromResult(st);
        }

        /// <summary>RX: Notify switches notifications on (and opens the link), None off. TX has no descriptor (ProtocolError).</summary>
        public IAsyncOperation<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            GattCommunicationStatus st = GattCommunicationStatus.ProtocolError;
            if (!isTx)
            {
                notifying = clientCharacteristicConfigurationDescriptorValue != GattClientCharacteristicConfigurationDescriptorValue.None;
                st = !notifying || service.Link() != null ? GattCommunicationStatus.Success : GattCommunicationStatus.Unreachable;
            }
            return TaskAsyncOperation<GattCommunicationStatus>.FromResult(st);
        }

        internal void Notify(byte[] data)
        {
            if (!notifying) return;
            try
            {
                ValueChanged?.Invoke(this, new GattValueChangedEventArgs(data.AsBuffer()));
            }
            catch (Exception)
            {
            }
        }
    }

    public sealed class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer value)
        {
            CharacteristicValue = value;
        }

        public IBuffer CharacteristicValue { get; private set; }
    }
}
