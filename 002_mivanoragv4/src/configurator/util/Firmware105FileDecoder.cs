/*
 * Reads a firmware text file in two parts: the lines before a dashed separator line form a
 * description, and the lines after it form hex-encoded data blocks. A version date and a version
 * code are parsed from the first non-blank description line. parsBlocks turns each block line into
 * a block number and a byte array. The first byte array is then read as a header in one of two
 * fixed layouts, and the bk0 fields are filled from it. All results are left in public fields, so
 * callers read them after decodeFirmwareFile returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Input Device Firmware File Decoder
    /// </summary>
    public class Firmware105FileDecoder
    {
        #region properties
        public string Description = "";
        public string DescriptionLine1 = "";
        /// <summary>
        /// The bk0 fields hold text forms of the header values read from the first data block; they
        /// stay null until a file with at least one parsed block is decoded.
        /// </summary>
        public string bk0GTIN;
        public string bk0TotalBLK;
        public string bk0FWMin;
        public string bk0FWMax;
        public string bk0HWMax;
        public string bk0HWMin;
        public string bk0IDMax;
        public string bk0IDmin;
        public string bk0DeviceKey;
        public string bk0Session;
        /// <summary>
        /// Only the layout that starts with bytes 0x00 0x41 fills this array; the other layout
        /// leaves it as it was.
        /// </summary>
        public byte[] bk0DeviceKeyByte;
        /// <summary>
        /// Blocks is appended to and never cleared, so it keeps raw lines from earlier calls on the
        /// same instance. BlockByteData and BlockNumber are rebuilt on each call and share the same
        /// index.
        /// </summary>
        public List<string> Blocks = new List<string>();
        public List<byte[]> BlockByteData = new List<byte[]>();
        public List<int> BlockNumber = new List<int>();
        /// <summary>
        /// Used only to decide whether a description line is blank; the stored line keeps its
        /// whitespace.
        /// </summary>
        char[] trims = new char[] { ' ', '\t', '\r', '\n' };
        /// <summary>
        /// Both version values are only overwritten when the description has the matching tokens;
        /// otherwise they keep their previous values.
        /// </summary>
        public uint VersionCode;
        public uint VersionDate;
        #endregion

        #region public methods
        public void decodeFirmwareFile(TextReader reader)
        {
            List<string> allLines = new List<string>();
            List<string> descLines = new List<string>();
            List<string> blockLines = new List<string>();

            bool parseFileObject = false;
            while (true)
            {
                string line = reader.ReadLine();
                if (line == null)
                    break;

                // Read line here, put it in the correct list of lines
                if (line == "--------------------")
                {
                    // Every line equal to the separator is dropped, wherever it appears; the first
                    // one switches all later lines to block lines.
                    parseFileObject = true;
                    continue;
                }
                if (parseFileObject)
                    blockLines.Add(line);
                else
                    descLines.Add(line);
                allLines.Add(line);
            }

            // Build the description string
            StringBuilder sb = new StringBuilder();
            // Null marks "no non-blank line found yet", so only the first non-blank line is taken.
            this.DescriptionLine1 = null;
            foreach (var s in descLines)
            {
                if(s.Trim(trims).Length > 0 && DescriptionLine1 == null)
                    DescriptionLine1 = s;
                sb.AppendLine(s);
            }
            Description = sb.ToString();
            // With no non-blank line the whole description is used; with no description lines at
            // all this is "", and no version values are found below.
            if (DescriptionLine1 == null)
                DescriptionLine1 = Description;

            // Parse the Code from Description
            string[] parts = DescriptionLine1.Split(new char[] { ' ' });
            // The first space-separated token is split on '-' and read as three numbers, for
            // example "1-2-3".
            string[] subparts = parts[0].Split(new char[] { '-' });
            if (subparts.Length >= 3)
            {
                int y = 0, m = 0, d = 0;
                // A part that fails TryParse sets its value to 0 rather than stopping the parse.
                int.TryParse(subparts[0], out y);
                int.TryParse(subparts[1], out m);
                int.TryParse(subparts[2], out d);
                // The parts are packed as decimal digits: "1-2-3" gives 1*10000 + 2*100 + 3 =
                // 10203.
                VersionDate = (uint)(y * 10000 + m * 100 + d);
            }
            // The last token is used, so a line with a single token is read both as a date and as
            // a version.
            subparts = parts[parts.Length - 1].Split(new char[] { '.' });
            if (subparts.Length >= 2)
            {
                int hw = 0, fw = 0;
                int.TryParse(subparts[0], out hw);
                int.TryParse(subparts[1], out fw);
                // Hardware goes in the high byte and firmware in the low byte of the upper 16
                // bits: "3.7" gives ((3 << 8) + 7) << 16 = 0x03070000.
                VersionCode = (uint)(((hw << 8) + fw) << 16);
            }


            // Build the Block Code String
            sb.Clear();
            foreach (var s in blockLines)
            {
                Blocks.Add(s);
            }
            // parsBlocks clears and refills BlockByteData and BlockNumber, which the header parse
            // below reads.
            parsBlocks(blockLines);

            if (BlockByteData.Count > 0)
            {
                // Parse important informations from the first block of file
                byte[] dat = BlockByteData[0];

                int BulkBLK = 0;
                UInt64 GTIN = 0;
                string minFW = "", maxFW = "", minHW = "", maxHW = "";
                UInt64 minID = 0, maxID = 0;
                string sSession = "", sDeviceKey = "";
                // The layout is chosen by the leading bytes and by a minimum length that covers
                // every index read in that branch.
                if (dat.Length >= 0x3D && dat[0] == 0x3D)
                {
                    // AGV3 Format
                    BulkBLK = (int)((((UInt64)dat[0x2]) << 16) + (((UInt64)dat[0x3]) << 8) + ((UInt64)dat[0x4]));
                    GTIN = (((UInt64)dat[0x5]) << 40)
                        + (((UInt64)dat[0x6]) << 32)
                        + (((UInt64)dat[0x7]) << 24)
                         + (((UInt64)dat[0x8]) << 16)
                        + (((UInt64)dat[0x9]) << 8)
                        + (((UInt64)dat[0xA]));
                    // Each version is written as "major.minor" from two bytes, for example bytes 1
                    // and 4 give "1.4".
                    minHW = dat[0x0B].ToString() + "." + dat[0x0C].ToString();
                    maxHW = dat[0x0D].ToString() + "." + dat[0x0E].ToString();

                    minFW = dat[0x0F].ToString() + "." + dat[0x10].ToString();
                    maxFW = dat[0x11].ToString() + "." + dat[0x12].ToString();

                    // Two 64-bit big-endian IDs follow at indexes 0x13..0x1A and 0x1B..0x22.
                    minID = (((UInt64)dat[0x13]) << 56)
                          + (((UInt64)dat[0x14]) << 48)
                          + (((UInt64)dat[0x15]) << 40)
                          + (((UInt64)dat[0x16]) << 32)
                          + (((UInt64)dat[0x17]) << 24)
                          + (((UInt64)dat[0x18]) << 16)
                          + (((UInt64)dat[0x19]) << 8)
                          + (((UInt64)dat[0x1A]));

                    maxID = (((UInt64)dat[0x1B]) << 56)
                          + (((UInt64)dat[0x1C]) << 48)
                          + (((UInt64)dat[0x1D]) << 40)
                          + (((UInt64)dat[0x1E]) << 32)
                          + (((UInt64)dat[0x1F]) << 24)
                          + (((UInt64)dat[0x20]) << 16)
                          + (((UInt64)dat[0x21]) << 8)
                          + (((UInt64)dat[0x22]));

                    sb.Clear();
                    // Bytes 0x23..0x2A, 8 bytes, become 16 uppercase hex digits.
                    for (int i = 0x23; i < 0x2A + 1; i++)
                    {
                        sb.Append(dat[i].ToString("X2"));
                    }
                    sSession = sb.ToString();

                    sb.Clear();
                    // Bytes 0x2B..0x3B are 17 bytes, so this string is 34 hex digits long.
                    for (int i = 0x2B; i < 0x3B + 1; i++)
                    {
                        sb.Append(dat[i].ToString("X2"));
                    }
                    sDeviceKey = sb.ToString();
                }
                else if (dat.Length >= 0x41 && dat[0] == 0x0 && dat[1] == 0x41)
                {
                    // AGV4 Format
                    BulkBLK = (int)((((UInt64)dat[(0xF - 1)]) << 16) + (((UInt64)dat[(0x10 - 1)]) << 8) + ((UInt64)dat[(0x11 - 1)]));
                    GTIN = (((UInt64)dat[(0x12 - 1)]) << 40)
                        + (((UInt64)dat[(0x13 - 1)]) << 32)
                        + (((UInt64)dat[(0x14 - 1)]) << 24)
                        + (((UInt64)dat[(0x15 - 1)]) << 16)
                        + (((UInt64)dat[(0x16 - 1)]) << 8)
                        + (((UInt64)dat[(0x17 - 1)]));

                    minHW = dat[(0x18 - 1)].ToString() + "." + dat[(0x19 - 1)].ToString();
                    maxHW = dat[(0x1A - 1)].ToString() + "." + dat[(0x1B - 1)].ToString();
                    minFW = dat[(0x1C - 1)].ToString() + "." + dat[(0x1D - 1)].ToString();
                    maxFW = dat[(0x1E - 1)].ToString() + "." + dat[(0x1F - 1)].ToString();

                    minID = 0;
                    maxID = 0;
                    // Each step shifts in the next byte, so for both IDs the byte at the lowest
                    // index ends up as the most significant byte.
                    for (int i = 0; i < 8; i++)
                    {
                        // IID Min Value (Bulk extend)
                        minID = (minID << 8) | dat[(0x20 - 1) + (i)];
                        // IID Max Value (Bulk extend)
                        maxID = (maxID << 8) | dat[(0x28 - 1) + (i)];
                    }

                    sb.Clear();
                    // Indexes 2..9, 8 bytes, give the 16-digit session string.
                    for (int i = (0x03 - 1); i < (0x0A - 1) + 1; i++)
                    {
                        sb.Append(dat[i].ToString("X2"));
                    }
                    sSession = sb.ToString();

                    // Device Key (Bulk extend)
                    this.bk0DeviceKeyByte = new byte[16];
                    sb.Clear();
                    // Indexes 0x2F..0x3E, 16 bytes, fill both the key array and its 32-digit hex
                    // form.
                    for (int i = (0x30 - 1); i < (0x40 - 1); i++)
                    {
                        this.bk0DeviceKeyByte[i - (0x30 - 1)] = dat[i];
                        sb.Append(dat[i].ToString("X2"));
                    }
                    sDeviceKey = sb.ToString();

                }

                // When neither layout matches, these get "0" for the numbers and "" for the
                // strings.
                this.bk0GTIN = GTIN.ToString();
                this.bk0TotalBLK = BulkBLK.ToString();
                this.bk0FWMin = minFW.ToString();
                this.bk0FWMax = maxFW.ToString();
                this.bk0HWMax = maxHW.ToString();
                this.bk0HWMin = minHW.ToString();
                this.bk0IDMax = maxID.ToString();
                this.bk0IDmin = minID.ToString();
                this.bk0DeviceKey = sDeviceKey;
                this.bk0Session = sSession;

            }

        }
        #endregion

        #region private methods
        /// <summary>
        /// Turns each non-empty line of the form "&lt;hex block number&gt; &lt;hex data&gt;" into
        /// an entry of BlockNumber and one of BlockByteData.
        /// </summary>
        private void parsBlocks(List<string> codes)
        {
            this.BlockByteData.Clear();
            this.BlockNumber.Clear();

            List<byte> lst = new List<byte>();

            for (int i = 0; i < codes.Count; i++)
            {
                // Only exactly empty lines are skipped; a line with only spaces still reaches the
                // split.
                if (codes[i] == "")
                    continue;

                // The split is on single spaces; any part after the second is ignored.
                string[] subparts = codes[i].Split(new char[] { ' ' });

                // Block code format ' xxxx of block number '
                if (subparts.Length >= 2)
                {
                    // A block number that is not hex makes Convert throw, and nothing here catches
                    // it, so decodeFirmwareFile fails.
                    int bn = Convert.ToInt32(subparts[0], 16);
                    this.BlockNumber.Add(bn);

                    lst.Clear();

                    // Block data
                    for (int j = 0; j < subparts[1].Length; j += 2)
                    {
                        // A pair that is not hex, or a lone last character in odd-length data, is
                        // dropped without an error.
                        try
                        {
                            int d1 = Convert.ToInt32(subparts[1].Substring(j, 2), 16);
                            lst.Add((byte)d1);
                        }
                        catch (Exception )
                        {
                        }
                    }

                    // Data is zero-padded to a multiple of 3 bytes: 7 parsed bytes become 9.
                    while ((lst.Count / 3) * 3 != lst.Count)
                    {
                        lst.Add((byte)0);
                    }

                    // ToArray copies the list, so clearing lst for the next line leaves this array
                    // unchanged.
                    this.BlockByteData.Add(lst.ToArray());
                }
            }
        }
        #endregion

    }
}
