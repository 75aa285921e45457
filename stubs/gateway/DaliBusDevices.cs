// Stand-in for the gateway's DALI bus: the default population of a simulated channel. Five
// addressed control gear (a D4i LED driver with energy/diagnostic banks, a plain LED driver, a DT8
// tunable-white gear, a DT1 emergency gear, a gear with a lamp failure), three gear without short
// address, three addressed input devices (a four-button push button coupler with feedback, a
// multi-sensor with occupancy, light and temperature instances, a four-button push button with an
// application controller whose GTIN is one of the program's AdvanceButtonGTINS) and two input
// devices without short address. Memory bank 0 (GTIN, versions, identification), bank 1
// (luminaire data of IEC 62386-251) and banks 202-207 (IEC 62386-252/253) are filled here.

using System;
using System.Collections.Generic;
using System.Linq;

namespace standin
{
    public partial class DaliBus
    {
        public const long GTIN_D4I_DRIVER = 4260123456017;
        public const long GTIN_LED_DRIVER = 4260123456024;
        public const long GTIN_DT8_DRIVER = 4260123456031;
        public const long GTIN_EMERGENCY = 4260123456048;
        public const long GTIN_PUSH_BUTTON = 4260123456055;
        public const long GTIN_MULTI_SENSOR = 4260123456062;
        /// <summary>The first of CodeGenProductGTINList.AdvanceButtonGTINS.</summary>
        public const long GTIN_ADVANCE_BUTTON = 4718008310323;
        public const long GTIN_LUMINAIRE = 4260123457014;

        /// <summary>The devices every channel starts with (random addresses differ per channel).</summary>
        private void LoadDefaultDevices()
        {
            int serial = 100000 + Channel * 1000;

            // --- control gear ---
            SimGear g0 = NewGear("D4i LED driver 30 W", 0, new[] { 6, 50, 51, 52 }, GTIN_D4I_DRIVER, serial + 1);
            g0.PhysicalMinLevel = 85;
            g0.MinLevel = 85;
            g0.ActualLevel = 254;
            g0.LastActiveLevel = 254;
            g0.SystemFailureLevel = 200;
            g0.Groups = 0x0001;
            g0.Scenes[0] = 254;
            g0.Scenes[1] = 200;
            g0.Scenes[2] = 120;
            g0.Led = new SimLed();
            g0.Energy = new SimEnergy();
            g0.ExtendedVersions[6] = 1;
            g0.ExtendedVersions[50] = 4;
            g0.ExtendedVersions[51] = 4;
            g0.ExtendedVersions[52] = 4;
            g0.FirmwareTransferVersion = 1;
            AddLuminaireBank(g0, "Stand-in D4i downlight", 30, 3600, 4000);
            AddD4iBanks(g0);

            SimGear g1 = NewGear("LED driver 20 W", 1, new[] { 6 }, GTIN_LED_DRIVER, serial + 2);
            g1.ActualLevel = 0;
            g1.LastActiveLevel = 180;
            g1.Groups = 0x0003;
            g1.FadeTime = 4;
            g1.Scenes[0] = 254;
            g1.Scenes[1] = 0;
            g1.Led = new SimLed();
            g1.ExtendedVersions[6] = 1;
            AddLuminaireBank(g1, "Stand-in panel", 20, 2400, 3000);
            AddVendorBank(g1);

            SimGear g2 = NewGear("DT8 tunable white", 2, new[] { 8 }, GTIN_DT8_DRIVER, serial + 3);
            g2.ActualLevel = 200;
            g2.LastActiveLevel = 200;
            g2.Groups = 0x0002;
            g2.Scenes[0] = 254;
            g2.Scenes[1] = 150;
            g2.Colour = new SimColour();
            g2.Colour.SceneTc[0] = 200;   // 5000 K
            g2.Colour.SceneTc[1] = 333;   // 3000 K
            g2.ExtendedVersions[8] = 8;
            AddLuminaireBank(g2, "Stand-in tunable white", 25, 2800, 4000);

            SimGear g3 = NewGear("DT1 emergency", 3, new[] { 1 }, GTIN_EMERGENCY, serial + 4);
            g3.ActualLevel = 254;
            g3.Groups = 0x0004;
            g3.Emergency = new SimEmergency();
            g3.Emergency.NextFunctionTest = Now.AddDays(3);
            g3.Emergency.NextDurationTest = Now.AddDays(200);
            g3.ExtendedVersions[1] = 1;

            SimGear g4 = NewGear("LED driver, lamp failure", 4, new[] { 6 }, GTIN_LED_DRIVER, serial + 5);
            g4.ActualLevel = 254;
            g4.LampFailure = true;
            g4.Led = new SimLed();
            g4.ExtendedVersions[6] = 1;

            for (int i = 0; i < 3; i++)
            {
                SimGear u = NewGear("unaddressed LED driver " + (i + 1), -1, new[] { 6 }, GTIN_LED_DRIVER, serial + 10 + i);
                u.ActualLevel = 254;
                u.Led = new SimLed();
                u.ExtendedVersions[6] = 1;
            }
            foreach (SimGear g in Gears)
                foreach (SimBank b in g.Banks.Values)
                    b.Snapshot();

            // --- input devices ---
            SimInput i0 = NewInput("4-button push button coupler", 0, GTIN_PUSH_BUTTON, serial + 21);
            i0.Groups = 0x00000001;
            i0.Feedback = new SimFeedback { Capability = 0x39, ColorCapability = 0, Timing = 0x12, Volume = 100, Pitch = 80 };
            for (int k = 0; k < 4; k++)
            {
                SimInstance b = i0.AddInstance(1);
                b.PrimaryGroup = 0;
                b.Feedback = new SimFeedback();
            }
            i0.ExtendedVersions[1] = 4;
            SimBank ib1 = i0.AddBank(1, 0x10, true);
            ib1.Data[1] = 0x00;
            ib1.Data[3] = 0x01;
            for (int k = 4; k <= 0x10; k++)
                ib1.Data[k] = 0x00;
            ib1.SetWritable(3, 0x10);

            SimInput i1 = NewInput("multi-sensor", 1, GTIN_MULTI_SENSOR, serial + 22);
            i1.Groups = 0x00000002;
            i1.ApplicationControllerPresent = true;
            i1.ApplicationControllerEnabled = true;
            i1.FirmwareTransferVersion = 1;
            SimInstance occ = i1.AddInstance(3);
            occ.PrimaryGroup = 1;
            occ.InputValue = 0x00;
            SimInstance lux = i1.AddInstance(4);
            lux.PrimaryGroup = 1;
            lux.InputValue = 350;
            SimInstance temp = i1.AddInstance(6);
            temp.InputValue = 235;          // 23.5 C with magnitude 126 (x 0.1)
            FillTemperatureVariables(temp);
            i1.ExtendedVersions[3] = 4;
            i1.ExtendedVersions[4] = 4;

            // The controller's target table of button k is bank 4 + k: 80 writable bytes from
            // location 0, one per short address and per group, as the program's generator writes
            // it (CodeGenProductGTINList.INP_CTRL_BANK, ExpectBankSize); empty at the start.
            SimInput i2 = NewInput("4-button push button with controller", 2, GTIN_ADVANCE_BUTTON, serial + 23);
            i2.ApplicationControllerPresent = true;
            i2.ExtendedVersions[1] = 4;
            for (int k = 0; k < 4; k++)
            {
                i2.AddInstance(1);
                SimBank tb = i2.AddBank(4 + k, 79, false);
                Array.Clear(tb.Data, 0, tb.Data.Length);
                tb.SetWritable(0, 79);
            }

            SimInput u0 = NewInput("unaddressed push button", -1, GTIN_PUSH_BUTTON, serial + 30);
            u0.AddInstance(1).Feedback = new SimFeedback();
            u0.AddInstance(1).Feedback = new SimFeedback();
            SimInput u1 = NewInput("unaddressed occupancy sensor", -1, GTIN_MULTI_SENSOR, serial + 31);
            u1.AddInstance(3);

            foreach (SimInput d in Inputs)
                d.SnapshotDefaults();
        }

        private SimGear NewGear(string name, int shortAddr, int[] types, long gtin, int serial)
        {
            SimGear g = new SimGear();
            g.Bus = this;
            g.Name = name;
            g.ShortAddress = shortAddr;
            g.RandomAddress = NewRandomAddress();
            g.DeviceTypes = types.OrderBy(t => t).ToList();
            g.PowerCycleSeen = false;
            SimBank b0 = g.AddBank(0, 0x1A, false);
            FillBank0(b0, gtin, serial, true);
            Gears.Add(g);
            return g;
        }

        private SimInput NewInput(string name, int shortAddr, long gtin, int serial)
        {
            SimInput d = new SimInput();
            d.Bus = this;
            d.Name = name;
            d.ShortAddress = shortAddr;
            d.RandomAddress = NewRandomAddress();
            d.PowerCycleSeen = false;
            SimBank b0 = d.AddBank(0, 0x1A, false);
            FillBank0(b0, gtin, serial, false);
            Inputs.Add(d);
            return d;
        }

        /// <summary>
        /// Bank 0 (IEC 62386-102/103): last location, reserved, last bank, GTIN (6 bytes),
        /// firmware version, identification number (8 bytes), hardware version, versions of 101,
        /// 102 and 103, numbers of control device / control gear units, index of this unit.
        /// </summary>
        private static void FillBank0(SimBank b, long gtin, long serial, bool gear)
        {
            b.Data[1] = 0xFF;
            b.Data[2] = 0x00;
            b.SetValue(0x03, gtin, 6);
            b.Data[0x09] = 2;
            b.Data[0x0A] = 1;
            b.SetValue(0x0B, serial, 8);
            b.Data[0x13] = 1;
            b.Data[0x14] = 0;
            b.Data[0x15] = 8;
            b.Data[0x16] = gear ? (byte)8 : (byte)0xFF;
            b.Data[0x17] = gear ? (byte)0xFF : (byte)8;
            b.Data[0x18] = gear ? (byte)0 : (byte)1;
            b.Data[0x19] = gear ? (byte)1 : (byte)0;
            b.Data[0x1A] = 0;
        }

        /// <summary>
        /// Bank 1, luminaire data (IEC 62386-251): indicator, lock byte, version, luminaire GTIN,
        /// identification, content format, year/week, nominal input power, power at minimum,
        /// mains voltage range, light output, CRI, CCT, distribution, colour and identification
        /// texts. Locations 4-0x78 are writable after writing 0x55 to the lock byte.
        /// </summary>
        private static void AddLuminaireBank(SimGear g, string ident, int watts, int lumen, int cct)
        {
            SimBank b = g.AddBank(1, 0x78, true);
            b.Data[1] = 0x00;
            b.Data[3] = 0x01;
            b.SetValue(0x04, GTIN_LUMINAIRE, 6);
            SimBank b0 = g.Banks[0];
            Array.Copy(b0.Data, 0x0B, b.Data, 0x0A, 8);
            b.SetValue(0x12, 0x0003, 2);
            b.Data[0x14] = 24;
            b.Data[0x15] = 18;
            b.SetValue(0x16, watts, 2);
            b.SetValue(0x18, 1, 2);
            b.SetValue(0x1A, 220, 2);
            b.SetValue(0x1C, 240, 2);
            b.SetValue(0x1E, lumen, 3);
            b.Data[0x21] = 90;
            b.SetValue(0x22, cct, 2);
            b.Data[0x24] = 1;
            b.SetText(0x25, "white", 24);
            b.SetText(0x3D, ident, 60);
            b.SetWritable(0x04, 0x78);
        }

        /// <summary>
        /// Banks 202-207 (IEC 62386-252/253): indicator 0, lock byte 0xFF, version 1; the values
        /// are written from SimEnergy whenever a location is read.
        /// </summary>
        private static void AddD4iBanks(SimGear g)
        {
            int[] banks = { 202, 203, 204, 205, 206, 207 };
            int[] last = { 0x0F, 0x0F, 0x0F, 0x1C, 0x20, 0x07 };
            for (int i = 0; i < banks.Length; i++)
            {
                SimBank b = g.AddBank(banks[i], last[i], true);
                b.Data[1] = 0x00;
                b.Data[3] = 0x01;
                g.Energy.Fill(g, b, g.Now);
            }
            g.Banks[206].SetWritable(0x04, 0x06);
            g.Banks[206].SetWritable(0x0A, 0x0D);
            g.Banks[207].SetWritable(0x04, 0x07);
        }

        /// <summary>
        /// A temperature sensor: signed, 16-bit, 0.1 C (magnitude 126), unit degree Celsius (9),
        /// quantity Temperature (26), high alarm 0 at 30.0 C with 1.0 C hysteresis, range -40.0 to
        /// 100.0 C (left-aligned in 32 bits).
        /// </summary>
        private static void FillTemperatureVariables(SimInstance t)
        {
            byte[] v = t.GeneralVariables;
            v[0] = 0x01;        // alarm 0 active
            v[1] = 0x01;        // alarm 0 is a high alarm
            v[2] = 0x01;        // signed value
            v[3] = 0x00; v[4] = 0x01; v[5] = 0x2C;      // alarm 0: 300
            v[15] = 0x00; v[16] = 0x00; v[17] = 0x0A;   // hysteresis 0: 10
            v[27] = 9;          // degree Celsius
            v[30] = 26;         // Temperature
            v[33] = 126;        // x 0.1
            v[34] = 127;
            v[35] = 125;
            v[36] = 0x03; v[37] = 0xE8; v[38] = 0x00; v[39] = 0x00;   // max 100.0
            v[40] = 0xFE; v[41] = 0x70; v[42] = 0x00; v[43] = 0x00;   // min -40.0
        }
    }
}
