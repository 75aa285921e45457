using HWND = System.IntPtr;
using System;
using mivanor.agv4.dali.api;

namespace mivanor.agv4.dali.adv
{
    /// <summary>
    /// Class VersionInformation, provide version numbers information.
    /// </summary>
    public class VersionInformation
    {
        /// <summary>
        /// Engine version number, which is a year following with 2 digits month and 2 digits date.
        /// </summary>
        public const string Version = "2026.6.1";
        /// <summary>
        /// Company Name, fixed value "Mivanor Technologies (MACAO) Ltd." 
        /// </summary>
        public const string CompanyName = "Mivanor Technologies (MACAO) Ltd.";
        /// <summary>
        /// Product Name, fixed value "AGDALIEngine"
        /// </summary>
        public const string ProductName = "AGDALIEngine";
        /// <summary>
        /// Culture symbol, only support "en-us" so far
        /// </summary>
        public const string Culture = "en-us";
        /// <summary>
        /// Additional information about the version
        /// </summary>
        public const string Build = "ASSEMBLY";
    }
}
