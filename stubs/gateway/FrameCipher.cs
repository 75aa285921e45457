// Stand-in for the V4 DALI gateway hardware: the gateway's side of the rolling frame cipher that the
// TCP client switches on after a V2 sign-in. It undoes what the client applies to its requests and
// applies what the client undoes on the replies and events, keeping the same per-frame key changes,
// so that both ends stay in step frame by frame.
using System;

namespace standin
{
    /// <summary>
    /// Key layout as the client keeps it: bytes 12..19 are the client-to-gateway key, bytes 20..27
    /// the gateway-to-client key. Each frame picks one of four variants from the low two bits of
    /// the first key byte and changes the key afterwards by the byte sum of the plain frame.
    /// </summary>
    internal sealed class FrameCipher
    {
        private readonly byte[] key = new byte[44];

        /// <summary>True while frames in both directions are enciphered.</summary>
        public bool On;

        /// <summary>
        /// The key set up at the end of a V2 sign-in: each of the 16 answer bytes times the matching
        /// byte of the space-padded password, folded to one byte.
        /// </summary>
        public void SetKey(byte[] answer16, byte[] password16)
        {
            for (int i = 0; i < 16; i++)
            {
                int tmp = answer16[i] * password16[i];
                key[12 + i] = (byte)(tmp ^ (tmp >> 8));
            }
        }

        /// <summary>
        /// Turns a frame received from the client back into plain bytes. The client enciphers from
        /// byte 5 (short form) or 7 (long form) on, chained from the length value.
        /// </summary>
        public void DecipherIncoming(byte[] f)
        {
            if (!On) return;
            int len = f[2];
            int start = 5;
            if (len == 0xFF)
            {
                len = (f[3] << 8) | f[4];
                start = 7;
            }
            const int k0 = 12;
            int t = key[k0] & 3;
            uint n = 0;
            if (t == 1) for (int i = 0; i < 8; i++) n += key[k0 + i];
            if (t == 3) for (int i = 0; i < 8; i++) n ^= key[k0 + i];
            uint chain = (uint)len;
            for (int i = start; i < f.Length; i++)
            {
                byte k = KeyByte(k0, t, i, n);
                byte p = (byte)((f[i] ^ k) - chain);
                f[i] = p;
                chain = p;
            }
            Rekey(k0, t, Sum(f));
        }

        /// <summary>
        /// Enciphers a frame going to the client. The client deciphers from byte 3 (short form) or 5
        /// (long form) on, chained from the length value plus 3.
        /// </summary>
        public void EncipherOutgoing(byte[] f)
        {
            if (!On) return;
            int len = f[2];
            int start = 3;
            if (len == 0xFF)
            {
                len = (f[3] << 8) | f[4];
                start = 5;
            }
            const int k0 = 20;
            int t = key[k0] & 3;
            uint n = 0;
            if (t == 1 || t == 3) for (int i = 0; i < 8; i++) n += key[k0 + i];
            uint plainSum = Sum(f);
            uint chain = (uint)(len + 3);
            for (int i = start; i < f.Length; i++)
            {
                byte p = f[i];
                byte k = KeyByte(k0, t, i, n);
                f[i] = (byte)((p + chain) ^ k);
                chain = p;
            }
            Rekey(k0, t, plainSum);
        }

        private byte KeyByte(int k0, int t, int i, uint n)
        {
            switch (t)
            {
                case 0: return key[k0 + i % 8];
                case 1: return (byte)(key[k0 + (i + 4) % 8] ^ n);
                case 2: return key[k0 + (7 - i % 8)];
                default: return (byte)(key[k0 + i % 8] + n);
            }
        }

        private void Rekey(int k0, int t, uint plainSum)
        {
            for (int i = 0; i < 8; i++)
            {
                if (t == 0 || t == 2) key[k0 + i] ^= (byte)plainSum;
                else key[k0 + i] += (byte)plainSum;
            }
        }

        private static uint Sum(byte[] f)
        {
            uint s = 0;
            for (int i = 0; i < f.Length; i++) s += f[i];
            return s;
        }
    }
}
