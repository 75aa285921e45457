/*
 * Plain data holders: NXX_ScriptThreads carries a thread's start flag, code and extended-attribute
 * addresses and sizes, code bytes, checksum and version string, and NXX_SerialFlashUIConfig
 * declares no members.
 */
using System.Collections.Generic;
using mivanor.agv4.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali.config
{
    public class NXX_ScriptThreads
    {
        public bool AutoStart;
        public int CodeStartAddr;
        public int CodeSize;
        public int ExtAttributeAddr;
        public int ExtAttributeSize;
        public List<byte> codes = new List<byte>();
        public ulong CodeCheckSum;
        public string CodeVersion;
    }
    public class NXX_SerialFlashUIConfig
    {
    }
}
