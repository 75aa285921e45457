using System.IO;
using System.Text;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;
using Xunit;

namespace Tests
{
    public class CoreRulesTests
    {
        /// <summary>
        /// Reads the text as UTF-8 bytes, so the escapes tested below pass through the same decoder
        /// as a saved file.
        /// </summary>
        static SerialTokens parse(string text)
        {
            return SerializeDecoder.parseStreamFile(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))));
        }

        /// <summary>
        /// Wraps whatever the callback writes in one pair of braces, so the result parses as a
        /// single root block.
        /// </summary>
        static string save(System.Action<StreamWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            StreamWriter w = new StreamWriter(ms);
            w.WriteLine("{");
            write(w);
            w.WriteLine("}");
            // StreamWriter buffers its output. Without Flush, ToArray can return an empty or
            // partial buffer.
            w.Flush();
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        [Fact]
        public void SavedEntriesParseBackIntoBlocksArraysAndEscapedText()
        {
            string text = save(w =>
            {
                // Quote, backslash, CR and LF must survive the save and parse round trip
                // unchanged, so the saver has to escape them and the decoder has to undo it.
                SerializeSaver.saveToStream(w, "Name", "Hall \"A\"\\1\r\nline2");
                // The nested block is opened and closed by hand. Only the entries inside it go
                // through SerializeSaver.
                w.WriteLine("\"Block\" : { ");
                SerializeSaver.saveToStream(w, "Levels", new int[] { 1, -2, 254 });
                // The last entry of each block is written with the false form.
                SerializeSaver.saveToStream(w, "Flags", new string[] { "TRUE", "FALSE" }, false);
                w.WriteLine("}, ");
                SerializeSaver.saveToStream(w, "Count", "7", false);
            });
            SerialTokens root = parse(text);
            Assert.Equal("Hall \"A\"\\1\r\nline2", root.getSubTokenStringByName("Name"));
            Assert.Equal(7, root.getSubTokenIntByName("Count"));
            SerialTokens block = root.findSubTokenByName("Block");
            Assert.True(block.findSubTokenByName("Levels").isArray);
            Assert.Equal(new[] { "1", "-2", "254" }, block.getSubTokenStringArrayByName("Levels"));
            // The same "-2" read as uint gives its 32-bit two's-complement pattern: 2^32 - 2 =
            // 0xFFFFFFFE.
            Assert.Equal(new uint[] { 1, 0xFFFFFFFE, 254 }, block.getSubTokenUINTArrayByName("Levels"));
            Assert.Equal(new[] { "TRUE", "FALSE" }, block.getSubTokenStringArrayByName("Flags"));
        }

        [Fact]
        public void MissingOrUnreadableKeysGiveDefaults()
        {
            // There is no comma between B and C, and C is an unquoted number. The parser has to
            // accept both.
            SerialTokens root = parse("{ \"A\" : \"x\", \"B\" : [\"3\",\"y\"] \"C\":12 }");
            Assert.Null(root.findSubTokenByName("Z"));
            // A holds "x", which is not a number, so the given default is returned instead of an
            // error.
            Assert.Equal(5, root.getSubTokenIntByName("A", 5));
            Assert.Equal(9, root.getSubTokenIntByName("Z", 9));
            Assert.Equal(12UL, root.getSubTokenULongByName("C"));
            Assert.Equal("def", root.getSubTokenStringByName("Z", "def"));
            // A missing key gives an empty string array but a null uint array, so callers must
            // check each case differently.
            Assert.Empty(root.getSubTokenStringArrayByName("Z"));
            Assert.Null(root.getSubTokenUINTArrayByName("Z"));
            // B is read into 4 slots. "3" parses, "y" does not and takes the default 7, and the
            // two missing slots are padded with 7.
            Assert.Equal(new uint[] { 3, 7, 7, 7 }, root.getSubTokenUINTArrayByName("B", 4, 7));
        }

        [Fact]
        public void LittleEndianNumbersFromReplies()
        {
            // Byte 0 is skipped by the offset. Values are stored low byte first, so 0x34,0x12
            // reads as 0x1234.
            byte[] buf = { 0, 0x34, 0x12, 0x78, 0x56, 0x34, 0x12 };
            Assert.Equal(0x1234, SerializeDecoder.getShortFromBytesBLE(buf, 1));
            Assert.Equal(0x12345678u, SerializeDecoder.getIntFromBytesBLE(buf, 3));
        }

        [Fact]
        public void AddressCommandForms()
        {
            // An individual address a becomes a << 1: 5 gives 0x0A, 63 gives 0x7E. A group g
            // becomes 0x80 | g << 1: 3 gives 0x86.
            Assert.Equal(0x0A, DALIAddress.fromIndividualShortAddress(5).toCommandShortAddress());
            Assert.Equal(0x7E, DALIAddress.fromIndividualShortAddress(63).toCommandShortAddress());
            Assert.Equal(0x86, DALIAddress.fromGroupShortAddress(3).toCommandShortAddress());
            Assert.Equal(0xFE, DALIAddress.fromAllShortAddress().toCommandShortAddress());
            Assert.Equal(0xFC, DALIAddress.fromUnaddressedShortAddress().toCommandShortAddress());
            // ALL and BROADCAST are the same enum value, so either name selects every device.
            Assert.Equal(DALIAddress.ADDRESS_TYPE.ALL, DALIAddress.ADDRESS_TYPE.BROADCAST);
        }

        [Fact]
        public void ReplyValidCorruptedOrMissing()
        {
            AccessReply ok = new AccessReply(new byte[] { 0xD5, 0xD5, 9, 0x80, 1, 0, 0, 0, 0x02, 0, 0x11, 0x22 });
            Assert.True(ok.isSuccessfullyProcessed());
            // Validity is checked per reply index. Index 2 lies past the entries and reads as
            // invalid rather than throwing.
            Assert.False(ok.isReplyValid(0));
            Assert.True(ok.isReplyValid(1));
            Assert.Equal(0x22, ok.GetReplyData(1));
            Assert.False(ok.isReplyValid(2));

            // The request itself succeeds even though its entry is corrupted. A corrupted entry
            // never counts as valid.
            AccessReply collided = new AccessReply(new byte[] { 0xD5, 0xD5, 7, 0x80, 1, 0, 0, 0x01, 0, 0 });
            Assert.True(collided.isSuccessfullyProcessed());
            Assert.True(collided.isReplyCorrupted(0));
            Assert.False(collided.isReplyValid(0));

            // The error code is stored low byte first. A failed request reports no entry as
            // corrupted.
            AccessReply bad = new AccessReply(new byte[] { 0xD5, 0xD5, 5, 0x80, 1, 0, (byte)AccessReply.ReplyError_BadData, (byte)(AccessReply.ReplyError_BadData >> 8) });
            Assert.False(bad.isSuccessfullyProcessed());
            Assert.False(bad.isReplyCorrupted(0));

            // A null reply reads as failed rather than throwing.
            AccessReply none = new AccessReply(null);
            Assert.False(none.isSuccessfullyProcessed());
            Assert.False(none.isReplyCorrupted(0));
        }

        [Fact]
        public void MemoryReplyDataAndAvailabilityMask()
        {
            // A memory reply carries the read count, the bytes read, and then an availability mask
            // after the data.
            AccessReplyMemory re = new AccessReplyMemory(new byte[] { 0xD5, 0xD5, 0, 0x80, 1, 0, 0, 0, 3, 0, 3, 0, 0xA1, 0xA2, 0xA3, 0x05 });
            Assert.True(re.isStatusCodePassed());
            Assert.Equal(3, re.getMemoryReadCount());
            Assert.Equal(3, re.getMemoryContinousReadCount());
            Assert.Equal(0xA2, re.getMemoryReadContent(1));
            Assert.Equal(new byte[] { 0x05 }, re.MemoryMask);
            // A null reply gives an empty MemoryData, not null.
            Assert.Empty(new AccessReplyMemory(null).MemoryData);
        }

        [Fact]
        public void ThreadRecordBytesReadBack()
        {
            ThreadConfiguration th = new ThreadConfiguration { CodeStartAddress = 0x01020304, CodeSize = 0x0500, ExtendRAMAddress = 0x10, ExtendRAMCount = 0x0203, CodeVersion = 0x030201, AutoStart = true, ResetLocalVars = true };
            // The leading 0xEE shows that copyTo appends after existing bytes, and it is why
            // copyFrom reads from offset 1.
            System.Collections.Generic.List<byte> buf = new System.Collections.Generic.List<byte> { 0xEE };
            th.copyTo(buf);
            Assert.Equal(new byte[] { 0x03, 0x04, 0x03, 0x02, 0x01 }, buf.GetRange(1, 5).ToArray());
            ThreadConfiguration back = new ThreadConfiguration();
            back.copyFrom(buf.ToArray(), 1);
            // LocalCode is never set, so it must read back as false.
            Assert.Equal(new object[] { 0x01020304, 0x0500, 0x10, 0x0203, 0x030201, true, true, false },
                new object[] { back.CodeStartAddress, back.CodeSize, back.ExtendRAMAddress, back.ExtendRAMCount, back.CodeVersion, back.AutoStart, back.ResetLocalVars, back.LocalCode });
        }

        [Fact]
        public void AccessKeyIsTheTwoUUIDsLittleEndian()
        {
            ControlDeviceInformation info = new ControlDeviceInformation { DeviceUUID1 = 0x0102030405060708, DeviceUUID2 = 0x1112131415161718 };
            // The key is UUID1 followed by UUID2, each written low byte first, giving 16 bytes.
            Assert.Equal(new byte[] { 8, 7, 6, 5, 4, 3, 2, 1, 0x18, 0x17, 0x16, 0x15, 0x14, 0x13, 0x12, 0x11 }, info.getV4AccessKey());
        }
    }
}
