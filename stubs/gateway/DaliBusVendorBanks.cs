// Stand-in for the gateway's DALI bus: the writable D4i values and a vendor memory bank. Bank 3 of
// the plain LED driver holds the manufacturer's driver settings (lock byte at location 2, 0x55
// opens locations 4-0x2F): dry-contact outputs, the PWM frequency, the special dimming range and
// the protection values. Writes to the resettable values of bank 206 and to bank 207 and RESET
// MEMORY BANK 205/206 change the D4i values those banks are filled from.

namespace standin
{
    public partial class DaliBus
    {
        /// <summary>
        /// Bank 3 (48 bytes): 4 apply flag, 5-6 short switching period in ms (MSB first), 8-10
        /// dry contacts 3, 1, 2 (action + 3 x mode), 12 open-loop checks, 13 check period
        /// (50 ms), 15 physical minimum level, 16/17 maximum on/off current (100 mA), 22-23 PWM
        /// period count (LSB first), 24 clock divider - 1, 27 speed limit, 28-31 special dimming
        /// range (LSB first).
        /// </summary>
        private static void AddVendorBank(SimGear g)
        {
            SimBank b = g.AddBank(3, 0x2F, true);
            for (int i = 1; i <= 0x2F; i++)
                if (i != 2)
                    b.Data[i] = 0x00;
            b.Data[3] = 0x01;
            b.SetValue(0x05, 500, 2);
            b.SetBytes(0x08, 0x00, 0x01, 0x05);
            b.SetBytes(0x0C, 3, 2, 0, 10, 7, 1);
            b.SetBytes(0x16, 0x80, 0x3E, 0x00);                    // 16 MHz / 16000 = 1 kHz
            b.SetBytes(0x1B, 20, 0x58, 0x02, 0xE8, 0x03);           // 600 - 1000
            b.SetWritable(0x04, 0x2F);
        }
    }

    public partial class SimEnergy
    {
        /// <summary>Bank 207: rated useful life (1000 h), reference temperature, useful starts (x 100).</summary>
        public int UsefulLifeKh = 50;
        public int ReferenceTemperatureC = 75;
        public int UsefulStartsHundreds = 500;

        /// <summary>Takes the values written into bank 206 (resettable start count and on time) or 207.</summary>
        internal void Take(SimBank bk)
        {
            byte[] d = bk.Data;
            if (bk.Number == 206)
            {
                LightStartsResettable = (d[0x04] << 16) | (d[0x05] << 8) | d[0x06];
                LightOnSecondsResettable = ((long)d[0x0A] << 24) | ((long)d[0x0B] << 16) | ((long)d[0x0C] << 8) | d[0x0D];
            }
            else if (bk.Number == 207)
            {
                UsefulLifeKh = d[0x04];
                ReferenceTemperatureC = d[0x05] - 60;
                UsefulStartsHundreds = (d[0x06] << 8) | d[0x07];
            }
        }

        /// <summary>RESET MEMORY BANK (0 = all): 205 clears the failure counters, 206 the resettable light source values.</summary>
        internal void ResetBank(int bank)
        {
            if (bank == 0 || bank == 205)
            {
                UndervoltageCount = 0;
                ThermalDeratingCount = 0;
            }
            if (bank == 0 || bank == 206)
            {
                LightStartsResettable = 0;
                LightOnSecondsResettable = 0;
            }
        }
    }
}
