/*
 * Simulates a DALI gateway without hardware. Each send method packs its arguments into a byte
 * frame and passes it to sendCodes, which only stamps LastWriteTime and returns a new serial
 * number from getSerialNumber. The online flag set by setOnline and setOffline decides the answers
 * of isConnected, isOffline and sendTest, while checkResponse reports no reply in either state.
 * sendDALI102MultipleCodes sends one command per target/command pair and waits on checkResponse
 * after each, under a lock on the instance. Listeners are kept in a list guarded by its own lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
namespace mivanor.agv4.implement.demo
{
    /// <summary>
    /// Implements both the access layer (connection state, serial numbers, raw sends) and the DALI
    /// control layer (frame builders) on one instance, so callers holding either interface share
    /// the same counter, flag and write time.
    /// </summary>
    public class AGV4DemoGatewayImp :  IntermediaAccessLayer, IntermediaDALIControlLayer
    {
        public static readonly int TARGET_GEAR_ALL=0;
        public static readonly int TARGET_GEAR_UNADDR = 0xFF;
        public static readonly int TARGET_INPUT_ALL=255;
        public static readonly int TARGET_INPUT_UNADDR=127;
		public AGV4DemoGatewayImp()
		{
		}

		/// <summary>
		/// Public and writable. sendCodes sets it to DateTime.Now on each call that reaches its
		/// return, and getLastWriteTime returns it; it stays MinValue until the first send.
		/// </summary>
		public DateTime LastWriteTime = DateTime.MinValue;
        /// <summary>
        /// Starts true, so a new instance reports offline, fails sendTest and is not connected
        /// until setOnline is called.
        /// </summary>
        private bool statusOffline = true;
        public void clearBuffers()
        {
        }
        public DateTime getLastWriteTime()
        {
            return this.LastWriteTime;
        }
        public bool isOffline()
        {
            return this.statusOffline;
        }
        /// <summary>
        /// closeConnection runs first, then the flag is set; in this class closeConnection is
        /// empty, so only the flag changes.
        /// </summary>
        public void setOffline()
        {
            closeConnection();
            this.statusOffline = true;
        }

        public void setOnline()
        {
            this.statusOffline = false;
        }
        /// <summary>
        /// Guarded by locking the list itself; both register and unregister take that lock, so
        /// concurrent callers do not modify it at the same time.
        /// </summary>
        private List<DALIEventListener> eventListeners=new List<DALIEventListener>();
        private MivanorGateway ownerGateway;

        // IntermediaAccessLayer implementation

        public void setMivanorGateway(MivanorGateway gw)
        {
            this.ownerGateway = gw;
        }
        /////////////////////////////////////////////////////////////////////
        // IntermediaAccessLayer implementation
       public void closeConnection()
        {
        }
        public bool isConnected()
        {
            return !this.statusOffline;
        }
        /// <summary>
        /// Serial counter shared by every send on this instance, including the frame builders and
        /// sendDALI102MultipleCodes.
        /// </summary>
        private uint SerialNumberCount=0;
        /// <summary>
        /// Advances the counter modulo 65536 and skips 0, so returned values cycle through
        /// 1..65535; after 65535, (65535+1)&amp;0xFFFF is 0, which is replaced by 1.
        /// </summary>
        public uint getSerialNumber()
        {
            SerialNumberCount = (SerialNumberCount + 1) & 0xFFFF;
            if (SerialNumberCount == 0)
            {
                SerialNumberCount = 1;
            }
            return SerialNumberCount;
        }

		/// <summary>
		/// Converts the list to an array and delegates, so both overloads share one serial counter
		/// and one write-time update.
		/// </summary>
		public uint sendCodes(ushort channel, List<byte> barys)
		{
            return this.sendCodes(channel, barys.ToArray());
		}
        /// <summary>
        /// The frame contents are not examined; the call consumes a serial number and records the
        /// time. uint.MaxValue, outside the 1..65535 range of getSerialNumber, marks an exception.
        /// </summary>
        public uint sendCodes(ushort channel, byte[] barys)
        {
            try
            {
                uint SerialNumber = getSerialNumber();

                this.LastWriteTime = DateTime.Now;
                return SerialNumber;
            }
            catch (Exception)
            {
                return uint.MaxValue;
            }
        }
        /// <summary>
        /// The result depends only on the offline flag: FAILED while offline, PASSED once setOnline
        /// has run.
        /// </summary>
        public TestConnectionResult sendTest(int timeout = 300)
        {
            if (this.statusOffline)
            {
                return TestConnectionResult.FAILED;
            }
            return TestConnectionResult.PASSED;
        }

        /// <summary>
        /// Both branches set data to null and time to DateTime.MinValue and return false, so a
        /// caller waiting for a reply always sees none. sendDALI102MultipleCodes therefore stops
        /// after its first command on this class.
        /// </summary>
        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            if (this.statusOffline)
            {
                data = null;
                time = DateTime.MinValue;
                return false; 
            }
            data = null;
            time = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// A listener that is already registered is not added again, so each listener is held once.
        /// </summary>
        public void registerNotifyListeners(DALIEventListener enot)
        {
            lock (this.eventListeners)
            {

                if (this.eventListeners.Contains(enot))
                {
                    return;
                }
                this.eventListeners.Add(enot);
            }
        }
        /// <summary>
        /// Removing a listener that is not registered does nothing; List.Remove just returns false.
        /// </summary>
        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            lock (this.eventListeners)
            {
                this.eventListeners.Remove(enot);
            }
        }
        public void eventNotifier_NotifyListeners()
        {
        }
        /// <summary>
        /// Sleeps 1 ms so a caller polling this in a loop yields the thread on each call.
        /// </summary>
        public void eventNotifier_checkEvents()
        {
            Thread.Sleep(1);
        }

        // IntermediaDALIControlLayer implementation
        public uint sendDALI102Command(ushort channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            // Seven-byte frame: 1, 0x10, a flags byte, 0, 0, target, command. The flags byte holds
            // priority in bits 0-2 and repeat count in bits 3-5, each masked to 3 bits. For
            // example priority 2 with repeattimes 1 gives 2 | (1<<3) = 0x0A, and priority 9 is cut
            // to 1.
            byte[] bary = new byte[] {
			1, 0x10, (byte)((priorty&0x07)|((repeattimes&0x07)<<3)), 
			0,
			((byte)(0)), DALI102Target, DALI102Command, 
            };
            return this.sendCodes(channel, bary);

        }
        public uint sendDALI102CommandWithDTRs(ushort channel, byte DALI102Target, byte DALI102Command,
	        bool twice = false,
            short DTR0 = -1, short DTR1 = -1, short DTR2 = -1,
            bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
            short priorty = 2 )
        {
            // Nine bytes: 0x20, twice flag (1 or 0), priority masked to 3 bits, a mask byte, the
            // three DTR values, target, command. Mask bits 0-2 mark DTR0-2 as supplied (value >=
            // 0) and bits 4-6 request their read-back. An unused DTR of -1 still fills its slot as
            // 0xFF, so only the mask tells whether it applies; e.g. DTR0=5 with queryDTR2 gives
            // mask 0x41 and DTR bytes 05 FF FF.
            byte[] bary = new byte[]
            {
    	        (byte)(0x20),
    	        (byte)(twice?0x01:0),
    	        (byte)(priorty&0x07),
    	        (byte)(
		            (DTR0 >= 0 ? 0x01 : 0) |
		            (DTR1 >= 0 ? 0x02 : 0) |
        		    (DTR2 >= 0 ? 0x04 : 0) |
		            (queryDTR0 ? 0x10 : 0) |
		            (queryDTR1 ? 0x20 : 0) |
        		    (queryDTR2 ? 0x40 : 0)
                    ),
    	        (byte)(DTR0),
    	        (byte)(DTR1),
    	        (byte)(DTR2),
    	        DALI102Target,
    	        DALI102Command,
            };
            return this.sendCodes(channel, bary);
        }
        public uint sendDALI102DeviceTypeCommandWithDTRs(ushort channel, byte DeviceType,
                byte DALI102Target, byte DALI102Command,
	        bool twice = false,
            short DTR0 = -1, short DTR1 = -1, short DTR2 = -1,
            bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
            short priorty = 2 )
        {
            // Same layout as sendDALI102CommandWithDTRs, except the second byte is 0x10, or 0x11
            // when twice, and DeviceType is placed before the target, giving ten bytes.
            byte[] bary = new byte[]
            {
                (byte)(0x20),
                (byte)(twice?0x11:0x10),
                (byte)(priorty&0x07),
                (byte)(
                    (DTR0 >= 0 ? 0x01 : 0) |
                    (DTR1 >= 0 ? 0x02 : 0) |
                    (DTR2 >= 0 ? 0x04 : 0) |
                    (queryDTR0 ? 0x10 : 0) |
                    (queryDTR1 ? 0x20 : 0) |
                    (queryDTR2 ? 0x40 : 0)
                    ),
                (byte)(DTR0),
                (byte)(DTR1),
                (byte)(DTR2),
                DeviceType,
                DALI102Target,
                DALI102Command,
            };
            return this.sendCodes(channel, bary);
        }

        public uint sendDALI103Command(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty = 2, short repeattimes = 0)
        {
            // Seven bytes like sendDALI102Command, but with type 0x18. Target, opcode and command
            // fill bytes 4-6, where the 102 frame has a zero, then target and command.
            byte[] bary = new byte[] {
			1, 0x18, (byte)((priorty&0x07)|((repeattimes&0x07)<<3)), 
			0,
			DALI103Target, DALI103OpCode, DALI103Command, 
            };
            return this.sendCodes(channel, bary);
        }
        public uint sendDALI103CommandWithDTRs(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command,
	        bool twice = false,
            short DTR0 = -1, short DTR1 = -1, short DTR2 = -1,
            bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
            short priorty = 2)
        {
            // Ten bytes: header 0x30, then the same twice, priority, mask and DTR bytes as the 102
            // variant, followed by target, opcode and command.
            byte[] bary = new byte[]
            {
    	        (byte)(0x30),
    	        (byte)(twice?0x01:0),
    	        (byte)(priorty&0x07),
    	        (byte)(
		            (DTR0 >= 0 ? 0x01 : 0) |
		            (DTR1 >= 0 ? 0x02 : 0) |
        		    (DTR2 >= 0 ? 0x04 : 0) |
		            (queryDTR0 ? 0x10 : 0) |
		            (queryDTR1 ? 0x20 : 0) |
        		    (queryDTR2 ? 0x40 : 0)
                    ),
    	        (byte)(DTR0),
    	        (byte)(DTR1),
    	        (byte)(DTR2),
    	        DALI103Target,
    	        DALI103OpCode,
    	        DALI103Command,
            };
            return sendCodes(channel, bary);
        }

        public uint sendDALI102ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            // Seven bytes: 0x20 and 0x81, then a third byte that reduces to priority & 7 because
            // the other terms are zero. Target, bank, start and end follow, with the ints cut to
            // their low 8 bits, so bank 256 is sent as 0.
            byte[] bary = new byte[]
            {
    	        (byte)(0x20),
    	        (byte)(0x81),
    	        (byte)((priorty&0x07)|((0<<3)&0x38)|((0<<6))),
    	        DALI102Target,
    	        (byte)(bank),
    	        (byte)(start),
    	        (byte)(end),
            };
            return sendCodes(channel, bary);
        }
        public uint sendDALI102ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            // Same frame as sendDALI102ReadBank, except the second byte is 0x80 and the start and
            // end slots are fixed at 0.
            byte[] bary = new byte[]
            {
    	        (byte)(0x20),
    	        (byte)(0x80),
    	        (byte)((priorty&0x07)|((0<<3)&0x38)|((0<<6))),
    	        DALI102Target,
    	        (byte)(bank),
    	        (byte)(0),
    	        (byte)(0),
            };
            return sendCodes(channel, bary);
        }
        public uint sendDALI103ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            // Identical to sendDALI102ReadBank except for the 0x30 first byte; the parameter named
            // DALI102Target fills the target slot.
            byte[] bary = new byte[]
            {
    	        (byte)(0x30),
    	        (byte)(0x81),
    	        (byte)((priorty&0x07)|((0<<3)&0x38)|((0<<6))),
    	        DALI102Target,
    	        (byte)(bank),
    	        (byte)(start),
    	        (byte)(end),
            };
            return sendCodes(channel, bary);
        }


        public uint sendDALI103ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            // The 0x30 counterpart of sendDALI102ReadWholeBank, with start and end again fixed at
            // zero.
            byte[] bary = new byte[]
            {
    	        (byte)(0x30),
    	        (byte)(0x80),
    	        (byte)((priorty&0x07)|((0<<3)&0x38)|((0<<6))),
    	        DALI102Target,
    	        (byte)(bank),
    	        (byte)(0),
    	        (byte)(0),
            };
            return sendCodes(channel, bary);
        }

        public uint sendDALI105Command(ushort channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty = 2, short repeattimes = 0)
        {
            // Seven bytes: 1, 0x20, the same priority/repeat flags byte as sendDALI102Command,
            // then the four operands in order.
            byte[] bary = new byte[]
            {
			1, 0x20, (byte)((priorty&0x07)|((repeattimes&0x07)<<3)), 
    	        Op1,
    	        Op2,
        	    Op3,
	            Op4,
            };
            return this.sendCodes(channel, bary);
        }
        public uint stopAllRunningCommands(ushort channel)
        {
            // Two-byte frame 0, 0xFF, with no priority or target.
            byte[] bary = new byte[]
            {
	            (byte)(0),
	            (byte)(0xFF),
            };
            return this.sendCodes(channel, bary);
        }
        public uint sendStart103AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] bary;
            // With no address list the frame is 71 bytes: the 7-byte header plus default addresses
            // 0..63. Otherwise it is 7 bytes plus one byte per supplied address, with no upper
            // limit on the count.
            if ((addrs == null) || (addrs.Length) == 0)
            {
                bary = new byte[71];
            }
            else
            {
                bary = new byte[7 + addrs.Length];
            }
            bary[0] = ((byte)0x40);
            bary[1] = ((byte)0x02); // 0x0:101A, 0x1:102A, 0x2:102A&103A, 0x4:103R, 0x5:103R AXXXX
            // Byte 2 is 0xF9 here, against 0xFF in the 102 auto-address frames.
            bary[2] = ((byte)0xF9);
            bary[3] = ((byte)0x01);
            bary[4] = ((byte)0);
            bary[5] = ((byte)(0xFE));
            // Byte 6 is TARGET_INPUT_ALL (255), where the 102 frames use TARGET_GEAR_ALL (0).
            bary[6] = ((byte)TARGET_INPUT_ALL);
            // Repeats the size test so the fill matches the length chosen above; e.g. addrs {3, 9}
            // yields a 9-byte frame ending 03 09.
            if ((addrs == null) || (addrs.Length) == 0)
            {
                for (int ii = 0; ii < 64; ii++)
                {
                    bary[7 + ii] = ((byte)ii);
                }
            }
            else
            {
                for (int ii = 0; ii < (addrs.Length); ii++)
                {
                    bary[7 + ii] = addrs[ii];
                }
            }
            return this.sendCodes(channel, bary);
        }
        public uint sendStart102AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] bary;
            if ((addrs == null) || (addrs.Length) == 0)
            {
                bary = new byte[71];
            }
            else
            {
                bary = new byte[7 + addrs.Length];
            }
            // Differs from the 103 frame only in byte 1 (0x01), byte 2 (0xFF) and byte 6
            // (TARGET_GEAR_ALL); the sizing and address fill follow the same rule.
            bary[0] = ((byte)(0x40));
            bary[1] = ((byte)(0x01)); // 0x0:101A, 0x1:102A, 0x2:102A&103A, 0x4:103R, 0x5:103R AXXXX
            bary[2] = ((byte)(0xFF));
            bary[3] = ((byte)(0x01));
            bary[4] = ((byte)(0x00));
            bary[5] = ((byte)(0xFE));
            bary[6] = ((byte)(TARGET_GEAR_ALL));
            if ((addrs == null) || (addrs.Length) == 0)
            {
                for (int ii = 0; ii < 64; ii++)
                {
                    bary[7 + ii] = ((byte)(ii));
                }
            }
            else
            {
                for (int ii = 0; ii < (addrs.Length); ii++)
                {
                    bary[7 + ii] = addrs[ii];
                }
            }
            return this.sendCodes(channel, bary);
        }
        public uint sendStart102AutoAddress_Partial1(ushort channel, byte[] addrs)
        {
            byte[] bary;
            if ((addrs == null) || (addrs.Length) == 0)
            {
                bary = new byte[71];
            }
            else
            {
                bary = new byte[7 + addrs.Length];
            }
            // Builds byte for byte the same frame as sendStart102AutoAddress.
            bary[0] = ((byte)(0x40));
            bary[1] = ((byte)(0x01)); // 0x0:101A, 0x1:102A, 0x2:102A&103A, 0x4:103R, 0x5:103R AXXXX
            bary[2] = ((byte)(0xFF));
            bary[3] = ((byte)(0x01));
            bary[4] = ((byte)(0x00));
            bary[5] = ((byte)(0xFE));
            bary[6] = ((byte)(TARGET_GEAR_ALL));
            if ((addrs == null) || (addrs.Length) == 0)
            {
                for (int ii = 0; ii < 64; ii++)
                {
                    bary[7 + ii] = ((byte)ii);
                }
            }
            else
            {
                for (int ii = 0; ii < addrs.Length; ii++)
                {
                    bary[7 + ii] = addrs[ii];
                }
            }
            return this.sendCodes(channel, bary);
        }
        public uint sendStart102ManualAddress_Partial1(ushort channel, byte srcDev, byte[] addrs)
        {
            byte[] bary;
            if ((addrs == null) || (addrs.Length == 0))
            {
                bary = new byte[71];
            }
            else
            {
                bary = new byte[7 + addrs.Length];
            }
            bary[0] = ((byte)(0x40));
            bary[1] = ((byte)(0x01)); // 0x0:101A, 0x1:102A, 0x2:102A&103A, 0x4:103R, 0x5:103R AXXXX
            bary[2] = ((byte)(0xFF));
            bary[3] = ((byte)(0x01));
            bary[4] = ((byte)(0x00));
            bary[5] = ((byte)(0xFE));
            // Only this byte separates the frame from sendStart102AutoAddress_Partial1: the
            // caller's srcDev replaces TARGET_GEAR_ALL.
            bary[6] = (srcDev);
            if ((addrs == null) || (addrs.Length == 0))
            {
                for (int ii = 0; ii < 64; ii++)
                {
                    bary[7 + ii] = ((byte)(ii));
                }
            }
            else
            {
                for (int ii = 0; ii < (addrs.Length); ii++)
                {
                    bary[7 + ii] = addrs[ii];
                }
            }
            return sendCodes(channel, bary);
        }
        public uint sendStart102AutoAddress_Partial2(ushort channel, byte[] addrs)
        {
            byte[] bary;
            if ((addrs == null) || (addrs.Length) == 0)
            {
                bary = new byte[71];
            }
            else
            {
                bary = new byte[7 + addrs.Length];
            }
            bary[0] = ((byte)0x40);
            bary[1] = ((byte)0x01); // 0x0:101A, 0x1:102A, 0x2:102A&103A, 0x4:103R, 0x5:103R AXXXX
            // Only byte 2 (0xC0 instead of 0xFF) separates this frame from the Partial1 one.
            bary[2] = ((byte)(0xC0));
            bary[3] = ((byte)0x01);
            bary[4] = ((byte)0x00);
            bary[5] = ((byte)(0xFE));
            bary[6] = ((byte)(TARGET_GEAR_ALL));
            if ((addrs == null) || (addrs.Length) == 0)
            {
                for (int ii = 0; ii < 64; ii++)
                {
                    bary[7 + ii] = ((byte)(ii));
                }
            }
            else
            {
                for (int ii = 0; ii < (addrs.Length); ii++)
                {
                    bary[7 + ii] = addrs[ii];
                }
            }
            return sendCodes(channel, bary);
        }
        public uint sendDALI102MultipleCodes(ushort channel, byte[] mcds, short priorty = 2)
        {
            // Locks the instance so two multi-code calls on one gateway do not interleave their
            // send-and-wait pairs.
            lock (this)
            {
                // mcds is read as (target, command) pairs, and an odd trailing byte is ignored: a
                // length of 5 sends two commands. A null mcds throws before anything is sent.
                List<byte> bslist = new List<byte>();
                UInt64 bCheck = 0;
                bool allReplied = true;
                // send commands one by one
                for (int ii = 0; (ii < mcds.Length / 2); ii++)
                {
                    // Stays 0 when the reply is not valid, so the list keeps one entry per
                    // answered command in send order.
                    byte rVals = 0;
                    UInt32 requestId = this.sendDALI102Command(channel, mcds[ii * 2], mcds[ii * 2 + 1], priorty, 0);
                    byte[] raw;
                    DateTime tStamp;
                    // Any missing reply stops the batch, and the replies gathered so far give way
                    // to the error frame below.
                    if (!this.checkResponse(channel, requestId, out raw, out tStamp))
                    {
                        allReplied = false;
                        break;
                    }
                    // Bit ii of bCheck marks a valid reply to command ii. Only the low 16 bits are
                    // copied into the frame below, so commands past the 16th do not appear in it.
                    AccessReply ar = new AccessReply(raw);
                    if (ar.isSuccessfullyProcessed() && ar.isReplyValid(0))
                    {
                        bCheck |= (((UInt64)1) << ii);
                        rVals = ar.GetReplyData(0);
                    }
                    bslist.Add(rVals);
                }
                /////////////////////////////////////////////////////
                uint SerialNumber = getSerialNumber();
                byte[] bary ;
                if (!allReplied)
                {
                    // Error frame: byte 2 holds the length 8, byte 3 the channel with bit 7 set,
                    // bytes 4-5 the serial number low byte first, and bytes 6-7
                    // AccessReply.ReplyError_BadData low byte first; bytes 0-1 stay 0.
                    bary = new byte[8 ];
                    bary[2] = (byte)(8 );
                    bary[3] = (byte)(channel | 0x80);
                    bary[4] = (byte)(SerialNumber);
                    bary[5] = (byte)(SerialNumber >> 8);
                    bary[6] = (byte)AccessReply.ReplyError_BadData;
                    bary[7] = (byte)(AccessReply.ReplyError_BadData >> 8);
                }
                else
                {
                    // Success frame: same header with a zero error code, then the valid-reply
                    // bitmap in bytes 8-9 and one reply byte per command; three commands give 13
                    // bytes. With an empty mcds the loop never runs and the result is a 10-byte
                    // frame with bitmap 0.
                    bary = new byte[10 + bslist.Count];
                    bary[2] = (byte)(10 + bslist.Count);
                    bary[3] = (byte)(channel | 0x80);
                    bary[4] = (byte)(SerialNumber);
                    bary[5] = (byte)(SerialNumber >> 8);
                    bary[6] = 0;
                    bary[7] = 0;
                    bary[8] = (byte)bCheck;
                    bary[9] = (byte)(bCheck >> 8);
                    for (int jj = 0; jj < bslist.Count; jj++)
                    {
                        bary[jj + 10] = bslist[jj];
                    }
                }
                return SerialNumber;
            }
		}
        /// <summary>
        /// The capability answers are fixed: neither feature is offered, no sign-in is required,
        /// and signIn returns true for any credentials.
        /// </summary>
        public bool supportMivanorAddressing()
        {
            return false;
        }
        public bool supportMivanorSmartEngine()
        {
            return false;
        }
        public bool isSignInRequired()
        {
            return false;
        }

        public bool signIn(string username, string password)
        {
            return true;
        }
    }
}
