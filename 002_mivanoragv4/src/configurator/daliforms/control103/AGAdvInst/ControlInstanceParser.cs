using System.Windows.Forms;

using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.control103.AGAdvInst
{
    /// <summary>
    /// Hands out the vendor advanced page of an input instance, for the "Upload + Advance" jobs.
    /// The program holds no vendor instance page, so no instance has one: the caller then does
    /// the basic upload only.
    /// </summary>
    public static class ControlInstanceParser
    {
        public static UserControl getInstanceAdvAppController(MivanorGateway gw, DALI103InputInstance inst, bool update = true)
        {
            return null;
        }
    }
}
