using System;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Bulk reads and uploads of whole devices and channels, one per gateway.
    /// </summary>
    public class DALIQuickAccess
    {
        /// <summary>
        /// Set to stop a running bulk job; passed by reference to the loaders.
        /// </summary>
        public bool CancelReading = false;
    }
}
