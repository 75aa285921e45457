/*
 * Holds shared static data for code generation: three arrays of 64-bit product codes (3, 13 and 3
 * entries) and two integer constants, with ExpectBankSize computed as 64 + 16 = 80. Only plain
 * public static fields are declared, with no methods.
 */
using System;



using mivanor.agv4.util;

namespace mivanor.agv4.dali.config.codegen
{
    public class CodeGenProductGTINList
    {
        public static int INP_CTRL_BANK = 4;
        public static int ExpectBankSize = 64 + 16;

        public static UInt64[] AdvanceButtonGTINS = new UInt64[]
        {
            4718008310323,
            4718008310330,
            4718008310347,
        };

        public static UInt64[] AdvanceTouchSwitchGTINS = new UInt64[]
        {
            4718008310118,
            4718008310125,
            4718008310132,
            4718008310149,
            4718008310156,
            4718008310163,
            4718008310170,
            4718008310187,
            4718008310194,
            4718008310200,
            4718008310217,
            4718008310224,
            4718008310392,
        };

        public static UInt64[] AdvanceSensorGTINS = new UInt64[]
        {
             4718008310262,
             4718008310415,
             4718008310422,
        };
    }


}
