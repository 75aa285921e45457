namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// Reads the energy and diagnostic values of a control gear out of its cached memory banks:
    /// 202-204 energy reporting (IEC 62386-252), 205-207 diagnostics and maintenance (IEC
    /// 62386-253) and bank 1 luminaire data (IEC 62386-251). Multi-byte values are most
    /// significant byte first. A reader returns -1 (temperatures -10000, texts "") when the bank
    /// is not cached, a byte is unavailable or the value is all 0xFF (not known). The four
    /// "AtMax" values are user settings.
    /// </summary>
    public class DALIData
    {
        public const int NO_TEMPERATURE = -10000;

        private readonly DALI102Gear owner;

        /// <summary>
        /// Input power, output power and light output with the gear at 100 %, and the driver's
        /// maximum input power, in W and lm; 0 when not set.
        /// </summary>
        public double InputPowerAtMax = 0;
        public double OutputPowerAtMax = 0;
        public double OutputLumenAtMax = 0;
        public double DriverMaxInputPower = 0;

        public DALIData(DALI102Gear owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The unsigned value of len bytes at loc of the bank, or -1.
        /// </summary>
        private long readValue(int bank, int loc, int len)
        {
            if (owner == null || owner.Banks == null || owner.Banks.Count <= bank)
                return -1;
            DALI10xMemoryBank bk = owner.Banks[bank];
            if (bk == null || bk.Memory.Count < loc + len)
                return -1;
            long v = 0;
            bool allFF = true;
            for (int i = loc; i < loc + len; i++)
            {
                if (i < bk.Availables.Count && !bk.Availables[i])
                    return -1;
                if (bk.Memory[i] != 0xFF)
                    allFF = false;
                v = (v << 8) | bk.Memory[i];
            }
            return allFF ? -1 : v;
        }

        /// <summary>
        /// A value of IEC 62386-252 times 10 to the power of its signed scale factor byte.
        /// </summary>
        private double readScaled(int bank, int scaleLoc, int loc, int len)
        {
            long v = readValue(bank, loc, len);
            long sc = readValue(bank, scaleLoc, 1);
            if (v < 0 || sc < 0)
                return -1;
            return v * System.Math.Pow(10, (sbyte)(byte)sc);
        }

        private int readTemperature(int bank, int loc, int def)
        {
            long v = readValue(bank, loc, 1);
            return v < 0 ? def : (int)v - 60;
        }

        private int readCounter(int bank, int loc, int def)
        {
            long v = readValue(bank, loc, 1);
            return v < 0 ? def : (int)v;
        }

        /// <summary>
        /// Seconds as "d Days h Hs m Ms s Ss", the days left out when 0.
        /// </summary>
        private static string secondsToString(long sec, string def)
        {
            if (sec < 0)
                return def;
            long d = sec / 86400;
            string s = (sec % 86400 / 3600) + " Hs " + (sec % 3600 / 60) + " Ms " + (sec % 60) + " Ss";
            return d > 0 ? d + " Days " + s : s;
        }

        // Bank 202-204: active, apparent and load-side energy (Wh, VAh) and power (W, VA).
        public double getInputActiveAccumatedEnergy() { return readScaled(202, 0x04, 0x05, 6); }
        public double getInputActivePower() { return readScaled(202, 0x0B, 0x0C, 4); }
        public double getInputApparentAccumatedEnergy() { return readScaled(203, 0x04, 0x05, 6); }
        public double getInputApparentPower() { return readScaled(203, 0x0B, 0x0C, 4); }
        public double getOutputAccumatedEnergy() { return readScaled(204, 0x04, 0x05, 6); }
        public double getOutputPower() { return readScaled(204, 0x0B, 0x0C, 4); }

        // Bank 205: control gear diagnostics.
        public string getDriverRunningTimeInString(string def = "") { return secondsToString(readValue(205, 0x04, 4), def); }
        public int getDriverStartCount() { return (int)readValue(205, 0x08, 3); }

        /// <summary>
        /// Supply voltage in V.
        /// </summary>
        public double getDriverInputVoltage()
        {
            long v = readValue(205, 0x0B, 2);
            return v < 0 ? -1 : v / 10.0;
        }

        /// <summary>
        /// Supply frequency in Hz; 0 for DC.
        /// </summary>
        public double getDriverInputFrequency() { return readValue(205, 0x0D, 1); }

        public double getDriverInputPowerFactor()
        {
            long v = readValue(205, 0x0E, 1);
            return v < 0 ? -1 : v / 100.0;
        }

        public int getDriverUndervoltageCounter(int def = -1) { return readCounter(205, 0x12, def); }
        public int getDriverOvervoltageCounter(int def = -1) { return readCounter(205, 0x14, def); }
        public int getDriverOverPowerLimitCounter(int def = -1) { return readCounter(205, 0x16, def); }
        public int getDriverThermalDeratedCounter(int def = -1) { return readCounter(205, 0x18, def); }
        public int getDriverThermalShutdownCounter(int def = -1) { return readCounter(205, 0x1A, def); }

        /// <summary>
        /// In degrees C.
        /// </summary>
        public int getDriverTemperature(int def = NO_TEMPERATURE) { return readTemperature(205, 0x1B, def); }

        /// <summary>
        /// The output current as a fraction of the rated current (0.5 = 50 %).
        /// </summary>
        public double getDriverLoadPercentage()
        {
            long v = readValue(205, 0x1C, 1);
            return v < 0 ? -1 : v / 100.0;
        }

        // Bank 206: light source diagnostics. The TurnOn values can be reset, the Life values not.
        public int getLuminaireTurnOnCount() { return (int)readValue(206, 0x04, 3); }
        public int getLuminaireTurnOnLifeCount() { return (int)readValue(206, 0x07, 3); }
        public string getLuminaireTurnOnTimeInString(string def = "") { return secondsToString(readValue(206, 0x0A, 4), def); }
        public string getLuminaireTurnOnLifeTimeInString(string def = "") { return secondsToString(readValue(206, 0x0E, 4), def); }

        /// <summary>
        /// In V.
        /// </summary>
        public double getLuminaireVoltage()
        {
            long v = readValue(206, 0x12, 2);
            return v < 0 ? -1 : v / 10.0;
        }

        /// <summary>
        /// In mA.
        /// </summary>
        public double getLuminaireCurrent() { return readValue(206, 0x14, 2); }

        public int getLuminaireShortCircuitCounter(int def = -1) { return readCounter(206, 0x19, def); }
        public int getLuminaireOpenCircuitCounter(int def = -1) { return readCounter(206, 0x1B, def); }
        public int getLuminaireThermalDeratedCounter(int def = -1) { return readCounter(206, 0x1D, def); }
        public int getLuminaireThermalShutdownCounter(int def = -1) { return readCounter(206, 0x1F, def); }
        public int getLuminaireTemperature(int def = NO_TEMPERATURE) { return readTemperature(206, 0x20, def); }

        // Bank 207: luminaire maintenance.
        public string getUsefulLifeTimeInString()
        {
            long v = readValue(207, 0x04, 1);
            return v < 0 ? "" : (v * 1000) + " h";
        }

        public int getReferenceTemperature() { return readTemperature(207, 0x05, NO_TEMPERATURE); }

        public int getUsefulStartCount()
        {
            long v = readValue(207, 0x06, 2);
            return v < 0 ? -1 : (int)(v * 100);
        }

        /// <summary>
        /// Fills the AtMax values that are not set: from the readings when the gear is at 100 %,
        /// else the rated input power and light output of bank 1.
        /// </summary>
        public void checkExtendedEMSData()
        {
            if (owner != null && owner.ArcLevel == 254)
            {
                double p = getInputActivePower();
                if (InputPowerAtMax <= 0 && p > 0)
                    InputPowerAtMax = p;
                p = getOutputPower();
                if (OutputPowerAtMax <= 0 && p > 0)
                    OutputPowerAtMax = p;
            }
            long v = readValue(1, 0x16, 2);
            if (InputPowerAtMax <= 0 && v > 0)
                InputPowerAtMax = v;
            v = readValue(1, 0x1E, 3);
            if (OutputLumenAtMax <= 0 && v > 0)
                OutputLumenAtMax = v;
        }
    }
}
