/*
 * Wrappers in DALI103InstanceBasic that refresh the instance input value display and send an
 * attribute-change notice for the current instance.
 */
using System.Windows.Forms;

using mivanor.agv4.configurator.daliforms.control103.subform;

using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali;

namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103InstanceBasic : UserControl, LanguagChangable
    {
        /// <summary>
        /// Parameterless void delegate; the two wrappers below match its signature.
        /// </summary>
        public delegate void SimpleHandler();

        private void doUpdateInstInputValueDisplay(){
            updateInstInputValueDisplay();
        }
        private void doNotifyInstanceAttributesChanged(){
            // actInstance must be non-null here, since its sequence number is sent along with the
            // two event codes.
            NotifierManager.notifyAttributeChanges(this,actInstance,NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED,NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED, actInstance.InstanceSequence);
        }

    } //end class DALI103InstanceBasic
} // end namespace
