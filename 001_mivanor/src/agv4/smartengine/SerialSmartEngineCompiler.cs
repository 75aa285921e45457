using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace mivanor.agv4.smartengine
{
    /// <summary>
    /// Compiles the smart-engine script that the UI generators write into a ScriptTokenBlock.
    /// The script, one statement a line, keywords and names in any case:
    ///   #@DECLARATION ... #@END with "INT|SHORT #NAME @RAM|@NVM[word(,half)]";
    ///   "@Label:", "GOTO @Label", "Call @Label", "RETURN", "TERMINATE()";
    ///   "IF (cond) {", "} ELSE {", "ELSE IF (cond) {", "}", and IF with a GOTO, a Call or a
    ///   statement on the same or the next line; a cond is "a OP b" (==, !=, &lt;, &gt;, &lt;=, &gt;=),
    ///   or such parts in brackets joined by || or &amp;&amp;;
    ///   "X = a" and "X = a OP b" (+ - * / &amp; | ^ &lt;&lt; &gt;&gt;);
    ///   TRACE.CLEARALL/ISMORE/GETNEXT(), SYS.SECONDTICK(LV#n), Timer.Create(n, t),
    ///   Timer.GetCounter(n), Wait(t), DALI.SEND/SENDTWICE(ch, bits, frame),
    ///   DALI.SETFADETIME(ch, group, fade), DALI.GETINSTVALUEX2(ch, addr, inst);
    ///   comments start with "##", "'" or "//".
    /// Operands: LV#0..LV#15 (thread-local), declared #NAMEs, decimal or 0x numbers, and times
    /// "2S" / "400MS" (in milliseconds).
    /// A line it cannot read goes into CompileErrorLines (0-based) and compiling goes on.
    /// </summary>
    public class SerialSmartEngineCompiler
    {
        /// <summary>
        /// The opcode sits in bits 24-31 of an instruction's first word. Jump targets and label
        /// positions count words, not bytes.
        /// </summary>
        const int OP_ASSIGN = 0x01;
        const int OP_CALC = 0x02;
        const int OP_JUMP = 0x03;
        const int OP_JUMP_IF_NOT = 0x05;
        const int OP_CALL = 0x06;
        const int OP_RETURN = 0x07;
        const int OP_TERMINATE = 0x08;
        const int OP_FUNCTION = 0x10;

        /// <summary>
        /// Operand kind, kept in bits 28-31 of an operand word.
        /// </summary>
        const uint KIND_IMMEDIATE = 0;
        const uint KIND_LOCAL = 1;
        const uint KIND_RAM = 2;
        const uint KIND_NVM = 3;

        const int LOCAL_VARIABLES = 16;

        static readonly string[] Operators = { "+", "-", "*", "/", "&", "|", "^", "<<", ">>" };
        static readonly string[] Comparers = { "==", "!=", "<", ">", "<=", ">=" };
        /// <summary>Runtime functions with their argument count; the function code is index + 1.</summary>
        static readonly string[] Functions = { "TRACE.CLEARALL", "TRACE.ISMORE", "TRACE.GETNEXT", "SYS.SECONDTICK",
            "TIMER.CREATE", "TIMER.GETCOUNTER", "WAIT", "DALI.SEND", "DALI.SENDTWICE", "DALI.SETFADETIME", "DALI.GETINSTVALUEX2" };
        /// <summary>
        /// Parallel to Functions, so an index into one holds for the other.
        /// </summary>
        static readonly int[] FunctionArgs = { 0, 0, 0, 1, 2, 1, 1, 3, 3, 3, 3 };

        public List<int> CompileErrorLines = new List<int>();

        /// <summary>
        /// ElseLabel is where a false condition jumps. EndLabel follows the whole IF/ELSE chain and
        /// is shared by every ELSE IF in it. Line is the IF line an unclosed brace is reported on.
        /// </summary>
        class Frame
        {
            public string ElseLabel;
            public string EndLabel;
            public int Line;
        }

        List<uint> words;
        Dictionary<string, uint> variables;
        Dictionary<string, int> labels;
        List<KeyValuePair<int, string>> fixups;
        List<int> fixupLines;
        Stack<Frame> frames;
        /// <summary>
        /// A block closed by "}" waits here until the next statement shows whether an ELSE follows.
        /// </summary>
        Frame closedFrame;
        /// <summary>
        /// Set by an IF with nothing after its condition; the next line must be "{" or one
        /// statement.
        /// </summary>
        string pendingIfLabel;
        int pendingIfLine;
        int labelCount;
        int maxLocal;
        int currentLine;
        bool lineFailed;

        public SerialSmartEngineCompiler()
        {
        }

        /// <summary>
        /// The thread-local variables (LV#) the last compiled script uses.
        /// </summary>
        public int getExtendVariableSize()
        {
            // maxLocal starts at -1, so a script with no LV# gives 0, and one using LV#0 and LV#3
            // gives 4.
            return maxLocal + 1;
        }

        public ScriptTokenBlock compileCodes(string codes)
        {
            // All state is reset here, so one instance can compile several scripts in turn.
            CompileErrorLines.Clear();
            words = new List<uint>();
            variables = new Dictionary<string, uint>();
            labels = new Dictionary<string, int>();
            fixups = new List<KeyValuePair<int, string>>();
            fixupLines = new List<int>();
            frames = new Stack<Frame>();
            closedFrame = null;
            pendingIfLabel = null;
            labelCount = 0;
            maxLocal = -1;

            // Every kind of line ending counts as one break, so error lines match the editor's
            // line numbers.
            string[] lines = codes.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            bool inDeclaration = false;
            for (int i = 0; i < lines.Length; i++)
            {
                // emitJump and comparison store currentLine with each fixup, so an unknown label
                // is reported on the line that jumps to it.
                currentLine = i;
                lineFailed = false;
                string s = lines[i].Trim();
                if (s.Length == 0 || s.StartsWith("##") || s.StartsWith("'") || s.StartsWith("//"))
                {
                    continue;
                }
                string up = s.ToUpperInvariant();
                if (up == "#@DECLARATION")
                {
                    inDeclaration = true;
                }
                else if (up == "#@END")
                {
                    // A stray #@END marks its line but still leaves declaration mode.
                    if (!inDeclaration) fail();
                    inDeclaration = false;
                }
                else if (inDeclaration)
                {
                    declare(s);
                }
                else
                {
                    statement(s);
                }
                if (lineFailed && !CompileErrorLines.Contains(i))
                {
                    CompileErrorLines.Add(i);
                }
            }

            currentLine = lines.Length - 1;
            // A "}" on the last statement line never saw a following statement, so its labels are
            // placed here, at the end of the code.
            if (closedFrame != null) closeFrame();
            // An IF whose body never came is reported on the IF line; an unclosed "{" is reported
            // on the line that opened it.
            if (pendingIfLabel != null) addError(pendingIfLine);
            foreach (Frame f in frames) addError(f.Line);

            // Labels are resolved only after every line is read, so a jump may target a label
            // defined further down.
            for (int i = 0; i < fixups.Count; i++)
            {
                int pos;
                if (labels.TryGetValue(fixups[i].Value, out pos))
                {
                    words[fixups[i].Key] = (uint)pos;
                }
                else
                {
                    addError(fixupLines[i]);
                }
            }
            // addError appends after the loop, so the list is sorted once here.
            CompileErrorLines.Sort();

            ScriptTokenBlock block = new ScriptTokenBlock();
            foreach (uint w in words)
            {
                // Each word goes out little-endian: 0x05020000 becomes 00 00 02 05.
                block.Codes.Add((byte)w);
                block.Codes.Add((byte)(w >> 8));
                block.Codes.Add((byte)(w >> 16));
                block.Codes.Add((byte)(w >> 24));
            }
            return block;
        }

        void addError(int line)
        {
            if (!CompileErrorLines.Contains(line)) CompileErrorLines.Add(line);
        }

        void fail()
        {
            lineFailed = true;
        }

        static readonly Regex declRegex = new Regex(@"^(INT|SHORT)\s+(#\S+)\s+@(RAM|NVM)\s*\[\s*(\d+)\s*(?:,\s*([01])\s*)?\]$", RegexOptions.IgnoreCase);

        /// <summary>
        /// A declared variable is one operand word: kind in bits 28-31, the half (0 whole word,
        /// 1 low, 2 high 16 bits) in bits 24-25, the word index in bits 0-23.
        /// </summary>
        void declare(string s)
        {
            Match m = declRegex.Match(s);
            if (!m.Success)
            {
                fail();
                return;
            }
            string name = m.Groups[2].Value.ToUpperInvariant();
            uint kind = m.Groups[3].Value.ToUpperInvariant() == "RAM" ? KIND_RAM : KIND_NVM;
            uint index;
            // The index must fit in 24 bits (0..16777215). A repeated name fails, and the first
            // declaration stays.
            if (!UInt32.TryParse(m.Groups[4].Value, out index) || index > 0xFFFFFF || variables.ContainsKey(name))
            {
                fail();
                return;
            }
            uint half = 0;
            if (m.Groups[1].Value.ToUpperInvariant() == "SHORT")
            {
                // SHORT with no half or with ",0" is the low 16 bits (half 1); ",1" is the high 16
                // bits (half 2). INT takes no half.
                half = m.Groups[5].Success && m.Groups[5].Value == "1" ? 2u : 1u;
            }
            else if (m.Groups[5].Success)
            {
                fail();
                return;
            }
            // Example: "SHORT #X @NVM[5,1]" gives (3 << 28) | (2 << 24) | 5 = 0x32000005.
            variables[name] = (kind << 28) | (half << 24) | index;
        }

        string newLabel()
        {
            labelCount++;
            // Generated names start with a NUL character while script labels always start with @,
            // so the two never clash.
            return "\0" + labelCount.ToString();
        }

        void placeLabel(string label)
        {
            // A label is the word index of the next word emitted.
            labels[label] = words.Count;
        }

        void emitJump(int opcode, string label)
        {
            // A jump is two words: the opcode word and a target that the fixups fill in after the
            // last line.
            words.Add((uint)opcode << 24);
            fixups.Add(new KeyValuePair<int, string>(words.Count, label));
            fixupLines.Add(currentLine);
            words.Add(0);
        }

        void closeFrame()
        {
            // With no ELSE, the false branch and the end of the chain both fall right after the
            // block.
            placeLabel(closedFrame.ElseLabel);
            placeLabel(closedFrame.EndLabel);
            closedFrame = null;
        }

        static bool startsWithWord(string s, string word)
        {
            if (!s.StartsWith(word, StringComparison.OrdinalIgnoreCase)) return false;
            // The keyword must end at a non-name character, so "IFX" or "ELSE.A" is not a keyword,
            // but "ELSE{" and "IF(" are.
            return s.Length == word.Length || !(Char.IsLetterOrDigit(s[word.Length]) || s[word.Length] == '_' || s[word.Length] == '.');
        }

        void statement(string s)
        {
            if (closedFrame != null)
            {
                if (startsWithWord(s, "ELSE"))
                {
                    Frame f = closedFrame;
                    closedFrame = null;
                    // The true branch jumps over the ELSE part, and the false condition lands just
                    // after this jump.
                    emitJump(OP_JUMP, f.EndLabel);
                    placeLabel(f.ElseLabel);
                    string rest = s.Substring(4).Trim();
                    if (rest == "{")
                    {
                        // "ELSE {" opens a block that ends the chain at the same EndLabel.
                        frames.Push(new Frame { ElseLabel = newLabel(), EndLabel = f.EndLabel, Line = currentLine });
                    }
                    else if (startsWithWord(rest, "IF"))
                    {
                        // ELSE IF continues the chain, so all its branches leave through one end
                        // label.
                        ifStatement(rest, f.EndLabel);
                    }
                    else
                    {
                        fail();
                    }
                    return;
                }
                // Any other statement closes the block first, so the block's labels point at this
                // statement.
                closeFrame();
            }
            else if (startsWithWord(s, "ELSE"))
            {
                fail();
                return;
            }

            // Only "{" or one statement may follow a bare IF. A nested IF or a "}" here reaches
            // simpleStatement and fails.
            if (pendingIfLabel != null)
            {
                string lbl = pendingIfLabel;
                pendingIfLabel = null;
                if (s == "{")
                {
                    frames.Push(new Frame { ElseLabel = lbl, EndLabel = newLabel(), Line = pendingIfLine });
                    return;
                }
                simpleStatement(s);
                // The false condition skips just this one statement.
                placeLabel(lbl);
                return;
            }

            if (s.StartsWith("}"))
            {
                if (frames.Count == 0)
                {
                    fail();
                    return;
                }
                // The frame stays open until the next statement shows whether ELSE follows. "}
                // ELSE {" on one line gets there through the recursive call.
                closedFrame = frames.Pop();
                string rest = s.Substring(1).Trim();
                if (rest.Length > 0)
                {
                    statement(rest);
                }
                return;
            }

            if (startsWithWord(s, "IF"))
            {
                ifStatement(s, null);
                return;
            }
            simpleStatement(s);
        }

        /// <summary>
        /// endLabel is the end of the IF/ELSE chain this IF continues, or null for a new chain.
        /// </summary>
        void ifStatement(string s, string endLabel)
        {
            int open = s.IndexOf('(');
            int close = matchBracket(s, open);
            // Only spaces may stand between IF and "("; a missing or unbalanced bracket fails.
            if (open < 0 || close < 0 || s.Substring(2, open - 2).Trim().Length > 0)
            {
                fail();
                return;
            }
            string cond = s.Substring(open, close - open + 1);
            string rest = s.Substring(close + 1).Trim();
            string elseLabel = newLabel();
            if (!conditionJumpFalse(cond, elseLabel))
            {
                fail();
                return;
            }
            if (rest == "{")
            {
                frames.Push(new Frame { ElseLabel = elseLabel, EndLabel = endLabel ?? newLabel(), Line = currentLine });
                return;
            }
            if (rest.Length == 0)
            {
                // ELSE IF needs its body on the same line or after a "{". A statement on the next
                // line is allowed only for a new IF.
                if (endLabel != null)
                {
                    fail();
                    return;
                }
                pendingIfLabel = elseLabel;
                pendingIfLine = currentLine;
                return;
            }
            // In the one-line form the statement runs only when the condition holds. With ELSE IF,
            // the chain ends here as well.
            simpleStatement(rest);
            placeLabel(elseLabel);
            if (endLabel != null) placeLabel(endLabel);
        }

        /// <summary>
        /// Returns the index of the ")" closing the "(" at open, counting nested pairs. Returns -1
        /// when the brackets are unbalanced or open is -1.
        /// </summary>
        static int matchBracket(string s, int open)
        {
            if (open < 0) return -1;
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                if (s[i] == ')')
                {
                    depth--;
                    if (depth == 0) return i;
                }
            }
            return -1;
        }

        static string stripBrackets(string s)
        {
            s = s.Trim();
            // Outer brackets are removed only when they enclose the whole string: "((a == b))"
            // becomes "a == b", but "(a) == (b)" stays.
            while (s.StartsWith("(") && matchBracket(s, 0) == s.Length - 1)
            {
                s = s.Substring(1, s.Length - 2).Trim();
            }
            return s;
        }

        /// <summary>
        /// Splits at the top level on || or &amp;&amp; (not both), each part one comparison.
        /// OR: every part but the last jumps into the body when true, the last jumps to
        /// falseLabel when false. AND: every part jumps to falseLabel when false.
        /// </summary>
        bool conditionJumpFalse(string cond, string falseLabel)
        {
            cond = stripBrackets(cond);
            List<string> parts = new List<string>();
            string joiner = null;
            int depth = 0, start = 0;
            // Stops one short of the end because each step also reads cond[i + 1].
            for (int i = 0; i < cond.Length - 1; i++)
            {
                if (cond[i] == '(') depth++;
                else if (cond[i] == ')') depth--;
                else if (depth == 0 && ((cond[i] == '|' && cond[i + 1] == '|') || (cond[i] == '&' && cond[i + 1] == '&')))
                {
                    string j = cond.Substring(i, 2);
                    // Mixing || and && at the same level fails. Each bracketed part must still be
                    // a single comparison.
                    if (joiner != null && joiner != j) return false;
                    joiner = j;
                    parts.Add(cond.Substring(start, i - start));
                    start = i + 2;
                    i++;
                }
            }
            // With no joiner, the whole condition is the single part, compiled as in the AND case.
            parts.Add(cond.Substring(start));

            // Example "(a == 1) || (b == 2)": JUMP IF NOT a == 1 to next; JUMP body; next: JUMP IF
            // NOT b == 2 to falseLabel; body.
            string bodyLabel = newLabel();
            for (int i = 0; i < parts.Count; i++)
            {
                bool last = i == parts.Count - 1;
                if (joiner == "||" && !last)
                {
                    // jump into the body when this part is true
                    string next = newLabel();
                    if (!comparison(parts[i], next)) return false;
                    emitJump(OP_JUMP, bodyLabel);
                    placeLabel(next);
                }
                else
                {
                    if (!comparison(parts[i], falseLabel)) return false;
                }
            }
            placeLabel(bodyLabel);
            return true;
        }

        static readonly Regex compareRegex = new Regex(@"^(.+?)\s*(==|!=|<=|>=|<|>)\s*(.+)$");

        /// <summary>
        /// JUMP IF NOT: opcode, the comparer code in bits 16-23; then the two operands and the
        /// target word.
        /// </summary>
        bool comparison(string part, string falseLabel)
        {
            Match m = compareRegex.Match(stripBrackets(part));
            if (!m.Success) return false;
            List<uint> a = operand(m.Groups[1].Value);
            List<uint> b = operand(m.Groups[3].Value);
            if (a == null || b == null) return false;
            // Comparer codes 1..6 follow the order of Comparers. The regex tries <= and >= before
            // < and >, so "a <= b" gets code 5.
            int cmp = Array.IndexOf(Comparers, m.Groups[2].Value) + 1;
            // Example "LV#1 < 5": 0x05030000, 0x10000001, 0x00000000, 5, then the target word.
            words.Add(((uint)OP_JUMP_IF_NOT << 24) | ((uint)cmp << 16));
            words.AddRange(a);
            words.AddRange(b);
            fixups.Add(new KeyValuePair<int, string>(words.Count, falseLabel));
            fixupLines.Add(currentLine);
            words.Add(0);
            return true;
        }

        static readonly Regex labelRegex = new Regex(@"^(@[^\s:]+)\s*:$");
        static readonly Regex jumpRegex = new Regex(@"^(GOTO|CALL)\s+(@[^\s:]+)$", RegexOptions.IgnoreCase);
        static readonly Regex functionRegex = new Regex(@"^([A-Za-z]+(?:\.[A-Za-z0-9]+)?)\s*\((.*)\)$");
        static readonly Regex assignRegex = new Regex(@"^([^\s=!<>]+)\s*=\s*([^=].*)$");
        static readonly Regex calcRegex = new Regex(@"^(\S+?)\s*(<<|>>|[+\-*/&|^])\s*(\S+)$");

        void simpleStatement(string s)
        {
            Match m = labelRegex.Match(s);
            if (m.Success)
            {
                // Labels are upper-cased here and in GOTO/Call, so they match in any case. A label
                // defined twice fails.
                string lbl = m.Groups[1].Value.ToUpperInvariant();
                if (labels.ContainsKey(lbl))
                {
                    fail();
                    return;
                }
                placeLabel(lbl);
                return;
            }
            m = jumpRegex.Match(s);
            if (m.Success)
            {
                emitJump(m.Groups[1].Value.ToUpperInvariant() == "GOTO" ? OP_JUMP : OP_CALL, m.Groups[2].Value.ToUpperInvariant());
                return;
            }
            string up = s.ToUpperInvariant();
            if (up == "RETURN")
            {
                words.Add((uint)OP_RETURN << 24);
                return;
            }
            m = functionRegex.Match(s);
            if (m.Success)
            {
                string name = m.Groups[1].Value.ToUpperInvariant();
                string args = m.Groups[2].Value.Trim();
                if (name == "TERMINATE")
                {
                    if (args.Length > 0) fail();
                    else words.Add((uint)OP_TERMINATE << 24);
                    return;
                }
                int fn = Array.IndexOf(Functions, name);
                // Arguments are split at every comma, so no argument can contain one.
                string[] argv = args.Length == 0 ? new string[0] : args.Split(',');
                if (fn < 0 || argv.Length != FunctionArgs[fn])
                {
                    fail();
                    return;
                }
                List<uint> code = new List<uint>();
                // Header word: opcode, function code in bits 16-23, argument count in the low
                // bits. Example: WAIT(2S) is 0x10070001, 0, 2000.
                code.Add(((uint)OP_FUNCTION << 24) | ((uint)(fn + 1) << 16) | (uint)argv.Length);
                foreach (string a in argv)
                {
                    List<uint> op = operand(a);
                    if (op == null)
                    {
                        fail();
                        return;
                    }
                    code.AddRange(op);
                }
                words.AddRange(code);
                return;
            }
            m = assignRegex.Match(s);
            if (m.Success)
            {
                List<uint> dst = operand(m.Groups[1].Value);
                // The target must be LV# or a declared variable. A number, whose first word has
                // kind 0, fails.
                if (dst == null || (dst[0] >> 28) == KIND_IMMEDIATE)
                {
                    fail();
                    return;
                }
                string rhs = m.Groups[2].Value.Trim();
                // The calculation form is tried first. Its operands cannot contain spaces, so "X =
                // 400 MS" falls through to a single operand.
                Match c = calcRegex.Match(rhs);
                if (c.Success)
                {
                    List<uint> a = operand(c.Groups[1].Value);
                    List<uint> b = operand(c.Groups[3].Value);
                    if (a == null || b == null)
                    {
                        fail();
                        return;
                    }
                    // Operator codes 1..9 follow Operators. << and >> are matched before the
                    // single characters.
                    int op = Array.IndexOf(Operators, c.Groups[2].Value) + 1;
                    words.Add(((uint)OP_CALC << 24) | ((uint)op << 16));
                    words.AddRange(dst);
                    words.AddRange(a);
                    words.AddRange(b);
                    return;
                }
                List<uint> v = operand(rhs);
                if (v == null)
                {
                    fail();
                    return;
                }
                // Plain assignment: opcode word, destination, then source.
                words.Add((uint)OP_ASSIGN << 24);
                words.AddRange(dst);
                words.AddRange(v);
                return;
            }
            fail();
        }

        static readonly Regex localRegex = new Regex(@"^LV#(\d+)$", RegexOptions.IgnoreCase);
        static readonly Regex timeRegex = new Regex(@"^(\d+)\s*(MS|S)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// One word for a variable (kind in bits 28-31), two for a number: KIND_IMMEDIATE, then the value.
        /// </summary>
        List<uint> operand(string s)
        {
            s = s.Trim();
            Match m = localRegex.Match(s);
            if (m.Success)
            {
                int n;
                // Only LV#0..LV#15 are accepted; the highest number used sets
                // getExtendVariableSize.
                if (!Int32.TryParse(m.Groups[1].Value, out n) || n >= LOCAL_VARIABLES) return null;
                if (n > maxLocal) maxLocal = n;
                return new List<uint> { (KIND_LOCAL << 28) | (uint)n };
            }
            if (s.StartsWith("#"))
            {
                uint v;
                // A variable must be declared on an earlier line, since declarations are read in
                // order.
                if (!variables.TryGetValue(s.ToUpperInvariant(), out v)) return null;
                return new List<uint> { v };
            }
            uint val;
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                // At most eight hex digits; a longer value fails.
                if (!UInt32.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out val)) return null;
                return new List<uint> { KIND_IMMEDIATE << 28, val };
            }
            int iv;
            // The signed parse runs first, so "-1" is stored as 0xFFFFFFFF. Values
            // 2147483648..4294967295 are taken by the unsigned parse below.
            if (Int32.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out iv))
            {
                return new List<uint> { KIND_IMMEDIATE << 28, (uint)iv };
            }
            if (UInt32.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out val))
            {
                return new List<uint> { KIND_IMMEDIATE << 28, val };
            }
            m = timeRegex.Match(s);
            if (m.Success && UInt32.TryParse(m.Groups[1].Value, out val))
            {
                // "2S" gives 2000 and "400MS" gives 400.
                return new List<uint> { KIND_IMMEDIATE << 28, m.Groups[2].Value.ToUpperInvariant() == "S" ? val * 1000 : val };
            }
            return null;
        }
    }
}
