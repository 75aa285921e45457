using System;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.uipages.simpleui;

namespace mivanor.agv4
{
    static class Program
    {
        /// <summary>
        /// No argument opens the configurator's main window. "UI" (the argument that the simple UI
        /// registers for its autorun) opens the simple UI.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0 && args[0] == "UI")
                Application.Run(new SimpleUIMainProgram());
            else
                Application.Run(new ConfiguratorMainForm());
        }
    }
}
