/*
 * Adds a shared file dialog filter string to this partial options control.
 */
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    public partial class AGV3GatewayOptions : UserControl, mivanor.agv4.configurator.util.LanguagChangable
    {
        /// <summary>
        /// Description and pattern pairs are separated by bars, listing text files first and then
        /// all files.
        /// </summary>
        private static string FileOptions = "Text File (*.txt)|*.txt|All Files (*.*)|*.*";
    }
}
