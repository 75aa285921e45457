/*
 * Models one input instance of a DALI103Inputs device. It holds the addressing sequence, status,
 * priority and group values, the per-type timer and threshold settings, the general-sensor scaling
 * fields, and a DALI103Feedback whose target is moved along with the instance's addressing. Raw
 * readings sit in the high bits of an 8-, 16-, 24- or 32-bit container. They become numbers by
 * shifting out the unused low bits, subtracting a midpoint when signed, and multiplying by a power
 * of ten set by GeneralMagnitude. Static tables turn type, feature, quantity and unit codes into
 * text. saveToStream and loadFromTokenStream persist settings as named scalars and positional
 * arrays, so both must keep the same array order.
 */
using mivanor.agv4.util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace mivanor.agv4.dali.objs
{
    public class DALI103InputInstance
    {
        /// <summary>
        /// The last four members are aliases: PushButton and InputInstance equal PushSwitch (1),
        /// LightSensorInstance equals Occupancy (3), and LumensSensorIinstance equals LightSensor
        /// (4). A switch on one of them hits the same case, and ToString on an aliased value may
        /// return any of the names that share it.
        /// </summary>
        public enum InstanceType
        {
            Generic,
            PushSwitch,
            AbsoluteInput,
            Occupancy,
            LightSensor,
            ColorSensor,
            GeneralSensor,
            PushButton = PushSwitch,
            InputInstance = PushSwitch,
            LightSensorInstance = Occupancy,
            LumensSensorIinstance = LightSensor
        }

        /// <summary>
        /// Parallel to InstanceTypeNo. getDeviceTypeDisplayName finds a code's position in
        /// InstanceTypeNo and returns the name at that same position, so both arrays must keep the
        /// same length and order.
        /// </summary>
        public static string[] InstanceTypeName = { "Generic", "Push-Switch", "Absolute Input", "Occupancy"
            , "Light Sensor", "Color Sensor", "General Sensor" };
        public static readonly int[] InstanceTypeNo = { 0, 1, 2, 3, 4, 5, 6 };
        /// <summary>
        /// Indexed directly by GeneralQuantityName in getGeneralQuantityName, so stored code n
        /// shows entry n; for example, code 0 shows the first entry. Adding or reordering entries
        /// changes the text shown for codes already saved.
        /// </summary>
        public static string[] Type5QuantityNames = {"Self-Defined"
, "Time"
, "Frequency"
, "Length/Distance"
, "Force"
, "Weight"
, "Mass"
, "Velocity"
, "Acceleration"
, "Angle/Tilt"
, "Area"
, "Volume"
, "Torque"
, "Voltage"
, "Current"
, "Power"
, "Apparent Power"
, "Reactive Power"
, "Energy"
, "Power Factor"
, "Sound Pressure Level"
, "CCT"
, "CRI"
, "Red Light Intensity"
, "Green Light Intensity"
, "Blue Light Intensity"
, "Temperature"
, "Wet Bulb Temperature"
, "Absolute Humidity"
, "Relative Humidity"
, "Dew Point"
, "Pressure"
, "Flow Rate"
, "SO₂"
, "CO₂"
, "CO"
, "VOC"
, "NOx"
, "N₂O"
, "NH₃ (Ammonia)"
, "O₃ (Ozone)"
, "CI (Chlorine)"
, "CH₄ (Methane)"
, "Acidity (pH)"
, "Particulate Matter PM10"
, "Particulate Matter PM2.5"
, "Index of Air Quality (IAQ)"
, "[RSSI:IBEACON]"
, "[RSSI:EDDYSTONE]"
, "[RSSI:ALTBEACON]"
, "Global Position/Location Longitude"
, "Global Position/Location Latitude"
, "Altitude"
, "Relative Position X"
, "Relative Position Y"
, "Relative Position Z"
, "Wind Speed"
, "Fluid Level"
, "Battery Charge"
    };
        /// <summary>
        /// Type5MeasureUnits and Type5MeasureUnitInShort are both indexed by
        /// GeneralMeasurementUnit, and both hold 54 entries. Entry n in one must describe the same
        /// unit as entry n in the other, or the long and short labels disagree.
        /// </summary>
        public static string[] Type5MeasureUnits = {  "self-Defined"
, "dimension"
, "second"
, "hertz"
, "metre"
, "kilogram"
, "volt"
, "ampere"
, "kelvin"
, "degree Celsius"
, "degree Fahrenheit"
, "mole"
, "degree (angle)"
, "radian"
, "steradian"
, "newton"
, "pascal"
, "PSI"
, "joule"
, "watt"
, "coulomb"
, "farad"
, "ohm"
, "siemens"
, "weber"
, "tesla"
, "henry"
, "ampere/metre"
, "volt/metre"
, "ampere/hour"
, "watt hour"
, "lumen"
, "lux"
, "candela"
, "candela/square metre"
, "becquerel"
, "gray"
, "sievert"
, "katal"
, "square metre"
, "cubie metre"
, "metre/second"
, "metre/second square"
, "cubie meter/second"
, "kilogram/cubic metre"
, "kilogram/square metre"
, "cubic metre/kilogram"
, "foot"
, "newton metre"
, "decibel"
, "percentage"
, "part per thousand"
, "part per ten thousand"
, "part per million" };
        public static string[] Type5MeasureUnitInShort = {  " "
, "DM"
, "s"
, "Hz"
, "m"
, "kg"
, "V"
, "A"
, "K"
, "°C"
, "°F"
, "mol"
, "° (Angle)"
, "rad"
, "sr"
, "N"
, "Pa"
, "lbf/ln²"
, "J"
, "W"
, "C"
, "F"
, "Ω"
, "S"
, "Wb"
, "T"
, "H"
, "A/m"
, "V/m"
, "Ah"
, "Wh"
, "lm"
, "lux"
, "cd"
, "cd/m²"
, "Bq"
, "Gy"
, "Sv"
, "kat"
, "m²"
, "m³"
, "m/s"
, "m/s²"
, "m³/s"
, "kg/m³"
, "kg/m²"
, "m³/kg"
, "ft"
, "Nm"
, "dB"
, "%"
, "‰"
, "‱"
, "ppm" };

        /// <summary>
        /// Parallel to FeatureTypeNo, so getFeatureDisplayName maps 32 to "Feedback" and 33 to
        /// "Manual Config".
        /// </summary>
        public static string[] FeatureTypeName = { "Feedback", "Manual Config" };
        public static readonly int[] FeatureTypeNo = { 32, 33 };

        public static readonly int INDICATOR_TRACK = 0;
        public static readonly int INDICATOR_FLASH = 1;
        public static readonly int INDICATOR_SHORT = 2;
        public static readonly int INDICATOR_FIXED = 3;

        public bool hasdownloaded = false;
        /// <summary>
        /// Set by the constructor and the sequenceAs methods. Depending on the path, it holds a
        /// plain instance number, DALIINST_ALLINST, or an addressing base constant plus an
        /// instance, group or type number.
        /// </summary>
        public int InstanceSequence = 0;
        public DALI103Inputs OwnerDevice = null;
        public ushort Status = 0; //1 error 2 enabled 3-7 reserved...
        public ushort Priority = 0;
        public ushort PrimaryGroup = 0;
        public ushort Group1 = 255;
        public ushort Group2 = 255;
        public ushort EventScheme = 0;
        public uint EventFilter = 0;
        public ushort Type = 0;
        public string DisplayName = "";
        public ushort TypeExtVersion = 255;
        /// <summary>
        /// Number of significant bits in Value, and the width used by every scaling method here.
        /// The default of 22 places readings in the 24-bit container of getInputValue.
        /// </summary>
        public ushort Resolution = 22;
        /// <summary>
        /// Raw reading stored in the high bits of its container. getInputValue keeps only the
        /// container's bytes and shifts the unused low bits away.
        /// </summary>
        public ulong Value = 0;
        /// <summary>
        /// Starts empty, so hasFeature returns false until loadFromTokenStream replaces the array.
        /// </summary>
        public ushort[] Features = { };
        public ushort PushButtonShortTimer = 0;
        public ushort PushButtonDoubleTimer = 0;
        public ushort PushButtonRepeatTimer = 0;
        public ushort PushButtonStuckTimer = 0;
        public ushort PushButtonMinDoubleTimer = 0;
        public ushort PushButtonMinShortTimer = 0;
        public ushort AbsoluteDeadTimer = 0;
        public ushort AbsoluteReportTimer = 0;
        public bool AbsoluteIsSwitch = false;
        public ushort OccupancyDeadTimer = 0;
        public ushort OccupancyReportTimer = 0;
        public ushort OccupancyHoldTimer = 0;
        public bool OccupancyCachingMovement = false;
        public ushort OccupancyCapability = 0;
        public ushort OccupancyDetectRange = 0;
        public ushort OccupancySensitivity = 0;
        public ushort LightDeadTimer = 0;
        public ushort LightReportTimer = 0;
        public ushort LightHysteresis = 0;
        public ushort LightHysteresisMin = 0;
        public ushort GeneralDeadTimer = 0;
        public ushort GeneralReportTimer = 0;
        public ushort GeneralHysteresis = 0;
        public ushort GeneralHysteresisMin = 0;
        public ushort GeneralAlarmReportTimer = 0;
        public ushort GeneralAlarmActivation = 0;
        public ushort GeneralAlarmType = 0;
        public bool GeneralMeasureValueSigned = false;
        /// <summary>
        /// Power-of-ten exponent offset by 127. The default of 127 gives a scale of 10^0 = 1; 125
        /// gives 10^-2.
        /// </summary>
        public UInt32 GeneralMagnitude = 127;
        public UInt32 GeneralMagnitudePhMax = 127;
        public UInt32 GeneralMagnitudePhMin = 127;
        public UInt32 GeneralAlarm0 = 0;
        public UInt32 GeneralAlarm1 = 0;
        public UInt32 GeneralAlarm2 = 0;
        public UInt32 GeneralAlarm3 = 0;
        public UInt32 GeneralAlarmHysteresis0 = 0;
        public UInt32 GeneralAlarmHysteresis1 = 0;
        public UInt32 GeneralAlarmHysteresis2 = 0;
        public UInt32 GeneralAlarmHysteresis3 = 0;
        public ushort GeneralMeasurementUnit = 0;
        public UInt32 GeneralMeasurementUnitExt = 0;
        public ushort GeneralQuantityName = 0;
        public UInt32 GeneralQuantityNameExt = 0;

        public UInt64 GeneralMaxMeasuredValue = 0xFFFFF800;
        public UInt64 GeneralMinMeasuredValue = 0;
        public UInt64 LastEventValue = 0;
        /// <summary>
        /// Created for every instance. The constructor and the sequenceAs methods retarget it so
        /// that it addresses the same destination as InstanceSequence.
        /// </summary>
        public DALI103Feedback Feedback = new DALI103Feedback();

        public DateTime ReservedLastUpdateTime = DateTime.MinValue;

        /// <summary>
        /// Linear search of FeatureTypeNo. An unlisted code returns lowercase "unknown", unlike the
        /// capitalised "Unknown" of getDeviceTypeDisplayName.
        /// </summary>
        public static string getFeatureDisplayName(int fno)
        {
            for (int i = 0; i < FeatureTypeNo.Length; i++)
            {
                if (FeatureTypeNo[i] == fno) return FeatureTypeName[i];
            }
            return "unknown";
        }
        public static string getDeviceTypeDisplayName(int mtype)
        {
            for (int i = 0; i < InstanceTypeNo.Length; i++)
            {
                if (InstanceTypeNo[i] == mtype) return InstanceTypeName[i];
            }
            return "Unknown";
        }

        /// <summary>
        /// Numbers 0 to 31 are kept as the instance number, and the feedback targets that single
        /// instance. Any other value, such as -1 or 32, is replaced by DALIINST_ALLINST, and the
        /// feedback targets all instances.
        /// </summary>
        public DALI103InputInstance(DALI103Inputs owner, int instNo)
        {
            OwnerDevice = owner;
            InstanceSequence = instNo;
            if (InstanceSequence >= 0 && InstanceSequence < 32)
            {
                Feedback.asToInstance(InstanceSequence);
            }
            else
            {
                InstanceSequence = DALI103GenericInputsCtrl.DALIINST_ALLINST;
                Feedback.asToAllInstance();
            }
        }

        /// <summary>
        /// Chooses the smallest container of 8, 16, 24 or 32 bits that holds Resolution bits, masks
        /// Value to it and shifts right by the unused width. For example, Resolution 12 uses 16
        /// bits and a shift of 4, so 0xABC0 becomes 0xABC = 2748. A Resolution above 32 returns
        /// Value unchanged.
        /// </summary>
        public long getInputValue()
        {
            long v = (long)Value;
            if (Resolution <= 8)
            {
                v = (v & 0xFF) >> (8- Resolution);
            }
            else if (Resolution <= 16)
            {
                v = (v & 0xFFFF) >> (16 - Resolution);
            }
            else if (Resolution <= 24)
            {
                v = (v & 0xFFFFFF) >> (24 - Resolution);
            }
            else if (Resolution <= 32)
            {
                v = (v & 0xFFFFFFFF) >> (32 - Resolution);
            }
            return v;
        }
        /// <summary>
        /// Unlike the constructor, stores DALIINST_TO_INST plus insno, so the mode base and the
        /// number share one field. The feedback is pointed at the same instance.
        /// </summary>
        public void sequenceAsIndividual(int insno)
        {
            this.InstanceSequence = DALI103GenericInputsCtrl.DALIINST_TO_INST + insno;
            Feedback.asToInstance(insno);
        }
        public void sequenceAsAllInstance()
        {
            this.InstanceSequence = DALI103GenericInputsCtrl.DALIINST_ALLINST;
            Feedback.asToAllInstance();
        }
        /// <summary>
        /// The same encoding as sequenceAsIndividual, with the instance-group base, and the
        /// feedback retargeted to that group.
        /// </summary>
        public void sequenceAsInstanceGroup(int insno)
        {
            this.InstanceSequence = DALI103GenericInputsCtrl.DALIINST_TO_INSTGROUP + insno;
            Feedback.asToInstanceGroup(insno);
        }
        public void sequenceAsInstanceType(int insno)
        {
            this.InstanceSequence = DALI103GenericInputsCtrl.DALIINST_TO_INSTTYPE + insno;
            Feedback.asToInstanceType(insno);
        }
        /// <summary>
        /// Builds a dotted path from the available ancestors: gateway sequence, channel ID, short
        /// address, then instance sequence. Missing upper levels are dropped from the left. For
        /// example, with no gateway, channel 2, address 5 and instance 3, the result is "2.5.3".
        /// </summary>
        public string getUUID()
        {
            if(OwnerDevice== null) return InstanceSequence.ToString();
            if (OwnerDevice.OwnerChannel == null)
            {
                return OwnerDevice.ShortAddress.Address.ToString()
                     + "." + InstanceSequence;
            }
            if(OwnerDevice.OwnerChannel.OwnerGateway == null)
            {
                return OwnerDevice.OwnerChannel.ChannelID.ToString()
                    + "." + OwnerDevice.ShortAddress.Address.ToString()
                        + "." + InstanceSequence;
            }
            return OwnerDevice.OwnerChannel.OwnerGateway.GWYSequence.ToString()
                + "." + OwnerDevice.OwnerChannel.ChannelID.ToString()
                    + "." + OwnerDevice.ShortAddress.Address.ToString()
                        + "." + InstanceSequence;
        }

        public bool hasFeature(ushort ft)
        {
            return Features.Contains(ft);
        }

        public bool isEnabled() { return (Status & 2) != 0; }
        public bool isInstanceError() { return (Status & 1) != 0; }
        /// <summary>
        /// The mask 0xFD clears bit 1 and also the upper byte, while bits 0 and 2 to 7 survive. Bit
        /// 1 is then set if en is true. For example, Status 0x03 with en false becomes 0x01, so the
        /// error bit is kept.
        /// </summary>
        public void setEnabled(bool en)
        {
            Status &= 0xFD;
            Status |= (ushort)((en) ? 2 : 0);
        }

        public bool isFeedbackSupportVisual()
        {
            return (Feedback.Capability & DALI103Feedback.CAPABLE_VISUAL) != 0;
        }
        public bool isFeedbackSupportBrightness()
        {
            return (Feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS) != 0;
        }
        public bool isFeedbackSupportColor()
        {
            return (Feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
        }
        public bool isFeedbackSupportAudio()
        {
            return (Feedback.Capability & DALI103Feedback.CAPABLE_AUDIO) != 0;
        }
        public bool isFeedbackSupportPitch()
        {
            return (Feedback.Capability & DALI103Feedback.CAPABLE_PITCH) != 0;
        }
        public bool isFeedbackSupportVolume()
        {
            return (Feedback.Capability & DALI103Feedback.CAPABLE_VOLUME) != 0;
        }
        /// <summary>
        /// Reads bit 4 (0x10) of OccupancyCapability. isOccupancySupportSensitive reads bit 5
        /// (0x20) in the same way.
        /// </summary>
        public bool isOccupancySupportRange()
        {
            return (OccupancyCapability & 0x10) != 0;
        }
        public bool isOccupancySupportSensitive()
        {
            return (OccupancyCapability & 0x20) != 0;
        }

        /// <summary>
        /// The field is unsigned, so the &gt;= 0 test always passes and only the upper bound can
        /// send a code to "Unknown". The two unit getters below follow the same rule.
        /// </summary>
        public string getGeneralQuantityName()
        {
            if (GeneralQuantityName >= 0 && GeneralQuantityName < Type5QuantityNames.Length)
            {
                return Type5QuantityNames[GeneralQuantityName];
            }
            else return "Unknown";
        }
        public string getGeneralMeasurementUnit()
        {
            if (GeneralMeasurementUnit >= 0 && GeneralMeasurementUnit < Type5MeasureUnits.Length)
            {
                return Type5MeasureUnits[GeneralMeasurementUnit];
            }
            else return "Unknown";
        }
        /// <summary>
        /// Code 0 returns a single space rather than an empty string, so a label built from it
        /// still contains a separator character.
        /// </summary>
        public string getGeneralMeasurementUnitInShort()
        {
            if (GeneralMeasurementUnit >= 0 && GeneralMeasurementUnit < Type5MeasureUnitInShort.Length)
            {
                return Type5MeasureUnitInShort[GeneralMeasurementUnit];
            }
            else return "Unknown";
        }

        /// <summary>
        /// The scale is 10^(GeneralMagnitude - 127). The uint subtraction wraps for magnitudes
        /// below 127, and in the default unchecked context the int cast turns it back into a
        /// negative exponent. When signed, 2^(Resolution-1) - 1 is subtracted first. For example,
        /// with Resolution 8, magnitude 126 and raw 200, the signed result is (200 - 127) * 0.1 =
        /// 7.3 and the unsigned result is 20.0.
        /// </summary>
        public double getGeneralMeasuredValue()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((double)getInputValue() - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((double)getInputValue()) * xff;
            }
        }
        /// <summary>
        /// Returns a numeric format string with as many decimals as the negative exponent, from 126
        /// ("0.0") down to 123 ("0.0000"). Magnitudes of 127 and above give "0", and anything below
        /// 123 is capped at four decimals.
        /// </summary>
        public string getGeneralsugguestedUnits()
        {
            if (GeneralMagnitude == 123) return "0.0000";
            if (GeneralMagnitude == 124) return "0.000";
            if (GeneralMagnitude == 125) return "0.00";
            if (GeneralMagnitude == 126) return "0.0";
            if (GeneralMagnitude >= 127) return "0";
            return "0.0000";
        }
        /// <summary>
        /// The max and min measured values are aligned to 32 bits, unlike the 24-bit alarm fields.
        /// An all-ones reading counts as invalid. For example, with Resolution 8, 0xFF000000
        /// &gt;&gt; 24 = 255, which equals 2^8 - 1, so the result is false.
        /// </summary>
        public bool isGeneralMaxMeasuredValueValid()
        {
            long maxi = (long)Math.Pow(2, Resolution) - 1;
            long mmv = (long)(GeneralMaxMeasuredValue >> (32 - Resolution));
            return maxi != mmv;
        }
        public bool isGeneralMinMeasuredValueValid()
        {
            long maxi = (long)Math.Pow(2, Resolution) - 1;
            long mmv = (long)(GeneralMinMeasuredValue >> (32 - Resolution));
            return maxi != mmv;
        }
        /// <summary>
        /// Uses the same 32-bit alignment as the validity check and the same midpoint and scale as
        /// getGeneralMeasuredValue. For example, with Resolution 8, 0xC8000000 gives 200, and the
        /// signed result is 73 times the scale.
        /// </summary>
        public double getGeneralMaxMeasuredValue()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return (((long)(GeneralMaxMeasuredValue >> (32 - Resolution))) - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(GeneralMaxMeasuredValue >> (32 - Resolution))) * xff;
            }
        }

        public double getGeneralMinMeasuredValue()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution- 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return (((long)(GeneralMinMeasuredValue >> (32 - Resolution))) - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(GeneralMinMeasuredValue >> (32 - Resolution))) * xff;
            }
        }

        /// <summary>
        /// The alarm thresholds are aligned to 24 bits, so the raw reading is GeneralAlarm0
        /// &gt;&gt; (24 - Resolution). For example, with Resolution 16, 0x123400 gives 0x1234 =
        /// 4660 before the midpoint and scale are applied. Alarms 1 to 3 below are identical apart
        /// from the field they read.
        /// </summary>
        public double getGeneralAlarm0Value()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return (((long)(GeneralAlarm0 >> (24 - Resolution))) - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(GeneralAlarm0 >> (24 - Resolution))) * xff;
            }
        }
        public double getGeneralAlarm1Value()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return (((long)(GeneralAlarm1 >> (24 - Resolution))) - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(GeneralAlarm1 >> (24 - Resolution))) * xff;
            }
        }
        public double getGeneralAlarm2Value()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return (((long)(GeneralAlarm2 >> (24 - Resolution))) - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(GeneralAlarm2 >> (24 - Resolution))) * xff;
            }
        }
        public double getGeneralAlarm3Value()
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return (((long)(GeneralAlarm3 >> (24 - Resolution))) - min) * xff;
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(GeneralAlarm3 >> (24 - Resolution))) * xff;
            }
        }
        /// <summary>
        /// No midpoint is subtracted, even when GeneralMeasureValueSigned is set. The hysteresis is
        /// only shifted and scaled.
        /// </summary>
        public double getGeneralAlarm0HysteresisValue()
        {
            double xxff = Math.Pow(10, (int)(GeneralMagnitude - 127));
            return ((long)(GeneralAlarmHysteresis0 >> (24 - Resolution))) * xxff;
        }
        public double getGeneralAlarm1HysteresisValue()
        {
            double xxff = Math.Pow(10, (int)(GeneralMagnitude - 127));
            return ((long)(GeneralAlarmHysteresis1 >> (24 - Resolution))) * xxff;
        }
        public double getGeneralAlarm2HysteresisValue()
        {
            double xxff = Math.Pow(10, (int)(GeneralMagnitude - 127));
            return ((long)(GeneralAlarmHysteresis2 >> (24 - Resolution))) * xxff;
        }
        public double getGeneralAlarm3HysteresisValue()
        {
            double xxff = Math.Pow(10, (int)(GeneralMagnitude - 127));
            return ((long)(GeneralAlarmHysteresis3 >> (24 - Resolution))) * xxff;
        }
        /// <summary>
        /// Inverse of the getGeneralAlarmNValue methods. It divides by the scale, adds the midpoint
        /// when signed, truncates toward zero through the long cast, and shifts back to 24-bit
        /// alignment. For example, with Resolution 8 unsigned and magnitude 126, 7.35 gives 73,
        /// then 73 &lt;&lt; 16 = 0x490000. Nothing limits the result to Resolution bits, so callers
        /// must pass values inside the sensor's range.
        /// </summary>
        public Int64 parseGeneralAlarmXValue(double vl)
        {
            if (GeneralMeasureValueSigned)
            {
                double min = Math.Pow(2, Resolution - 1) - 1;
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)((vl / xff) + min)) << (24 - Resolution);
            }
            else
            {
                double xff = Math.Pow(10, (int)(GeneralMagnitude - 127));
                return ((long)(vl / xff)) << (24 - Resolution);
            }
        }
        /// <summary>
        /// Inverse of the hysteresis getters. There is no midpoint, only division by the scale,
        /// truncation and the 24-bit alignment shift.
        /// </summary>
        public Int64 parseGeneralAlarmXHysteresisValue(double vl)
        {
            double xxff = Math.Pow(10, (int)(GeneralMagnitude - 127));
            return ((long)(vl / xxff)) << (24 - Resolution);
        }

        /// <summary>
        /// Scalars are written as named entries, and each per-type group is written as one
        /// positional array. loadFromTokenStream reads those arrays by index, so any reordering or
        /// insertion here must be matched there. The GeneralVALS array has 25 entries, and
        /// FeedbackVALS has 10.
        /// </summary>
        public void saveToStream(System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "DisplayName", DisplayName);
            SerializeSaver.saveToStream(otBuf, "InstanceSequence", InstanceSequence.ToString());
            SerializeSaver.saveToStream(otBuf, "Status", Status.ToString());
            SerializeSaver.saveToStream(otBuf, "Priority", Priority.ToString());
            SerializeSaver.saveToStream(otBuf, "Groups", new string[] { PrimaryGroup.ToString(), Group1.ToString(), Group2.ToString() });

            SerializeSaver.saveToStream(otBuf, "EventScheme", EventScheme.ToString());
            SerializeSaver.saveToStream(otBuf, "EventFilter", EventFilter.ToString());

            SerializeSaver.saveToStream(otBuf, "Type", Type.ToString());
            SerializeSaver.saveToStream(otBuf, "TypeExtVersion", TypeExtVersion.ToString());
            SerializeSaver.saveToStream(otBuf, "Resolution", Resolution.ToString());
            SerializeSaver.saveToStream(otBuf, "Value", Value.ToString());
            List<string> bsf = new List<string>();
            bsf.Clear();
            foreach (ushort ff in Features)
            {
                bsf.Add(ff.ToString());
            }
            // An empty Features array is written as an empty list, which the loader turns back
            // into an empty array.
            SerializeSaver.saveToStream(otBuf, "Features", bsf.ToArray());

            SerializeSaver.saveToStream(otBuf, "PushButtonVALS", new string[] { PushButtonShortTimer.ToString(), PushButtonDoubleTimer.ToString(),PushButtonRepeatTimer.ToString(),PushButtonStuckTimer.ToString(),PushButtonMinDoubleTimer.ToString(),PushButtonMinShortTimer.ToString() });
            SerializeSaver.saveToStream(otBuf, "AbsoluteVALS", new string[] { AbsoluteDeadTimer.ToString(),AbsoluteReportTimer.ToString(),AbsoluteIsSwitch ? "1":"0" });
            SerializeSaver.saveToStream(otBuf, "OccupancyVALS", new string[] { OccupancyDeadTimer.ToString(), OccupancyReportTimer.ToString(), OccupancyHoldTimer.ToString(), OccupancyCachingMovement ? "1":"0", OccupancyCapability.ToString(), OccupancyDetectRange.ToString(),OccupancySensitivity.ToString() });
            SerializeSaver.saveToStream(otBuf, "LightVALS", new string[] { LightDeadTimer.ToString(), LightReportTimer.ToString(), LightHysteresis.ToString(), LightHysteresisMin.ToString() });
            SerializeSaver.saveToStream(otBuf, "GeneralVALS", new string[] { GeneralDeadTimer.ToString(), GeneralReportTimer.ToString(),GeneralHysteresis.ToString()
        ,GeneralHysteresisMin.ToString()
        ,GeneralAlarmReportTimer.ToString()
        ,GeneralAlarmActivation.ToString()
        ,GeneralAlarmType.ToString()
        ,(GeneralMeasureValueSigned)?"1":"0"
        ,GeneralAlarm0.ToString()
        ,GeneralAlarm1.ToString()
        ,GeneralAlarm2.ToString()
        ,GeneralAlarm3.ToString()
        ,GeneralAlarmHysteresis0.ToString()
        ,GeneralAlarmHysteresis1.ToString()
        ,GeneralAlarmHysteresis2.ToString()
        ,GeneralAlarmHysteresis3.ToString()
        ,GeneralMeasurementUnit.ToString()
        ,GeneralMeasurementUnitExt.ToString()
        ,GeneralQuantityName.ToString()
        ,GeneralQuantityNameExt.ToString()
        ,GeneralMagnitude.ToString()
        ,GeneralMagnitudePhMax.ToString()
        ,GeneralMagnitudePhMin.ToString()
        ,GeneralMaxMeasuredValue.ToString()
        ,GeneralMinMeasuredValue.ToString()});
            SerializeSaver.saveToStream(otBuf, "FeedbackVALS", new string[] { Feedback.Activated ? "1":"0",Feedback.Capability.ToString(), Feedback.Timing.ToString(), Feedback.ActiveBrightness.ToString(), Feedback.ActiveColor.ToString(), Feedback.InactiveBrightness.ToString(), Feedback.InactiveColor.ToString(), Feedback.ActiveVolume.ToString(), Feedback.ActivePitch.ToString(), Feedback.ColorCapability.ToString()});
            // Written directly as a literal terminator line after the last field rather than
            // through SerializeSaver.
            otBuf.WriteLine("\"End\":\"End\"");

        }
        /// <summary>
        /// Each array group is applied only when it is present, is an array and has at least the
        /// expected count; otherwise those fields keep their current values. Inside an accepted
        /// group, an entry that fails to parse sets its field to 0, because TryParse writes the
        /// default to its out argument.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            DisplayName = tks.getSubTokenStringByName("DisplayName","");
            InstanceSequence = tks.getSubTokenIntByName("InstanceSequence");
            Status = (ushort)tks.getSubTokenIntByName("Status");
            Priority = (ushort)tks.getSubTokenIntByName("Priority");
            var subt = tks.findSubTokenByName("Groups");
            if (subt != null && subt.isArray && subt.values.Count >=3)
            {
                ushort.TryParse(subt.values[0], out PrimaryGroup);
                ushort.TryParse(subt.values[1], out Group1);
                ushort.TryParse(subt.values[2], out Group2);
            }
            EventScheme = (ushort)tks.getSubTokenIntByName("EventScheme");
            EventFilter = (uint)tks.getSubTokenIntByName("EventFilter");
            Type = (ushort)tks.getSubTokenIntByName("Type");
            TypeExtVersion = (ushort)tks.getSubTokenIntByName("TypeExtVersion");
            // Loaded before any scaling method is called on the restored instance, and every value
            // conversion depends on it.
            Resolution = (ushort)tks.getSubTokenIntByName("Resolution");
            Value = tks.getSubTokenULongByName("Value");
            subt = tks.findSubTokenByName("Features");
            if (subt != null && subt.isArray)
            {
                // Replaces the array with one sized to the stored list, so the old features are
                // dropped. Unparsable entries become feature 0.
                Features = new ushort[subt.values.Count];
                for(int n = 0; n < Features.Length; n++)
                {
                    ushort.TryParse(subt.values[n], out Features[n]);
                }
            }
            subt = tks.findSubTokenByName("PushButtonVALS");
            if (subt != null && subt.isArray && subt.values.Count >= 6)
            {
                ushort.TryParse(subt.values[0], out PushButtonShortTimer);
                ushort.TryParse(subt.values[1], out PushButtonDoubleTimer);
                ushort.TryParse(subt.values[2], out PushButtonRepeatTimer);
                ushort.TryParse(subt.values[3], out PushButtonStuckTimer);
                ushort.TryParse(subt.values[4], out PushButtonMinDoubleTimer);
                ushort.TryParse(subt.values[5], out PushButtonMinShortTimer);
            }
            subt = tks.findSubTokenByName("AbsoluteVALS");
            if (subt != null && subt.isArray && subt.values.Count >= 3)
            {
                ushort.TryParse(subt.values[0], out AbsoluteDeadTimer);
                ushort.TryParse(subt.values[1], out AbsoluteReportTimer);
                // Booleans are saved as "1" or "0" but parsed as numbers here, so any nonzero
                // number counts as true and text that is not a number counts as false.
                ushort xx; ushort.TryParse(subt.values[2], out xx);
                AbsoluteIsSwitch = (xx != 0);
            }
            subt = tks.findSubTokenByName("OccupancyVALS");
            if (subt != null && subt.isArray && subt.values.Count >= 7)
            {
                ushort.TryParse(subt.values[0], out OccupancyDeadTimer);
                ushort.TryParse(subt.values[1], out OccupancyReportTimer);
                ushort.TryParse(subt.values[2], out OccupancyHoldTimer);
                ushort xx; ushort.TryParse(subt.values[3], out xx);
                OccupancyCachingMovement = (xx != 0);
                ushort.TryParse(subt.values[4], out OccupancyCapability);
                ushort.TryParse(subt.values[5], out OccupancyDetectRange);
                ushort.TryParse(subt.values[6], out OccupancySensitivity);
            }
            subt = tks.findSubTokenByName("LightVALS");
            if (subt != null && subt.isArray && subt.values.Count >= 4)
            {
                ushort.TryParse(subt.values[0], out LightDeadTimer);
                ushort.TryParse(subt.values[1], out LightReportTimer);
                ushort.TryParse(subt.values[2], out LightHysteresis);
                ushort.TryParse(subt.values[3], out LightHysteresisMin);
            }
            subt = tks.findSubTokenByName("GeneralVALS");
            if (subt != null && subt.isArray && subt.values.Count >= 25)
            {
                ushort.TryParse(subt.values[0], out GeneralDeadTimer);
                ushort.TryParse(subt.values[1], out GeneralReportTimer);
                ushort.TryParse(subt.values[2], out GeneralHysteresis);
                ushort.TryParse(subt.values[3], out GeneralHysteresisMin);
                ushort.TryParse(subt.values[4], out GeneralAlarmReportTimer);
                ushort.TryParse(subt.values[5], out GeneralAlarmActivation);
                ushort.TryParse(subt.values[6], out GeneralAlarmType);
                // Unlike the other stored booleans, only the exact string "1" sets the signed
                // flag.
                GeneralMeasureValueSigned = subt.values[7] == "1";
                uint.TryParse(subt.values[8], out GeneralAlarm0);
                uint.TryParse(subt.values[9], out GeneralAlarm1);
                uint.TryParse(subt.values[10], out GeneralAlarm2);
                uint.TryParse(subt.values[11], out GeneralAlarm3);
                uint.TryParse(subt.values[12], out GeneralAlarmHysteresis0);
                uint.TryParse(subt.values[13], out GeneralAlarmHysteresis1);
                uint.TryParse(subt.values[14], out GeneralAlarmHysteresis2);
                uint.TryParse(subt.values[15], out GeneralAlarmHysteresis3);
                ushort.TryParse(subt.values[16], out GeneralMeasurementUnit);
                uint.TryParse(subt.values[17], out GeneralMeasurementUnitExt);
                ushort.TryParse(subt.values[18], out GeneralQuantityName);
                uint.TryParse(subt.values[19], out GeneralQuantityNameExt);
                uint.TryParse(subt.values[20], out GeneralMagnitude);
                uint.TryParse(subt.values[21], out GeneralMagnitudePhMax);
                uint.TryParse(subt.values[22], out GeneralMagnitudePhMin);
                UInt64.TryParse(subt.values[23], out GeneralMaxMeasuredValue);
                UInt64.TryParse(subt.values[24], out GeneralMinMeasuredValue);
            }
            subt = tks.findSubTokenByName("FeedbackVALS");
            // The saver writes 10 values, but only 9 are required here. The tenth,
            // ColorCapability, is read only when present.
            if (subt != null && subt.isArray && subt.values.Count >= 9)
            {
                ushort xx; ushort.TryParse(subt.values[0], out xx);
                Feedback.Activated = (xx != 0);
                ushort.TryParse(subt.values[1], out Feedback.Capability);
                ushort.TryParse(subt.values[2], out Feedback.Timing);
                ushort.TryParse(subt.values[3], out Feedback.ActiveBrightness);
                ushort.TryParse(subt.values[4], out Feedback.ActiveColor);
                ushort.TryParse(subt.values[5], out Feedback.InactiveBrightness);
                ushort.TryParse(subt.values[6], out Feedback.InactiveColor);
                ushort.TryParse(subt.values[7], out Feedback.ActiveVolume);
                ushort.TryParse(subt.values[8], out Feedback.ActivePitch);
                // A tenth value is optional for records that lack it. A stored 0 is treated as
                // 255.
                if(subt.values.Count >= 10)
                {
                    ushort.TryParse(subt.values[9], out Feedback.ColorCapability);
                    if (Feedback.ColorCapability == 0)
                    {
                        Feedback.ColorCapability = 255;
                    }
                }
            }
        }
    }
}
