// Stand-in for the Windows Runtime Bluetooth API (Windows.Devices.Enumeration part), which Mono
// does not have. A DeviceWatcher listens once on the stand-in radio (StandInRadio.cs) when started:
// the gateway in range is reported by Added (its name, address and a signal strength of -50 dBm),
// then EnumerationCompleted; Stopped follows Stop. Pairing and unpairing act on the radio's
// pairing state: PairAsync raises PairingRequested and pairs when the handler accepts.
namespace Windows.Devices.Enumeration
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Windows.Devices.Bluetooth;
    using Windows.Foundation;

    public enum DeviceInformationKind
    {
        Unknown = 0,
        AssociationEndpoint = 5,
    }

    public sealed class DeviceInformation
    {
        internal DeviceInformation(string name, ulong address)
        {
            string hex = address.ToString("x12");
            Id = "BluetoothLE#BluetoothLE" + hex;
            Name = name;
            Properties = new Dictionary<string, object>
            {
                { "System.Devices.Aep.SignalStrength", -50 },
                { "System.Devices.Aep.IsConnected", false },
                { "System.DeviceInterface.Bluetooth.DeviceAddress", hex },
                { "System.Devices.Aep.Bluetooth.Le.IsConnectable", true },
            };
            Pairing = new DeviceInformationPairing(address);
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public IReadOnlyDictionary<string, object> Properties { get; private set; }

        public DeviceInformationPairing Pairing { get; private set; }

        /// <summary>A watcher on the stand-in radio; the filter and kind are not looked at.</summary>
        public static DeviceWatcher CreateWatcher(string aqsFilter, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            return new DeviceWatcher();
        }
    }

    /// <summary>Never raised by the stand-in; no members are used.</summary>
    public sealed class DeviceInformationUpdate
    {
        private DeviceInformationUpdate()
        {
        }
    }

    /// <summary>
    /// Start() listens on the radio and raises Added for the gateway in range, then
    /// EnumerationCompleted; Stop() raises Stopped; each on a pool thread and in that order. Updated
    /// and Removed are never raised. Start while running and Stop while not running do nothing.
    /// </summary>
    public sealed class DeviceWatcher
    {
        private readonly object gate = new object();
        private Task pending = Task.FromResult(0);
        private bool running;

        internal DeviceWatcher()
        {
        }

        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Updated;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Removed;
        public event TypedEventHandler<DeviceWatcher, object> EnumerationCompleted;
        public event TypedEventHandler<DeviceWatcher, object> Stopped;

        public void Start()
        {
            lock (gate)
            {
                if (running) return;
                running = true;
                pending = pending.ContinueWith(_ =>
                {
                    StandInRadio.Advertisement ad = StandInRadio.Listen();
                    if (ad != null) Added?.Invoke(this, new DeviceInformation(ad.Name, ad.Address));
                    EnumerationCompleted?.Invoke(this, null);
                }, TaskScheduler.Default);
            }
        }

        public void Stop()
        {
            lock (gate)
            {
                if (!running) return;
                running = false;
                pending = pending.ContinueWith(_ => Stopped?.Invoke(this, null), TaskScheduler.Default);
            }
        }
    }

    public enum DevicePairingResultStatus
    {
        Paired = 0,
        AlreadyPaired = 3,
        OperationAlreadyInProgress = 7,
        Failed = 19,
    }

    public enum DeviceUnpairingResultStatus
    {
        Unpaired = 0,
        AlreadyUnpaired = 1,
        Failed = 4,
    }

    [Flags]
    public enum DevicePairingKinds
    {
        None = 0,
        ConfirmOnly = 1,
    }

    public enum DevicePairingProtectionLevel
    {
        Default = 0,
        None = 1,
        Encryption = 2,
    }

    public enum DeviceAccessStatus
    {
        Unspecified = 0,
        Allowed = 1,
    }

    public sealed class DevicePairingResult
    {
        internal DevicePairingResult(DevicePairingResultStatus status)
        {
            Status = status;
        }

        public DevicePairingResultStatus Status { get; }
    }

    public sealed class DeviceUnpairingResult
    {
        internal DeviceUnpairingResult(DeviceUnpairingResultStatus status)
        {
            Status = status;
        }

        public DeviceUnpairingResultStatus Status { get; }
    }

    /// <summary>The radio's pairing state of one device.</summary>
    public sealed class DeviceInformationPairing
    {
        private readonly ulong address;

        internal DeviceInformationPairing(ulong address)
        {
            this.address = address;
            Custom = new DeviceInformationCustomPairing(address);
        }

        public bool IsPaired
        {
            get { return StandInRadio.IsPaired(address); }
        }

        public DeviceInformationCustomPairing Custom { get; private set; }

        /// <summary>Unpairs (and so disconnects) the device.</summary>
        public IAsyncOperation<DeviceUnpairingResult> UnpairAsync()
        {
            StandInRadio.Unpair(address);
            return TaskAsyncOperation<DeviceUnpairingResult>.FromResult(new DeviceUnpairingResult(DeviceUnpairingResultStatus.Unpaired));
        }
    }

    /// <summary>
    /// Pairing with a confirmation: PairingRequested is raised, and the device is paired when the
    /// handler accepts; AlreadyPaired when it was paired before.
    /// </summary>
    public sealed class DeviceInformationCustomPairing
    {
        private readonly ulong address;

        internal DeviceInformationCustomPairing(ulong address)
        {
            this.address = address;
        }

        public event TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> PairingRequested;

        public IAsyncOperation<DevicePairingResult> PairAsync(DevicePairingKinds pairingKindsSupported, DevicePairingProtectionLevel minProtectionLevel)
        {
            DevicePairingResultStatus st;
            if (StandInRadio.IsPaired(address))
            {
                st = DevicePairingResultStatus.AlreadyPaired;
            }
            else
            {
                DevicePairingRequestedEventArgs args = new DevicePairingRequestedEventArgs();
                PairingRequested?.Invoke(this, args);
                st = args.Accepted && StandInRadio.Pair(address) ? DevicePairingResultStatus.Paired : DevicePairingResultStatus.Failed;
            }
            return TaskAsyncOperation<DevicePairingResult>.FromResult(new DevicePairingResult(st));
        }
    }

    public sealed class DevicePairingRequestedEventArgs
    {
        internal DevicePairingRequestedEventArgs()
        {
        }

        internal bool Accepted;

        public void Accept(string pin)
        {
            Accepted = true;
        }
    }

    /// <summary>Access is Allowed while the device is paired.</summary>
    public sealed class DeviceAccessInformation
    {
        private readonly ulong address;

        internal DeviceAccessInformation(ulong address)
        {
            this.address = address;
        }

        public DeviceAccessStatus CurrentStatus
        {
            get { return StandInRadio.IsPaired(address) ? DeviceAccessStatus.Allowed : DeviceAccessStatus.Unspecified; }
        }
    }
}
