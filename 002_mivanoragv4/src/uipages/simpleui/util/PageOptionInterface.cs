/*
 * Internal contract for pages that take a configuration and UI configuration, with focus and leave
 * hooks.
 */
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.configurator.daliforms;

namespace mivanor.agv4.uipages.simpleui.util
{
    interface PageOptionInterface
    {
        /// <summary>
        /// recallScene is true when the caller leaves it out.
        /// </summary>
        void setConfigurationFile(MivanorConfiguration cfn, UIConfiguration uif, bool recallScene = true );

        void doOnFocus();
        void doOnLeave();

    }
}
