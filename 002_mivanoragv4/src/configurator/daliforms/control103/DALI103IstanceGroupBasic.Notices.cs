/*
 * Keeps the input instance this control shows, refreshes its value display when that instance's
 * attributes change, and announces changes made here through NotifierManager.
 */
using agdalibridge.agdali103;
using agdalibridge.agdali103.instances;
using agdalibridge.agdali103.instances.data;
using mivanor.agv4.comm;
using mivanor.agv4.configurator.adapter.serialcomm;
using mivanor.agv4.configurator.appl;
using mivanor.agv4.configurator.control;
using mivanor.agv4.configurator.dalivisual.di;
using mivanor.agv4.configurator.dalivisual.di.valuerenderer;
using mivanor.agv4.configurator.dalivisual.igb.groups;
using mivanor.agv4.configurator.util;
using mivanor.agv4.comm.@base;
using mivanor.agv4.comm.common;
using mivanor.agv4.comm.common.data;
using mivanor.agv4.dali;
using mivanor.agv4.dali.cstr;
using mivanor.agv4.dali.objs;
using mivanor.serial.driver;
using System.Windows.Forms;
using System.Management;

namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103IstanceGroupBasic : UserControl, LanguagChangable
    {
        /// <summary>
        /// Instance currently shown; it must be non-null before informAboutInstanceChange runs,
        /// which reads its InstanceSequence.
        /// </summary>
        DALI103InputInstance actInstance;

        void instanceAttributesChanged_eventhandling()
        {
            updateInstInputValueDisplay();
        }

        void informAboutInstanceChange()
        {
            // Passes this control as sender, both input-instance event codes and the instance's
            // sequence, so listeners can tell which instance changed.
            NotifierManager.notifyAttributeChanges(this, actInstance, NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED,
                NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED, actInstance.InstanceSequence);
        }

        public delegate void SimpleHandler();
    }
}
