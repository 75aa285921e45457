/*
 * Declares one upload call taking a DALI103Inputs device, an instance number, a flag and a
 * ProcessingMessage.
 */
using mivanor.agv4.dali.objs;
using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.daliforms.control103.AGAdvInst
{
    public interface ControlInstanceFullUploader
    {

        void doUploadInstanceAdvance(DALI103Inputs dev, int inst, bool alsoDALI2, ProcessingMessage pm);

    }
}
