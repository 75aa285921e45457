namespace mivanor.agv4.uipages.simpleui
{
    /// <summary>
    /// any UI that can be altered on(including config) according to RDIO renew status 
    /// </summary>
    public interface UIChangable
    {
        /// <summary>
        /// partial or whole content changed.
        /// </summary>
        void renewDisplayFace();

        /// <summary>
        /// allow to change face(force stay)?
        /// </summary>
        /// <returns>is allowed?</returns>
        bool isAllowedToChangePage();
    }
}
