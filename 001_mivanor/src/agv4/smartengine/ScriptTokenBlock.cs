using System;
using System.Collections.Generic;

namespace mivanor.agv4.smartengine
{
    /// <summary>
    /// A compiled script (SerialSmartEngineCompiler): 32-bit words, stored little-endian.
    /// </summary>
    public class ScriptTokenBlock
    {
        public List<byte> Codes = new List<byte>();

        /// <summary>
        /// The words of Codes; a last partial word is filled with zeros.
        /// </summary>
        public List<UInt32> converCodesToInts() {
            List<UInt32> ret = new List<UInt32>();
            for (int i = 0; i < Codes.Count; i += 4) {
                UInt32 w = 0;
                for (int j = 0; j < 4 && i + j < Codes.Count; j++) {
                    w |= (UInt32)Codes[i + j] << (8 * j);
                }
                ret.Add(w);
            }
            return ret;
        }
    }
}
