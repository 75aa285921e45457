using HWND = System.IntPtr;
using System;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// this is DALI object, whcih support DALI-102,DALI-103,DALI-104
    /// </summary>
    public interface IntermediaDALIControlLayer
    {
        /// <summary>
        /// set asynchronous command to controll daliprtocol lighting on the common circle to COMMAND-102
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI102Target">the lighting id: for common targetted device,normally 0~64 special code:16,DALI102Special_ProxiGroup0 0x80~DALI102Special_ProxiGroup15 0x8F,short address low 6bits,bit0=1 to address short address, 0 for group address</param>
        /// <param name="DALI102Command">operation code, 0~0xFF,refer: DALI102Opcodes</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <param name="repeattimes"> such as: 1,if error occurs,try to do it again, subcall back twice.</param>
        /// <returns></returns>
        UInt32 sendDALI102Command(UInt16 channel, Byte DALI102Target, Byte DALI102Command, Int16 priorty = 2, Int16 repeattimes = 0);
        /// <summary>
        /// send asynchronous command to Mivanor DALI Communication Engine engine to COMMAND-102
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI102Target">the lighting id: for common targetted device,normally 0~64 special code:16,DALI102Special_ProxiGroup0 0x80~DALI102Special_ProxiGroup15 0x8F,short address low 6bits,bit0=1 to address short address, 0 for group address</param>
        /// <param name="DALI102Command">operation code, 0~0xFF,refer: DALI102Opcodes</param>
        /// <param name="twice">such as: true/false if set to true, repeat this command one more time to COMMAND-102</param>
        /// <param name="DTR0">DTR0 value for send DALI-102 command, -1 to ignore</param>
        /// <param name="DTR1">DTR1 value for send DALI-102 command, -1 to ignore</param>
        /// <param name="DTR2">DTR2 value for send DALI-102 command, -1 to ignore</param>
        /// <param name="queryDTR0">such as: true/false if DTR0 equals -1, then if queryDTR0 is true, use its cached dtr0 replace the -1 DTR0 value in command</param>
        /// <param name="queryDTR1">such as: true/false if DTR1 equals -1, then if queryDTR1 is true, use its cached dtr1 replace the -1 DTR1 value in command</param>
        /// <param name="queryDTR2">such as: true/false if DTR2 equals -1, then if queryDTR2 is true, use its cached dtr2 replace the -1 DTR2 value in command</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns></returns>
        UInt32 sendDALI102CommandWithDTRs(UInt16 channel, Byte DALI102Target, Byte DALI102Command, Boolean twice = false, Int16 DTR0 = -1, Int16 DTR1 = -1, Int16 DTR2 = -1, Boolean queryDTR0 = false, Boolean queryDTR1 = false, Boolean queryDTR2 = false, Int16 priorty = 2);
        /// <summary>
        /// send asynchronous command to Mivanor DALI Communication Engine engine with device type  to COMMAND-102
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DeviceType">The device type code of target connected device</param>
        /// <param name="DALI102Target">the lighting id: for common targetted device,normally 0~64 special code:16,DALI102Special_ProxiGroup0 0x80~DALI102Special_ProxiGroup15 0x8F,short address low 6bits,bit0=1 to address short address, 0 for group address</param>
        /// <param name="DALI102Command">operation code, 0~0xFF,refer: DALI102Opcodes</param>
        /// <param name="twice">such as: true/false if set to true, repeat this command one more time to COMMAND-102</param>
        /// <param name="DTR0">DTR0 value for send DALI-102 command, -1 to ignore</param>
        /// <param name="DTR1">DTR1 value for send DALI-102 command, -1 to ignore</param>
        /// <param name="DTR2">DTR2 value for send DALI-102 command, -1 to ignore</param>
        /// <param name="queryDTR0">such as: true/false if DTR0 equals -1, then if queryDTR0 is true, use its cached dtr0 replace the -1 DTR0 value in command</param>
        /// <param name="queryDTR1">such as: true/false if DTR1 equals -1, then if queryDTR1 is true, use its cached dtr1 replace the -1 DTR1 value in command</param>
        /// <param name="queryDTR2">such as: true/false if DTR2 equals -1, then if queryDTR2 is true, use its cached dtr2 replace the -1 DTR2 value in command</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns></returns>
        UInt32 sendDALI102DeviceTypeCommandWithDTRs(UInt16 channel, Byte DeviceType, Byte DALI102Target, Byte DALI102Command, Boolean twice = false, Int16 DTR0 = -1, Int16 DTR1 = -1, Int16 DTR2 = -1, Boolean queryDTR0 = false, Boolean queryDTR1 = false, Boolean queryDTR2 = false, Int16 priorty = 2);
        /// <summary>
        /// send asynchronous command to Mivanor DALI Communication Engine engine with device type  to COMMAND-103
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI103Target">the device id: 0~255</param>
        /// <param name="DALI103OpCode">operation code, 0~255,refer: DALI103Opcodes</param>
        /// <param name="DALI103Command">such as: operation code or data, 0~0xFF,refer: DALI103Opcodes</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <param name="repeattimes"> such as: 1,if error occurs,try to do it again, subcall back twice.</param>
        /// <returns></returns>
        UInt32 sendDALI103Command(UInt16 channel, Byte DALI103Target, Byte DALI103OpCode, Byte DALI103Command, Int16 priorty = 2, Int16 repeattimes = 0);
        /// <summary>
        /// send asynchronous command to Mivanor DALI Communication Engine engine to COMMAND-103
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI103Target">the device id: 0~255</param>
        /// <param name="DALI103OpCode">operation code, 0~255,refer: DALI103Opcodes</param>
        /// <param name="DALI103Command">such as: operation code or data, 0~0xFF,refer: DALI103Opcodes</param>
        /// <param name="twice">such as: true/false if set to true, repeat this command one more time to COMMAND-103</param>
        /// <param name="DTR0">DTR0 value for send DALI-103 command, -1 to ignore</param>
        /// <param name="DTR1">DTR1 value for send DALI-103 command, -1 to ignore</param>
        /// <param name="DTR2">DTR2 value for send DALI-103 command, -1 to ignore</param>
        /// <param name="queryDTR0">such as: true/false if DTR0 equals -1, then if queryDTR0 is true, use its cached dtr0 replace the -1 DTR0 value in command</param>
        /// <param name="queryDTR1">such as: true/false if DTR1 equals -1, then if queryDTR1 is true, use its cached dtr1 replace the -1 DTR1 value in command</param>
        /// <param name="queryDTR2">such as: true/false if DTR2 equals -1, then if queryDTR2 is true, use its cached dtr2 replace the -1 DTR2 value in command</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns></returns>
        UInt32 sendDALI103CommandWithDTRs(UInt16 channel, Byte DALI103Target, Byte DALI103OpCode, Byte DALI103Command, Boolean twice = false, Int16 DTR0 = -1, Int16 DTR1 = -1, Int16 DTR2 = -1, Boolean queryDTR0 = false, Boolean queryDTR1 = false, Boolean queryDTR2 = false, Int16 priorty = 2);


        /// <summary>
        /// Read a specific memory byte bank from a specific DALI-102 device
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI102Target">the lighting id: 0~64</param>
        /// <param name="bank">Bank number (0-255)</param>
        /// <param name="start">Start byte offset (0-255)</param>
        /// <param name="end">End byte offset (0-255)</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns>Serial number for the read bank operation</returns>
        UInt32 sendDALI102ReadBank(UInt16 channel, Byte DALI102Target, Int32 bank, Int32 start, Int32 end, Int16 priorty = 2);
        /// <summary>
        /// Read entire specific memory byte bank from a specific DALI-102 device
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI102Target">the lighting id: 0~64</param>
        /// <param name="bank">Bank number (0-255)</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns>Serial number for the read bank operation</returns>
        UInt32 sendDALI102ReadWholeBank(UInt16 channel, Byte DALI102Target, Int32 bank, Int16 priorty = 2);
        /// <summary>
        /// Read a specific memory byte bank from a specific DALI-103 device
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI102Target">the lighting id: 0~64</param>
        /// <param name="bank">Bank number (0-255)</param>
        /// <param name="start">Start byte offset (0-255)</param>
        /// <param name="end">End byte offset (0-255)</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns>Serial number for the read bank operation</returns>
        UInt32 sendDALI103ReadBank(UInt16 channel, Byte DALI102Target, Int32 bank, Int32 start, Int32 end, Int16 priorty = 2);
        /// <summary>
        /// Read entire specific memory byte bank from a specific DALI-103 device
        /// </summary>
        /// <param name="channel">such as: channel no</param>
        /// <param name="DALI102Target">the lighting id: 0~64</param>
        /// <param name="bank">Bank number (0-255)</param>
        /// <param name="priorty">such as: 0x00=high,0x01=medium,0x02=low,default 2</param>
        /// <returns>Serial number for the read bank operation</returns>
        UInt32 sendDALI103ReadWholeBank(UInt16 channel, Byte DALI102Target, Int32 bank, Int16 priorty = 2);

        /// <summary>
        /// Send an unified gateway command to seek device from all targetted masters
        /// </summary>
        /// <param name="channel">Starting channel number to seek</param>
        /// <param name="Op1">First opcode byte</param>
        /// <param name="Op2">Second opcode byte</param>
        /// <param name="Op3">Third opcode byte</param>
        /// <param name="Op4">Fourth opcode byte</param>
        /// <param name="priorty">Command priority level</param>
        /// <param name="repeattimes">Number of times to repeat seek command times</param>
        /// <returns>Serial number for the seek command</returns>
        UInt32 sendDALI105Command(UInt16 channel, Byte Op1, Byte Op2, Byte Op3, Byte Op4, Int16 priorty = 2, Int16 repeattimes = 0);
    }
}
