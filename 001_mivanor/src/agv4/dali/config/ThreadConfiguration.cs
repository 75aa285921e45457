/*
 * Describes one script thread: where its code sits and how large it is, its extra RAM area, its
 * version and start flags, its code bytes and its RAM variable values. copyFrom(byte[], int)
 * decodes a packed block from a buffer, and copyTo appends a packed block to a list. saveToStream
 * and loadFromTokenStream pair up through SerializeSaver and SerialTokens, carrying the code bytes
 * as one hex string. copyFrom(ThreadConfiguration) duplicates another instance's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using mivanor.agv4.util;
using System.Globalization;
using System.IO;

namespace mivanor.agv4.dali.config
{
    public class ThreadConfiguration
    {
        public int ThreadID;
        /// <summary>
        /// These owner references are shared with any instance copied by
        /// copyFrom(ThreadConfiguration), not duplicated.
        /// </summary>
        public MivanorGateway OwnerGateway;

        public DALIChannelControl OwnerChannel;

        /// <summary>
        /// The field is readonly, so the list instance itself is never replaced; only its contents
        /// change.
        /// </summary>
        public readonly List<UInt32> RAMVariables = new List<UInt32>();
        public List<Byte> codes = new List<byte>();

        public int CodeStartAddress;
        public int CodeSize;
        public int CodeVersion;

        public int ExtendRAMAddress;
        public int ExtendRAMCount;

        public bool AutoStart;
        public bool ResetLocalVars;
        public bool LocalCode;

        /// <summary>
        /// Scalars are overwritten, but both lists are extended with AddRange. Any entries already
        /// in this instance therefore stay in front of the copied ones. The method always returns
        /// true.
        /// </summary>
        public bool copyFrom(ThreadConfiguration other)
        {
            this.ThreadID = other.ThreadID;
            this.OwnerGateway = other.OwnerGateway;
            this.OwnerChannel = other.OwnerChannel;
            this.CodeStartAddress = other.CodeStartAddress;
            this.CodeSize = other.CodeSize;
            this.CodeVersion = other.CodeVersion;
            this.ExtendRAMAddress = other.ExtendRAMAddress;
            this.ExtendRAMCount = other.ExtendRAMCount;
            this.AutoStart = other.AutoStart;
            this.ResetLocalVars = other.ResetLocalVars;
            this.LocalCode = other.LocalCode;
            this.RAMVariables.AddRange(other.RAMVariables);
            this.codes.AddRange(other.codes);
            return true;
        }
        /// <summary>
        /// Reads a block starting at offset. The flags byte uses bit 0 for AutoStart, bit 1 for
        /// ResetLocalVars and bit 2 for LocalCode. Multi-byte values are least significant byte
        /// first: a 4-byte start address at 1–4, size at 5–8, RAM address at 9–12, a 2-byte RAM
        /// count at 13–14 and a 3-byte version at 17–19. The buffer needs at least offset + 20
        /// bytes. Code bytes and RAM variables are not touched.
        /// </summary>
        public bool copyFrom(Byte[] buf, int offset)
        {
            this.AutoStart = (buf[offset] & 0x01) == 0x01;
            this.ResetLocalVars = (buf[offset] & 0x02) == 0x02;
            this.LocalCode = (buf[offset] & 0x04) == 0x04;

            // Each step ORs in the next lower byte and shifts left by 8. For example, bytes 00 10
            // 00 00 at offsets 1–4 produce 0x00001000, which is 4096.
            this.CodeStartAddress = (int)buf[offset + 4]; this.CodeStartAddress <<= 8;
            this.CodeStartAddress |= (int)buf[offset + 3]; this.CodeStartAddress <<= 8;
            this.CodeStartAddress |= (int)buf[offset + 2]; this.CodeStartAddress <<= 8;
            this.CodeStartAddress |= (int)buf[offset + 1];

            this.CodeSize = (int)buf[offset + 8]; this.CodeSize <<= 8;
            this.CodeSize |= (int)buf[offset + 7]; this.CodeSize <<= 8;
            this.CodeSize |= (int)buf[offset + 6]; this.CodeSize <<= 8;
            this.CodeSize |= (int)buf[offset + 5];

            this.ExtendRAMAddress = (int)buf[offset + 12]; this.ExtendRAMAddress <<= 8;
            this.ExtendRAMAddress |= (int)buf[offset + 11]; this.ExtendRAMAddress <<= 8;
            this.ExtendRAMAddress |= (int)buf[offset + 10]; this.ExtendRAMAddress <<= 8;
            this.ExtendRAMAddress |= (int)buf[offset + 9];

            this.ExtendRAMCount = (int)buf[offset + 14]; this.ExtendRAMCount <<= 8;
            this.ExtendRAMCount |= (int)buf[offset + 13];

            this.CodeVersion = (int)buf[offset + 19]; this.CodeVersion <<= 8;
            this.CodeVersion |= (int)buf[offset + 18]; this.CodeVersion <<= 8;
            this.CodeVersion |= (int)buf[offset + 17];


            return true;
        }
        /// <summary>
        /// Appends 22 bytes. The first is a flags byte holding only AutoStart (bit 0) and
        /// ResetLocalVars (bit 1). It is followed by four 4-byte values, least significant byte
        /// first: start address, size, RAM address and RAM count. The low three bytes of
        /// CodeVersion and two zero bytes come last.
        /// </summary>
        public bool copyTo(List<Byte> buf)
        {
            buf.Add((Byte)((this.AutoStart ? 1 : 0) | (this.ResetLocalVars ? 2 : 0)));

            buf.Add((Byte)this.CodeStartAddress);
            buf.Add((Byte)(this.CodeStartAddress >> 8));
            buf.Add((Byte)(this.CodeStartAddress >> 16));
            buf.Add((Byte)(this.CodeStartAddress >> 24));

            buf.Add((Byte)this.CodeSize);
            buf.Add((Byte)(this.CodeSize >> 8));
            buf.Add((Byte)(this.CodeSize >> 16));
            buf.Add((Byte)(this.CodeSize >> 24));

            buf.Add((Byte)this.ExtendRAMAddress);
            buf.Add((Byte)(this.ExtendRAMAddress >> 8));
            buf.Add((Byte)(this.ExtendRAMAddress >> 16));
            buf.Add((Byte)(this.ExtendRAMAddress >> 24));

            buf.Add((Byte)this.ExtendRAMCount);
            buf.Add((Byte)(this.ExtendRAMCount >> 8));
            buf.Add((Byte)(this.ExtendRAMCount >> 16));
            buf.Add((Byte)(this.ExtendRAMCount >> 24));

            buf.Add((Byte)this.CodeVersion);
            buf.Add((Byte)(this.CodeVersion >> 8));
            buf.Add((Byte)(this.CodeVersion >> 16));
            buf.Add((Byte)(0));
            buf.Add((Byte)(0));

            return true;
        }
        /// <summary>
        /// Each scalar becomes a named decimal or "1"/"0" string. The code bytes are joined into
        /// one uppercase hex string with two digits per byte, so bytes 0x0A and 0xFF become "0AFF".
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "ThreadID", this.ThreadID.ToString());
            SerializeSaver.saveToStream(otBuf, "CodeStartAddress", this.CodeStartAddress.ToString());
            SerializeSaver.saveToStream(otBuf, "CodeSize", this.CodeSize.ToString());
            SerializeSaver.saveToStream(otBuf, "CodeVersion", this.CodeVersion.ToString());
            SerializeSaver.saveToStream(otBuf, "ExtendAttributeAddress", this.ExtendRAMAddress.ToString());
            SerializeSaver.saveToStream(otBuf, "ExtendAttributeSize", this.ExtendRAMCount.ToString());
            SerializeSaver.saveToStream(otBuf, "AutoStart", this.AutoStart ? "1" : "0");
            SerializeSaver.saveToStream(otBuf, "ResetLocalVars", this.ResetLocalVars ? "1" : "0");
            SerializeSaver.saveToStream(otBuf, "LocalCode", this.LocalCode ? "1" : "0");
            {
                StringBuilder sbb = new StringBuilder();
                for (int ii = 0; ii < this.codes.Count; ii++)
                {
                    sbb.Append(codes[ii].ToString("X2"));
                }
                SerializeSaver.saveToStream(otBuf, "Codes", sbb.ToString(), false);
            }
        }
        /// <summary>
        /// The field names read here are the same names saveToStream writes, including
        /// ExtendAttributeAddress and ExtendAttributeSize for the RAM fields. Boolean flags are
        /// true for any non-zero value.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            this.ThreadID = tks.getSubTokenIntByName("ThreadID");
            this.CodeStartAddress = tks.getSubTokenIntByName("CodeStartAddress");
            this.CodeSize = tks.getSubTokenIntByName("CodeSize");
            this.CodeVersion = tks.getSubTokenIntByName("CodeVersion");
            this.ExtendRAMAddress = tks.getSubTokenIntByName("ExtendAttributeAddress");
            this.ExtendRAMCount = tks.getSubTokenIntByName("ExtendAttributeSize");
            this.AutoStart = tks.getSubTokenIntByName("AutoStart") != 0;
            this.ResetLocalVars = tks.getSubTokenIntByName("ResetLocalVars") != 0;
            this.LocalCode = tks.getSubTokenIntByName("LocalCode") != 0;
            // Codes is cleared first, so a stream without a Codes entry leaves the list empty
            // rather than keeping old bytes.
            codes.Clear();
            SerialTokens token = tks.findSubTokenByName("Codes");
            if (token != null)
            {
                // Integer division drops a trailing odd hex digit, so "0AF" yields one byte, 0x0A.
                int length = token.value.Length / 2;
                for (int ii = 0; ii < length; ii++)
                {
                    byte bb = 0;
                    // A pair that is not valid hex is stored as 0 instead of being skipped, so
                    // later bytes keep their positions.
                    try
                    {
                        bb = (byte)int.Parse(token.value.Substring(ii * 2, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception)
                    {
                    }
                    this.codes.Add(bb);
                }
            }
        }
    }
}
