using System;

using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using System.Net.Sockets;

namespace mivanor.jalrevo.implement.proxy
{
    public class SmartEngineV4Processor
    {
        public static readonly uint SMART_CHNL_REPLY_MARK = 0x80;
        public static readonly uint SMART_CHNL_EVENT_MARK = 0xC0;

        public static readonly uint STATUS_CODE_PASSED = 0;
        public static readonly uint STATUS_CODE_PARTIAL = 8;
        public static readonly uint STATUS_CODE_FAILED = 128;

        public static readonly uint SENGVC = 0x0401;
        public static readonly uint SENGVD = 20260123;

        public static readonly uint FIRMVERCOD0 = 2;
        public static readonly uint FIRMVERCOD1 = 1;

        public readonly Byte[] FirmwareVersionDate = new byte[] { (Byte)(0x30 + SENGVD / 10000000U % 10), (Byte)(0x30 + SENGVD / 1000000U % 10), (Byte)(0x30 + SENGVD / 100000U % 10), 
                (Byte)(0x30 + SENGVD / 10000U % 10), (Byte)(0x30 + SENGVD / 1000U % 10), (Byte)(0x30 + SENGVD / 100U % 10), 
                (Byte)(0x30 + SENGVD / 10U % 10), (Byte)(0x30 + SENGVD % 10) };

        public Byte[] Bank2 = new byte[] {
            0x4F, 0x00,
            0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
            0x5F, 0x5F, 0x5F, 0x5F, 0x5F, 0x5F, 0x5F, 0x5F,
            0x20, 0x44, 0x41, 0x4c, 0x49, 0x20, 0x43, 0x6f,
            0x6e, 0x74, 0x72, 0x6f, 0x6c, 0x6c, 0x65, 0x72,
            0x20, 0x43, 0x41, 0x31, 0x20, 0x20, 0x23, 0x23, 
            (Byte)(0x30 + SENGVD / 10000000U % 10), (Byte)(0x30 + SENGVD / 1000000U % 10), (Byte)(0x30 + SENGVD / 100000U % 10), 
                (Byte)(0x30 + SENGVD / 10000U % 10), (Byte)(0x30 + SENGVD / 1000U % 10), (Byte)(0x30 + SENGVD / 100U % 10), 
                (Byte)(0x30 + SENGVD / 10U % 10), (Byte)(0x30 + SENGVD % 10) };

        private UInt32 TempValueL1;
        private UInt32 TempValueL2;
        private UInt32 TempValueL3;
        private UInt32 TempValueL4;

        private UInt32 TempValueC1;
        private UInt32 TempValueC2;
        private UInt32 TempValueC3;
        private UInt32 TempValueC4;

        private UInt32 TempValueS1;
        private UInt32 TempValueS2;
        private UInt32 TempValueS3;
        private UInt32 TempValueS4;

        private UInt32 sendBufferQueue = 0;
        private Byte[] Commands = new byte[102400];
        private UInt32 MSGSerial = 0;
        private Int32 CommandSize = 0;
        private Int32 CommandState = 0;
        private Int32 CommandAskCancelled = 0;
        private Int32 SignInFlags = 0;

        private Int32 CancellSerial1 = 0;
        private Int32 CancellSerial2 = 0;

        private UInt64 DALIEventFilter = 0;
        private UInt64 IgnoreEventList = 0;

        private Byte[] sendbuffer = new byte[576];

        private void ERR_REPLY_FAILED_SIGNIN()
        {
            this.sendbuffer[6] = (Byte)SmartEngineV4Processor.STATUS_CODE_FAILED;
            this.sendbuffer[7] = 0x81;
        }

        private void ERR_REPLY_FAILED_MUTED()
        {
            this.sendbuffer[6] = (Byte)SmartEngineV4Processor.STATUS_CODE_FAILED;
            this.sendbuffer[7] = 0x04;
        }

        private void ERR_REPLY_FAILED_BADDATA()
        {
            this.sendbuffer[6] = (Byte)SmartEngineV4Processor.STATUS_CODE_FAILED;
            this.sendbuffer[7] = 0x03;
        }

        private void ERR_REPLY_FAILED_PROCCED()
        {
            this.sendbuffer[6] = (Byte)SmartEngineV4Processor.STATUS_CODE_FAILED;
            this.sendbuffer[7] = 0x02;
        }

        private void ERR_REPLY_FAILED_UNKNOWN()
        {
            this.sendbuffer[6] = (Byte)SmartEngineV4Processor.STATUS_CODE_FAILED;
            this.sendbuffer[7] = 0x01;
        }

        public int UARTCMD_LEN { get { return this.Commands[0] & 0xFF; } set { this.Commands[0] = (byte)value; } }
        public int UARTCMD_CHNL { get { return this.Commands[1] & 0xFF; } set { this.Commands[1] = (byte)value; } }
        public int UARTCMD_SRL1 { get { return this.Commands[2] & 0xFF; } set { this.Commands[2] = (byte)value; } }
        public int UARTCMD_SRL2 { get { return this.Commands[3] & 0xFF; } set { this.Commands[3] = (byte)value; } }
        public int UARTCMD_OPC1 { get { return this.Commands[4] & 0xFF; } set { this.Commands[4] = (byte)value; } }
        public int UARTCMD_OPC2 { get { return this.Commands[5] & 0xFF; } set { this.Commands[5] = (byte)value; } }
        public int UARTCMD_LCMD_LEN { get { return ((this.Commands[1] & 0xFF) << 8) | (this.Commands[2] & 0xFF); } }


        private void phyMarkUserSignedIn()
        {
            this.SignInFlags = 0x01;
        }

        private void phyMarkUserSignedOut()
        {
            this.SignInFlags = 0x00;
        }

        private int checkAllowDefaultPass()
        {
            return 0;
        }

        private bool CHECKCommand_IsBadChannel()
        {
            return this.Commands[1] >= 128;
        }

        private void clearcommand(int size)
        {
            this.CommandState = 0;
            if (this.CommandSize <= size)
            {
                this.CommandSize = 0;
            }
            else
            {
                for (int i = 0; (i + size) < this.CommandSize; i++)
                {
                    this.Commands[i] = this.Commands[i + size];
                }
                this.CommandSize -= size;
            }
        }

        private void crccaculate(byte[] data)
        {
            data[0] = 0xD5;
            data[1] = 0xD5;
            if (data[2] == 0xFF)
            {
                int x = this.sendbuffer[3] & 0xFF;
                x = (x << 8) + (this.sendbuffer[4] & 0xFF);
                data[x + 2] = 0xD5;
            }
            else
            {
                data[data[2] + 2] = 0xD5;
            }
        }

        private void phySendDataToSource(uint _sz, byte[] _db)
        {
            this.crccaculate(_db);
        }

        private void replyWithContent(UInt32 len)
        {
            if (len > 128)
            {
                this.sendbuffer[2] = (byte)0xFF;
                this.sendbuffer[3] = (byte)((6 + len) >> 8);
                this.sendbuffer[4] = (byte)(6 + len);
                this.sendbuffer[5] = (byte)SmartEngineV4Processor.SMART_CHNL_REPLY_MARK;
                this.sendbuffer[6] = this.Commands[2];
                this.sendbuffer[7] = this.Commands[3];
                this.phySendDataToSource(7 + len + 3, sendbuffer);
            }
            else
            {
                this.sendbuffer[2] = (byte)(4 + len);
                this.sendbuffer[3] = (byte)SmartEngineV4Processor.SMART_CHNL_REPLY_MARK;
                this.sendbuffer[4] = this.Commands[2];
                this.sendbuffer[5] = this.Commands[3];
                this.phySendDataToSource(4 + len + 3, sendbuffer);
            }
            this.clearcommand(UARTCMD_LEN);
        }

        private void packDeviceInfo()
        {
            UInt32 i = 0;
            for (; i < 16; i++)
            {
                this.sendbuffer[0 + 6 + i] = 0x01;
            }
            sendbuffer[0 + 22] = (byte)SENGVC;
            sendbuffer[1 + 22] = (byte)(SENGVC >> 8);

            sendbuffer[0 + 24] = (byte)FIRMVERCOD1;
            sendbuffer[1 + 24] = (byte)FIRMVERCOD0;


            sendbuffer[0 + 26] = (byte)SENGVD;
            sendbuffer[1 + 26] = (byte)(SENGVD >> 8);
            sendbuffer[2 + 26] = (byte)(SENGVD >> 16);
            sendbuffer[3 + 26] = (byte)(SENGVD >> 24);
            
            i = 0;
            for (; i < 32; i++)
            {
                this.sendbuffer[0 + 30 + i] = this.Bank2[0 + 8 + i];
            }

            i = 0;
            for (; i < 12; i++)
            {
                this.sendbuffer[0 + 62 + i] = 0x00;
            }
            sendbuffer[0 + 62] = (byte)0x0;
            sendbuffer[1 + 62] = (byte)0x0;
            sendbuffer[2 + 62] = (byte)0x0;
            sendbuffer[3 + 62] = (byte)0x0;
            sendbuffer[4 + 62] = (byte)0x0;
            sendbuffer[5 + 62] = (byte)0x0;
            sendbuffer[6 + 62] = (byte)0x0;
        }

        private void serialPortCMDRoutineLongCMD()
        {
            if (UARTCMD_LCMD_LEN == 0)
            {
                this.CommandSize = 0;
                return;
            }
            clearcommand(UARTCMD_LCMD_LEN);
        }

        private void replyError()
        {
            this.sendbuffer[2] = (byte)6;
            this.sendbuffer[3] = (byte)SmartEngineV4Processor.SMART_CHNL_REPLY_MARK;
            this.sendbuffer[4] = (byte)this.UARTCMD_SRL1;
            this.sendbuffer[5] = (byte)this.UARTCMD_SRL2;
            this.ERR_REPLY_FAILED_PROCCED();
            phySendDataToSource(6 + 3, sendbuffer);
            clearcommand(UARTCMD_LEN);
        }

        private void clearMiddleCommand(int minx, int size)
        {
            if (CommandSize <= size)
            {
                CommandSize = 0;
                CommandState = 0;
            }
            else
            {
                for (int i = (minx + size); i < CommandSize; i++)
                {
                    Commands[i - size] = Commands[i];
                }
                CommandSize -= size;
            }
        }

        private int scanMiddleCommand(uint inx)
        {
            if (CommandAskCancelled != 0)
            {
                this.sendbuffer[2] = (byte)6;
                this.sendbuffer[3] = (byte)SmartEngineV4Processor.SMART_CHNL_REPLY_MARK;
                this.sendbuffer[4] = (byte)CancellSerial1;
                this.sendbuffer[5] = (byte)CancellSerial2;
                this.sendbuffer[6] = (byte)0xFE;
                this.sendbuffer[7] = (byte)0xFE;
                phySendDataToSource(6 + 3, sendbuffer);
                CommandAskCancelled = 0;
                CommandSize = 0;
                CommandState = 0;
                return 1;
            }
            if (Commands[inx] <= 5)
            {
                return 0;
            }
            if ((Commands[inx] + inx) > CommandSize)
            {
                return 0;
            }
            if (Commands[inx + 4] == 0x00 && Commands[inx + 5] == 0x00)
            {
                sendbuffer[2] = 8;
                sendbuffer[3] = (byte)SMART_CHNL_REPLY_MARK;
                sendbuffer[4] = Commands[inx + 2];
                sendbuffer[5] = Commands[inx + 3];
                sendbuffer[6] = 0x00;
                sendbuffer[7] = 0x00;
                sendbuffer[8] = 0x00;
                sendbuffer[9] = 0x00;
                phySendDataToSource(8 + 3, sendbuffer);
                clearMiddleCommand((int)inx, (int)Commands[inx]);
                return 1;
            }
            if (Commands[inx + 4] == 0x00 && Commands[inx + 5] == 0x01)
            {
                IgnoreEventList = Commands[inx + 6];
                IgnoreEventList = (IgnoreEventList << 8) | Commands[inx + 7];
                IgnoreEventList = (IgnoreEventList << 8) | Commands[inx + 8];
                IgnoreEventList = (IgnoreEventList << 8) | this.Commands[inx + 9];
                sendbuffer[2] = (byte)6;
                sendbuffer[3] = (byte)SMART_CHNL_REPLY_MARK;
                sendbuffer[4] = Commands[inx + 2];
                sendbuffer[5] = Commands[inx + 3];
                sendbuffer[6] = (byte)SmartEngineV4Processor.STATUS_CODE_PASSED;
                sendbuffer[7] = 0x00;
                phySendDataToSource(6 + 3, sendbuffer);
                clearMiddleCommand((int)inx, (int)Commands[inx]);
                return 1;
            }
            return 0;
        }

        public void serialPortCMDRoutine()
        {
            if (CommandSize == 0)
            {
                if (CommandAskCancelled != 0)
                {
                    CommandAskCancelled = 0;
                }
                return;
            }
            if (this.UARTCMD_LEN == 0xFF)
            {
                serialPortCMDRoutineLongCMD();
                return;
            }
            if (UARTCMD_LEN < 0x05 || UARTCMD_LEN > CommandSize || this.CHECKCommand_IsBadChannel())
            {
                this.CommandSize = 0;
                return;
            }
            if (UARTCMD_OPC1 == 0xf0)
            {
                if (UARTCMD_OPC2 == 0x00)
                {
                    packDeviceInfo();
                    this.replyWithContent(68);
                    return;
                }
                else if (UARTCMD_OPC2 == 0x01)
                {
                    TempValueL2 = 0;
                    for (TempValueL1 = 0; TempValueL1 < 16; TempValueL1++)
                    {
                    }
                    if (TempValueL2 == 1 && checkAllowDefaultPass() == 0)
                    {
                        this.phyMarkUserSignedOut();
                        this.ERR_REPLY_FAILED_SIGNIN();
                        this.replyWithContent(2);
                    }
                    else
                    {
                        this.phyMarkUserSignedIn();
                        this.sendbuffer[6] = (byte)SmartEngineV4Processor.STATUS_CODE_PASSED;
                        this.sendbuffer[7] = 0x00;
                        this.replyWithContent(2);
                    }
                    return;
                }
                else if (UARTCMD_OPC2 == 0x02)
                {
                    phyMarkUserSignedOut();
                    this.sendbuffer[6] = 0x00;
                    this.sendbuffer[7] = 0x00;
                    this.replyWithContent(2);
                    return;
                }
                else if (UARTCMD_OPC2 == 0x03)
                {
                    if (UARTCMD_LEN != 38)
                    {
                        this.replyError();
                        return;
                    }
                    TempValueC1 = TempValueC2 = TempValueC3 = TempValueC4 = 0;
                    for (TempValueL1 = 0; TempValueL1 < 32; TempValueL1++)
                    {
                        TempValueC1 = (TempValueC1 << 1) ^ Commands[TempValueL1 + 4 + 2];
                        TempValueC2 = TempValueC2 + Commands[TempValueL1 + 4 + 2] ^ 21930;
                        TempValueC3 = TempValueC3 + 13461 ^ Commands[TempValueL1 + 4 + 2];
                        TempValueC4 += Commands[TempValueL1 + 4 + 2];
                    }
                    TempValueC1 ^= TempValueC2; TempValueC3 ^= (TempValueC4); TempValueC2 = (TempValueC3 + TempValueC4);
                    this.sendbuffer[6] = (byte)TempValueC1;
                    this.sendbuffer[7] = (byte)(TempValueC1 >> 8);
                    this.sendbuffer[8] = (byte)TempValueC2;
                    this.sendbuffer[9] = (byte)(TempValueC2 >> 8);
                    this.sendbuffer[10] = (byte)TempValueC3;
                    this.sendbuffer[11] = (byte)(TempValueC3 >> 8);
                    TempValueC4 = TempValueC4 * TempValueC3;
                    TempValueC2 = TempValueC2 * TempValueC3;
                    this.sendbuffer[12] = (byte)TempValueC4;
                    this.sendbuffer[13] = (byte)(TempValueC4 >> 8);
                    this.sendbuffer[14] = (byte)(TempValueC4 >> 16);
                    this.sendbuffer[15] = (byte)(TempValueC4 >> 24);
                    this.sendbuffer[16] = (byte)TempValueC2;
                    this.sendbuffer[17] = (byte)(TempValueC2 >> 8);
                    this.sendbuffer[18] = (byte)(TempValueC2 >> 16);
                    this.sendbuffer[19] = (byte)(TempValueC2 >> 24);
                    for (int i = 0; i < 8; i++)
                    {
                        this.sendbuffer[(12 + i)] ^= Commands[(6 + 24 + i)];
                    }
                    this.replyWithContent(14);
                    return;
                }
            }
            for (int i = 0; i < CommandSize; )
            {
                if (scanMiddleCommand((uint)i) != 0)
                {
                    return;
                }
                if (this.Commands[i] == 0)
                {
                    break;
                }
                i += this.Commands[i];
            }
        }
    }
}
