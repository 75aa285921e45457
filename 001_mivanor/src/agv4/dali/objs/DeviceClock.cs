using System;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The gateway's real-time clock. On the wire (A0 40 reply from byte 6, A0 41 request from
    /// byte 2): milliseconds (2 bytes), seconds, minutes, hours, day of week, day of month, month,
    /// year (2 bytes), then the time shift rate and compare time (4 bytes each); multi-byte values
    /// are big-endian.
    /// </summary>
    public class DeviceClock
    {
        public int Years;
        public int Months;
        public int DayOfWeek;
        public int DayOfMonth;
        public int Hours;
        public int Minutes;
        public int Seconds;
        public int Miliseconds;
        public int SystemTimeShiftRate;
        public int SystemCompareTime;

        /// <summary>
        /// Reads 18 bytes from offset.
        /// </summary>
        public void copyFromBytes(byte[] buf, int offset)
        {
            Miliseconds = (buf[offset] << 8) | buf[offset + 1];
            Seconds = buf[offset + 2];
            Minutes = buf[offset + 3];
            Hours = buf[offset + 4];
            DayOfWeek = buf[offset + 5];
            DayOfMonth = buf[offset + 6];
            Months = buf[offset + 7];
            Years = (buf[offset + 8] << 8) | buf[offset + 9];
            SystemTimeShiftRate = (buf[offset + 10] << 24) | (buf[offset + 11] << 16) | (buf[offset + 12] << 8) | buf[offset + 13];
            SystemCompareTime = (buf[offset + 14] << 24) | (buf[offset + 15] << 16) | (buf[offset + 16] << 8) | buf[offset + 17];
        }

        /// <summary>
        /// Day of week counts from Sunday = 0, as DateTime does.
        /// </summary>
        public void fromDateTime(DateTime dt)
        {
            Years = dt.Year;
            Months = dt.Month;
            DayOfWeek = (int)dt.DayOfWeek;
            DayOfMonth = dt.Day;
            Hours = dt.Hour;
            Minutes = dt.Minute;
            Seconds = dt.Second;
            Miliseconds = dt.Millisecond;
        }

        /// <summary>
        /// For example "2024-03-05 14:07:09".
        /// </summary>
        public string getClockString()
        {
            return Years.ToString("D4") + "-" + Months.ToString("D2") + "-" + DayOfMonth.ToString("D2") + " "
                + Hours.ToString("D2") + ":" + Minutes.ToString("D2") + ":" + Seconds.ToString("D2");
        }
    }
}
