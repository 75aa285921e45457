using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.config.codegen;
using mivanor.agv4.dali.extFlash;
using mivanor.agv4.dali.objs;
using mivanor.agv4.smartengine;
using mivanor.agv4.util;
using standin;
using Xunit;

namespace Tests
{
    /// <summary>UI script generation (the V4 generator and the smart-engine compiler).</summary>
    public class ScriptGenerationTests : IDisposable
    {
        /// <summary>
        /// xUnit constructs the class again for each test, so regions and flash writes never carry
        /// over between tests.
        /// </summary>
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        readonly MivanorGateway gw;

        public ScriptGenerationTests()
        {
            stand.Start();
            // The constructor makes the connection and sign-in once; Dispose closes the connection
            // before stopping the server.
            gw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", stand.Port, "admin", "PASS", 2);
            gw.AccessLayer.setOnline();
            Assert.True(gw.signIn("admin", "PASS"));
        }

        public void Dispose()
        {
            gw.closeConnection();
            stand.Stop();
        }

        static UICnfRegion region(string name, int fade, DALI102Gear[] gears, int[] scenes, string[] names, int[] levels)
        {
            // The scene lists are parallel: entry i of ScenesID, SceneName and ScenesDefault
            // describes one scene, so Lobby's scene 2 is "Dim" at level 80.
            UICnfRegion rg = new UICnfRegion { Name = name, FadingSpeed = fade };
            foreach (DALI102Gear g in gears)
            {
                // Each member gear gets an access parameter that points back to its owning region.
                rg.MemberUIs.Add(new UICnfDeviceAccessParameter { MemberGear = g, OwnerRegion = rg });
            }
            rg.ScenesID.AddRange(scenes);
            rg.SceneName.AddRange(names);
            rg.ScenesDefault.AddRange(levels);
            return rg;
        }

        /// <summary>
        /// Two regions on channel A: Lobby (gears 0 and 1, a two-state button, a dimmer) and Office
        /// (gear 2, a one-state button recalling scene 3, an occupancy sensor with a light sensor).
        /// </summary>
        MivanorConfiguration configuration(out UICnfRegionUserInputControl occupancy)
        {
            DALIChannelControl ch = gw.Channels[0];
            bool cancel = false;
            DALI103Inputs buttons = ch.Cache.Inputs[0], sensor = ch.Cache.Inputs[1];
            // Loading all attributes fills the instance lists, which the controls below index, so
            // these loads must come first.
            Assert.True(gw.DALIQuicks.loadDALI103AllAttributes(ch, buttons, ref cancel, "%1%"));
            Assert.True(gw.DALIQuicks.loadDALI103AllAttributes(ch, sensor, ref cancel, "%1%"));

            UICnfRegion lobby = region("Lobby", 4, new[] { ch.Cache.Gears[0], ch.Cache.Gears[1] }, new[] { 1, 2 }, new[] { "Bright", "Dim" }, new[] { 254, 80 });
            UICnfRegionUserInputControl two = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.TwoState);
            two.InputInstance.Add(buttons.Instances[0]);
            lobby.UserInputControls.Add(two);
            UICnfRegionUserInputControl dimmer = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.Dimmer);
            dimmer.InputInstance.Add(buttons.Instances[2]);
            // The dimmer's parameters are positional strings; other tests change entries 0 and 8
            // to get other dimmer forms.
            dimmer.ControlAdditionParameters.AddRange(new[] { "ONE", "NOCCT", "10", "10", "254", "254", "2700K", "6500K", "4" });
            lobby.UserInputControls.Add(dimmer);

            UICnfRegion office = region("Office", 6, new[] { ch.Cache.Gears[2] }, new[] { 3 }, new[] { "Work" }, new[] { 200 });
            UICnfRegionUserInputControl one = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.OneState);
            one.InputInstance.Add(buttons.Instances[1]);
            // The one-state button's first command recalls scene 3, the Office scene "Work".
            one.ControlCommand[0] = "S3";
            office.UserInputControls.Add(one);
            occupancy = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.SmartOccupancy);
            occupancy.InputInstance.Add(sensor.Instances[0]);
            occupancy.LightInstance.Add(sensor.Instances[1]);
            // Entries 2 and 6 hold 254 and 600, which the full upload test expects in NVM as the
            // maximum level and the stay-on time; entry 10 switches the light check and is set to
            // "Y" in another test.
            occupancy.ControlAdditionParameters.AddRange(new[] { "0", "OCC", "254", "80", "0", "300", "600", "4", "50", "50", "N" });
            office.UserInputControls.Add(occupancy);

            // The regions go onto the gateway's UI configuration, which every generator step
            // reads.
            gw.UIConfig.Regions.Add(lobby);
            gw.UIConfig.Regions.Add(office);
            MivanorConfiguration cnf = new MivanorConfiguration();
            cnf.addOneGateway(gw);
            return cnf;
        }

        /// <summary>Runs the generator's variable, input clean-up and code steps.</summary>
        SimpleUIScriptGeneratorV4 generateCodes()
        {
            // Only steps 3, 4 and 6 run: variables, input clean-up and code text, with nothing
            // compiled or uploaded.
            SimpleUIScriptGeneratorV4 v4 = new SimpleUIScriptGeneratorV4(gw);
            bool cancel = false;
            Assert.True(v4.step3GenerateRegionAndInputVariables());
            Assert.True(v4.step4ClearnupInputInstances(ref cancel));
            Assert.True(v4.step6GenerateCodes(ref cancel));
            return v4;
        }

        [Fact]
        public void V4GenerationUploadsScriptInputsLuminairesAndPhoneUI()
        {
            UICnfRegionUserInputControl occupancy;
            MivanorConfiguration cnf = configuration(out occupancy);
            SimpleUIScriptGeneratorV4 v4 = new SimpleUIScriptGeneratorV4(gw);
            bool cancel = false;
            // The steps run in their numbered order, because later steps use the variables,
            // instances and code text that earlier ones leave in v4.
            Assert.True(v4.step1Initialize());
            Assert.True(v4.step2ClearResource(ref cancel));
            Assert.True(v4.step3GenerateRegionAndInputVariables());
            Assert.True(v4.step4ClearnupInputInstances(ref cancel));
            Assert.True(v4.step5SetupInputInstances(ref cancel));
            Assert.True(v4.step6GenerateCodes(ref cancel));
            // step7 returns -1 when the code compiles and is written; otherwise it returns the
            // failing line, which the end of this test relies on.
            Assert.Equal(-1, v4.step7CompileCodes(true, ref cancel));
            Assert.True(v4.step8GenerateSimpleUIDescriptorSmartPhone(cnf, ref cancel, new Progress()));
            Assert.True(v4.stepSaveCodeToGateway(ref cancel, false));
            Assert.True(v4.stepUpdateLuminaires(ref cancel, false, true, true, true, true));
            Assert.True(v4.stepLastRestartEngine(true, ref cancel));

            // thread 0 runs the compiled script from flash
            byte[] code = new SerialSmartEngineCompiler().compileCodes(v4.Codes.ToString()).Codes.ToArray();
            ThreadRecord t0 = stand.Threads[0];
            Assert.True(t0.AutoStart);
            Assert.True(t0.CodeSize >= code.Length);
            Assert.Equal(code, stand.Flash.Skip((int)t0.CodeStartAddress).Take(code.Length).ToArray());
            // The final step restarted the engine exactly once.
            Assert.Equal(1, stand.EngineRestartCount);
            // occupancy start values in NVM: max level, off level, stay-on time
            Assert.Equal(new uint[] { 254, 0, 600 }, occupancy.ReservedAdditionVars.Skip(1).Take(3).Select(v => stand.NVMVariables[v]).ToArray());

            // inputs report device/instance events; the unused button instances are off
            SimInput buttons = stand.Channels[0].FindInput(0);
            // Instance 0 (two-state), 1 (one-state) and 2 (dimmer) are used by controls, and the
            // unused instance 3 ends up disabled.
            Assert.Equal(2, buttons.Instances[0].EventScheme);
            Assert.True(buttons.Instances[1].Enabled);
            Assert.False(buttons.Instances[3].Enabled);

            // luminaires: group, fade and scenes of their region
            UICnfRegion lobby = gw.UIConfig.Regions[0], office = gw.UIConfig.Regions[1];
            // Each region's gears join the group whose bit is 1 << DALIGroupNo, take the region's
            // fade speed (4 for Lobby) and store the region's scene levels.
            Assert.NotEqual(lobby.DALIGroupNo, office.DALIGroupNo);
            SimGear g1 = stand.Channels[0].FindGear(1), g2 = stand.Channels[0].FindGear(2);
            Assert.Equal(1 << lobby.DALIGroupNo, g1.Groups);
            Assert.Equal(4, g1.FadeTime);
            Assert.Equal(80, g1.Scenes[2]);
            Assert.Equal(1 << office.DALIGroupNo, g2.Groups);
            Assert.Equal(200, g2.Scenes[3]);

            // external flash: zipped configuration, phone UI, editable texts
            int cnfLength = BitConverter.ToInt32(stand.ExternalFlash, 8), uiLength = BitConverter.ToInt32(stand.ExternalFlash, 16);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(stand.ExternalFlash, MivanorExternalFlash.CONFIG_OFFSET, cnfLength)))
            using (StreamReader rd = new StreamReader(zip.GetEntry("FullConfig2.txt").Open()))
            {
                Assert.Contains("Office", rd.ReadToEnd());
            }
            string ui = Encoding.UTF8.GetString(stand.ExternalFlash, MivanorExternalFlash.UI_OFFSET, uiLength);
            // A scene button's data-text is the index of its scene name in EditableText, which
            // ties the phone UI to the editable texts.
            Assert.Contains("data-scene=\"3\" data-text=\"" + v4.EditableText.IndexOf("Work") + "\">Work<", ui);

            // a statement the compiler cannot read gives its line from step 7
            int lines = v4.Codes.ToString().Split('\n').Length - 1;
            v4.Codes.AppendLine("LAMP.BLINK(3)");
            Assert.Equal(lines, v4.step7CompileCodes(true, ref cancel));
        }

        [Fact]
        public void RegionsGivenTheSameGroupGetDifferentGroups()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            // Both regions ask for group 3; step3 keeps it for the first region, moves only the
            // second, and lists the moved region in ReGrouped.
            gw.UIConfig.Regions[0].DALIGroupNo = 3;
            gw.UIConfig.Regions[1].DALIGroupNo = 3;
            SimpleUIScriptGeneratorV4 v4 = new SimpleUIScriptGeneratorV4(gw);
            Assert.True(v4.step3GenerateRegionAndInputVariables());

            Assert.Equal(3, gw.UIConfig.Regions[0].DALIGroupNo);
            Assert.NotEqual(3, gw.UIConfig.Regions[1].DALIGroupNo);
            Assert.Equal(new[] { gw.UIConfig.Regions[1] }, v4.ReGrouped);
        }

        [Fact]
        public void OneInstancePaddleSendsItsOffAndOnCommands()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            // With paddle behaviour, the two-state control's single instance sends off for event
            // 0x8001 and full level for 0x8000.
            gw.UIConfig.Regions[0].UserInputControls[0].InputBehaviour = UICnfUserInputControls.InputBehaviours.Paddles;
            SimpleUIScriptGeneratorV4 v4 = generateCodes();

            // The group command word is the group number shifted left by 9 with bit 15 set; for
            // group 1 that is 0x8200, and the on command adds 254 to give 0x82FE.
            int level = gw.UIConfig.Regions[0].DALIGroupNo << 9 | 0x8000;
            string nl = Environment.NewLine;
            Assert.Contains("IF (LV#15 == 0x8001) {" + nl + "#RGVAR_0 = 0" + nl + "DALI.SEND(0, 16, 0x" + level.ToString("X2") + ")", v4.Codes.ToString());
            Assert.Contains("ELSE IF (LV#15 == 0x8000) {" + nl + "#RGVAR_0 = 1" + nl + "DALI.SEND(0, 16, 0x" + (level | 254).ToString("X2") + ")", v4.Codes.ToString());
        }

        [Fact]
        public void OneStateControlWithAnEmptyInputSlotStillGenerates()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            // A null is appended to the Office one-state control's inputs; generation must skip it
            // and still emit the check for the real button's event.
            gw.UIConfig.Regions[1].UserInputControls[0].InputInstance.Add(null);
            SimpleUIScriptGeneratorV4 v4 = generateCodes();

            Assert.Contains("IF (LV#15 == 0x8401) {", v4.Codes.ToString());
        }

        [Fact]
        public void ThreeButtonDimmerWithOneStepCompiles()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            UICnfRegionUserInputControl dimmer = gw.UIConfig.Regions[0].UserInputControls[1];
            // Entry 0 "THREE" selects the three-button dimmer and entry 8 "1" a single step; the
            // result must have three command states and compile with no error lines.
            dimmer.ControlAdditionParameters[0] = "THREE";
            dimmer.ControlAdditionParameters[8] = "1";
            SimpleUIScriptGeneratorV4 v4 = generateCodes();

            Assert.Equal(3, dimmer.ControlCommandStateNumber.Count);
            SerialSmartEngineCompiler c = new SerialSmartEngineCompiler();
            c.compileCodes(v4.Codes.ToString());
            Assert.Empty(c.CompileErrorLines);
        }

        [Fact]
        public void OccupancyLightCheckLeavesLightsThatAreOffOff()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            // Entry 10 "Y" turns on the light check: when the last level equals the off level, the
            // code stores the current second tick plus 600 in the reserved 32-bit variable and
            // jumps back to the trace loop.
            occupancy.ControlAdditionParameters[10] = "Y";
            SimpleUIScriptGeneratorV4 v4 = generateCodes();

            string nl = Environment.NewLine;
            Assert.Contains("_OCC_LIGHT:" + nl + "IF (" + occupancy.getSmartOccupancyLastLevelRegVar() + " == " + occupancy.getSmartOccupancyOffLevelRegVar() + ") {" + nl
                + "SYS.SECONDTICK(LV#0)" + nl + "#RGVAR32_" + occupancy.ReservedAdditionUInt32[1] + " = LV#0 + 600" + nl + "GOTO @TraceEndlessCheck" + nl + "}", v4.Codes.ToString());
        }

        [Fact]
        public void RegionDescriptorKeepsQuotesAndBackslashesOfNames()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            // The name carries quotes and a backslash so that the descriptor's escaping is tested.
            gw.UIConfig.Regions[0].Name = "Hall \"A\" \\ 2";
            SimpleUIScriptGeneratorV4 v4 = new SimpleUIScriptGeneratorV4(gw);
            bool cancel = false;
            Assert.True(v4.step8GenerateSimpleUIDescriptor(ref cancel));

            // The descriptor's length sits in flash bytes 1 to 3, most significant first; the
            // serialized tokens start at byte 4 and are parsed back with SerializeDecoder.
            int length = stand.Flash[1] << 16 | stand.Flash[2] << 8 | stand.Flash[3];
            SerialTokens tks = SerializeDecoder.parseStreamFile(new StreamReader(new MemoryStream(stand.Flash, 4, length)));
            Assert.Equal("Hall \"A\" \\ 2", tks.findSubTokenByName("R0").getSubTokenStringByName("N"));
            Assert.Equal("Office", tks.findSubTokenByName("R1").getSubTokenStringByName("N"));
        }

        [Fact]
        public void CrossChannelColourVariablesFollowTheUsedRAMWords()
        {
            UICnfRegionUserInputControl occupancy;
            configuration(out occupancy);
            gw.UIConfig.AdvCrossChnl.Enabled = true;
            gw.UIConfig.AdvCrossChnl.EnableColorCommand = true;
            SimpleUIScriptGeneratorV4 v4 = generateCodes();

            // Cross-channel colour variables come after the INT region variables in RAM: with
            // three INT lines, xChl2D0_0 sits at RAM[3,0] and xChl2EnD_0 at RAM[4,1].
            string[] lines = v4.Codes.ToString().Split('\n');
            int words = lines.Count(l => l.StartsWith("INT #RGVAR"));
            Assert.Equal("SHORT #xChl2D0_0 @RAM[" + words + ",0]", lines.First(l => l.StartsWith("SHORT #xChl2D0_0")).Trim());
            Assert.Equal("SHORT #xChl2EnD_0 @RAM[" + (words + 1) + ",1]", lines.First(l => l.StartsWith("SHORT #xChl2EnD_0")).Trim());
        }

        [Fact]
        public void V3PhoneUIKeepsOnlyTheNamesAskedFor()
        {
            UICnfRegionUserInputControl occupancy;
            MivanorConfiguration cnf = configuration(out occupancy);
            // The V3 generator takes the whole configuration as well as the gateway; the three
            // flags given to step8 choose what it writes, and with this choice only the scene
            // names become editable texts.
            AGV3UIScriptGeneratorV3 v3 = new AGV3UIScriptGeneratorV3(cnf, gw);
            bool cancel = false;
            Assert.True(v3.step8GenerateSimpleUIDescriptor(ref cancel, false, true, false));

            // editable texts: the scene names only, one a parameter slot (length, then the text)
            Func<int, string> slot = i => Encoding.UTF8.GetString(stand.ExternalFlash,
                MivanorExternalFlash.PARAM_OFFSET + i * MivanorExternalFlash.PARAM_SLOT_SIZE + 1,
                stand.ExternalFlash[MivanorExternalFlash.PARAM_OFFSET + i * MivanorExternalFlash.PARAM_SLOT_SIZE]);
            Assert.Equal(new[] { "Bright", "Dim", "Work" }, Enumerable.Range(0, 3).Select(slot).ToArray());
            int uiLength = BitConverter.ToInt32(stand.ExternalFlash, 16);
            string ui = Encoding.UTF8.GetString(stand.ExternalFlash, MivanorExternalFlash.UI_OFFSET, uiLength);
            // Regions are headed R0 and R1, and Lobby's scene 2 "Dim" gets editable text index 1,
            // its place after "Bright".
            Assert.Contains("<h2>R1</h2>", ui);
            Assert.Contains("<button data-scene=\"2\" data-text=\"1\">Dim</button>", ui);
        }

        /// <summary>Every statement form the generators write compiles.</summary>
        const string AllForms =
            "#@DECLARATION\n" +
            "## memo\n" +
            "INT #RGVAR_0 @RAM[0]\n" +
            "INT #RGNVR_0 @NVM[0]\n" +
            "SHORT #xChl2D0_0 @RAM[1,1]\n" +
            "#@END\n" +
            "'##comment\n" +
            "#RGVAR_0 = #RGNVR_0\n" +
            "Wait (2S)\n" +
            "TRACE.CLEARALL()\n" +
            "@TraceEndlessCheck:\n" +
            "TRACE.ISMORE()\n" +
            "IF (LV#12 != 0) GOTO @CheckDALIEvents\n" +
            "SYS.SECONDTICK(LV#10)\n" +
            "Timer.GetCounter (0) \n" +
            "If (LV#12 != 0) \n" +
            "GOTO @TraceEndlessCheck\n" +
            "Timer.Create ( 0 , 15s) \n" +
            "@CheckDALIEvents:\n" +
            "TRACE.GETNEXT()\n" +
            "LV#14 = LV#14 & 0xFFFF \n" +
            "if (LV#14 == 0x018) GOTO @TRACE_3B_INCOME#_0\n" +
            "if (LV#14 == 0x010) Call @TRACE_2B_INCOME_0\n" +
            "@TRACE_3B_INCOME#_0:\n" +
            "IF ((LV#15 == 0x8001) || (LV#15 == 0x8000)) {\n" +
            "#RGVAR_0 = 1\n" +
            "} \n" +
            "ELSE IF (LV#15 == 0x8401) {\n" +
            "DALI.SEND(0, 16, 0x8313)\n" +
            "Dali.Send(1,16,LV#5)\n" +
            "} \n" +
            "ELSE {\n" +
            "DALI.SENDTWICE(0, 24, 0x81A001)\n" +
            "} \n" +
            "  if (#RGVAR_0 == 0) \n" +
            "  { \n" +
            "#RGVAR_0 = 254 \n" +
            "  } \n" +
            "if (#RGVAR_0 != 1) {\n" +
            "DALI.SETFADETIME(0, 1, 4)\n" +
            "} else {\n" +
            "DALI.GETINSTVALUEX2(0,1,1)\n" +
            "}\n" +
            "LV#2 = LV#12 >> 6\n" +
            "LV#3 = LV#2 * 10\n" +
            "LV#9 = #RGVAR_0 + 0x8200\n" +
            "LV#1 = LV#1 - 3\n" +
            "LV#6 = LV#6 | 0x100\n" +
            "#xChl2D0_0 = LV#15 & 0x00FF\n" +
            "GOTO @TraceEndlessCheck\n" +
            "@TRACE_2B_INCOME_0:\n" +
            "RETURN\n" +
            "TERMINATE()\n";

        [Fact]
        public void CompilerReadsEveryStatementForm()
        {
            // The text mixes upper- and lower-case keywords, spacing inside calls, labels
            // containing #, comments and nested blocks, and none of it may produce an error line.
            SerialSmartEngineCompiler c = new SerialSmartEngineCompiler();
            c.compileCodes(AllForms);
            Assert.Empty(c.CompileErrorLines);
            Assert.Equal(16, c.getExtendVariableSize());
        }

        [Fact]
        public void CompilerJumpsOfIfElse()
        {
            SerialSmartEngineCompiler c = new SerialSmartEngineCompiler();
            // converCodesToInts turns the byte code into 32-bit words, and the jump targets count
            // in those words.
            List<uint> w = c.compileCodes("IF (LV#1 == 5) {\nLV#2 = 1\n} ELSE {\nLV#2 = 2\n}\nRETURN\n").converCodesToInts();
            // jump if not equal (LV#1, 5) to the ELSE part at word 11; the IF part jumps to the end at 15
            Assert.Equal(new uint[] { 0x05010000, 0x10000001, 0, 5, 11 }, w.Take(5).ToArray());
            // Word 9 is the unconditional jump at the end of the IF part, to word 15, where
            // RETURN's word 0x07000000 sits.
            Assert.Equal(new uint[] { 0x03000000, 15 }, w.Skip(9).Take(2).ToArray());
            Assert.Equal(0x07000000u, w[15]);
        }

        [Fact]
        public void CompilerErrorLines()
        {
            SerialSmartEngineCompiler c = new SerialSmartEngineCompiler();
            // Error lines are zero-based: the expected indexes are those of the undeclared #B, the
            // jump to a missing label, the unknown call, the second @X, the IF block that is never
            // closed, and the DALI.SEND with too few arguments.
            c.compileCodes("#@DECLARATION\nINT #A @RAM[0]\n#@END\n#A = #B\nGOTO @Nowhere\nLAMP.BLINK(3)\n@X:\n@X:\nIF (#A == 1) {\nDALI.SEND(0, 16)\n");
            Assert.Equal(new[] { 3, 4, 5, 7, 8, 9 }, c.CompileErrorLines.ToArray());
        }

        [Fact]
        public void TokenBlockThroughFlashAndBack()
        {
            // The reference block is compiled locally; step7 compiles the same text and writes it
            // to thread 0's flash area.
            ScriptTokenBlock block = new SerialSmartEngineCompiler().compileCodes(AllForms);
            SimpleUIScriptGeneratorV4 v4 = new SimpleUIScriptGeneratorV4(gw);
            v4.Codes.Append(AllForms);
            bool cancel = false;
            Assert.Equal(-1, v4.step7CompileCodes(true, ref cancel));

            ThreadConfiguration t0 = gw.SmartEngineV4.getThreadConfigs(0);
            List<byte> read = new List<byte>();
            // Only block.Codes.Count bytes are compared, because the thread's code area can be
            // longer than the code.
            Assert.True(gw.SmartEngineV4.readAllFlashStorage(t0.CodeStartAddress, t0.CodeSize, read));
            ScriptTokenBlock back = new ScriptTokenBlock();
            back.Codes.AddRange(read.Take(block.Codes.Count));
            Assert.Equal(block.converCodesToInts(), back.converCodesToInts());
        }
    }
}
