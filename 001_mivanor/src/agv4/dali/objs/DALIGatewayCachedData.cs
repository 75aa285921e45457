using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using mivanor.agv4.dali.config;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// What the program holds of one gateway's smart engine: device information, the flash image,
    /// the NVM variables and the thread configurations with their code.
    /// </summary>
    public class DALIGatewayCachedData
    {
        public ControlDeviceInformation DeviceInformation = new ControlDeviceInformation();
        public List<byte> Flash = new List<byte>();
        public List<uint> NVMVariables = new List<uint>();
        public List<ThreadConfiguration> Threads = new List<ThreadConfiguration>();

        /// <summary>
        /// Lays the threads that have code out one after another from the lowest start address
        /// they use, keeping their order in flash, each on whole 128-byte pages; this makes room
        /// for a thread whose code has grown. A thread's code not yet in its codes list is first
        /// taken from Flash at its old address. Threads without code keep their address.
        /// </summary>
        public void reorderCodes()
        {
            List<ThreadConfiguration> order = new List<ThreadConfiguration>();
            foreach (ThreadConfiguration t in Threads)
            {
                if (t == null || t.CodeSize <= 0)
                {
                    continue;
                }
                while (t.codes.Count < t.CodeSize)
                {
                    int at = t.CodeStartAddress + t.codes.Count;
                    t.codes.Add(at >= 0 && at < Flash.Count ? Flash[at] : (byte)0);
                }
                order.Add(t);
            }
            if (order.Count == 0)
            {
                return;
            }
            order.Sort((a, b) => a.CodeStartAddress.CompareTo(b.CodeStartAddress));
            int addr = order[0].CodeStartAddress;
            foreach (ThreadConfiguration t in order)
            {
                t.CodeStartAddress = addr;
                addr += (t.CodeSize + 127) / 128 * 128;
            }
        }

        /// <summary>
        /// Flash is written as one hex string; threads as nested blocks "Thread_n".
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            StringBuilder sb = new StringBuilder(Flash.Count * 2);
            foreach (byte b in Flash)
            {
                sb.Append(b.ToString("X2"));
            }
            SerializeSaver.saveToStream(otBuf, "Flash", sb.ToString());
            SerializeSaver.saveToStream(otBuf, "NVMVariables", NVMVariables.ToArray());
            for (int i = 0; i < Threads.Count; i++)
            {
                otBuf.WriteLine("\"Thread_" + i + "\" : { ");
                Threads[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
            otBuf.WriteLine("\"END\":\"END\"");
        }

        /// <summary>
        /// Threads are read up to the first missing index; a pair that is not hex loads as 0.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            Flash.Clear();
            string hex = tks.getSubTokenStringByName("Flash", "");
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                byte b;
                byte.TryParse(hex.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out b);
                Flash.Add(b);
            }
            NVMVariables.Clear();
            uint[] nvm = tks.getSubTokenUINTArrayByName("NVMVariables");
            if (nvm != null)
            {
                NVMVariables.AddRange(nvm);
            }
            Threads.Clear();
            for (int i = 0; i < 256; i++)
            {
                SerialTokens sub = tks.findSubTokenByName("Thread_" + i);
                if (sub == null)
                {
                    break;
                }
                ThreadConfiguration t = new ThreadConfiguration();
                t.loadFromTokenStream(sub);
                Threads.Add(t);
            }
        }
    }
}
