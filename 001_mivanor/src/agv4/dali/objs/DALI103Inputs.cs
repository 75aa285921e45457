using mivanor.agv4.util;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// One DALI input device (IEC 62386-103) as cached for a channel: its address, identity,
    /// settings, status, memory banks, device feedback and input instances.
    /// </summary>
    public class DALI103Inputs
    {
        public DALIChannelControl OwnerChannel = null;
        public uint ChannelID = 0;
        public DALIAddress ShortAddress = DALIAddress.fromAllShortAddress();
        public string DisplayName = "";
        public string Version = "";
        public short OperationMode = 0;
        public bool PowerNotificationOn = false;
        /// <summary>
        /// Device groups 0 to 31.
        /// </summary>
        public bool[] Groups = new bool[32];
        /// <summary>
        /// Empty until the features are read or loaded.
        /// </summary>
        public ushort[] Features = { };
        /// <summary>
        /// The firmware update (part 105) version the device reports; 0 when it has none.
        /// </summary>
        public int FM105Version = 0;
        public DALI103InputStatus Status = new DALI103InputStatus();
        public DALI103InputCapability Capability = new DALI103InputCapability();
        public DALI103Feedback Feedback = new DALI103Feedback();
        public List<DALI10xMemoryBank> Banks = new List<DALI10xMemoryBank>();
        public List<DALI103InputInstance> Instances = new List<DALI103InputInstance>();

        /// <summary>
        /// The channel may be null; the device then counts as on channel 0.
        /// </summary>
        public DALI103Inputs(DALIChannelControl owner)
        {
            OwnerChannel = owner;
            if (owner != null)
            {
                ChannelID = owner.ChannelID;
            }
        }

        public bool hasFeature(ushort ft)
        {
            return Features.Contains(ft);
        }

        /// <summary>
        /// Bit n of the mask sets group n.
        /// </summary>
        public void copyGroups(long grps)
        {
            // Bits 0-31 of the mask set groups 0-31; higher bits are ignored.
            for (int i = 0; i < Groups.Length; i++)
            {
                Groups[i] = ((grps >> i) & 1) != 0;
            }
        }

        /// <summary>
        /// Writes the device entries, then each instance as a block "Instance_n" with n counted
        /// from 0.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "DisplayName", DisplayName);
            SerializeSaver.saveToStream(otBuf, "Version", Version);
            SerializeSaver.saveToStream(otBuf, "OperationMode", OperationMode.ToString());
            SerializeSaver.saveToStream(otBuf, "PowerNotificationOn", PowerNotificationOn ? "1" : "0");
            SerializeSaver.saveToStream(otBuf, "FM105Version", FM105Version.ToString());
            SerializeSaver.saveToStream(otBuf, "Capability", Capability.serializeSave());
            // The status byte comes first, then the three reply flags; loading needs all four
            // items.
            SerializeSaver.saveToStream(otBuf, "Status", new string[] { Status.ToAsByte().ToString(),
                Status.NoReply ? "1" : "0", Status.ReplyCorrupted ? "1" : "0", Status.HasError ? "1" : "0" });
            SerializeSaver.saveToStream(otBuf, "Groups", Groups.Select(g => g ? "1" : "0").ToArray());
            SerializeSaver.saveToStream(otBuf, "Features", Features);
            SerializeSaver.saveToStream(otBuf, "FeedbackVALS", new string[] { Feedback.Activated ? "1" : "0",
                Feedback.Capability.ToString(), Feedback.Timing.ToString(), Feedback.ActiveBrightness.ToString(),
                Feedback.ActiveColor.ToString(), Feedback.InactiveBrightness.ToString(), Feedback.InactiveColor.ToString(),
                Feedback.ActiveVolume.ToString(), Feedback.ActivePitch.ToString(), Feedback.ColorCapability.ToString() });
            for (int n = 0; n < Instances.Count; n++)
            {
                // Instance blocks are nested inside the device's own block. Loading stops at the
                // first missing number, so the numbering must run from 0 without gaps.
                otBuf.WriteLine("\"Instance_" + n + "\" : { ");
                Instances[n].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
        }

        /// <summary>
        /// Entries that are missing keep their current values. The instances are replaced by the
        /// blocks Instance_0, Instance_1, ... up to the first one that is missing.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            DisplayName = tks.getSubTokenStringByName("DisplayName", DisplayName);
            Version = tks.getSubTokenStringByName("Version", Version);
            OperationMode = (short)tks.getSubTokenIntByName("OperationMode", OperationMode);
            PowerNotificationOn = tks.getSubTokenIntByName("PowerNotificationOn", PowerNotificationOn ? 1 : 0) != 0;
            FM105Version = tks.getSubTokenIntByName("FM105Version", FM105Version);
            var subt = tks.findSubTokenByName("Capability");
            if (subt != null)
            {
                Capability.deserializeSave(subt.value);
            }
            subt = tks.findSubTokenByName("Status");
            if (subt != null && subt.isArray && subt.values.Count >= 4)
            {
                byte bb;
                // A status byte that does not parse leaves bb at 0, so all status bits come out
                // clear.
                byte.TryParse(subt.values[0], out bb);
                // A new status object replaces the old one, so references held to the previous
                // object do not see the loaded values.
                Status = new DALI103InputStatus();
                Status.CopyFromByte(bb);
                Status.NoReply = subt.values[1] == "1";
                Status.ReplyCorrupted = subt.values[2] == "1";
                Status.HasError = subt.values[3] == "1";
            }
            subt = tks.findSubTokenByName("Groups");
            if (subt != null && subt.isArray)
            {
                for (int i = 0; i < Groups.Length && i < subt.values.Count; i++)
                {
                    Groups[i] = subt.values[i] == "1";
                }
            }
            subt = tks.findSubTokenByName("Features");
            if (subt != null && subt.isArray)
            {
                // Features are replaced by an array of the entry's length; an item that does not
                // parse becomes 0.
                Features = new ushort[subt.values.Count];
                for (int i = 0; i < Features.Length; i++)
                {
                    ushort.TryParse(subt.values[i], out Features[i]);
                }
            }
            subt = tks.findSubTokenByName("FeedbackVALS");
            if (subt != null && subt.isArray && subt.values.Count >= 10)
            {
                Feedback.Activated = subt.values[0] == "1";
                // TryParse sets the field to 0 when an item does not parse, so it does not keep
                // its old value.
                ushort.TryParse(subt.values[1], out Feedback.Capability);
                ushort.TryParse(subt.values[2], out Feedback.Timing);
                ushort.TryParse(subt.values[3], out Feedback.ActiveBrightness);
                ushort.TryParse(subt.values[4], out Feedback.ActiveColor);
                ushort.TryParse(subt.values[5], out Feedback.InactiveBrightness);
                ushort.TryParse(subt.values[6], out Feedback.InactiveColor);
                ushort.TryParse(subt.values[7], out Feedback.ActiveVolume);
                ushort.TryParse(subt.values[8], out Feedback.ActivePitch);
                ushort.TryParse(subt.values[9], out Feedback.ColorCapability);
            }
            // Instances are cleared even when no Instance_0 block exists, which leaves the list
            // empty.
            Instances.Clear();
            for (int n = 0; ; n++)
            {
                subt = tks.findSubTokenByName("Instance_" + n);
                if (subt == null)
                {
                    break;
                }
                // Each instance gets this device and its block number as its index.
                DALI103InputInstance inst = new DALI103InputInstance(this, n);
                inst.loadFromTokenStream(subt);
                Instances.Add(inst);
            }
        }
    }
}
