using System.Collections.Generic;
using System.Threading;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// 扩展命令接口
    /// 扩展命令接口包括测试DALI总线命令、检查DALI总线质量命令、启用/禁用DALI总线输出命令、读取状态信息命令以及启动103/102设备扫描等命令
    /// 通过启动103/102设备扫描等命令获取设备的类型以及指令支持情况
    /// </summary>
    public class DALIAdvancedCommandsCtrl
    {
        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        /// <summary>
        /// 812.102扫描std uid
        /// </summary>
        public static readonly int TARGET_GEAR_ALL = 0x00;
        public static readonly int TARGET_GEAR_UNADDR = 0xFF;
        /// <summary>
        /// 812.103扫描std uid
        /// </summary>
        public static readonly int TARGET_INPUT_ALL = 0xFF;
        public static readonly int TARGET_INPUT_UNADDR = 0x7F;
        public DALIAdvancedCommandsCtrl(DALIChannelControl dctrl, IntermediaAccessLayer imp)
        {
            this.daliController = dctrl;
            this.physicalLaer = imp;
        }
        /// <summary>
        /// Test DALI bus
        /// </summary>
        /// <param name="catalog">The DALI bus catalog to be tested</param>
        public bool startDALIBusSignalMonitor(int catalog)
        {
            byte[] data;
            System.DateTime respTime;
            List<byte> bytes = new List<byte>();
            bytes.Add(0xF0);
            bytes.Add(0x06);
            // The catalog is sent as four bytes, most significant first.
            bytes.Add((byte)(catalog >> 24));
            bytes.Add((byte)(catalog >> 16));
            bytes.Add((byte)(catalog >> 8));
            bytes.Add((byte)catalog);
            uint respId = physicalLaer.sendCodes(daliController.ChannelID, bytes);
            // Each request waits up to 1000 for a reply. It returns false on timeout or on a reply
            // that is too short.
            if (physicalLaer.checkResponse(daliController.ChannelID, respId, out data, out respTime, 1000))
            {
                /// 01 F0 Break temperature Low temperature warning No DALI bus power supply No slave communication CRC 4B 2B status flag Hours+Minutes+Seconds Hour increase Timer test error Timer communication error Dali bus short circuit cause No gear gear number Detection time
                if (data.Length > 8)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Check bus signal quality
        /// </summary>
        public DALISignalQualityInfo readDALIBusSignalQuality()
        {
            DALISignalQualityInfo qinfo = new DALISignalQualityInfo();
            byte[] data;
            System.DateTime respTime;
            List<byte> bytes = new List<byte>();
            bytes.Add(0xF0);
            bytes.Add(0x06);
            // The same 0xF0 0x06 test command as startDALIBusSignalMonitor, but with all four
            // catalog bytes set to 0xFF.
            bytes.Add(0xFF);
            bytes.Add(0xFF);
            bytes.Add(0xFF);
            bytes.Add(0xFF);
            // The ratings default to 0, so a missing or short reply returns an info object with
            // zero voltages.
            qinfo.SignalVoltageRating = 0;
            qinfo.SignalVoltageHigh = 0;
            qinfo.SignalVoltageLow = 0;
            uint respId = physicalLaer.sendCodes(daliController.ChannelID, bytes);
            if (physicalLaer.checkResponse(daliController.ChannelID, respId, out data, out respTime, 1000))
            {
                /// 01 F0 Break temperature Low temperature warning No DALI bus power supply No slave communication CRC 4B 2B status flag Hours+Minutes+Seconds Hour increase Timer test error Timer communication error
                /// 01 F0 Signal high/low level (big endian)
                /// 01 F0 Signal timing: low power, low level DataS, high power, low level data, (lower 8 bits in front), * 16
                if (data.Length>16)
                {
                    long shigh = 0;
                    long slow = 0;
                    for(int i=0;i<4;i++)
                    {
                        shigh <<= 8;
                        slow <<= 8;
                        shigh += data[i+8] & 0xFF;  /// Reading value
                        slow += data[i+12] & 0xFF;
                    }
                    // Each 4-byte reading is scaled so that 4096 counts equal 43500 mV. A reading
                    // of 2048 gives 21750 mV, and a reading of 0 gives 0 mV.
                    qinfo.SignalVoltageHigh = (int)(43500 * shigh / 4096);    /// convert the reading value to voltage (DALI voltae max measuring voltage is 43.5V) with unit Millieter volt. 
                    qinfo.SignalVoltageLow = (int)(43500 * slow / 4096);
                    /// Voltage report
                    if (qinfo.SignalVoltageHigh==0)
                    {
                        qinfo.SignalVoltageRating = 0;
                    }
                    else
                    {   // 达到荷兰标准
                        // This assignment has no lasting effect, because the next lines always
                        // recompute the rating.
                        if (qinfo.SignalVoltageLow>=6400)
                        {
                            qinfo.SignalVoltageRating = 5;  
                        }
                        // This maps the low-level voltage onto a score. 6400 mV gives 5 and 12200
                        // mV or more gives 100, because the result is capped. The value of 5 set
                        // just above is always overwritten here.
                        int voltageRating = (qinfo.SignalVoltageLow - 6400) * 95 / 5800+5;   /// [6400 12200]->[0,95]
                        if (voltageRating > 100)
                            voltageRating = 100;
                        qinfo.SignalVoltageRating = voltageRating;
                    }
                    // Timing is parsed only when more than 48 bytes arrive, because the loop reads
                    // bytes 16 to 47. On shorter replies the timing fields keep whatever values
                    // they had before.
                    if( data.Length>48)
                    {
                        // min_std and max_std are the nominal short and long bit times in the same
                        // scaled unit as SingalTimings. mid_v (62500) decides whether a sample is
                        // judged against the long bound or the short bound.
                        int min_std = 41670 ;   // 512/(12288/1000)
                        int max_std = 83330 ;   // 512*2/(12288/1000)
                        int mid_v = (max_std + min_std) / 2;
                        qinfo.SignalTimingWorse = 0;
                        for(int i=0;i<16;i++)
                        {
                            qinfo.SingalTimings[i] = data[16 + i*2] & 0xFF;
                            qinfo.SingalTimings[i] = (qinfo.SingalTimings[i] << 8) + (data[16 + i * 2 + 1] & 0xFF);
                            // The raw 16-bit count is scaled so that 13333 counts equal min_std
                            // (41670). For example, 26666 counts gives 83340, which is just above
                            // max_std.
                            qinfo.SingalTimings[i] = (int)((long)min_std * (long)qinfo.SingalTimings[i] / 13333);    /// MiniSec of DALI Default Bit time (MIN ~ MAX)
                            if (qinfo.SingalTimings[i] > mid_v)
                            {
                                /// 高缺陷
                                int deviation = qinfo.SingalTimings[i] > max_std
                                    ? qinfo.SingalTimings[i] - max_std
                                    : max_std - qinfo.SingalTimings[i];
                                if (deviation > qinfo.SignalTimingWorse)
                                {
                                    qinfo.SignalTimingWorse = deviation;
                                }
                            }
                            else
                            {
                                /// 低缺陷
                                int deviation = qinfo.SingalTimings[i] > min_std
                                    ? qinfo.SingalTimings[i] - min_std
                                    : min_std - qinfo.SingalTimings[i];
                                /// Mini总线时序不要求低电平端精确
                                deviation *= 2;
                                if (deviation > qinfo.SignalTimingWorse)
                                {
                                    qinfo.SignalTimingWorse = deviation;
                                }
                            }
                        }
                        // SignalTimingWorse is reset to 0 before the loop and only grows, so it
                        // holds the largest weighted deviation over all 16 samples.
                        if (qinfo.SignalTimingWorse >= 70000)    /// 定时器周期33.3KHz，考虑到远程误差，超过一半晶振误差就是太糟糕。
                            qinfo.SignalTimingRating = 0;
                        else if (qinfo.SignalTimingWorse>=30000)
                        {
                            qinfo.SignalTimingRating = 5;
                        }
                        else
                        {
                            // This maps the worst deviation onto a score. 0 gives 100, 15000 gives
                            // 52, and anything from 30000 up to 70000 gives 5.
                            qinfo.SignalTimingRating = (30000 - qinfo.SignalTimingWorse) * 95 / 30000 + 5; /// [0, 30000]->[100,5]
                        }
                    }
                }
            }
            return qinfo;
        }
        /// <summary>
        /// enable bus
        /// 通常不用：芯片调用ReadDALIStates时会自动激活DALI总线输出功能。
        /// </summary>
        public bool enableDALIBus()
        {
            byte[] data;
            System.DateTime respTime;
            List<byte> bytes = new List<byte>();
            bytes.Add(0xF0);
            bytes.Add(0x04);
            bytes.Add(0x00);
            uint respId = physicalLaer.sendCodes(daliController.ChannelID, bytes);
            if (physicalLaer.checkResponse(daliController.ChannelID, respId, out data, out respTime, 1000))
            {
                /// 01 F0 Break temperature Low temperature warning No DALI bus power supply No slave communication CRC 4B 2B status flag Hours+Minutes+Seconds Hour increase Timer test error Timer communication error
                if (data.Length > 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// disable bus
        /// 通常不用：芯片调用ReadDALIStates时会自动激活DALI总线输出功能。
        /// </summary>
        public bool disableDALIBus()
        {
            byte[] data;
            System.DateTime respTime;
            List<byte> bytes = new List<byte>();
            bytes.Add(0xF0);
            bytes.Add(0x05);
            bytes.Add(0x00);
            uint respId = physicalLaer.sendCodes(daliController.ChannelID, bytes);
            if (physicalLaer.checkResponse(daliController.ChannelID, respId, out data, out respTime, 1000))
            {
                /// 01 F0 Break temperature Low temperature warning No DALI bus power supply No slave communication CRC 4B 2B status flag Hours+Minutes+Seconds Hour increase Timer test error Timer communication error
                if (data.Length > 2)
                {
                    return true;
                }
            }
            return false;
        }

        public bool readChannelState(ControlDeviceInformation devInfo)
        {
            byte[] data;
            System.DateTime respTime;
            List<byte> bytes = new List<byte>();
            bytes.Add(0xF0);
            bytes.Add(0x15);
            // The channel ID goes into the payload low byte first, which is the reverse of the
            // catalog order used in the test command.
            bytes.Add((byte)daliController.ChannelID);
            bytes.Add((byte)(daliController.ChannelID >> 8));
            uint respId = physicalLaer.sendCodes(daliController.ChannelID, bytes);
            if (physicalLaer.checkResponse(daliController.ChannelID, respId, out data, out respTime, 1000))
            {
                /// 01 F0 Break temperature Low temperature warning No DALI bus power supply No slave communication CRC 4B 2B status flag Hours+Minutes+Seconds Hour increase Timer test error Timer communication error Dali bus short circuit cause No gear gear number detection time
                if (data.Length>11)
                {
                    // The current temperature is two bytes, high byte first (data[6] then
                    // data[7]). The remaining fields are single bytes.
                    devInfo.DALIBusCurrentTemperature = data[6];
                    devInfo.DALIBusCurrentTemperature = (devInfo.DALIBusCurrentTemperature << 8) + data[7];
                    devInfo.DALIBusDownTemperature = data[8];
                    devInfo.DALIBusRestoreTemperature = data[9];
                    devInfo.DALIBusErrorOnTime = data[10];
                    devInfo.DALIBusErrorOffTime = data[11];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 812.103扫描std uid
        /// </summary>
        public uint sendStart103AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] bytes;
            // A null or empty list means scan addresses 0 to 63, giving a 64-byte tail after the
            // 7-byte header.
            if (addrs == null || addrs.Length == 0)
            {
                bytes = new byte[7+64];
            }
            else
            {
                // The caller's addresses are copied as given, with no range or duplicate check.
                bytes = new byte[7 + addrs.Length];
            }
            bytes[0] = 0x40;
            bytes[1] = 0x02;
            bytes[2] = 0xF9;
            bytes[3] = 0x01;
            bytes[4] = 0x00;
            bytes[5] = 0xFE;
            // The target is TARGET_INPUT_ALL (0xFF), not TARGET_INPUT_UNADDR, so every input
            // device is included.
            bytes[6] = (byte)TARGET_INPUT_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    bytes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    bytes[7 + i] = addrs[i];
                }
            }
            // This returns the request ID from sendCodes without waiting for a reply; the caller
            // must match the response itself.
            return physicalLaer.sendCodes(channel, bytes);
        }
        /// <summary>
        /// 812.102扫描std uid
        /// </summary>
        public uint sendStart102AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] bytes;
            if (addrs == null || addrs.Length == 0)
            {
                bytes = new byte[7 + 64];
            }
            else
            {
                bytes = new byte[7 + addrs.Length];
            }
            bytes[0] = 0x40;
            bytes[1] = 0x01;
            bytes[2] = 0xFF;
            bytes[3] = 0x01;
            bytes[4] = 0x00;
            bytes[5] = 0xFE;
            // The target is TARGET_GEAR_ALL (0x00). The unaddressed-gear value 0xFF is not used
            // here.
            bytes[6] = (byte)TARGET_GEAR_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    bytes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    bytes[7 + i] = addrs[i];
                }
            }
            return physicalLaer.sendCodes(channel, bytes);
        }

        public uint sendStart102AutoAddress_Partial1(ushort channel, byte[] addrs)
        {
            byte[] bytes;
            if (addrs == null || addrs.Length == 0)
            {
                bytes = new byte[7 + 64];
            }
            else
            {
                bytes = new byte[7 + addrs.Length];
            }
            bytes[0] = 0x40;
            bytes[1] = 0x01;
            bytes[2] = 0xFF;
            bytes[3] = 0x01;
            bytes[4] = 0x00;
            bytes[5] = 0xFE;
            // 0x00 at byte 6 selects the automatic scan, the same value as TARGET_GEAR_ALL.
            bytes[6] = 0x00;    /// 自动扫描
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    bytes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    bytes[7 + i] = addrs[i];
                }
            }
            return physicalLaer.sendCodes(channel, bytes);
        }
        public uint sendStart102ManualAddress_Partial1(ushort channel, byte srcDev, byte[] addrs)
        {
            byte[] bytes;
            if (addrs == null || addrs.Length == 0)
            {
                bytes = new byte[7 + 64];
            }
            else
            {
                bytes = new byte[7 + addrs.Length];
            }
            bytes[0] = 0x40;
            bytes[1] = 0x01;
            bytes[2] = 0xFF;
            bytes[3] = 0x01;
            bytes[4] = 0x00;
            bytes[5] = 0xFE;
            // In the manual variant the caller's srcDev takes the place of the scan target at byte
            // 6.
            bytes[6] = srcDev;    /// 手动扫描
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    bytes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    bytes[7 + i] = addrs[i];
                }
            }
            return physicalLaer.sendCodes(channel, bytes);
        }
        public uint sendStart102AutoAddress_Partial2(ushort channel, byte[] addrs)
        {
            byte[] bytes;
            if (addrs == null || addrs.Length == 0)
            {
                bytes = new byte[7 + 64];
            }
            else
            {
                bytes = new byte[7 + addrs.Length];
            }
            bytes[0] = 0x40;
            bytes[1] = 0x01;
            // This differs from sendStart102AutoAddress only in byte 2, which is 0xC0 here instead
            // of 0xFF.
            bytes[2] = 0xC0;
            bytes[3] = 0x01;
            bytes[4] = 0x00;
            bytes[5] = 0xFE;
            bytes[6] = (byte)TARGET_GEAR_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    bytes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    bytes[7 + i] = addrs[i];
                }
            }
            return physicalLaer.sendCodes(channel, bytes);
        }
    }
}
