using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace mivanor.agv4.util
{
    /// <summary>
    /// Reads the JSON-like configuration text into SerialTokens, and little-endian numbers out of
    /// gateway replies. Commas between entries may be missing or doubled.
    /// </summary>
    public static class SerializeDecoder
    {
        public static int getShortFromBytesBLE(byte[] buf, int offset)
        {
            // Unsigned 16-bit little-endian, 0..65535: bytes 34 12 give 0x1234.
            return buf[offset] | (buf[offset + 1] << 8);
        }

        public static uint getIntFromBytesBLE(byte[] buf, int offset)
        {
            // The top byte shifted by 24 can make the int negative; the cast to uint keeps the bit
            // pattern, so bytes 00 00 00 80 give 0x80000000.
            return (uint)(buf[offset] | (buf[offset + 1] << 8) | (buf[offset + 2] << 16) | (buf[offset + 3] << 24));
        }

        /// <summary>
        /// The whole text as one block token; an unreadable tail is ignored.
        /// </summary>
        public static SerialTokens parseStreamFile(StreamReader reader)
        {
            string text = reader.ReadToEnd();
            int pos = 0;
            SerialTokens root = new SerialTokens();
            skip(text, ref pos);
            // The outer brace is optional.
            if (pos < text.Length && text[pos] == '{')
                pos++;
            parseBlock(text, ref pos, root);
            return root;
        }

        private static void parseBlock(string text, ref int pos, SerialTokens block)
        {
            while (true)
            {
                skip(text, ref pos);
                if (pos >= text.Length)
                    return;
                if (text[pos] == '}')
                {
                    pos++;
                    return;
                }
                string name = readWord(text, ref pos);
                // A character that cannot start a word, such as ':' or ']', is skipped alone, so
                // the loop always moves on.
                if (name == null)
                {
                    pos++;
                    continue;
                }
                skip(text, ref pos);
                // A name with no colon after it is dropped.
                if (pos >= text.Length || text[pos] != ':')
                    continue;
                pos++;
                skip(text, ref pos);
                SerialTokens tk = new SerialTokens { Name = name };
                if (pos < text.Length && text[pos] == '{')
                {
                    pos++;
                    // A block missing its "}" ends at the end of the text.
                    parseBlock(text, ref pos, tk);
                }
                else if (pos < text.Length && text[pos] == '[')
                {
                    pos++;
                    tk.isArray = true;
                    while (true)
                    {
                        skip(text, ref pos);
                        if (pos >= text.Length)
                            break;
                        if (text[pos] == ']')
                        {
                            pos++;
                            break;
                        }
                        // Array items are single words; any other character is skipped.
                        string item = readWord(text, ref pos);
                        if (item == null)
                            pos++;
                        else
                            tk.values.Add(item);
                    }
                }
                else
                {
                    // A missing value becomes "" rather than null.
                    tk.value = readWord(text, ref pos) ?? "";
                }
                block.SubTokens.Add(tk);
            }
        }

        /// <summary>
        /// Skips white space and commas.
        /// </summary>
        private static void skip(string text, ref int pos)
        {
            while (pos < text.Length && (char.IsWhiteSpace(text[pos]) || text[pos] == ','))
                pos++;
        }

        /// <summary>
        /// A quoted string with its escapes undone, or a bare word up to the next separator; null
        /// when the text at pos starts neither.
        /// </summary>
        private static string readWord(string text, ref int pos)
        {
            // pos must lie inside text. An unterminated quoted string runs to the end of the text.
            if (text[pos] == '"')
            {
                StringBuilder sb = new StringBuilder();
                pos++;
                while (pos < text.Length && text[pos] != '"')
                {
                    char c = text[pos++];
                    if (c == '\\' && pos < text.Length)
                    {
                        c = text[pos++];
                        // Only \n and \r are translated. Any other escaped character stands for
                        // itself, so \" gives a quote and \\ gives a backslash.
                        c = c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                    }
                    sb.Append(c);
                }
                pos++;
                return sb.ToString();
            }
            int start = pos;
            // A bare word ends at white space, a quote, or any of , : { } [ ].
            while (pos < text.Length && ",:{}[]\"".IndexOf(text[pos]) < 0 && !char.IsWhiteSpace(text[pos]))
                pos++;
            return pos > start ? text.Substring(start, pos - start) : null;
        }
    }
}
