using System;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// A gateway's reply to a DALI command: byte 6 the status (0 = processed), byte 7 one bit per
    /// backward frame that was heard but not readable, bytes 8-9 one bit per backward frame that
    /// came back valid, from byte 10 on the backward frames.
    /// </summary>
    public class AccessReply
    {
        public static readonly int ReplyError_BadData = 0x0101;

        public byte[] buffer;

        public AccessReply(byte[] raw)
        {
            buffer = raw;
        }

        public int RepliedStatusCode()
        {
            if (buffer == null || buffer.Length < 8)
                return -1;
            return buffer[6] | (buffer[7] << 8);
        }

        public bool isSuccessfullyProcessed()
        {
            return buffer != null && buffer.Length >= 8 && buffer[6] == 0;
        }

        public bool isStatusCodePassed()
        {
            return isSuccessfullyProcessed();
        }

        public bool isReplyValid(int index)
        {
            return isSuccessfullyProcessed() && buffer.Length > 10 + index
                && (((buffer[8] | (buffer[9] << 8)) >> index) & 1) != 0;
        }

        /// <summary>
        /// A backward frame that was heard but not readable, as when several devices answer at once.
        /// </summary>
        public bool isReplyCorrupted(int index)
        {
            return isSuccessfullyProcessed() && ((buffer[7] >> index) & 1) != 0;
        }

        public byte GetReplyData(int index)
        {
            return buffer[10 + index];
        }
    }

    /// <summary>
    /// A gateway's reply to a memory bank read: status as in AccessReply, bytes 8-9 the number of
    /// bytes read, bytes 10-11 how many of them were read one after the other without a gap, then
    /// the bytes and a mask with one bit per byte (bit i%8 of mask byte i/8) set when that byte
    /// was answered.
    /// </summary>
    public class AccessReplyMemory : AccessReply
    {
        public byte[] MemoryData = new byte[0];
        public byte[] MemoryMask = new byte[0];

        public AccessReplyMemory(byte[] raw) : base(raw)
        {
            if (!isSuccessfullyProcessed() || raw.Length < 12)
                return;
            int cnt = Math.Min(getMemoryReadCount(), raw.Length - 12);
            MemoryData = new byte[cnt];
            Array.Copy(raw, 12, MemoryData, 0, cnt);
            MemoryMask = new byte[Math.Min((cnt + 7) / 8, Math.Max(0, raw.Length - 12 - cnt))];
            Array.Copy(raw, 12 + cnt, MemoryMask, 0, MemoryMask.Length);
        }

        public int getMemoryReadCount()
        {
            return buffer[8] | (buffer[9] << 8);
        }

        public int getMemoryContinousReadCount()
        {
            return buffer[10] | (buffer[11] << 8);
        }

        public byte getMemoryReadContent(int index)
        {
            return MemoryData[index];
        }
    }
}
