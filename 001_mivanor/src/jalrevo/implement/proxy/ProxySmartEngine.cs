using System;
using System.Collections.Generic;

using mivanor.jalrevo.iolib;
using mivanor.jalrevo.iolib.cmb;
using mivanor.jalrevo.dali.config;
using mivanor.jalrevo.ver4.engine;
using mivanor.jalrevo.dali.objs;
using mivanor.jalrevo.dali.comm;
using mivanor.jalrevo.dali.extFlash;

namespace mivanor.jalrevo.implement.proxy
{
    /// <summary>
    /// Per-thread state. Codes is not allocated here because ProxySmartEngine assigns its own
    /// buffer. LVRs holds 1024 thread-local variables.
    /// </summary>
    public class ProxySmartThread
    {

        public byte[] Codes;
        public ulong[] LVRs = new ulong[1024];

        public ProxySmartThread()
        {
        }
    }

    /// <summary>
    /// In-memory engine with a 10485760-byte (10 × 1024 × 1024) code area, 1024 global slots, 1024
    /// NVM slots and 16 threads.
    /// </summary>
    public class ProxySmartEngine
    {
        public readonly MivanorExternalFlash FlashDisk;
        private ProxySmartThread[] CodeThreads;
        private ulong[] GVRs = new ulong[1024];
        private ulong[] NVMs = new ulong[1024];
        private byte[] Codes = new byte[10485760];

        public ProxySmartEngine()
        {

            FlashDisk = new MivanorExternalFlash(null, 0);
            // Thread IDs run from 0 to 15, and the read and change methods below reject any other
            // ID.
            CodeThreads = new ProxySmartThread[16];
            for (int i = 0; i < CodeThreads.Length; i++)
            {
                CodeThreads[i] = new ProxySmartThread();
                // Every thread gets the same array reference, so code written through one thread
                // is seen by all of them.
                CodeThreads[i].Codes = this.Codes;
            }

        }


        /// <summary>
        /// 允许智能引擎响应BLE访问。此操作只能由USB访问来执行。
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool enableBLEAccess()
        {
            return false;
        }

        /// <summary>
        /// 允许智能引擎禁止BLE访问。此操作只能由BLE访问来执行。
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool disableBLEAccess()
        {
            return false;
        }

        /// <summary>
        /// 允许智能引擎响应USB访问。此操作只能由BLE访问来执行
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool enableUSBAccess()
        {
            return false;
        }

        /// <summary>
        /// 允许智能引擎禁止USB访问。此操作只能由USB访问来执行。
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool disableUSBAccess()
        {
            return false;
        }

        /// <summary>
        /// 允许智能引擎执行编程
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool enableDALIApplicationController()
        {
            return false;
        }

        /// <summary>
        /// 禁止智能引擎执行编程
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool disableDALIApplicationController()
        {
            return false;
        }

        /// <summary>
        /// 停止DALI静默模式
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool stopDALIQuiescentMode()
        {
            return false;
        }

        /// <summary>
        /// devInfo and devInfo.AGV4Extend must not be null. The fields are written before false is
        /// returned.
        /// </summary>
        public bool getDALIEngineInfo(ControlDeviceInformation devInfo)
        {
            devInfo.SigninRequired = false;
            devInfo.BLEConnected = false;
            devInfo.AGV4Extend.BLEDeviceName = "";
            return false;
        }

        /// <summary>
        /// 运行时检查蓝牙通信速度
        /// </summary>
        /// <returns></returns>
        public bool enableCheckBLEBaudRateOnBoot()
        {
            return false;
        }

        /// <summary>
        /// 运行时不检查蓝牙通信速度
        /// </summary>
        /// <returns></returns>
        public bool disableCheckBLEBaudRateOnBoot()
        {
            return false;
        }

        /// <summary>
        /// 还原蓝牙通信速度
        /// </summary>
        /// <returns></returns>
        public bool resetBLEModuleToModuleDefault()
        {
            return false;
        }

        /// <summary>
        /// 锁定USB模块不读取外部信息
        /// </summary>
        /// <returns></returns>
        public bool lockDALIUSBModule()
        {
            return false;
        }

        /// <summary>
        /// 根据协议读取工作线程信息。
        /// </summary>
        /// <returns>如果成功则返回工作线程信息，其中包含两个内容，第一个为Boolean型，表示引擎是否启动了NVRAM的写操作; 第二个为uint型，表示RAM中指令数据的偏移地址。</returns>
        public ThreadControlInformation getSmartEngineInformation()
        {
            return new ThreadControlInformation();
        }

        /// <summary>
        /// 挂起引擎。
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool suspendSmartEngine()
        {
            return false;
        }

        /// <summary>
        /// 恢复引擎。
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool resumeSmartEngine()
        {
            return false;
        }

        /// <summary>
        /// 重启引擎。
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool restartSmartEngine()
        {
            return false;
        }

        /// <summary>
        /// 根据协议读取工作线程信息。
        /// </summary>
        /// <param name="tID">工作线程ID</param>
        /// <returns>如果成功则返回工作线程信息，其中包含两个内容，第一个为Boolean型，表示线程是否正在执行; 第二个为Int32型，表示线程指令数据的偏移地址及线程的优先级。</returns>
        public ThreadConfiguration getThreadConfigs(int tID)
        {
            return new ThreadConfiguration();
        }

        /// <summary>
        /// 根据协议设置工作线程信息。
        /// </summary>
        /// <param name="tID">工作线程ID</param>
        /// <param name="th">线程信息</param>
        /// <returns>如果成功则返回真</returns>
        public bool setThreadConfigs(int tID, ThreadConfiguration th)
        {
            return false;
        }

        /// <summary>
        /// 启动工作线程
        /// </summary>
        /// <param name="threadid">工作线程ID</param>
        /// <param name="startCode">起始代码地址</param>
        /// <param name="maxCodeSize">最大代码空间</param>
        /// <param name="startExtRam">起始变量地址</param>
        /// <param name="extRamSize">最大变量空间</param>
        /// <returns>如果成功则返回真</returns>
        public bool startThread(int threadid, int startCode, int maxCodeSize, int startExtRam, int extRamSize)
        {
            return false;
        }

        /// <summary>
        /// 启动工作线程
        /// </summary>
        /// <param name="threadid">工作线程ID</param>
        /// <returns>如果成功则返回真</returns>
        public bool startThread(int threadid)
        {
            return false;
        }

        /// <summary>
        /// 停止工作线程
        /// </summary>
        /// <param name="threadid">工作线程ID</param>
        /// <returns>如果成功则返回真</returns>
        public bool stopThread(int threadid)
        {
            return false;
        }

        /// <summary>
        /// 停止所有的工作线程
        /// </summary>
        /// <returns>如果成功则返回真</returns>
        public bool stopAllThread()
        {
            return false;
        }

        /// <summary>
        /// 读取某个工作线程的一段数据
        /// </summary>
        /// <param name="tID">工作线程ID</param>
        /// <param name="offset">起始数据偏移</param>
        /// <param name="size">需要读取的数据大小</param>
        /// <returns>如果正确则返回所需要的数据</returns>
        public UInt32[] readThreadRAMVariables(int tID, int offset, int size)
        {
            // An out-of-range thread ID yields an empty array, not null.
            if (tID >= 0 && tID < this.CodeThreads.Length)
            {
                // size must not be negative, since the array is allocated before any check.
                // Entries whose index falls at or past the end of LVRs stay 0. For example, offset
                // 1020 with size 8 copies four values and leaves result[4] to result[7] at 0.
                uint[] result = new uint[size];

                for (int i = 0; i < size; i++)
                {
                    // Only the upper bound is checked, so offset is expected to be zero or more.
                    if ((i + offset) < this.CodeThreads[tID].LVRs.Length)
                    {
                        // The cast keeps the low 32 bits of each 64-bit slot.
                        result[i] = (uint)this.CodeThreads[tID].LVRs[offset + i];
                    }
                }
                return result;
            }
            return new UInt32[0];
        }

        /// <summary>
        /// 更改某个工作线程的某一个数据
        /// </summary>
        /// <param name="tID">工作线程ID</param>
        /// <param name="offset">数据偏移地址</param>
        /// <param name="values">需要更改到的值</param>
        /// <returns>如果正确则为真</returns>
        public bool changeThreadRAMVariables(int tID, int offset, uint values)
        {
            // Returns false without writing anything for a bad thread ID or an offset of 1024 or
            // more.
            if (tID >= 0 && tID < this.CodeThreads.Length)
            {
                if (offset < this.CodeThreads[tID].LVRs.Length)
                {
                    // The 32-bit value widens into the 64-bit slot, so the slot's upper 32 bits
                    // become zero.
                    this.CodeThreads[tID].LVRs[offset] = values;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 读取智能引擎的存储信息
        /// </summary>
        /// <returns></returns>
        public StorageInfo getStoragetInformation()
        {
            // Sizes come from the array lengths. 10485760 bytes in 1024-byte pages gives 10240
            // pages. The RAM count is that of the shared GVRs, not a thread's LVRs.
            return new StorageInfo
            {
                FlashStorageSize = this.Codes.Length,
                FlashStoragePageSize = 1024,
                RAMVariableCount = this.GVRs.Length,
                NVMVariableCount = this.NVMs.Length
            };
        }

        /// <summary>
        /// 读取线程的RAM变量
        /// </summary>
        /// <param name="addr">起始地址</param>
        /// <param name="count">变量个数</param>
        /// <param name="values">读出的数值</param>
        /// <returns></returns>
        public bool readRAMVariables(int addr, int count, List<uint> values)
        {
            return true;
        }

        /// <summary>
        /// 更改线程的RAM变量
        /// </summary>
        /// <param name="addr">起始地址</param>
        /// <param name="values">变更的值</param>
        /// <returns></returns>
        public bool changeRAMVariables(int addr, List<uint> values)
        {
            return true;
        }

        /// <summary>
        /// 更改线程的RAM变量
        /// </summary>
        /// <param name="addr">起始地址</param>
        /// <param name="values">变更的值</param>
        /// <returns></returns>
        public bool changeRAMVariable(int addr, uint values)
        {
            return false;
        }

        /// <summary>
        /// 读取从线程的NVRAM变量
        /// </summary>
        /// <param name="addr">起始地址</param>
        /// <param name="count">变量个数</param>
        /// <param name="values">读出的数值</param>
        /// <returns></returns>
        public bool readNVMVariables(int addr, int count, List<uint> values)
        {
            return true;
        }

        /// <summary>
        /// 更改线程的NVRAM变量
        /// </summary>
        /// <param name="addr">起始地址</param>
        /// <param name="values">变更的值</param>
        /// <returns></returns>
        public bool changeNVMVariables(int addr, uint values)
        {
            return false;
        }

        /// <summary>
        /// 读取智能线程的Flash内存。
        /// </summary>
        /// <param name="addr">内存地址。</param>
        /// <param name="count">读取内存数。</param>
        /// <param name="values">数据集。</param>
        /// <returns>如果成功则返回真。</returns>
        public bool readFlashStorage(int addr, int count, List<byte> values, int offset)
        {
            return false;
        }

        /// <summary>
        /// 读取智能线程的Flash内存。
        /// </summary>
        /// <param name="addr">内存地址。</param>
        /// <param name="count">读取内存数。</param>
        /// <param name="values">数据集。</param>
        /// <returns>如果成功则返回真。</returns>
        public bool readAllFlashStorage(int addr, int count, List<byte> values, bool append = false)
        {
            return false;
        }

        /// <summary>
        /// 擦除智能线程的Flash内存。
        /// </summary>
        /// <param name="addr">内存页。</param>
        /// <param name="count">内存页数目。</param>
        /// <returns>如果成功则返回真。</returns>
        public bool eraseFlashByPageCount(int addr, int count)
        {
            return false;
        }

        /// <summary>
        /// 擦除智能线程的Flash内存。
        /// </summary>
        /// <param name="addr">擦除内存起始地址。</param>
        /// <param name="size">内存大小。</param>
        /// <returns>如果成功则返回真。</returns>
        public bool eraseFlashMemory(int addr, int size)
        {
            return false;
        }

        /// <summary>
        /// 写智能引擎的Flash存储区。
        /// </summary>
        /// <param name="addr">内存地址</param>
        /// <param name="fbuf">提交的数据</param>
        /// <param name="offset">数据集偏移</param>
        /// <param name="cnt">多少比特</param>
        /// <returns>如果成功则返回真</returns>
        public bool writeFlashPage(int addr, List<byte> fbuf, int offset, int cnt)
        {
            return false;
        }

        /// <summary>
        /// 写智能引擎的Flash存储区。
        /// </summary>
        /// <param name="addr">内存地址</param>
        /// <param name="fbuf">提交的数据</param>
        /// <param name="offset">数据集偏移</param>
        /// <param name="cnt">多少比特</param>
        /// <returns>如果成功则返回真</returns>
        public bool writeFlashPage(int addr, byte[] fbuf, int offset, int cnt)
        {
            return false;
        }

        /// <summary>
        /// 完成固件升级
        /// </summary>
        /// <param name="fbuf">提交的数据</param>
        /// <param name="offset">数据集偏移</param>
        /// <param name="cnt">多少比特</param>
        /// <returns></returns>
        public bool completeFirmwareUpdate(List<byte> fbuf, int offset, int cnt)
        {
            return false;
        }

        /// <summary>
        /// 允许固件升级
        /// </summary>
        /// <param name="uuids">设备标识</param>
        /// <returns></returns>
        public bool enableFirmwareUpdate(byte[] uuids)
        {
            return false;
        }

        /// <summary>
        /// 固件升级完成后进行重新启动
        /// </summary>
        /// <param name="uuids">设备标识</param>
        /// <returns></returns>
        public bool reboot(byte[] uuids)
        {
            return false;
        }

        /// <summary>
        /// 读取控制设备的当前信息列表。
        /// </summary>
        /// <returns>如果成功则返回真。</returns>
        public bool readDeviceInformation(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        /// 读取控制设备的扩展信息。
        /// </summary>
        /// <returns>如果成功则返回真。</returns>
        public bool readExtendedInformation(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        /// 读取控制设备的公开信息。
        /// </summary>
        /// <returns>如果成功则返回真。</returns>
        public bool readDeviceOpenInformation(ControlDeviceInformation devInfo)
        {
            return false;
        }


        /// <summary>
        /// 读取设备的以太网参数。
        /// </summary>
        /// <returns>如果成功则返回真。</returns>
        public bool readEthernetParameters(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        /// 读取设备的云和GRID参数。
        /// </summary>
        /// <returns>如果成功则返回真。</returns>
        public bool readCloudAndGRIDParameters(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        ///  更改设备的名称
        /// </summary>
        /// <param name="name">设备的名称</param>
        /// <returns></returns>
        public bool changeDeviceName(string name)
        {
            return false;
        }

        /// <summary>
        ///  更改设备的BLE名称
        /// </summary>
        /// <param name="name">设备的BLE名称</param>
        /// <returns></returns>
        public bool changeBLEDeviceName(string name)
        {
            return false;
        }

        /// <summary>
        /// 更改设备的密码。
        /// </summary>
        /// <param name="name">新密码</param>
        /// <returns></returns>
        public bool changePassword(string name)
        {
            return false;
        }
        /// <summary>
        /// 更新设备参数。
        /// </summary>
        /// <param name="devInfo">设备参数。</param>
        /// <returns></returns>
        public bool updateDeviceParameters(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        /// 更新设备的以太网参数。
        /// </summary>
        /// <param name="devInfo">设备参数。</param>
        /// <returns>如果成功则返回真。</returns>
        public bool updateEthernetParameters(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        /// 更新设备的云和GRID参数。
        /// </summary>
        /// <param name="devInfo">设备参数。</param>
        /// <returns>如果成功则返回真。</returns>
        public bool updateCloudAndGRIDParameters(ControlDeviceInformation devInfo)
        {
            return false;
        }

        /// <summary>
        /// 读取时钟数值
        /// </summary>
        /// <returns>当前时钟数值。</returns>
        public DeviceClock getDeviceClock()
        {
            // Read once so all fields come from one instant. Reading DateTime.Now per field could
            // mix values across a second or day boundary.
            DateTime x = DateTime.Now;
            // Local time, not UTC. DayOfWeek maps Sunday to 0 through Saturday to 6. Shift rate
            // and compare time are always 0.
            return new DeviceClock
            {
                Years = x.Year,
                Months = x.Month,
                DayOfWeek = (int)x.DayOfWeek,
                DayOfMonth = x.Day,
                Hours = x.Hour,
                Minutes = x.Minute,
                Seconds = x.Second,
                Miliseconds = x.Millisecond,
                SystemTimeShiftRate = 0,
                SystemCompareTime = 0
            };
        }

        /// <summary>
        /// 设置时钟数值
        /// </summary>
        /// <param name="clk"></param>
        /// <returns></returns>
        public bool setDeviceClock(DeviceClock clk)
        {
            return false;
        }

        private static char[] trimmarks = new char[] { ' ', '\t', '\r', '\n', '\0' };
    }

}
