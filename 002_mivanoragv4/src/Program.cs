using System;
using System.Windows.Forms;
using mivanor.agv4.configurator;

namespace mivanor.agv4
{
    static class Program
    {
        /// <summary>
        /// No argument opens the configurator's main window. "UI" is the argument that the simple
        /// UI registers for its autorun; until the simple UI is built it opens the main window too.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ConfiguratorMainForm());
        }
    }
}
