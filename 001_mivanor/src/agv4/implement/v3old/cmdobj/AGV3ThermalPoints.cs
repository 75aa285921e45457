using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// The temperature points of the DALI channels' thermal protection, exchanged as a
    /// comma-separated list of whole numbers ("" when there are none).
    /// </summary>
    public class AGV3ThermalPoints
    {
        private readonly List<int> points = new List<int>();

        /// <summary>
        /// The points as "p0,p1,...".
        /// </summary>
        public string copyToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.points.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                sb.Append(this.points[i].ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the points with those in the text written by copyToString. Items that are not
        /// whole numbers are skipped; returns false when any was skipped.
        /// </summary>
        public bool copyFromString(string text)
        {
            this.points.Clear();
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            bool allRead = true;
            foreach (string item in text.Split(','))
            {
                int v;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                {
                    this.points.Add(v);
                }
                else
                {
                    allRead = false;
                }
            }
            return allRead;
        }
    }
}
