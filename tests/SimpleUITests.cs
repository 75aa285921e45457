using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.ems;
using mivanor.agv4.dali.objs;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.uipages.simpleui;
using mivanor.agv4.uipages.simpleui.util;
using standin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The simple UI (`mivanoragv4.exe UI`): login with a configuration saved by the configurator
    /// that holds the stand-in with two regions on a floor, the floor, energy, EMS detail and
    /// settings pages, and the rules of its helpers.
    /// </summary>
    [Collection("SimpleUI")]
    public class SimpleUITests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        readonly string file = Path.Combine(Path.GetTempPath(), "simpleui-" + Guid.NewGuid().ToString("N") + ".cnf");

        public SimpleUITests()
        {
            stand.Start();
            saveConfiguration(stand.Port, file);
            Registry.CurrentUser.DeleteSubKeyTree(ConfigurationFile.registerykey, false);
            File.Delete(Path.Combine(ConfigurationFile.getWorkingFolder().FullName, ConfigurationFile.LastConfigurationFile));
        }

        public void Dispose()
        {
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>
        /// Saves, as the configurator does (MivanorConfiguration.saveToStream), a configuration
        /// with the stand-in at port signed in as admin, its regions "Desk" (gears A0 and A1,
        /// DALI group 0, scenes 0 and 1) and "Colour" (gear A2 alone) on the floor "Level 1" with
        /// a plan picture; gear A0 has the EMS and energy-meter options. The scene levels 1 are the
        /// stand-in's, as the configurator loads them.
        /// </summary>
        public static void saveConfiguration(int port, string path)
        {
            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", port, "admin", "PASS", 2);
            gw.AccessLayer.setOnline();
            gw.signIn("admin", "PASS");
            gw.SmartEngineV4.readDeviceInformation(gw.Cache.DeviceInformation);
            gw.closeConnection();
            DALI102Gear[] gears = gw.Channels[0].Cache.Gears;
            gears[0].DisplayName = "Downlight";
            gears[1].DisplayName = "Panel";
            gears[2].DisplayName = "Tunable";
            gears[0].EMSData.OutputLumenAtMax = 3600;
            gears[0].EMSData.InputPowerAtMax = 30;
            gears[0].Scenes[1] = 200;
            gears[1].Scenes[1] = 0;

            UICnfRegion desk = new UICnfRegion { Name = "Desk", DALIGroupNo = 0 };
            desk.SceneName.AddRange(new[] { "Bright", "Dim" });
            desk.ScenesID.AddRange(new[] { 0, 1 });
            desk.FloorAreaDimensions.AddRange(new[] { new UICnfPoint(10, 10), new UICnfPoint(190, 10), new UICnfPoint(190, 190), new UICnfPoint(10, 190) });
            UICnfDeviceAccessParameter a0 = new UICnfDeviceAccessParameter { MemberGear = gears[0], FloorLocationX = 60, FloorLocationY = 100, UIOutputLumenAtMax = 3600 };
            a0.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.EMS);
            desk.MemberUIs.Add(a0);
            desk.MemberUIs.Add(new UICnfDeviceAccessParameter { MemberGear = gears[1], FloorLocationX = 140, FloorLocationY = 100 });
            UICnfRegion colour = new UICnfRegion { Name = "Colour", DALIGroupNo = -1 };
            colour.SceneName.AddRange(new[] { "Day", "Evening" });
            colour.ScenesID.AddRange(new[] { 0, 1 });
            colour.FloorAreaDimensions.AddRange(new[] { new UICnfPoint(210, 10), new UICnfPoint(390, 10), new UICnfPoint(390, 190), new UICnfPoint(210, 190) });
            UICnfDeviceAccessParameter a2 = new UICnfDeviceAccessParameter { MemberGear = gears[2], FloorLocationX = 300, FloorLocationY = 100 };
            a2.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.Color);
            colour.MemberUIs.Add(a2);
            foreach (UICnfRegion r in new[] { desk, colour })
            {
                foreach (UICnfDeviceAccessParameter d in r.MemberUIs) d.OwnerRegion = r;
                gw.UIConfig.Regions.Add(r);
            }
            UICnfFloorPlan floor = new UICnfFloorPlan { DisplayName = "Level 1" };
            floor.Regions.Add(desk);
            floor.Regions.Add(colour);
            floor.FloorAreaDimension.AddRange(new[] { new UICnfPoint(0, 0), new UICnfPoint(400, 0), new UICnfPoint(400, 200), new UICnfPoint(0, 200) });
            using (Bitmap plan = new Bitmap(400, 200))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(plan))
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Black, 10, 10, 180, 180);
                    g.DrawRectangle(Pens.Black, 210, 10, 180, 180);
                }
                plan.Save(ms, ImageFormat.Png);
                floor.LightImage = ms.ToArray();
            }
            gw.UIConfig.Floors.Add(floor);

            MivanorConfiguration cfg = new MivanorConfiguration();
            cfg.addOneGateway(gw);
            using (StreamWriter w = new StreamWriter(path))
                cfg.saveToStream(w);
        }

        /// <summary>The simple UI window shown and logged in with the saved file; body gets its main page.</summary>
        void withMainPage(Action<UiDriver, SimpleUIMainProgram, MainAccessPage> body)
        {
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    Assert.True(((SimpleUILoginPage)win.CurrentPage).openConfigurationFile(file));
                    body(d, win, (MainAccessPage)win.CurrentPage);
                }
                finally
                {
                    win.Close();
                }
            });
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        // ------------------------------------------------------------------ login

        [Fact]
        public void LoginOpensTheSavedFileAndTheNextStartFindsTheLastConnection()
        {
            withMainPage((d, win, main) =>
            {
                Assert.IsType<FloorControlPage>(main.SelectedPage);
                Assert.True(win.CurrentPage is MainAccessPage);
            });
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    SimpleUILoginPage login = (SimpleUILoginPage)win.CurrentPage;
                    Assert.Equal("Last connection: SIMPLE_IP - 127.0.0.1", login.LastConnectionText);
                    Assert.True(login.openLastConfiguration());
                    MainAccessPage main = (MainAccessPage)win.CurrentPage;
                    Assert.Equal("Level 1", ((UICnfFloorPlan)UiDriver.Field(main.SelectedPage, "selFloor")).DisplayName);
                }
                finally
                {
                    win.Close();
                }
            });
        }

        [Fact]
        public void LoginWithAMissingFileOrASilentGatewayGivesThePageMessage()
        {
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    SimpleUILoginPage login = (SimpleUILoginPage)win.CurrentPage;
                    Assert.Equal("No last connection", login.LastConnectionText);
                    Assert.False(login.openConfigurationFile(file + ".missing"));
                    Assert.Equal("The configuration file cannot be read.", login.MessageText);
                    stand.Stop();
                    Assert.False(login.openConfigurationFile(file));
                    Assert.Equal("The gateway does not answer.", login.MessageText);
                    Assert.Same(login, win.CurrentPage);
                }
                finally
                {
                    win.Close();
                }
            });
        }

        // ------------------------------------------------------------------ floor page

        [Fact]
        public void FloorPageRecallsARegionSceneOnTheStandInAndRedrawsTheLamps()
        {
            withMainPage((d, win, main) =>
            {
                FloorControlPage floor = (FloorControlPage)main.SelectedPage;
                UiDriver.Click(((Button[])UiDriver.Field(floor, "RegionButtons"))[1]);
                PictureBox plan = ctl<PictureBox>(floor, "pictureBox1");
                Image before = plan.Image;
                Button[] scenes = (Button[])UiDriver.Field(floor, "SceneButtons");
                Assert.Equal(new[] { "Bright", "Dim" }, scenes.Select(b => b.Text));
                UiDriver.Click(scenes[1]);
                Assert.Equal(200, stand.Channels[0].Gears[0].ActualLevel);
                Assert.Equal(0, stand.Channels[0].Gears[1].ActualLevel);
                UICnfRegion desk = ((UICnfFloorPlan)UiDriver.Field(floor, "selFloor")).Regions[0];
                Assert.Equal(200, desk.MemberUIs[0].MemberGear.ArcLevel);
                Assert.Equal(1, desk.ReservedLastUsedScene);
                Assert.NotSame(before, plan.Image);
            });
        }

        [Fact]
        public void HoveringALampShowsItsDetailsWithItsEMSValues()
        {
            withMainPage((d, win, main) =>
            {
                FloorControlPage floor = (FloorControlPage)main.SelectedPage;
                UICnfDeviceAccessParameter lamp = ((UICnfFloorPlan)UiDriver.Field(floor, "selFloor")).Regions[0].MemberUIs[0];
                Assert.True(UiDriver.Pump(() => lamp.ReservedLastEMSChangeTime != DateTime.MinValue));
                PictureBox plan = ctl<PictureBox>(floor, "pictureBox1");
                int xo = (int)UiDriver.Field(floor, "PictureXOff"), yo = (int)UiDriver.Field(floor, "PictureYOff");
                int x = (lamp.FloorLocationX - (int)UiDriver.Field(floor, "AreaXOff")) * (plan.Width - xo * 2) / (int)UiDriver.Field(floor, "AreaWidth") + xo;
                int y = (lamp.FloorLocationY - (int)UiDriver.Field(floor, "AreaYOff")) * (plan.Height - yo * 2) / (int)UiDriver.Field(floor, "AreaHeight") + yo;
                typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(plan, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });
                TextBox details = ctl<TextBox>(floor, "lumiDetails");
                Assert.True(details.Visible);
                string[] lines = details.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("Downlight", lines[0]);
                Assert.Equal("Region: Desk", lines[1]);
                Assert.Equal("Lumen: 3600lm 100%", lines[2]);
                Assert.Equal("Status: Good", lines[3]);
                Assert.StartsWith("Input: 230.", lines[6]);
            });
        }

        // ------------------------------------------------------------------ energy and EMS pages

        [Fact]
        public void EnergyAndEMSDetailPagesShowTheGearsEMSValues()
        {
            withMainPage((d, win, main) =>
            {
                main.showPage(1);
                EMSEnergySubPage energy = (EMSEnergySubPage)main.SelectedPage;
                Label input = ctl<Label>(energy, "inpPower");
                Assert.True(UiDriver.Pump(() => input.Text != "0W" && input.Text != "0.00W"), input.Text);
                DALI102Gear gear = ((UICnfFloorPlan)UiDriver.Field(((Control[])UiDriver.Field(main, "pages"))[0], "selFloor")).Regions[0].MemberUIs[0].MemberGear;
                Assert.Equal(gear.EMSData.getInputActivePower().ToString("0.00") + "W", input.Text);
                Assert.NotNull(ctl<PictureBox>(energy, "picBoxA1").Image);

                main.showPage(2);
                Control detail = main.SelectedPage;
                Func<bool> shown = () => texts(detail).Any(t => t.Contains("230.20V AC"));
                Assert.True(UiDriver.Pump(shown), string.Join("|", texts(detail)));
                Assert.Contains(texts(detail), t => t.Contains("Downlight (100%)"));
            });
        }

        static IEnumerable<string> texts(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c.Text;
                foreach (string t in texts(c)) yield return t;
            }
        }
    }
}
