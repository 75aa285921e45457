using System;
using System.Collections.Generic;
using System.Text;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali.extFlash
{
    /// <summary>
    /// The gateway's external flash disk (configuration and phone UI files, parameters), reached
    /// through the smart engine's flash commands on one channel of an access layer.
    /// </summary>
    /// <remarks>
    /// Layout, offsets from EXT_BASE (bit 30 of the flash address picks the external disk, as bit 31
    /// picks RAM for startThread); erasing goes by 128-byte pages as in eraseFlashMemory:
    ///   0x000000  directory page, 128 bytes, numbers 32-bit little-endian:
    ///             0..3 "MXFD", 4..7 configuration file offset, 8..11 its length,
    ///             12..15 phone UI file offset, 16..19 its length, 20..23 parameter area offset,
    ///             24..27 parameter slot count; the rest 0xFF. Length 0 means no file.
    ///   0x000080  parameters: 511 slots of 128 bytes; byte 0 = UTF-8 length (0xFF = unset), then the
    ///             text, at most 127 bytes.
    ///   0x010000  configuration file (compressed configuration), up to 0x0F0000 bytes.
    ///   0x100000  phone UI file, up to 0x100000 bytes.
    ///   0x200000  end of the disk.
    /// A file is written with its directory length set to 0 first, so a cancelled write leaves no
    /// half file behind.
    /// </remarks>
    public class MivanorExternalFlash
    {
        public const int EXT_BASE = 0x40000000;
        public const int DIR_OFFSET = 0x000000;
        public const int PARAM_OFFSET = 0x000080;
        public const int PARAM_SLOT_SIZE = 128;
        public const int PARAM_SLOTS = 511;
        public const int CONFIG_OFFSET = 0x010000;
        public const int CONFIG_MAX_SIZE = 0x0F0000;
        public const int UI_OFFSET = 0x100000;
        public const int UI_MAX_SIZE = 0x100000;
        public const int DISK_SIZE = 0x200000;

        private readonly IntermediaAccessLayer physicalLaer;
        private readonly UInt16 ChannelID;
        private MivanorSmartEngine engine = null;

        private int configLength = 0;
        private int uiLength = 0;

        public MivanorExternalFlash(IntermediaAccessLayer imp, UInt16 cnl)
        {
            physicalLaer = imp;
            ChannelID = cnl;
        }

        /// <summary>
        /// Made on first use: the engine's own constructor builds a flash object, so building the
        /// engine here in the constructor would never end.
        /// </summary>
        private MivanorSmartEngine Engine
        {
            get
            {
                if (engine == null)
                    engine = new MivanorSmartEngine(physicalLaer, ChannelID);
                return engine;
            }
        }

        /// <summary>
        /// Reads the directory page. With format set, a disk without a valid directory is
        /// reformatted (erased and given an empty directory).
        /// </summary>
        /// <returns>true when a valid directory is found or written.</returns>
        public bool initExtFlash(bool format)
        {
            List<byte> dir = new List<byte>();
            if (Engine.readAllFlashStorage(EXT_BASE + DIR_OFFSET, 128, dir) && dir.Count >= 128
                && dir[0] == 'M' && dir[1] == 'X' && dir[2] == 'F' && dir[3] == 'D')
            {
                configLength = BitConverter.ToInt32(dir.ToArray(), 8);
                uiLength = BitConverter.ToInt32(dir.ToArray(), 16);
                return true;
            }
            configLength = 0;
            uiLength = 0;
            if (format)
                return reformatFlash(null);
            return false;
        }

        /// <summary>
        /// Erases the whole disk in 64 KB steps, then writes an empty directory. ProcessingMessage
        /// of the configurator implements ProcessStatusControl; pm may be null.
        /// </summary>
        public bool reformatFlash(ProcessStatusControl pm)
        {
            for (int off = 0; off < DISK_SIZE; off += 0x10000)
            {
                if (pm != null && pm.isCancel()) return false;
                if (pm != null) pm.setMessage("Formatting flash disk " + (off * 100 / DISK_SIZE) + "%");
                if (!Engine.eraseFlashMemory(EXT_BASE + off, 0x10000)) return false;
            }
            configLength = 0;
            uiLength = 0;
            if (pm != null) pm.setMessage("Formatting flash disk 100%");
            return writeDirectory();
        }

        public bool writeConfigureFile(int len, byte[] data, ProcessStatusControl pm)
        {
            return writeFile(true, len, data, pm);
        }

        public bool writeSmartPhoneUIFile(int len, byte[] data, ProcessStatusControl pm)
        {
            return writeFile(false, len, data, pm);
        }

        /// <summary>
        /// Clears every parameter slot unless keep is set; pm may be null.
        /// </summary>
        public bool initParameters(bool keep, ProcessStatusControl pm)
        {
            if (keep) return true;
            if (pm != null) pm.setMessage("Clearing flash disk parameters");
            return Engine.eraseFlashMemory(EXT_BASE + PARAM_OFFSET, PARAM_SLOTS * PARAM_SLOT_SIZE);
        }

        /// <summary>
        /// Rewrites one parameter slot; text longer than 127 UTF-8 bytes is cut at a whole
        /// character.
        /// </summary>
        public bool setParameter(int index, string value)
        {
            if (index < 0 || index >= PARAM_SLOTS) return false;
            if (value == null) value = "";
            byte[] txt = Encoding.UTF8.GetBytes(value);
            while (txt.Length > PARAM_SLOT_SIZE - 1)
            {
                value = value.Substring(0, value.Length - 1);
                txt = Encoding.UTF8.GetBytes(value);
            }
            byte[] slot = new byte[txt.Length + 1];
            slot[0] = (byte)txt.Length;
            Array.Copy(txt, 0, slot, 1, txt.Length);

            int addr = EXT_BASE + PARAM_OFFSET + index * PARAM_SLOT_SIZE;
            if (!Engine.eraseFlashMemory(addr, PARAM_SLOT_SIZE)) return false;
            return Engine.writeFlashPage(addr, slot, 0, slot.Length);
        }

        /// <summary>
        /// Erases the file's area in 64 KB steps as the write reaches them and writes it in
        /// 128-byte pages; the directory gets the new length only after the last page.
        /// </summary>
        private bool writeFile(bool config, int len, byte[] data, ProcessStatusControl pm)
        {
            int start = config ? CONFIG_OFFSET : UI_OFFSET;
            string name = config ? "configuration" : "smartphone UI";
            if (len < 0 || data == null || len > data.Length || len > (config ? CONFIG_MAX_SIZE : UI_MAX_SIZE))
            {
                if (pm != null) pm.setMessage("The " + name + " file does not fit on the flash disk");
                return false;
            }

            if (config) configLength = 0; else uiLength = 0;
            if (!writeDirectory()) return false;

            for (int off = 0; off < len; off += 128)
            {
                if (pm != null && pm.isCancel()) return false;
                if (off % 0x10000 == 0)
                {
                    if (pm != null) pm.setMessage("Writing " + name + " file " + (off * 100 / len) + "%");
                    if (!Engine.eraseFlashMemory(EXT_BASE + start + off, Math.Min(0x10000, len - off))) return false;
                }
                if (!Engine.writeFlashPage(EXT_BASE + start + off, data, off, Math.Min(128, len - off))) return false;
            }

            if (config) configLength = len; else uiLength = len;
            if (pm != null) pm.setMessage("Writing " + name + " file 100%");
            return writeDirectory();
        }

        private bool writeDirectory()
        {
            byte[] dir = new byte[128];
            for (int i = 0; i < dir.Length; i++) dir[i] = 0xFF;
            Encoding.ASCII.GetBytes("MXFD").CopyTo(dir, 0);
            BitConverter.GetBytes(CONFIG_OFFSET).CopyTo(dir, 4);
            BitConverter.GetBytes(configLength).CopyTo(dir, 8);
            BitConverter.GetBytes(UI_OFFSET).CopyTo(dir, 12);
            BitConverter.GetBytes(uiLength).CopyTo(dir, 16);
            BitConverter.GetBytes(PARAM_OFFSET).CopyTo(dir, 20);
            BitConverter.GetBytes(PARAM_SLOTS).CopyTo(dir, 24);

            if (!Engine.eraseFlashMemory(EXT_BASE + DIR_OFFSET, 128)) return false;
            return Engine.writeFlashPage(EXT_BASE + DIR_OFFSET, dir, 0, dir.Length);
        }
    }
}
