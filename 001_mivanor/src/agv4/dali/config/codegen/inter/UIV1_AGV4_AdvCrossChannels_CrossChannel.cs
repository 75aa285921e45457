/*
 * Generates the text of a DALI gateway script that re-sends frames received on one channel to
 * other channels. generateCrossChannelConditionProgram2 writes one guarded Call per channel that
 * has a converter entry for this gateway. generateCrossChannelProgram2 writes the
 * @TRACE_2B_INCOME_ subroutines those calls jump to, so both must write into the same script for
 * the labels to resolve. The IsChannel/IsAny helpers only prefix-match converter strings of the
 * form "UU:VV.<channel letter>.<kind>", built from the gateway's two UUID bytes. Both generators
 * append to the caller's StringBuilder and return true on every path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mivanor.agv4.dali;

namespace mivanor.agv4.dali.config.codegen.inter
{
    public class UIV1_AGV4_AdvCrossChannels_CrossChannel
    {

        //Cross Channels role in general program
        //if 2B cross-channel needed
        //                  if (LV#14 == 0x010) Call @TRACE_2B_INCOME_0
        //                  if (LV#14 == 0x110) Call @TRACE_2B_INCOME_1
        public static bool generateCrossChannelConditionProgram2(mivanor.agv4.dali.config.UICnfAdvCtrl_CrossChannel adv, System.Text.StringBuilder Codes, string nextPro, mivanor.agv4.dali.MivanorGateway server)
        {
            // Only prefixes of these strings are tested below: an entry counts for channel i when
            // it starts with the gateway's UUID text, a dot, the letter 'A'+i and a dot.
            List<string> chnlItems = adv.regroupConverters();

            // Two-byte entries have a kind starting with L after the channel letter, three-byte
            // entries one starting with C. These results only decide the early return; the loop
            // below does not tell the two apart.
            bool any3Bytes = generateCrossChannelProgram2_IsAny3Bytes(server, chnlItems);   //test whether any 3 bytes
            bool any2Bytes = generateCrossChannelProgram2_IsAny2Bytes(server, chnlItems);   //test whether any 2 bytes.

            // With no entries, or none of kind L or C for this gateway's UUID, nothing is
            // appended, so the script gets no Call into the trace subroutines. The method still
            // returns true.
            if (chnlItems.Count == 0 || ((!any2Bytes) && (!any3Bytes))) return true;    //no item selected!!

            // Writes one Call line for each channel index from 0 to Channels.Length-1 that has at
            // least one entry. Channels without entries get no dispatch, even though
            // generateCrossChannelProgram2 still writes their labels.
            for (int i = 0; i < server.Channels.Length; i++)
            {
                if (generateCrossChannelProgram2_IsChannel(server, chnlItems, i))        //### generate channel related converting codes
                {
                    // The channel index is written in hex ahead of a fixed 10. Channel 0 gives "if
                    // (LV#14 == 0x010) Call @TRACE_2B_INCOME_0", and channel 1 gives 0x110 with
                    // label suffix _1.
                    Codes.AppendLine("if (LV#14 == 0x" + i.ToString("X") + "10) Call @TRACE_2B_INCOME_" + i);
                }
            }
            return true;
        }
        public static bool generateCrossChannelProgram2(mivanor.agv4.dali.config.UICnfAdvCtrl_CrossChannel adv, System.Text.StringBuilder Codes, string nextPro, mivanor.agv4.dali.MivanorGateway server)
        {
            //##generate entries first
            Codes.AppendLine("");
            // The empty line and this marker separate the generated subroutines from whatever the
            // caller already appended to Codes.
            Codes.AppendLine("'##Start of Cross Channel Converter Codes##");

            // Each item pairs a LeftOp source address string with a RightOp list of target address
            // strings. Both are split on '.': part 1 is the channel letter, and part 2 is a kind
            // prefix (LE, LG or LA), followed by a number for LE and LG.
            List<mivanor.agv4.dali.config.UICnfAdvCtrl_CrossChannel.UIXChnl_OneMany> lsts = adv.getConverterStrings();
            // Loops over every channel index, not only those with converters, so any label that
            // generateCrossChannelConditionProgram2 may call is written.
            for (int i = 0; i < server.Channels.Length; i++)
            {
                // Label names carry the decimal channel index, and every sub-label of one channel
                // shares that suffix, which keeps each channel's subroutine separate.
                Codes.AppendLine("@TRACE_2B_INCOME_" + i + ":");
                // Bit 8 of the received frame splits the handling. When it is clear, the frame
                // goes straight to the forwarding block at OK_i; when it is set, the high byte is
                // examined next.
                Codes.AppendLine("LV#6 = LV#15 & 0x000100");
                Codes.AppendLine("if (LV#6 == 0) GOTO @TRACE_2B_INCOME_OK_" + i);
                // LV#6 now holds the high byte in place, e.g. frame 0xA37F gives 0xA300.
                Codes.AppendLine("LV#6 = LV#15 & 0x0FF00");
                if (adv.EnableColorCommand)         //if color control codes, no check range
                {
                    // Frames with these four high bytes are not forwarded. Their low byte is
                    // stored in a variable (#xChl2D0_, #xChl2D1_, #xChl2D2_ or #xChl2EnD_ with
                    // suffix i) and the subroutine returns. The D8SCT subroutine later reads
                    // variables with these names.
                    Codes.AppendLine("if (LV#6 == 0xA300) {");
                    Codes.AppendLine("#xChl2D0_" + i + " = LV#15 & 0x00FF");
                    Codes.AppendLine("RETURN");
                    Codes.AppendLine("}");
                    Codes.AppendLine("else if (LV#6 == 0xC300) {");
                    Codes.AppendLine("#xChl2D1_" + i + " = LV#15 & 0x00FF");
                    Codes.AppendLine("RETURN");
                    Codes.AppendLine("}");
                    Codes.AppendLine("else if (LV#6 == 0xC500) {");
                    Codes.AppendLine("#xChl2D2_" + i + " = LV#15 & 0x00FF");
                    Codes.AppendLine("RETURN");
                    Codes.AppendLine("}");
                    Codes.AppendLine("else if (LV#6 == 0xC100) {");
                    Codes.AppendLine("#xChl2EnD_" + i + " = LV#15 & 0x00FF");
                    Codes.AppendLine("RETURN");
                    Codes.AppendLine("}");
                }
                // High bytes below 0xA0, and 0xFF, go on to the low-byte check. Any other high
                // byte not caught above is dropped by the RETURN.
                Codes.AppendLine("if (LV#6 < 0xA000) GOTO @TRACE_2B_INCOME_cmd_" + i);
                Codes.AppendLine("if (LV#6 == 0xFF00) GOTO @TRACE_2B_INCOME_cmd_" + i);
                Codes.AppendLine("RETURN");
                Codes.AppendLine("@TRACE_2B_INCOME_cmd_" + i + ":");
                // A low byte below 0x20 is forwarded through OK_i. E.g. frame 0x0705 has bit 8
                // set, high byte 0x07 below 0xA0 and low byte 0x05 below 0x20, so it reaches OK_i.
                Codes.AppendLine("LV#6 = LV#15 & 0x000FF");
                Codes.AppendLine("if (LV#6 < 0x20) GOTO @TRACE_2B_INCOME_OK_" + i);
                if (adv.EnableColorCommand)
                {
                    // With color commands enabled, these low-byte values jump to their own
                    // subroutines instead of being forwarded. Every other low byte of 0x20 or
                    // above falls to the RETURN and is dropped.
                    Codes.AppendLine("if (LV#6 == 226) GOTO @TRACE_2B_INCOME_D8Act_" + i);
                    Codes.AppendLine("if (LV#6 == 231) GOTO @TRACE_2B_INCOME_D8SCT_" + i);
                    Codes.AppendLine("if (LV#6 == 232) GOTO @TRACE_2B_INCOME_D8Cld_" + i);
                    Codes.AppendLine("if (LV#6 == 233) GOTO @TRACE_2B_INCOME_D8Wam_" + i);
                    Codes.AppendLine("if (LV#6 == 235) GOTO @TRACE_2B_INCOME_D8RGB_" + i);
                    Codes.AppendLine("if (LV#6 == 236) GOTO @TRACE_2B_INCOME_D8WAF_" + i);
                }
                Codes.AppendLine("RETURN");

                // Reached both by frames with bit 8 clear and by command frames whose low byte is
                // below 0x20.
                Codes.AppendLine("@TRACE_2B_INCOME_OK_" + i + ":");
                // Keeps bits 9 to 15, the address part compared against each converter's source.
                // Bit 8 is masked out, so frames with either value of bit 8 match the same source.
                Codes.AppendLine("LV#6 = LV#15 & 0x0FE00");   //!!!C, no leading zero
                // Every converter is scanned and each match gets its own if-block with no else, so
                // two converters with the same source both forward the frame.
                for (int k = 0; k < lsts.Count; k++)
                {
                    var strs = lsts[k].LeftOp.Split('.');
                    // Only converters whose source letter equals this channel's letter ('A'+i)
                    // apply; the UUID part of LeftOp is not compared here. LeftOp needs at least
                    // three dot-separated parts, or the indexing throws.
                    if (strs[1] != ((char)('A' + i)).ToString()) continue;
                    if (strs[2].StartsWith("LE"))
                    {
                        var lv = 0;
                        int l;
                        // An LE source whose suffix is not an integer produces no block and is
                        // skipped.
                        if (int.TryParse(strs[2].Substring(2), out l))
                        {
                            // E.g. LE3 gives 3 << 9 = 0x600, so the emitted test is LV#6 == 0x600.
                            lv = l << 9;    //# group number * 2, * 256
                            Codes.AppendLine("if (LV#6 == 0x" + lv.ToString("X") + ") {");   //#output group number is 256 times
                            // Keeps bit 8 and the low byte (0x1FF), so the forwarded frame carries
                            // the same data and only the address bits are replaced for each
                            // target.
                            Codes.AppendLine("LV#6 = LV#15 & 0x01FF");        //# !!! mask off value since it must be
                            // Targets are written in RightOp order, one Dali.Send per target, each
                            // on that target's own channel.
                            for (int j = 0; j < lsts[k].RightOp.Count; j++)
                            {
                                var rOp = lsts[k].RightOp[j].Split('.');
                                // Takes the target channel index from the first character of the
                                // target's letter part ('A' is 0, 'B' is 1). It becomes the first
                                // Dali.Send argument.
                                var chk = (rOp[1][0] - 65) & 0xff;
                                int pk;
                                // A target is written only when it has a third part whose text
                                // after the first two characters parses as an integer. An LA
                                // target therefore needs digits after LA, even though that number
                                // is not used.
                                if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                {
                                    // Uses the same address encoding as the source: LE2 becomes
                                    // 0x400, LG2 becomes 0x400 | 0x8000 = 0x8400, and LA becomes
                                    // 0xFE00.
                                    pk <<= 9;
                                    if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                    {
                                        Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                    }
                                    if (rOp[2].StartsWith("LG"))
                                    {
                                        // Group targets get bit 15 set on top of the shifted
                                        // number.
                                        pk = pk | 0x8000;
                                        Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                    }
                                    if (rOp[2].StartsWith("LA"))
                                    {
                                        // For LA the parsed number is discarded and the address is
                                        // fixed at 0xFE00.
                                        pk = 0xFE00;
                                        Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                    }
                                    // Worked trace on channel A: received 0x0680 masks to 0x0600
                                    // and matches LE3, so LV#6 becomes 0x080. A target B.LG2 then
                                    // gives LV#5 = 0x8480, written as Dali.Send(1,16,LV#5).
                                    Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                }
                            }
                            Codes.AppendLine("}");
                        }
                        // The continue skips the LG and LA tests, so each source is handled under
                        // one kind only.
                        continue;
                    }
                    // LG sources follow the same steps as LE, with bit 15 set in the compared
                    // value: LG3 gives 0x600 | 0x8000 = 0x8600.
                    if (strs[2].StartsWith("LG"))
                    {
                        var lv = 0;
                        int l;
                        if (int.TryParse(strs[2].Substring(2), out l))
                        {
                            lv = l << 9;    //# group number * 2, * 256
                            lv |= 0x8000;
                            Codes.AppendLine("if (LV#6 == 0x" + lv.ToString("X") + ") {");   //#output group number is 256 times
                            Codes.AppendLine("LV#6 = LV#15 & 0x01FF");        //# !!! mask off value since it must be
                            for (int j = 0; j < lsts[k].RightOp.Count; j++)
                            {
                                var rOp = lsts[k].RightOp[j].Split('.');
                                var chk = (rOp[1][0] - 65) & 0xff;
                                int pk;
                                if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                {
                                    pk <<= 9;
                                    if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                    {
                                        Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                    }
                                    if (rOp[2].StartsWith("LG"))
                                    {
                                        pk = pk | 0x8000;
                                        Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                    }
                                    if (rOp[2].StartsWith("LA"))
                                    {
                                        pk = 0xFE00;
                                        Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                    }
                                    Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");

                                }
                            }
                            Codes.AppendLine("}");
                        }
                        continue;
                    }
                    // An LA source needs no number and matches the fixed address value 0xFE00; its
                    // target handling repeats the LE/LG code above.
                    if (strs[2].StartsWith("LA"))
                    {
                        Codes.AppendLine("if (LV#6 == 0xFE00) {");   //#output group number is 256 times
                        Codes.AppendLine("LV#6 = LV#15 & 0x01FF");        //# !!! mask off value since it must be
                        for (int j = 0; j < lsts[k].RightOp.Count; j++)
                        {
                            var rOp = lsts[k].RightOp[j].Split('.');
                            var chk = (rOp[1][0] - 65) & 0xff;
                            int pk;
                            if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                            {
                                pk <<= 9;
                                if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                {
                                    Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                }
                                if (rOp[2].StartsWith("LG"))
                                {
                                    pk = pk | 0x8000;
                                    Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                }
                                if (rOp[2].StartsWith("LA"))
                                {
                                    pk = 0xFE00;
                                    Codes.AppendLine("LV#5 = LV#6 | 0x" + pk.ToString("X"));
                                }
                                Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");

                            }
                        }
                        Codes.AppendLine("}");
                        continue;
                    }
                }
                // Closes the OK_i subroutine; a frame whose address matched no converter is not
                // forwarded.
                Codes.AppendLine("RETURN");

                // The color subroutines are written only under the same flag that writes the jumps
                // to them.
                if (adv.EnableColorCommand)
                {
                    // D8Act_i matches sources the same way as OK_i, but sends fixed frames to each
                    // target instead of copying the received data.
                    Codes.AppendLine("@TRACE_2B_INCOME_D8Act_" + i + ":");
                    Codes.AppendLine("LV#6 = LV#15 & 0x0FE00");   //!!!C, no leading zero
                    for (int k = 0; k < lsts.Count; k++)
                    {
                        var strs = lsts[k].LeftOp.Split('.');
                        if (strs[1] != ((char)('A' + i)).ToString()) continue;
                        if (strs[2].StartsWith("LE"))
                        {
                            var lv = 0;
                            int l;
                            if (int.TryParse(strs[2].Substring(2), out l))
                            {
                                lv = l << 9;    //# group number * 2, * 256
                                Codes.AppendLine("if (LV#6 == 0x" + lv.ToString("X") + ") {");   //#output group number is 256 times
                                // There is no LV#6 reload here, because the frames sent below are
                                // constants built while generating.
                                for (int j = 0; j < lsts[k].RightOp.Count; j++)
                                {
                                    var rOp = lsts[k].RightOp[j].Split('.');
                                    var chk = (rOp[1][0] - 65) & 0xff;
                                    int pk;
                                    if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                    {
                                        pk <<= 9;
                                        // Each target gets this 0xC108 frame immediately before
                                        // its command frame, repeated for every target.
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0xC108)");    //# tell target preparing to RGB color control
                                        if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                        {
                                            // Addition binds before |: for target LE5, pk is
                                            // 0xA00, 0xE2 + 0xA00 = 0xAE2, and | 0x100 gives
                                            // 0xBE2. That is the target address with bit 8 set and
                                            // low byte 0xE2.
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE2 + pk | 0x100).ToString("X") + ")");

                                        }
                                        if (rOp[2].StartsWith("LG"))
                                        {
                                            // For target LG5 the same sum | 0x8100 gives 0x8BE2.
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE2 + pk | 0x8100).ToString("X") + ")");
                                        }
                                        if (rOp[2].StartsWith("LA"))
                                        {
                                            // LA targets always receive 0xFFE2, the 0xFE00 address
                                            // with bit 8 set and low byte 0xE2.
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + 0xFFE2.ToString("X") + ")");
                                        }
                                    }
                                }
                                Codes.AppendLine("}");
                            }
                            continue;
                        }
                        if (strs[2].StartsWith("LG"))
                        {
                            var lv = 0;
                            int l;
                            if (int.TryParse(strs[2].Substring(2), out l))
                            {
                                lv = l << 9;    //# group number * 2, * 256
                                lv |= 0x8000;
                                Codes.AppendLine("if (LV#6 == 0x" + lv.ToString("X") + ") {");   //#output group number is 256 times
                                for (int j = 0; j < lsts[k].RightOp.Count; j++)
                                {
                                    var rOp = lsts[k].RightOp[j].Split('.');
                                    var chk = (rOp[1][0] - 65) & 0xff;
                                    int pk;
                                    if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                    {
                                        pk <<= 9;
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0xC108)");    //# tell target preparing to RGB color control
                                        if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE2 + pk | 0x100).ToString("X") + ")");

                                        }
                                        if (rOp[2].StartsWith("LG"))
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE2 + pk | 0x8100).ToString("X") + ")");
                                        }
                                        if (rOp[2].StartsWith("LA"))
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + 0xFFE2.ToString("X") + ")");
                                        }
                                    }
                                }
                                Codes.AppendLine("}");
                            }
                            continue;
                        }
                        if (strs[2].StartsWith("LA"))
                        {
                            Codes.AppendLine("if (LV#6 == 0xFE00) {");   //#output group number is 256 times
                            for (int j = 0; j < lsts[k].RightOp.Count; j++)
                            {
                                var rOp = lsts[k].RightOp[j].Split('.');
                                var chk = (rOp[1][0] - 65) & 0xff;
                                int pk;
                                if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                {
                                    pk <<= 9;
                                    Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0xC108)");    //# tell target preparing to RGB color control
                                    if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                    {
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE2 + pk | 0x100).ToString("X") + ")");

                                    }
                                    if (rOp[2].StartsWith("LG"))
                                    {
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE2 + pk | 0x8100).ToString("X") + ")");
                                    }
                                    if (rOp[2].StartsWith("LA"))
                                    {
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + 0xFFE2.ToString("X") + ")");
                                    }
                                }
                            }
                            Codes.AppendLine("}");
                            continue;
                        }
                    }
                    // Closes D8Act_i; a source that matched no converter sends nothing.
                    Codes.AppendLine("RETURN");

                    // D8SCT_i matches sources the same way as D8Act_i, but sends three frames to
                    // each target before the command frame.
                    Codes.AppendLine("@TRACE_2B_INCOME_D8SCT_" + i + ":");
                    Codes.AppendLine("LV#6 = LV#15 & 0x0FE00");   //!!!C, no leading zero
                    for (int k = 0; k < lsts.Count; k++)
                    {
                        var strs = lsts[k].LeftOp.Split('.');
                        if (strs[1] != ((char)('A' + i)).ToString()) continue;
                        if (strs[2].StartsWith("LE"))
                        {
                            var lv = 0;
                            int l;
                            if (int.TryParse(strs[2].Substring(2), out l))
                            {
                                lv = l << 9;    //# group number * 2, * 256
                                Codes.AppendLine("if (LV#6 == 0x" + lv.ToString("X") + ") {");   //#output group number is 256 times
                                for (int j = 0; j < lsts[k].RightOp.Count; j++)
                                {
                                    var rOp = lsts[k].RightOp[j].Split('.');
                                    var chk = (rOp[1][0] - 65) & 0xff;
                                    int pk;
                                    if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                    {
                                        pk <<= 9;
                                        // Rebuilds a frame from a variable written by the
                                        // high-byte branches of @TRACE_2B_INCOME_, using the name
                                        // suffixed with the target index chk. E.g. a stored 0x40
                                        // gives 0xA340.
                                        Codes.AppendLine("LV#5 = #xChl2D0_" + chk.ToString() + " | 0xA300");
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                        //Scene Number
                                        Codes.AppendLine("LV#5 = #xChl2D1_" + chk.ToString() + " | 0xC300");
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                        // Sent after both rebuilt frames and before the command
                                        // frame, in this order for each target.
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0xC108)");    //# tell target preparing to RGB color control
                                        //Activate
                                        if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                        {
                                            // Same encoding as in D8Act, with low byte 0xE7:
                                            // target LE5 gives 0xAE7 | 0x100 = 0xBE7.
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE7 + pk | 0x100).ToString("X") + ")");   // start action
                                        }
                                        if (rOp[2].StartsWith("LG"))
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE7 + pk | 0x8100).ToString("X") + ")");   // start action
                                        }
                                        if (rOp[2].StartsWith("LA"))
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + 0xFFE7.ToString("X") + ")");   // start action
                                        }
                                    }
                                }
                                Codes.AppendLine("}");
                            }
                            continue;
                        }
                        if (strs[2].StartsWith("LG"))
                        {
                            var lv = 0;
                            int l;
                            if (int.TryParse(strs[2].Substring(2), out l))
                            {
                                lv = l << 9;    //# group number * 2, * 256
                                lv |= 0x8000;
                                Codes.AppendLine("if (LV#6 == 0x" + lv.ToString("X") + ") {");   //#output group number is 256 times
                                for (int j = 0; j < lsts[k].RightOp.Count; j++)
                                {
                                    var rOp = lsts[k].RightOp[j].Split('.');
                                    var chk = (rOp[1][0] - 65) & 0xff;
                                    int pk;
                                    if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                    {
                                        pk <<= 9;
                                        Codes.AppendLine("LV#5 = #xChl2D0_" + chk.ToString() + " | 0xA300");
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                        //Scene Number
                                        Codes.AppendLine("LV#5 = #xChl2D1_" + chk.ToString() + " | 0xC300");
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0xC108)");    //# tell target preparing to RGB color control
                                        //Activate
                                        if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE7 + pk | 0x100).ToString("X") + ")");   // start action
                                        }
                                        if (rOp[2].StartsWith("LG"))
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE7 + pk | 0x8100).ToString("X") + ")");   // start action
                                        }
                                        if (rOp[2].StartsWith("LA"))
                                        {
                                            Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + 0xFFE7.ToString("X") + ")");   // start action
                                        }
                                    }
                                }
                                Codes.AppendLine("}");
                            }
                            continue;
                        }
                        if (strs[2].StartsWith("LA"))
                        {
                            Codes.AppendLine("if (LV#6 == 0xFE00) {");   //#output group number is 256 times
                            for (int j = 0; j < lsts[k].RightOp.Count; j++)
                            {
                                var rOp = lsts[k].RightOp[j].Split('.');
                                var chk = (rOp[1][0] - 65) & 0xff;
                                int pk;
                                if (rOp.Length > 2 && int.TryParse(rOp[2].Substring(2), out pk))
                                {
                                    pk <<= 9;
                                    Codes.AppendLine("LV#5 = #xChl2D0_" + chk.ToString() + " | 0xA300");
                                    Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                    //Scene Number
                                    Codes.AppendLine("LV#5 = #xChl2D1_" + chk.ToString() + " | 0xC300");
                                    Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,LV#5)");
                                    Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0xC108)");    //# tell target preparing to RGB color control
                                    //Activate
                                    if (rOp[2].StartsWith("LE")) //### linear need group number, - A
                                    {
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE7 + pk | 0x100).ToString("X") + ")");   // start action
                                    }
                                    if (rOp[2].StartsWith("LG"))
                                    {
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + (0xE7 + pk | 0x8100).ToString("X") + ")");   // start action
                                    }
                                    if (rOp[2].StartsWith("LA"))
                                    {
                                        Codes.AppendLine("Dali.Send(" + chk.ToString() + ",16,0x" + 0xFFE7.ToString("X") + ")");   // start action
                                    }
                                }
                            }
                            Codes.AppendLine("}");
                            continue;
                        }
                    }
                    Codes.AppendLine("RETURN");
                }
            }
            // Returns true on every path. Malformed converter strings either throw during indexing
            // or are skipped when TryParse fails.
            return true;

        }

        /// <summary>
        /// True when any entry begins with this gateway's UUID text followed by the channel letter.
        /// E.g. UUID bytes 0x1A and 0x05 with chnl 1 give the prefix "1A:05.B.".
        /// </summary>
        public static bool generateCrossChannelProgram2_IsChannel(mivanor.agv4.dali.MivanorGateway server, List<string> lsts, int chnl)     //exmple  0
        {
            // 65 + chnl maps 0 to 'A' and 1 to 'B', and X2 pads each UUID byte to two uppercase
            // hex digits.
            string find = server.Cache.DeviceInformation.DeviceUUID1.ToString("X2") + ":" + server.Cache.DeviceInformation.DeviceUUID2.ToString("X2") + "." + ((char)(65 + chnl)).ToString() + ".";

            foreach (var str in lsts)
            {
                // The first match returns; an empty list returns false.
                if (str.StartsWith(find)) return true;
            }
            return false;
        }
        /// <summary>
        /// Scans every channel and stops at the first entry whose kind after the channel letter
        /// starts with L (LE, LG, LA). In the worst case it tests every entry once per channel.
        /// </summary>
        public static bool generateCrossChannelProgram2_IsAny2Bytes(mivanor.agv4.dali.MivanorGateway server, List<string> lsts)     //# when none of channel 2 bytes, no codes output
        {
            string uuid = server.Cache.DeviceInformation.DeviceUUID1.ToString("X2") + ":" + server.Cache.DeviceInformation.DeviceUUID2.ToString("X2");
            for (int i = 0; i < server.Channels.Length; i++)
            {
                string find = uuid + "." + ((char)(65 + i)).ToString() + ".L";
                foreach (var str in lsts)
                {
                     if (str.StartsWith(find)) return true;
                }
            }
            return false;

        }
        /// <summary>
        /// Same scan as the two-byte check, but looks for a kind starting with C.
        /// </summary>
        public static bool generateCrossChannelProgram2_IsAny3Bytes(mivanor.agv4.dali.MivanorGateway server, List<string> lsts)     //# when none of channel 3 bytes, no codes output
        {
            string uuid = server.Cache.DeviceInformation.DeviceUUID1.ToString("X2") + ":" + server.Cache.DeviceInformation.DeviceUUID2.ToString("X2");
            for (int i = 0; i < server.Channels.Length; i++)
            {
                string find = uuid + "." + ((char)(65 + i)).ToString() + ".C";
                foreach (var str in lsts)
                {
                    if (str.StartsWith(find)) return true;
                }
            }
            return false;
        }

    }
}
