// Stand-in for the Windows Runtime Bluetooth API (Windows.Devices.Enumeration part), which Mono
// does not have. There is no radio behind it: a DeviceWatcher starts, raises EnumerationCompleted,
// and raises Stopped when stopped, but never reports a device (Added is never raised), so no
// DeviceInformation ever reaches the caller. Pairing calls on a DeviceInformation report Failed.
namespace Windows.Devices.Enumeration
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Windows.Foundation;

    public enum DeviceInformationKind
    {
        Unknown = 0,
        AssociationEndpoint = 5,
    }

    public sealed class DeviceInformation
    {
        private DeviceInformation()
        {
        }

        public string Id { get; private set; } = "";

        public string Name { get; private set; } = "";

        public IReadOnlyDictionary<string, object> Properties { get; private set; } = new Dictionary<string, object>();

        public DeviceInformationPairing Pairing { get; private set; } = new DeviceInformationPairing();

        /// <summary>The watcher finds nothing: it never raises Added.</summary>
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
    /// Start() raises EnumerationCompleted and Stop() raises Stopped, each on a pool thread and in
    /// that order. Added, Updated and Removed are never raised. Start while running and Stop while
    /// not running do nothing.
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
                pending = pending.ContinueWith(_ => EnumerationCompleted?.Invoke(this, null), TaskScheduler.Default);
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

    /// <summary>Nothing is ever paired; unpairing reports Failed.</summary>
    public sealed class DeviceInformationPairing
    {
        internal DeviceInformationPairing()
        {
        }

        public bool IsPaired
        {
            get { return false; }
        }

        public DeviceInformationCustomPairing Custom { get; } = new DeviceInformationCustomPairing();

        public IAsyncOperation<DeviceUnpairingResult> UnpairAsync()
        {
            return TaskAsyncOperation<DeviceUnpairingResult>.FromResult(new DeviceUnpairingResult(DeviceUnpairingResultStatus.Failed));
        }
    }

    /// <summary>Pairing reports Failed; PairingRequested is never raised.</summary>
    public sealed class DeviceInformationCustomPairing
    {
        internal DeviceInformationCustomPairing()
        {
        }

        public event TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> PairingRequested;

        public IAsyncOperation<DevicePairingResult> PairAsync(DevicePairingKinds pairingKindsSupported, DevicePairingProtectionLevel minProtectionLevel)
        {
            return TaskAsyncOperation<DevicePairingResult>.FromResult(new DevicePairingResult(DevicePairingResultStatus.Failed));
        }
    }

    /// <summary>Never raised by the stand-in.</summary>
    public sealed class DevicePairingRequestedEventArgs
    {
        private DevicePairingRequestedEventArgs()
        {
        }

        public void Accept(string pin)
        {
        }
    }

    /// <summary>Access is never granted: CurrentStatus stays Unspecified.</summary>
    public sealed class DeviceAccessInformation
    {
        internal DeviceAccessInformation()
        {
        }

        public DeviceAccessStatus CurrentStatus
        {
            get { return DeviceAccessStatus.Unspecified; }
        }
    }
}
