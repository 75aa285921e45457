/*
 * Appends a timestamped record of an exception, and of each exception in its inner-exception
 * chain, to an error log file in the working folder.
 */
#pragma warning disable 1591

namespace mivanor.agv4.uipages
{
    using System;
    using System.IO;
    using mivanor.agv4.uipages.simpleui.util;

    public class UtilClass
    {
        public static void logError(Exception ex)
        {
            // Locking on the type object keeps concurrent calls in this process from interleaving
            // their entries.
            lock (typeof(UtilClass))
            {
                // Append mode keeps earlier entries in the file.
                using (StreamWriter sw = new StreamWriter(ConfigurationFile.getWorkingFolder()?.ToString() + "\\ErrorLog_LastBeta.txt", true))
                {
                    sw.WriteLine("-----------------------------------------------------------------------------");
                    sw.WriteLine("Date : " + DateTime.Now.ToString());
                    sw.WriteLine();

                    // Writes the outermost exception first, then each inner exception in turn
                    // until none is left.
                    while (ex != null)
                    {
                        sw.WriteLine(ex.GetType().FullName);
                        sw.WriteLine("Message : " + ex.Message);
                        sw.WriteLine("StackTrace : " + ex.StackTrace);
                        ex = ex.InnerException;
                    }
                }
            }
        }
    }
}
