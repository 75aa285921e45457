using System.Globalization;

namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// One server of the smart grid, identified by its grid ID. serializeData gives the ID as a
    /// decimal number, never an empty text, and deserializeData reads it back.
    /// </summary>
    public class AGV3SmartGridServerConfig
    {
        public uint GRIDID = 0;

        public string serializeData()
        {
            return this.GRIDID.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the text written by serializeData. Text that is not a number sets GRIDID to 0 and
        /// returns false.
        /// </summary>
        public bool deserializeData(string text)
        {
            if (text == null || !uint.TryParse(text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out this.GRIDID))
            {
                this.GRIDID = 0;
                return false;
            }
            return true;
        }
    }
}
