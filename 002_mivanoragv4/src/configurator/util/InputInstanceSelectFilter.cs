/*
 * Three yes-or-no checks an implementer supplies to judge devices and their input instances.
 */
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.util
{
    public interface InputInstanceSelectFilter
    {
        bool isDeviceSupported(DALI103Inputs dev);
        bool isInstanceSupported(DALI103InputInstance inst);
        bool isUsedBySelf(DALI103InputInstance inst);
    }
}
