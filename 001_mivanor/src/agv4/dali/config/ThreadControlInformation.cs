/*
 * Keeps four thread limits of the device. They are decoded from a binary buffer through
 * SerializeDecoder and converted to and from a dot-separated string, which
 * ControlDeviceInformation stores under its Threads entry.
 */
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.config
{
    public class ThreadControlInformation
    {
		public int MaxThread;
		public int MaxActiveThread;
		public int LocalAttributeSize;
		public int Performance;

		/// <summary>
		/// Reads three 16-bit values at offset, offset + 2 and offset + 4, then a 32-bit value at
		/// offset + 6, so the buffer needs offset + 10 bytes.
		/// </summary>
		public bool copyFrom(byte[] buf, int offset)
		{
			this.MaxThread = SerializeDecoder.getShortFromBytesBLE(buf, offset);
			this.MaxActiveThread = SerializeDecoder.getShortFromBytesBLE(buf, offset + 2);
			this.LocalAttributeSize = SerializeDecoder.getShortFromBytesBLE(buf, offset + 4);
			this.Performance = (int)SerializeDecoder.getIntFromBytesBLE(buf, offset + 6);
			return true;
		}

        public string serializeSave()
        {
			return this.MaxThread.ToString() + "."+ this.MaxActiveThread.ToString() + "." + this.LocalAttributeSize.ToString()+ "." + this.Performance.ToString();
		}
		public void deserializeSave(string sbb)
		{
			string[] ss = sbb.Split('.');
			if (ss.Length < 4) return;
			int.TryParse(ss[0], out  this.MaxThread);
			int.TryParse(ss[1], out this.MaxActiveThread);
			int.TryParse(ss[2], out this.LocalAttributeSize);
			int.TryParse(ss[3], out this.Performance);
		}
	}
}
