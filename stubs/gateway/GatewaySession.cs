// Stand-in for the V4 DALI gateway hardware: one client link of the simulated gateway. It cuts the
// received byte stream into request frames the way the client builds them (short form
// D5 D5 LEN CH SNlo SNhi payload D5, long form D5 D5 FF LENhi LENlo CH SNlo SNhi payload D5),
// deciphers them when the link cipher is on, hands them to the gateway and frames, enciphers and
// sends the replies and events. It also keeps the link's sign-in state.
using System;
using System.Collections.Generic;

namespace standin
{
    /// <summary>
    /// One link to the gateway. The TCP server makes one per accepted client; another transport
    /// (for example a Bluetooth stand-in) can make its own with GatewayServer.CreateSession and feed
    /// it the bytes it receives.
    /// </summary>
    public sealed class GatewaySession
    {
        /// <summary>Largest short frame the client reads (LEN + 3).</summary>
        public const int MaxShortFrame = 240;
        /// <summary>Largest long frame the client reads (LEN16 + 3).</summary>
        public const int MaxLongFrame = 4200;

        private readonly GatewayServer gateway;
        private readonly Action<byte[]> sink;
        private readonly object sendLock = new object();
        private readonly object feedLock = new object();
        private readonly List<byte> input = new List<byte>();
        internal readonly FrameCipher Cipher = new FrameCipher();
        private ushort eventSerial = 0;

        /// <summary>
        /// TCP links answer a V2 sign-in with 00 01 and switch the cipher on; the serial and
        /// Bluetooth links answer 00 00 and stay plain.
        /// </summary>
        public readonly bool CipherAfterSignInV2;

        /// <summary>The link has passed a sign-in since its last F0 02.</summary>
        public bool SignedIn { get; internal set; }

        /// <summary>An F0 02 or first V2 step was seen and the sign-in has not finished yet.</summary>
        internal bool SignInPending;
        internal byte[] V2GatewayNonce;
        internal byte[] V2ClientRandom;

        /// <summary>Whether the cipher is on for this link.</summary>
        public bool Enciphered { get { lock (sendLock) return Cipher.On; } }

        /// <summary>Set once the link has closed; nothing more is sent.</summary>
        public bool Closed { get; internal set; }

        internal GatewaySession(GatewayServer gw, Action<byte[]> sink, bool cipherAfterSignInV2)
        {
            gateway = gw;
            this.sink = sink;
            CipherAfterSignInV2 = cipherAfterSignInV2;
        }

        /// <summary>
        /// Takes received bytes, and handles every whole frame in them in order; the replies go out
        /// through the sink before this returns.
        /// </summary>
        public void Feed(byte[] data, int offset, int count)
        {
            lock (feedLock)
            {
                for (int i = 0; i < count; i++) input.Add(data[offset + i]);
                while (true)
                {
                    byte[] frame = NextFrame();
                    if (frame == null) break;
                    lock (sendLock) Cipher.DecipherIncoming(frame);
                    gateway.HandleFrame(this, frame);
                }
            }
        }

        /// <summary>
        /// Cuts one frame from the input, dropping bytes that cannot start a frame. Unlike the
        /// client's reader, a LEN of 0xD5 is accepted, because the client itself sends such frames.
        /// </summary>
        private byte[] NextFrame()
        {
            while (input.Count >= 3)
            {
                if (input[0] != 0xD5 || input[1] != 0xD5)
                {
                    input.RemoveAt(0);
                    continue;
                }
                int total;
                if (input[2] == 0xFF)
                {
                    if (input.Count < 5) return null;
                    int len16 = (input[3] << 8) | input[4];
                    total = len16 + 3;
                    if (len16 < 6 || total > 0x10000)
                    {
                        input.RemoveAt(0);
                        continue;
                    }
                }
                else
                {
                    int len = input[2];
                    total = len + 3;
                    if (len < 4)
                    {
                        input.RemoveAt(0);
                        continue;
                    }
                }
                if (input.Count < total) return null;
                byte[] frame = input.GetRange(0, total).ToArray();
                input.RemoveRange(0, total);
                return frame;
            }
            return null;
        }

        /// <summary>
        /// Sends a reply: CH | 0x80 of the request, its request number echoed low byte first, and
        /// the data from byte 6 (byte 8 in the long form). The short form is used when it fits the
        /// client's reader, never with LEN 0xD5 (a zero byte is added then); the long form otherwise
        /// or when asked for.
        /// </summary>
        internal void SendReply(byte requestChannel, int serial, byte[] data, bool forceLong = false)
        {
            SendFrame((byte)(requestChannel | 0x80), serial, data, forceLong);
        }

        /// <summary>
        /// An input-device event frame: LEN 0x0B, CH = channel | 0xC0, byte 6 = 0xFF, then the event
        /// bytes from byte 7 (14 bytes in all).
        /// </summary>
        internal void SendEvent(int channel, byte[] data)
        {
            byte[] f = new byte[14];
            f[0] = 0xD5;
            f[1] = 0xD5;
            f[2] = 0x0B;
            f[3] = (byte)((channel & 0x1F) | 0xC0);
            f[6] = 0xFF;
            int n = Math.Min(7, data == null ? 0 : data.Length);
            // The last frame byte is the trailer unless all seven event bytes are given.
            f[13] = 0xD5;
            for (int i = 0; i < n; i++) f[7 + i] = data[i];
            lock (sendLock)
            {
                if (Closed) return;
                eventSerial++;
                if (eventSerial == 0) eventSerial = 1;
                f[4] = (byte)eventSerial;
                f[5] = (byte)(eventSerial >> 8);
                gateway.Record(false, f[3], eventSerial, Slice(f, 6, 14));
                Cipher.EncipherOutgoing(f);
                Write(f);
            }
        }

        private void SendFrame(byte ch, int serial, byte[] data, bool forceLong)
        {
            if (data == null) data = new byte[0];
            byte[] f;
            if (!forceLong && data.Length + 7 <= MaxShortFrame)
            {
                byte[] d = data;
                if (d.Length + 4 == 0xD5)
                {
                    d = new byte[data.Length + 1];
                    Array.Copy(data, d, data.Length);
                }
                f = new byte[d.Length + 7];
                f[2] = (byte)(d.Length + 4);
                f[3] = ch;
                f[4] = (byte)serial;
                f[5] = (byte)(serial >> 8);
                Array.Copy(d, 0, f, 6, d.Length);
            }
            else
            {
                if (data.Length + 9 > MaxLongFrame)
                    throw new InvalidOperationException("reply too long for the client's reader: " + data.Length);
                int len16 = data.Length + 6;
                f = new byte[data.Length + 9];
                f[2] = 0xFF;
                f[3] = (byte)(len16 >> 8);
                f[4] = (byte)len16;
                f[5] = ch;
                f[6] = (byte)serial;
                f[7] = (byte)(serial >> 8);
                Array.Copy(data, 0, f, 8, data.Length);
            }
            f[0] = 0xD5;
            f[1] = 0xD5;
            f[f.Length - 1] = 0xD5;
            lock (sendLock)
            {
                if (Closed) return;
                gateway.Record(false, ch, serial, data);
                Cipher.EncipherOutgoing(f);
                Write(f);
            }
        }

        /// <summary>Switches the cipher on with the key of a finished V2 sign-in.</summary>
        internal void StartCipher(byte[] answer16, byte[] password16)
        {
            lock (sendLock)
            {
                Cipher.SetKey(answer16, password16);
                Cipher.On = true;
            }
        }

        internal void StopCipher()
        {
            lock (sendLock) Cipher.On = false;
        }

        private void Write(byte[] f)
        {
            try
            {
                sink(f);
            }
            catch (Exception)
            {
                Closed = true;
            }
        }

        internal static byte[] Slice(byte[] a, int start, int end)
        {
            if (start >= end) return new byte[0];
            byte[] r = new byte[end - start];
            Array.Copy(a, start, r, 0, r.Length);
            return r;
        }
    }
}
