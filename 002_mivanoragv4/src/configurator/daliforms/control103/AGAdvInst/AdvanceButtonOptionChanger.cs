/*
 * Callback contract that hands an implementer a gateway, an input instance and a feedback type.
 */
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.control103.AGAdvInst
{
    public interface AdvanceButtonOptionChanger
    {
        void changeEngagedDevice(mivanor.agv4.dali.MivanorGateway cnf, DALI103InputInstance acdev, AdvanceButtonOptions.FeedbackTypes FDTYPE);
    }
}
