/*
 * Wraps one channel of a gateway device in blocking request/response calls. Each public method
 * builds a byte request in a List<byte>, passes it to the shared access layer with sendCodes on
 * the stored channel number, then waits with checkResponse for the reply tied to the returned
 * reference. It decodes reply fields at fixed offsets, most payloads starting at byte 6, either
 * into caller-owned objects such as ControlDeviceInformation or into returned StorageInfo,
 * ThreadConfiguration and DeviceClock instances. Most multi-byte values are little-endian, while
 * the channel, Ethernet, cloud and clock fields use big-endian order. The chunked readers pipeline
 * their requests, sending the next chunk before waiting for the reply to the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.extFlash;


namespace mivanor.agv4.dali
{
    /// <summary>
    /// Holds only the transport, the channel number and the flash helper, and every method works on
    /// locals, so each call is a self-contained exchange and no request state carries over from one
    /// call to the next.
    /// </summary>
    public class MivanorSmartEngine : IntermediaGatewayControlLayer
    {
        /// <summary>
        /// Each constructor builds this from the same access layer and channel as the engine, so
        /// its traffic goes over the transport used here. Being readonly, it cannot be replaced
        /// after construction.
        /// </summary>
        public readonly MivanorExternalFlash FlashDisk = null;
        /// <summary>
        /// Carries every request in this class. Nothing checks it for null, so a null transport
        /// surfaces as an exception on the first call rather than in the constructor.
        /// </summary>
        IntermediaAccessLayer physicalLaer =null;
        /// <summary>
        /// Passed with every sendCodes and checkResponse call, so one engine instance addresses
        /// exactly one channel.
        /// </summary>
        UInt16 ChannelID = 0;
        public MivanorSmartEngine(IntermediaAccessLayer imp, UInt16 cnl)
        {
            // The transport and channel are stored before FlashDisk is created, and FlashDisk
            // receives the same pair.
            physicalLaer = imp;
            ChannelID = cnl;
            FlashDisk = new MivanorExternalFlash(imp, cnl);

        }

        public MivanorSmartEngine(DALIChannelControl ctrl,IntermediaAccessLayer imp, UInt16 cnl)
        {
            physicalLaer = imp;
            ChannelID = cnl;
            FlashDisk = new MivanorExternalFlash(imp, cnl);
        }


        /// <summary>
        /// Sends a three-byte request and treats any reply longer than two bytes as success; the
        /// reply content is never examined. Returns false when checkResponse reports no reply
        /// within the wait value of 1000. Many methods below share this template and differ only in
        /// their request bytes and in the minimum reply length they require.
        /// </summary>
        public bool enableBLEAccess()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x04);
          buffer.Add(0x01);


              // checkResponse is then asked about the reference returned here, which ties the wait
              // to this particular request on this channel.
              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Same exchange as enableBLEAccess with a different second request byte. Success again
        /// means only that a reply of three or more bytes came back.
        /// </summary>
        public bool disableBLEAccess()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x01);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }



        /// <summary>
        /// Shared template. Only the request bytes differ from the BLE pair, and the success test
        /// still ignores the reply payload.
        /// </summary>
        public bool enableUSBAccess()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x04);
          buffer.Add(0x02);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Shared template. A missing reply or one of two bytes or fewer returns false.
        /// </summary>
        public bool disableUSBAccess()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x02);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }


        /// <summary>
        /// Shared template. The device's answer is not decoded; only its length is tested.
        /// </summary>
        public bool enableDALIApplicationController()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x04);
          buffer.Add(0x05);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Shared template. The reply-length test is the only check made.
        /// </summary>
        public bool disableDALIApplicationController()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x05);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Shared template. Success means a reply longer than two bytes arrived within the wait
        /// value.
        /// </summary>
        public bool stopDALIQuiescentMode()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x05);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Fills two DALI fields of the caller-supplied devInfo, which must not be null, from a
        /// reply of at least ten bytes. A shorter or missing reply leaves devInfo untouched and
        /// returns false. readDeviceInformation calls this after its own decode, so one
        /// device-information read makes two round trips.
        /// </summary>
        public bool getDALIEngineInfo(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            bool successed = false;
          buffer.Add(0xF0);
          buffer.Add(0x04);
          buffer.Add(0x06);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length >= 10)
                    {
                      // Only bit 0x02 of byte 9 is used for the quiescent flag; the other bits of
                      // that byte are ignored.
                      devInfo.DALIQuiescentModeOn = (responseData[9] & 0x02) != 0;
                      // Masking byte 8 with 0xef clears only bit 4: 0x3F becomes 0x2F, while 0x05
                      // is unchanged.
                      devInfo.DALIEngineShortAddress = (responseData[8] & 0xef);
                            successed = true;
                    }
              }

              return successed;
        }
        #region BLE CONFIGURATION

        /// <summary>
        /// Shared template with a reply-length check only; no payload is read back.
        /// </summary>
        public bool enableCheckBLEBaudRateOnBoot()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x04);
          buffer.Add(0x03);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;

        }


        /// <summary>
        /// Shared template. The request differs from enableCheckBLEBaudRateOnBoot only in its
        /// second byte.
        /// </summary>
        public bool disableCheckBLEBaudRateOnBoot()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x03);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Shared template. True confirms only that a reply of three or more bytes arrived.
        /// </summary>
        public bool resetBLEModuleToModuleDefault()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
          buffer.Add(0xF0);
          buffer.Add(0x04);
          buffer.Add(0x05);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        #endregion

        #region DALI Kernel Module

        /// <summary>
        /// Shared template. The reply payload is not inspected, so a true result does not confirm
        /// the resulting lock state; use getKernelModuleLockState for that.
        /// </summary>
        public bool lockKernelModule()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x04);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 2)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Returns -1 when no reply arrives or the reply is shorter than eight bytes, and otherwise
        /// the raw value of byte 6. Valid results therefore lie in 0..255, and a negative value
        /// signals failure.
        /// </summary>
        public int getKernelModuleLockState()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          int lockState = -1;
	  buffer.Add(0xF0);
	  buffer.Add(0x05);
          buffer.Add(0x05);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    // Eight bytes are required even though only byte 6 is read.
                    if (responseData.Length >= 8)
                    {
                      lockState = responseData[6];
                    }
              }

              return lockState;
        }

        #endregion



        #region  DALI Smart Engine
        /// <summary>
        /// Sends a two-byte request. Returns null unless a reply longer than fifteen bytes arrives;
        /// in that case a new ThreadControlInformation is given the reply with a start offset of 6.
        /// </summary>
        public ThreadControlInformation getSmartEngineInformation()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          ThreadControlInformation info = null;
          buffer.Add(0xA0);
          buffer.Add(0x00);

          UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);
          if(physicalLaer.checkResponse(ChannelID,cmdRefID,out responseData,out timestamp,1000))
          {
            if (responseData.Length > 15)
            {
                    info = new ThreadControlInformation();
                    info.copyFrom(responseData, 6);
            }
          }

          return info;
        }


        /// <summary>
        /// Sends four bytes, the last two zero. Success needs a reply of at least thirteen bytes.
        /// resumeSmartEngine and restartSmartEngine use the same shape and differ only in the
        /// second byte.
        /// </summary>
        public bool suspendSmartEngine()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
          buffer.Add(0xA0);
          buffer.Add(0x10);
          buffer.Add(0x00);
          buffer.Add(0x00);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 12)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Same shape as suspendSmartEngine with a different second byte, and the same
        /// thirteen-byte minimum reply.
        /// </summary>
        public bool resumeSmartEngine()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
          buffer.Add(0xA0);
          buffer.Add(0x11);
          buffer.Add(0x00);
          buffer.Add(0x00);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 12)
                    {
                            successed = true;
                    }
              }

              return successed;

        }

        /// <summary>
        /// Same shape as suspendSmartEngine with a different second byte, and the same
        /// thirteen-byte minimum reply.
        /// </summary>
        public bool restartSmartEngine()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
          buffer.Add(0xA0);
          buffer.Add(0x12);
          buffer.Add(0x00);
          buffer.Add(0x00);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 12)
                    {
                            successed = true;
                    }
              }

              return successed;

        }

        /// <summary>
        /// Sends the thread number as a 16-bit little-endian value; for example, tID 300 goes out
        /// as 0x2C, 0x01. Returns null unless the reply exceeds eighteen bytes. Otherwise the new
        /// ThreadConfiguration takes ThreadID from the argument, not from the reply, and is handed
        /// the reply from offset 6.
        /// </summary>
        public ThreadConfiguration getThreadConfigs(int tID)
        {
          byte[] responseData;
          DateTime timestamp;

          ThreadConfiguration info = null;
          List<byte> buffer = new List<byte>();

          buffer.Add(0xA0);
          buffer.Add(0x01);
          // The byte casts keep only the low 16 bits of tID.
          buffer.Add((byte)tID);
          buffer.Add((byte)(tID>>8));


          UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                  if(responseData.Length>18)
                  {
                        info = new ThreadConfiguration();
                        info.ThreadID = tID;
                        info.copyFrom(responseData, 6);
                  }              
              }

              return info;
        }

        /// <summary>
        /// Uses the same thread addressing as getThreadConfigs. th.copyTo appends its contents to
        /// the request after the thread number, so th must not be null. A reply longer than
        /// eighteen bytes counts as success.
        /// </summary>
        public bool setThreadConfigs(int tID, ThreadConfiguration th)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;
          buffer.Add(0xA0);
          buffer.Add(0x02);
          buffer.Add((byte)tID);
          buffer.Add((byte)(tID >> 8));
          th.copyTo(buffer);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 18)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// After the two leading bytes the request holds the thread number as one byte plus a zero
        /// byte, then startCode, maxCodeSize and startExtRam as 32-bit little-endian values, then
        /// extRamSize in 16 bits, for 18 bytes in all. For example, startCode 0x00012000 goes out
        /// as 00 20 01 00. The casts truncate thread numbers above 255 and extRamSize values above
        /// 65535.
        /// </summary>
        public bool startThread(int threadid, Int32 startCode, Int32 maxCodeSize, Int32 startExtRam, Int32 extRamSize)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;

          buffer.Add(0xA0);
          buffer.Add(0x80);
          buffer.Add((byte)threadid);
          buffer.Add(0x00);
          buffer.Add((byte)startCode);
          buffer.Add((byte)(startCode>>8));
	  buffer.Add((byte)(startCode>>16));
	  buffer.Add((byte)(startCode>>24));
          buffer.Add((byte)(maxCodeSize));
          buffer.Add((byte)(maxCodeSize >> 8));
	  buffer.Add((byte)(maxCodeSize >> 16));
	  buffer.Add((byte)(maxCodeSize >> 24));
          buffer.Add((byte)(startExtRam));
          buffer.Add((byte)(startExtRam >> 8));
	  buffer.Add((byte)(startExtRam >> 16));
	  buffer.Add((byte)(startExtRam >> 24));
          buffer.Add((byte)(extRamSize));
          buffer.Add((byte)(extRamSize >> 8));


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 18)
                    {
                            successed = true;
                    }
              }

              return successed;
        }


        /// <summary>
        /// 热启动线程(使用之前加载的线程配置)
        /// </summary>
        public bool startThread(int threadid)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;

          // Shares its two leading bytes with stopThread and stopAllThread. Only the thread byte
          // and the final byte differ: 0x02 here, 0x01 in stopThread, and thread 0 with 0x00 in
          // stopAllThread.
          buffer.Add(0xA0);
          buffer.Add(0x03);
          buffer.Add((byte)threadid);
          buffer.Add(0x00);
          buffer.Add(0x02);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 18)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// The thread number goes out as one byte followed by zero, so only threads 0..255 can be
        /// addressed. Success needs a reply longer than eighteen bytes.
        /// </summary>
        public bool stopThread(int threadid)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;

          buffer.Add(0xA0);
          buffer.Add(0x03);
          buffer.Add((byte)threadid);
          buffer.Add(0x00);
          buffer.Add(0x01);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 18)
                    {
                            successed = true;
                    }
              }

              return successed;
        }

        /// <summary>
        /// Sends thread byte 0 with final byte 0x00, the only form of this request that does not
        /// carry a caller-chosen thread.
        /// </summary>
        public bool stopAllThread()
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          bool successed = false;

          buffer.Add(0xA0);
          buffer.Add(0x03);
          buffer.Add(0x00);
          buffer.Add(0x00);
          buffer.Add(0x00);


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                    if (responseData.Length > 18)
                    {
                            successed = true;
                    }
              }

              return successed;
        }


        /// <summary>
        /// Requests size 32-bit variables from thread tID starting at a 24-bit offset. A missing
        /// reply, or one of ten bytes or fewer, yields an empty array rather than null. The number
        /// of values comes from the reply, not from size: fcnt = (Length - 6) / 4, so a 26-byte
        /// reply yields five values and a trailing partial word is dropped.
        /// </summary>
        public uint[] readThreadRAMVariables(int tID,int offset,int size)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          buffer.Add(0xA0);
          buffer.Add(0x05);
          buffer.Add((byte)tID);
          buffer.Add((byte)(tID>>8));
          buffer.Add((byte)offset);
          buffer.Add((byte)(offset>>8));
          buffer.Add((byte)(offset>>16));
          // size travels as a single byte, so values above 255 wrap.
          buffer.Add((byte)size);


          UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                if(responseData.Length>10)
                {
                    int fcnt = (responseData.Length - 6) / 4;
                    uint[] results = new uint[fcnt];
                    for(int i=0;i<fcnt;i++)
                    {
                        // Each value is assembled little-endian: bytes 0x78, 0x56, 0x34, 0x12 at
                        // positions 6..9 give 0x12345678.
                        results[i] = responseData[6 + i * 4 + 3];
                        results[i] = (results[i] << 8) + ((uint)responseData[6 + i * 4 + 2]);
                        results[i] = (results[i] << 8) + ((uint)responseData[6 + i * 4 + 1]);
                        results[i] = (results[i] << 8) + ((uint)responseData[6 + i * 4 + 0]);
                    }
                    return results;
                }
            }

            return new uint[] {};
        }


        /// <summary>
        /// Writes one 32-bit value. The request holds the thread number, a 24-bit offset, a count
        /// byte fixed at 1, then the value little-endian. Any reply counts as success; its length
        /// and content are not checked.
        /// </summary>
        public bool changeThreadRAMVariables(int tID, int offset, uint values)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          buffer.Add(0xA0);
          buffer.Add(0x06);
          buffer.Add((byte)tID);
          buffer.Add((byte)(tID >> 8));
          buffer.Add((byte)offset);
          buffer.Add((byte)(offset>>8));
          buffer.Add((byte)(offset>>16));
          buffer.Add(1);
          buffer.Add((byte)(values));
          buffer.Add((byte)(values >> 8));
	        buffer.Add((byte)(values >> 16));
	        buffer.Add((byte)(values >> 24));


              UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                return true;
              }
            
              return false;
        }

        #endregion


        #region   DALI Storage defines
        /// <summary>
        /// Returns null unless a reply longer than 21 bytes arrives, which guarantees that bytes
        /// 6..21 exist. Four 32-bit little-endian fields follow in order: flash size at 6..9, page
        /// size at 10..13, RAM variable count at 14..17 and NVM variable count at 18..21.
        /// readDeviceInformation decodes the same four fields from offsets 74..89 of its own reply.
        /// </summary>
        public StorageInfo getStoragetInformation()
        {
        byte[] responseData;
        DateTime timestamp;
        List<byte> buffer = new List<byte>();


        buffer.Add(0xC0);
        buffer.Add(0x00);


            UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if(responseData.Length>21)
                {
                        StorageInfo info = new StorageInfo();
                        info.FlashStorageSize = responseData[9];
                        // Shifting in from the high byte down builds a little-endian value: bytes
                        // 00 00 10 00 at offsets 6..9 give 0x00100000.
                        info.FlashStorageSize = (info.FlashStorageSize << 8) + responseData[8];
                        info.FlashStorageSize = (info.FlashStorageSize << 8) + responseData[7];
                        info.FlashStorageSize = (info.FlashStorageSize << 8) + responseData[6];

                        info.FlashStoragePageSize = responseData[13];
                        info.FlashStoragePageSize = (info.FlashStoragePageSize << 8) + responseData[12];
                        info.FlashStoragePageSize = (info.FlashStoragePageSize << 8) + responseData[11];
                        info.FlashStoragePageSize = (info.FlashStoragePageSize << 8) + responseData[10];

                        info.RAMVariableCount = responseData[17];
                        info.RAMVariableCount = (info.RAMVariableCount << 8) + responseData[16];
                        info.RAMVariableCount = (info.RAMVariableCount << 8) + responseData[15];
                        info.RAMVariableCount = (info.RAMVariableCount << 8) + responseData[14];

                        info.NVMVariableCount = responseData[21];
                        info.NVMVariableCount = (info.NVMVariableCount << 8) + responseData[20];
                        info.NVMVariableCount = (info.NVMVariableCount << 8) + responseData[19];
                        info.NVMVariableCount = (info.NVMVariableCount << 8) + responseData[18];

                        return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads count 32-bit RAM variables in chunks of at most 32 and clears values first. The
        /// first request is sent before the loop; each loop pass sends the next chunk and then
        /// waits for the previous one, so decoding always trails sending by one request. For
        /// example, count 70 sends 32 at addr, 32 at addr+32 and 6 at addr+64. The method always
        /// returns true, so callers must compare values.Count with count.
        /// </summary>
        public bool readRAMVariables(int addr, int count, List<uint> values)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();
            UInt32 cmdRefID = 0, preRef = 0;
            int tAddr = addr;
            int tcount = count;

            // Caps the first chunk. With count 20, the loop never runs and the wait after the loop
            // collects the only reply.
            if (tcount > 32) tcount = 32;

            values.Clear();
            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x14);
            // The address goes out as 24 bits little-endian and the chunk length as one byte.
            buffer.Add((byte)(tAddr));
            buffer.Add((byte)(tAddr >> 8));
            buffer.Add((byte)(tAddr >> 16));
            buffer.Add((byte)(tcount));
            cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            // i starts where the first chunk ended, which is always 32 whenever the loop runs.
            for (int i = tcount; i < count; i += 32)
            {
                tAddr = addr + i;
                buffer.Clear();
                buffer.Add(0xC0);
                buffer.Add(0x14);
                buffer.Add((byte)(tAddr));
                buffer.Add((byte)(tAddr >> 8));
                buffer.Add((byte)(tAddr >> 16));
                tcount = count - i;
                if (tcount > 32) tcount = 32;
                buffer.Add((byte)(tcount));
                preRef = physicalLaer.sendCodes(ChannelID, buffer);
                // This waits on cmdRefID, the earlier request, not on preRef. Only after that
                // reply is decoded does cmdRefID move on to the request just sent.
                if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
                {
                    // Words are taken from offset 6 in steps of four, and only while j + 4 is
                    // below the reply length.
                    for (int j = 6; j + 4 < responseData.Length; j += 4)
                    {
                        UInt32 tmpval = 0;
                        tmpval = responseData[j + 3];
                        tmpval = (tmpval << 8) + ((UInt32)responseData[j + 2]);
                        tmpval = (tmpval << 8) + ((UInt32)responseData[j + 1]);
                        tmpval = (tmpval << 8) + ((UInt32)responseData[j]);
                        values.Add(tmpval);
                    }
                    cmdRefID = preRef;
                }
            }

            // Collects the reply to the last request sent, which the loop itself never waits for.
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                for (int j = 6; j + 4 < responseData.Length; j += 4)
                {
                    UInt32 tmpval = 0;
                    tmpval = responseData[j + 3];
                    tmpval = (tmpval << 8) + ((UInt32)responseData[j + 2]);
                    tmpval = (tmpval << 8) + ((UInt32)responseData[j + 1]);
                    tmpval = (tmpval << 8) + ((UInt32)responseData[j]);
                    values.Add(tmpval);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes values in chunks of at most 24. Each request carries the 24-bit start address
        /// addr + i followed by that chunk's values, little-endian. For example, 50 values go out
        /// as 24 at addr, 24 at addr+24 and 2 at addr+48. Requests are sent one at a time, not
        /// pipelined, and the first missing reply returns false with the earlier chunks already
        /// written. An empty list sends nothing and returns true.
        /// </summary>
        public bool changeRAMVariables(int addr, List<uint> values)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();
          int fcount = values.Count;

          for (int i = 0; i < fcount; i += 24)
          {
              int vcnt = fcount - i;
              if (vcnt > 24) vcnt = 24;
              buffer.Clear();
              buffer.Add(0xC0);
              buffer.Add(0x15);
              // Only the low 24 bits of each chunk's start address are sent.
              buffer.Add((byte)(addr + i));
              buffer.Add((byte)((addr + i) >> 8));
              buffer.Add((byte)((addr + i) >> 16));
              for (int j = 0; j < vcnt; j++)
              {
                  UInt32 value = values[j + i];
                  buffer.Add((byte)(value));
                  buffer.Add((byte)(value >> 8));
                  buffer.Add((byte)(value >> 16));
                  buffer.Add((byte)(value >> 24));
              }
              UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);
              if (!physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                  return false;
              }

          }
          return true;

        }

       
        /// <summary>
        /// Single-value form of changeRAMVariables: the same request bytes with exactly one value.
        /// Any reply counts as success.
        /// </summary>
        public bool changeRAMVariable(int addr,uint values)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          buffer.Add(0xC0);
          buffer.Add(0x15);
          buffer.Add((byte)(addr));
          buffer.Add((byte)(addr >> 8));
          buffer.Add((byte)(addr >> 16));
          buffer.Add((byte)(values));
          buffer.Add((byte)(values >> 8));
	  buffer.Add((byte)(values >> 16));
	  buffer.Add((byte)(values >> 24));
          UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                return true;
              }
              return false;

        }

        /// <summary>
        /// Same chunked, pipelined read as readRAMVariables with a different second request byte.
        /// The same 32-value chunks, offset-6 decode and unconditional true return apply.
        /// </summary>
        public bool readNVMVariables(int addr, int count, List<uint> values)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();
            UInt32 cmdRefID = 0, preRef = 0;
            int tAddr = addr;
            int tcount = count;

            if (tcount > 32) tcount = 32;

            values.Clear();
            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x1E);
            buffer.Add((byte)(tAddr));
            buffer.Add((byte)(tAddr >> 8));
            buffer.Add((byte)(tAddr >> 16));
            buffer.Add((byte)(tcount));
            cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            for (int i = tcount; i < count; i += 32)
            {
                tAddr = addr + i;
                buffer.Clear();
                buffer.Add(0xC0);
                buffer.Add(0x1E);
                buffer.Add((byte)(tAddr));
                buffer.Add((byte)(tAddr >> 8));
                buffer.Add((byte)(tAddr >> 16));
                tcount = count - i;
                if (tcount > 32) tcount = 32;
                buffer.Add((byte)(tcount));
                preRef = physicalLaer.sendCodes(ChannelID, buffer);
                if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
                {
                    for (int j = 6; j + 4 < responseData.Length; j += 4)
                    {
                        UInt32 tmpval = 0;
                        tmpval = responseData[j + 3];
                        tmpval = (tmpval << 8) + ((UInt32)responseData[j + 2]);
                        tmpval = (tmpval << 8) + ((UInt32)responseData[j + 1]);
                        tmpval = (tmpval << 8) + ((UInt32)responseData[j]);
                        values.Add(tmpval);
                    }
                    cmdRefID = preRef;
                }
            }

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                for (int j = 6; j + 4 < responseData.Length; j += 4)
                {
                    UInt32 tmpval = 0;
                    tmpval = responseData[j + 3];
                    tmpval = (tmpval << 8) + ((UInt32)responseData[j + 2]);
                    tmpval = (tmpval << 8) + ((UInt32)responseData[j + 1]);
                    tmpval = (tmpval << 8) + ((UInt32)responseData[j]);
                    values.Add(tmpval);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes a single 32-bit value: a 24-bit address, then the value little-endian. Any reply
        /// counts as success.
        /// </summary>
        public bool changeNVMVariables(int addr, uint values)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          buffer.Add(0xC0);
          buffer.Add(0x1F);
          buffer.Add((byte)(addr));
          buffer.Add((byte)(addr >> 8));
          buffer.Add((byte)(addr >> 16));
          buffer.Add((byte)(values));
          buffer.Add((byte)(values >> 8));
	  buffer.Add((byte)(values >> 16));
	  buffer.Add((byte)(values >> 24));
          UInt32 cmdRefID =physicalLaer.sendCodes(ChannelID, buffer);
              if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
              {
                return true;
              }
              return false;
        }

        /// <summary>
        /// Writes count bytes read from the device into values, starting at index offset. Returns
        /// false on any failed send or missing reply.
        /// </summary>
        public bool readFlashStorage(int addr,int count,List<byte> values,int offset)
        {
          // The simple IP and UDP access implementations use the 512-byte-per-request variant;
          // every other access layer uses 128 bytes per request.
          if (physicalLaer is implement.smpip.AGV4SimpleIPAccessImp || physicalLaer is implement.smpip.AGV4SimpleUDPAccessImp)
            return readFlashStorage2(addr, count, values,offset);
          else
            return readFlashStorage1(addr, count, values, offset);

      }
        /// <summary>
        /// 读取设备的数据
        /// </summary>
        bool readFlashStorage1(int addr,int count,List<byte> values,int offset)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();
            int tAddr = addr;
            int cntRead = 0;
            UInt32 cmdRefID = 0,preRefID = 0;

            // Grows values with zeros until it holds at least addr + count entries. The writes
            // below index by cntRead + j + offset and append whenever they run past the end.
            while(addr+count>values.Count)
              values.Add(0);
            
            buffer.Clear();
            // The first request is sent before the loop so that each pass can overlap one send
            // with the previous wait. The address goes out as 32 bits little-endian with a fixed
            // length byte of 128.
            buffer.Add(0xC0);
            buffer.Add(0x01);
            buffer.Add((byte)tAddr);
            buffer.Add((byte)(tAddr>>8));
            buffer.Add((byte)(tAddr>>16));
            buffer.Add((byte)(tAddr>>24));
            buffer.Add(128);
            cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            // Example: count 300 sends requests at addr, addr+128 and addr+256. The loop runs for
            // i = 128 and 256, each time decoding the previous reply, and the final wait decodes
            // the third.
            for(int i=128;i<count;i+=128)
            {
                tAddr = addr + i;
                buffer.Clear();
                buffer.Add(0xC0);
                buffer.Add(0x01);
                buffer.Add((byte)tAddr);
                buffer.Add((byte)(tAddr>>8));
                buffer.Add((byte)(tAddr>>16));
                buffer.Add((byte)(tAddr>>24));
                buffer.Add(128);
                preRefID = physicalLaer.sendCodes(ChannelID, buffer);
                // A reference of 0xFFFFFFFF from sendCodes is treated as a failed send and ends
                // the read at once.
                if(preRefID==0xFFFFFFFF)
                    return false;
                if(physicalLaer.checkResponse (ChannelID, cmdRefID, out responseData, out timestamp, 1000))
                {
                    // Copies Length - 7 bytes starting at offset 6, so a 135-byte reply yields 128
                    // data bytes. Each byte lands at cntRead + j + offset.
                    for(int j=0;j<responseData.Length-7;j++)
                    {
                        if (cntRead + j + offset >= values.Count)
                            values.Add(responseData[6 + j]);
                        else
                            values[cntRead + j + offset] = responseData[6 + j];
                    }
                    // cntRead advances by a fixed 128 whatever the reply held, which keeps
                    // destination positions aligned with the requested addresses.
                    cntRead += 128;
                    cmdRefID = preRefID;
                }
                else
                    return false;
            }
            // Decodes the reply to the last request; a missing reply here also fails the whole
            // read.
            if(physicalLaer.checkResponse (ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                for (int j = 0; j < responseData.Length - 7; j++)
                {
                    if (cntRead + j + offset >= values.Count)
                        values.Add(responseData[6 + j]);
                    else
                        values[cntRead + j + offset] = responseData[6 + j];
                }
            }
            else
                return false;
            cntRead += 128;
            return true;
        }

        /// <summary>
        /// Same pipelined scheme as readFlashStorage1, but each request carries a length byte of 4
        /// and the address steps by 512. Data starts at reply offset 8, and Length - 9 bytes are
        /// copied, so a 521-byte reply yields 512 bytes.
        /// </summary>
        bool readFlashStorage2(int addr, int count, List<byte> values, int offset)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();
          int tAddr = addr;
          int cntRead = 0;
          UInt32 cmdRefID = 0, preRefID = 0;

          while (addr + count > values.Count)
            values.Add(0);

          buffer.Clear();
          buffer.Add(0xC0);
          buffer.Add(0x04);
          buffer.Add((byte)tAddr);
          buffer.Add((byte)(tAddr >> 8));
          buffer.Add((byte)(tAddr >> 16));
          buffer.Add((byte)(tAddr >> 24));
          buffer.Add(4);
          cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

          // Example: count 1200 sends requests at addr, addr+512 and addr+1024, and the wait after
          // the loop decodes the last one.
          for (int i = 512; i < count; i += 512)
          {
            tAddr = addr + i;
            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x04);
            buffer.Add((byte)tAddr);
            buffer.Add((byte)(tAddr >> 8));
            buffer.Add((byte)(tAddr >> 16));
            buffer.Add((byte)(tAddr >> 24));
            buffer.Add(4);
            preRefID = physicalLaer.sendCodes(ChannelID, buffer);
            if (preRefID == 0xFFFFFFFF)
              return false;
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
              for (int j = 0; j < responseData.Length - 9; j++)
              {
                if (cntRead + j + offset >= values.Count)
                  values.Add(responseData[8 + j]);
                else
                  values[cntRead + j + offset] = responseData[8 + j];
              }
              // Advances by a fixed 512 per reply, matching the address step.
              cntRead += 512;
              cmdRefID = preRefID;
            }
            else
              return false;
          }
          if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
          {
            for (int j = 0; j < responseData.Length - 9; j++)
            {
              if (cntRead + j + offset >= values.Count)
                values.Add(responseData[8 + j]);
              else
                values[cntRead + j + offset] = responseData[8 + j];
            }
          }
          else
            return false;
          cntRead += 512;
          return true;
        }

        /// <summary>
        /// Appends the bytes read instead of writing them at fixed positions. values is cleared
        /// first unless append is true.
        /// </summary>
        public bool readAllFlashStorage(int addr, int count, List<byte> values, bool append = false)
        {
          // Here only AGV4SimpleIPAccessImp selects the 512-byte variant, whereas readFlashStorage
          // also routes the UDP implementation there.
          if (physicalLaer is implement.smpip.AGV4SimpleIPAccessImp)
            return readAllFlashStorage2(addr,count, values, append);
          else
            return readAllFlashStorage1(addr, count, values, append);

        }

        /// <summary>
        /// Pipelined 128-byte reads like readFlashStorage1, but bytes are appended in reply order.
        /// A missing reply skips that chunk without failing. The method returns false only when
        /// sendCodes yields 0xFFFFFFFF, so the number of bytes appended shows whether every chunk
        /// arrived.
        /// </summary>
        public bool readAllFlashStorage1(int addr,int count,List<byte> values,bool append=false)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            int tAddr = addr;
            UInt32 cmdRefID = 0, preRefID = 0;
            if (!append) values.Clear();
            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x01);
            buffer.Add((byte)tAddr);
            buffer.Add((byte)(tAddr >> 8));
            buffer.Add((byte)(tAddr >> 16));
            buffer.Add((byte)(tAddr >> 24));
            buffer.Add(128);
            cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            for (int i = 128; i < count; i += 128)
            {
                tAddr = addr + i;
                buffer.Clear();
                buffer.Add(0xC0);
                buffer.Add(0x01);
                buffer.Add((byte)tAddr);
                buffer.Add((byte)(tAddr >> 8));
                buffer.Add((byte)(tAddr >> 16));
                buffer.Add((byte)(tAddr >> 24));
                buffer.Add(128);
                preRefID = physicalLaer.sendCodes(ChannelID, buffer);
                if (preRefID == 0xFFFFFFFF)
                    return false;
                if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
                {
                    // Copies Length - 7 bytes from offset 6, the same framing as
                    // readFlashStorage1.
                    for (int j = 0; j < responseData.Length - 7; j++)
                    {
                            values.Add(responseData[6 + j]);
                    }
                    // cmdRefID moves on only after a reply has been decoded.
                    cmdRefID = preRefID;
                }
            }
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                for (int j = 0; j < responseData.Length - 7; j++)
                {
                        values.Add(responseData[6 + j]);
                }
            }
            return true;
        }

        /// <summary>
        /// The 512-byte counterpart of readAllFlashStorage1. Data starts at offset 8, Length - 9
        /// bytes are appended per reply, and the same rules on missing replies and the return value
        /// apply.
        /// </summary>
        public bool readAllFlashStorage2(int addr, int count, List<byte> values, bool append = false)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();

          int tAddr = addr;
          UInt32 cmdRefID = 0, preRefID = 0;
          if (!append) values.Clear();
          buffer.Clear();
          buffer.Add(0xC0);
          buffer.Add(0x04);
          buffer.Add((byte)tAddr);
          buffer.Add((byte)(tAddr >> 8));
          buffer.Add((byte)(tAddr >> 16));
          buffer.Add((byte)(tAddr >> 24));
          buffer.Add(4);
          cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

          for (int i = 512; i < count; i += 512)
          {
            tAddr = addr + i;
            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x04);
            buffer.Add((byte)tAddr);
            buffer.Add((byte)(tAddr >> 8));
            buffer.Add((byte)(tAddr >> 16));
            buffer.Add((byte)(tAddr >> 24));
            buffer.Add(4);
            preRefID = physicalLaer.sendCodes(ChannelID, buffer);
            if (preRefID == 0xFFFFFFFF)
              return false;
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
              for (int j = 0; j < responseData.Length - 9; j++)
              {
                values.Add(responseData[8 + j]);
              }
              cmdRefID = preRefID;
            }
          }
          if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
          {
            for (int j = 0; j < responseData.Length - 9; j++)
            {
              values.Add(responseData[8 + j]);
            }
          }
          return true;
        }

      /// <summary>
      /// Sends a 32-bit little-endian address and a 16-bit page count, then waits with 30000
      /// instead of the usual 1000. Any reply counts as success.
      /// </summary>
      public bool eraseFlashByPageCount(int addr,int count)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x03);
            buffer.Add((byte)addr);
            buffer.Add((byte)(addr>>8));
            buffer.Add((byte)(addr >> 16));
            buffer.Add((byte)(addr >> 24));
            buffer.Add((byte)count);
            buffer.Add((byte)(count >> 8));
            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 30000))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converts a byte size into a count of 128-byte units, rounding up, then sends the same
        /// request as eraseFlashByPageCount. For example, size 300 gives (300 + 127) / 128 = 3,
        /// size 256 gives 2 and size 0 gives 0.
        /// </summary>
        public bool eraseFlashMemory(int addr,int size)
        {
            int fcnt = (size+127)/128;
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x03);
            buffer.Add((byte)addr);
            buffer.Add((byte)(addr >> 8));
            buffer.Add((byte)(addr >> 16));
            buffer.Add((byte)(addr >> 24));
            buffer.Add((byte)fcnt);
            buffer.Add((byte)(fcnt >> 8));


            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            // Uses the same long wait value of 30000 as eraseFlashByPageCount.
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 30000))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends a 32-bit little-endian address followed by cnt bytes copied from fbuf starting at
        /// offset. fbuf must hold at least offset + cnt entries or the indexer throws. No page-size
        /// limit is applied here, and any reply counts as success.
        /// </summary>
        public bool writeFlashPage(int addr,List<byte>fbuf,int offset,int cnt)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

           
            buffer.Clear();
            buffer.Add(0xC0);
            buffer.Add(0x02);
            buffer.Add((byte)addr);
            buffer.Add((byte)(addr >> 8));
            buffer.Add((byte)(addr >> 16));
            buffer.Add((byte)(addr >> 24));

            for (int i = 0; i < cnt; i++)
                buffer.Add(fbuf[offset + i]);
           
            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Array overload with the same request layout and success rule as the List&lt;byte&gt;
        /// version.
        /// </summary>
        public bool writeFlashPage(int addr, byte[] fbuf, int offset, int cnt)
        {
          byte[] responseData;
          DateTime timestamp;
          List<byte> buffer = new List<byte>();


          buffer.Clear();
          buffer.Add(0xC0);
          buffer.Add(0x02);
          buffer.Add((byte)addr);
          buffer.Add((byte)(addr >> 8));
          buffer.Add((byte)(addr >> 16));
          buffer.Add((byte)(addr >> 24));

          for (int i = 0; i < cnt; i++)
            buffer.Add(fbuf[offset + i]);

          UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

          if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
          {
            return true;
          }
          return false;
        }


        #endregion


        #region    Firmware Procedures

        /// <summary>
        /// Appends cnt bytes from fbuf, starting at offset, after the two leading bytes. Success is
        /// any reply within the usual wait.
        /// </summary>
        public bool completeFirmwareUpdate(List<byte> fbuf, int offset, int cnt)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x82);
            for (int i = 0; i < cnt; i++)
                buffer.Add(fbuf[offset + i]);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                return true;
            }
            return false;
        }

        #endregion



        #region  Devicce Control Procedures

        /// <summary>
        /// Appends the whole uuids array after the two leading bytes, so uuids must not be null.
        /// Any reply counts as success.
        /// </summary>
        public bool enableFirmwareUpdate(byte[] uuids)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x81);
            buffer.AddRange(uuids);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);
            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same shape as enableFirmwareUpdate with a different second byte: two leading bytes, then
        /// uuids, with any reply counted as success.
        /// </summary>
        public bool reboot(byte[] uuids)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0xF1);
            buffer.AddRange(uuids);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Decodes one reply longer than 100 bytes into devInfo. StorageInfo and ThreadInfo are
        /// created only when null, so existing objects are updated in place. Layout: UUIDs at 6..13
        /// and 14..21, version code at 22..25, version date at 26..29, name at 30..61, flag bytes
        /// at 62, 63 and 66, temperatures at 67 and 68, storage fields at 74..89 and thread fields
        /// at 90..99. The result of the final getDALIEngineInfo call is not checked, so true here
        /// does not mean the DALI fields were refreshed.
        /// </summary>
        public bool readDeviceInformation(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x10);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 100)
                {
                    devInfo.DeviceUUID1 = 0;
                    devInfo.DeviceUUID2 = 0;

                    // Counting i down from 7 to 0 makes byte 13 the most significant and byte 6
                    // the least. For example, bytes 0x01..0x08 at offsets 6..13 give
                    // 0x0807060504030201.
                    for (int i = 7; i >= 0; i--)
                    {
                        devInfo.DeviceUUID1 = (devInfo.DeviceUUID1<<8)+(responseData[6 + i]);
                        devInfo.DeviceUUID2 = (devInfo.DeviceUUID2 << 8) + (responseData[14 + i]);
                    }

                    // The version code and date are 32-bit little-endian values at 22..25 and
                    // 26..29.
                    devInfo.VersionCode = responseData[25];
                    devInfo.VersionCode = (devInfo.VersionCode << 8) + responseData[24];
                    devInfo.VersionCode = (devInfo.VersionCode << 8) + responseData[23];
                    devInfo.VersionCode = (devInfo.VersionCode << 8) + responseData[22];

                    devInfo.VersionDate = responseData[29];
                    devInfo.VersionDate = (devInfo.VersionDate << 8) + responseData[28];
                    devInfo.VersionDate = (devInfo.VersionDate << 8) + responseData[27];
                    devInfo.VersionDate = (devInfo.VersionDate << 8) + responseData[26];

                    // The 32-byte name field is decoded as UTF-8 and stripped of the characters in
                    // trimmarks, which removes the space padding written by changeDeviceName.
                    devInfo.DeviceName = Encoding.UTF8.GetString(responseData, 30, 32).Trim(trimmarks).Trim(trimmarks);
                    // Each bit of byte 62 sets one flag. Bits 0x02, 0x04 and 0x08 are the ones
                    // updateDeviceParameters sends back; the others are only read.
                    devInfo.SigninPassed = (responseData[62] & 0x01) != 0;
                    devInfo.SigninRequired = (responseData[62] & 0x02) != 0;
                    devInfo.USB_GRID_Enabled = (responseData[62] & 0x04) != 0;
                    devInfo.BLE_GRIDEvt_Enabled = (responseData[62] & 0x08) != 0;
                    devInfo.BLEModuleInstalled = (responseData[62] & 0x10) != 0;
                    devInfo.USBConnected = (responseData[62] & 0x20) != 0;
                    devInfo.BLEConnected = (responseData[62] & 0x40) != 0;
                    devInfo.SmartEnginePaused = (responseData[62] & 0x80) != 0;

                    // Only bits 0x01 and 0x08 of byte 63 are decoded. They match the 0x100 and
                    // 0x800 flags that updateDeviceParameters places in its request byte 3.
                    devInfo.DALIPlusUDP = (responseData[63] & 0x01) != 0;
                    devInfo.ModBusTCP = (responseData[63] & 0x08) != 0; 
                    
                    // Of the bits in byte 66, only 0x01 is sent back by updateDeviceParameters.
                    devInfo.DALIBusPowerEnabled = (responseData[66] & 0x01) != 0;
                    devInfo.DALIBusHeatDown = (responseData[66] & 0x02) != 0;
                    devInfo.DALIBusFanOn = (responseData[66] & 0x04) != 0;
                    devInfo.DALIBusSignalDown = (responseData[66] & 0x08) != 0;
                    devInfo.DALIBusPowerOff = (responseData[66] & 0x10) != 0;
                    devInfo.DALIModuleLockable = (responseData[66] & 0x80) != 0;

                    devInfo.DALIBusDownTemperature = responseData[67];
                    devInfo.DALIBusRestoreTemperature = responseData[68];
                    // This reply has no fan-on temperature, so it is set to 0, which
                    // updateDeviceParameters sends unless the caller changes it first.
                    devInfo.DALIBusFanOnTemperature = 0;
                    
                    if (devInfo.StorageInfo == null)
                        devInfo.StorageInfo = new StorageInfo();

                    // Same four 32-bit little-endian storage fields as getStoragetInformation,
                    // here at offsets 74..89.
                    devInfo.StorageInfo.FlashStorageSize = responseData[77];
                    devInfo.StorageInfo.FlashStorageSize = (devInfo.StorageInfo.FlashStorageSize << 8) + responseData[76];
                    devInfo.StorageInfo.FlashStorageSize = (devInfo.StorageInfo.FlashStorageSize << 8) + responseData[75];
                    devInfo.StorageInfo.FlashStorageSize = (devInfo.StorageInfo.FlashStorageSize << 8) + responseData[74];

                    devInfo.StorageInfo.FlashStoragePageSize = responseData[81];
                    devInfo.StorageInfo.FlashStoragePageSize = (devInfo.StorageInfo.FlashStoragePageSize << 8) + responseData[80];
                    devInfo.StorageInfo.FlashStoragePageSize = (devInfo.StorageInfo.FlashStoragePageSize << 8) + responseData[79];
                    devInfo.StorageInfo.FlashStoragePageSize = (devInfo.StorageInfo.FlashStoragePageSize << 8) + responseData[78];

                    devInfo.StorageInfo.RAMVariableCount = responseData[85];
                    devInfo.StorageInfo.RAMVariableCount = (devInfo.StorageInfo.RAMVariableCount << 8) + responseData[84];
                    devInfo.StorageInfo.RAMVariableCount = (devInfo.StorageInfo.RAMVariableCount << 8) + responseData[83];
                    devInfo.StorageInfo.RAMVariableCount = (devInfo.StorageInfo.RAMVariableCount << 8) + responseData[82];

                    devInfo.StorageInfo.NVMVariableCount = responseData[89];
                    devInfo.StorageInfo.NVMVariableCount = (devInfo.StorageInfo.NVMVariableCount << 8) + responseData[88];
                    devInfo.StorageInfo.NVMVariableCount = (devInfo.StorageInfo.NVMVariableCount << 8) + responseData[87];
                    devInfo.StorageInfo.NVMVariableCount = (devInfo.StorageInfo.NVMVariableCount << 8) + responseData[86];

                    if (devInfo.ThreadInfo == null)
                        devInfo.ThreadInfo = new ThreadControlInformation();

                    // MaxThread, MaxActiveThread and LocalAttributeSize are 16-bit little-endian
                    // at 90..95, and Performance is 32-bit at 96..99.
                    devInfo.ThreadInfo.MaxThread = responseData[91];
                    devInfo.ThreadInfo.MaxThread = (devInfo.ThreadInfo.MaxThread << 8) + responseData[90];

                    devInfo.ThreadInfo.MaxActiveThread = responseData[93];
                    devInfo.ThreadInfo.MaxActiveThread = (devInfo.ThreadInfo.MaxActiveThread << 8) + responseData[92];

                    devInfo.ThreadInfo.LocalAttributeSize = responseData[95];
                    devInfo.ThreadInfo.LocalAttributeSize = (devInfo.ThreadInfo.LocalAttributeSize << 8) + responseData[94];

                    devInfo.ThreadInfo.Performance = responseData[99];
                    devInfo.ThreadInfo.Performance = (devInfo.ThreadInfo.Performance << 8) + responseData[98];
                    devInfo.ThreadInfo.Performance = (devInfo.ThreadInfo.Performance << 8) + responseData[97];
                    devInfo.ThreadInfo.Performance = (devInfo.ThreadInfo.Performance << 8) + responseData[96];

                    getDALIEngineInfo(devInfo);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a reply longer than 21 bytes so that the 16-byte BLE name at 6..21 is present.
        /// Creates AGV4Extend when it is null and leaves its other fields unchanged.
        /// </summary>
        public bool readExtendedInformation(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x17);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 21)
                {
                    if (devInfo.AGV4Extend == null)
                        devInfo.AGV4Extend = new AGV4ExtendDeviceInformation();

                    devInfo.AGV4Extend.BLEDeviceName = Encoding.UTF8.GetString(responseData, 6, 16).Trim(trimmarks);

                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Decodes the same fields at the same offsets as the first part of readDeviceInformation,
        /// up to the temperatures at 67 and 68. It accepts a reply longer than 74 bytes and touches
        /// neither StorageInfo, ThreadInfo nor the DALI engine fields.
        /// </summary>
        public bool readDeviceOpenInformation(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x00);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 74)
                {
                    devInfo.DeviceUUID1 = 0;
                    devInfo.DeviceUUID2 = 0;

                    for (int i = 7; i >= 0; i--)
                    {
                        devInfo.DeviceUUID1 = (devInfo.DeviceUUID1 << 8) + (responseData[6 + i]);
                        devInfo.DeviceUUID2 = (devInfo.DeviceUUID2 << 8) + (responseData[14 + i]);
                    }

                    devInfo.VersionCode = responseData[25];
                    devInfo.VersionCode = (devInfo.VersionCode << 8) + responseData[24];
                    devInfo.VersionCode = (devInfo.VersionCode << 8) + responseData[23];
                    devInfo.VersionCode = (devInfo.VersionCode << 8) + responseData[22];

                    devInfo.VersionDate = responseData[29];
                    devInfo.VersionDate = (devInfo.VersionDate << 8) + responseData[28];
                    devInfo.VersionDate = (devInfo.VersionDate << 8) + responseData[27];
                    devInfo.VersionDate = (devInfo.VersionDate << 8) + responseData[26];

                    devInfo.DeviceName = Encoding.UTF8.GetString(responseData, 30, 32).Trim(trimmarks);
                    devInfo.SigninPassed = (responseData[62] & 0x01) != 0;
                    devInfo.SigninRequired = (responseData[62] & 0x02) != 0;
                    devInfo.USB_GRID_Enabled = (responseData[62] & 0x04) != 0;
                    devInfo.BLE_GRIDEvt_Enabled = (responseData[62] & 0x08) != 0;
                    devInfo.BLEModuleInstalled = (responseData[62] & 0x10) != 0;
                    devInfo.USBConnected = (responseData[62] & 0x20) != 0;
                    devInfo.BLEConnected = (responseData[62] & 0x40) != 0;
                    devInfo.SmartEnginePaused = (responseData[62] & 0x80) != 0;

                    devInfo.DALIPlusUDP = (responseData[63] & 0x01) != 0;
                    devInfo.ModBusTCP = (responseData[63] & 0x08) != 0; 

                    devInfo.DALIBusPowerEnabled = (responseData[66] & 0x01) != 0;
                    devInfo.DALIBusHeatDown = (responseData[66] & 0x02) != 0;
                    devInfo.DALIBusFanOn = (responseData[66] & 0x04) != 0;
                    devInfo.DALIBusSignalDown = (responseData[66] & 0x08) != 0;
                    devInfo.DALIBusPowerOff = (responseData[66] & 0x10) != 0;
                    devInfo.DALIModuleLockable = (responseData[66] & 0x80) != 0;

                    devInfo.DALIBusDownTemperature = responseData[67];
                    devInfo.DALIBusRestoreTemperature = responseData[68];
                    devInfo.DALIBusFanOnTemperature = 0;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Requests the state of channel chnlNo, sent as 16-bit little-endian; this is separate
        /// from the ChannelID used for transport. The reply must be at least twelve bytes long.
        /// </summary>
        public bool readChannelState(int chnlNo, ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();
            bool successed = false;

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x15);
            buffer.Add((byte)chnlNo);
            buffer.Add((byte)(chnlNo >> 8));


            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 11)
                {

                    // This temperature is big-endian, unlike most fields in this class: bytes
                    // 0x01, 0x2C at offsets 6 and 7 give 300.
                    devInfo.DALIBusCurrentTemperature = responseData[6];
                    devInfo.DALIBusCurrentTemperature = (devInfo.DALIBusCurrentTemperature << 8) + responseData[7];

                    devInfo.DALIBusDownTemperature=responseData[8];
                    devInfo.DALIBusRestoreTemperature=responseData[9];

                    devInfo.DALIBusErrorOnTime = responseData[10];
                    devInfo.DALIBusErrorOffTime = responseData[11];
                    successed = true;
                }
            }
            return successed;
        }

        /// <summary>
        /// Needs at least 82 bytes, and byte 82 (the connection type) is read only when present.
        /// The IPv4 fields are big-endian: MAC at 6..11 as a 48-bit value, address at 12..15, mask
        /// at 16..19 and gateway at 20..23. The IPv6 fields are turned into text and assigned only
        /// when IPAddress.TryParse succeeds, so a failed parse keeps the previous string.
        /// </summary>
        public bool readEthernetParameters(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x19);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length >= 82)
                {
                    if (devInfo.AGV4Extend == null)
                        devInfo.AGV4Extend = new AGV4ExtendDeviceInformation();

                    // Six shifts build the MAC with byte 6 as the most significant of its 48 bits.
                    devInfo.AGV4Extend.EthernetV4MacAddress = responseData[6];
                    devInfo.AGV4Extend.EthernetV4MacAddress = (devInfo.AGV4Extend.EthernetV4MacAddress << 8) + responseData[7];
                    devInfo.AGV4Extend.EthernetV4MacAddress = (devInfo.AGV4Extend.EthernetV4MacAddress << 8) + responseData[8];
                    devInfo.AGV4Extend.EthernetV4MacAddress = (devInfo.AGV4Extend.EthernetV4MacAddress << 8) + responseData[9];
                    devInfo.AGV4Extend.EthernetV4MacAddress = (devInfo.AGV4Extend.EthernetV4MacAddress << 8) + responseData[10];
                    devInfo.AGV4Extend.EthernetV4MacAddress = (devInfo.AGV4Extend.EthernetV4MacAddress << 8) + responseData[11];

                    devInfo.AGV4Extend.EthernetV4IP = responseData[12];
                    devInfo.AGV4Extend.EthernetV4IP = (devInfo.AGV4Extend.EthernetV4IP << 8) + responseData[13];
                    devInfo.AGV4Extend.EthernetV4IP = (devInfo.AGV4Extend.EthernetV4IP << 8) + responseData[14];
                    devInfo.AGV4Extend.EthernetV4IP = (devInfo.AGV4Extend.EthernetV4IP << 8) + responseData[15];

                    devInfo.AGV4Extend.EthernetV4Mask = responseData[16];
                    devInfo.AGV4Extend.EthernetV4Mask = (devInfo.AGV4Extend.EthernetV4Mask << 8) + responseData[17];
                    devInfo.AGV4Extend.EthernetV4Mask = (devInfo.AGV4Extend.EthernetV4Mask << 8) + responseData[18];
                    devInfo.AGV4Extend.EthernetV4Mask = (devInfo.AGV4Extend.EthernetV4Mask << 8) + responseData[19];

                    devInfo.AGV4Extend.EthernetV4Gateway = responseData[20];
                    devInfo.AGV4Extend.EthernetV4Gateway = (devInfo.AGV4Extend.EthernetV4Gateway << 8) + responseData[21];
                    devInfo.AGV4Extend.EthernetV4Gateway = (devInfo.AGV4Extend.EthernetV4Gateway << 8) + responseData[22];
                    devInfo.AGV4Extend.EthernetV4Gateway = (devInfo.AGV4Extend.EthernetV4Gateway << 8) + responseData[23];

                    // Builds eight colon-separated groups of four hex digits from bytes 24..39.
                    // For example, 0x12, 0x34 followed by fourteen zero bytes gives
                    // 1234:0000:…:0000, which TryParse accepts and ToString shortens to 1234::.
                    StringBuilder sb = new StringBuilder();
                    for(int i=0;i<16;i++)
                    {
                        if ((i & 1) == 0 && i != 0)
                        {
                            sb.Append(":");
                        }
                        sb.Append((responseData[24 + i] & 0xFF).ToString("X2"));
                    }
                    if (System.Net.IPAddress.TryParse(sb.ToString(), out System.Net.IPAddress ipaddr))
                    {
                        devInfo.AGV4Extend.EthernetV6IP = ipaddr.ToString();
                    }

                    // The prefix length is one byte at offset 40.
                    devInfo.AGV4Extend.EthernetV6PreFix = responseData[40] & 0xFF;

                    // The reply carries fifteen gateway bytes at 41..55, right after the prefix.
                    // The text takes its first byte from offset 24 and the rest from 41..55,
                    // matching updateEthernetParameters, which sends only gateway bytes 1..15.
                    sb.Clear();
                    sb.Append((responseData[24] & 0xFF).ToString("X2"));
                    for(int i=1;i<16;i++)
                    {
                        if ((i & 1) == 0 && i != 0)
                        {
                            sb.Append(":");
                        }
                        sb.Append((responseData[40 + i] & 0xFF).ToString("X2"));
                    }
                    if (System.Net.IPAddress.TryParse(sb.ToString(), out ipaddr))
                    {
                        devInfo.AGV4Extend.EthernetV6Gateway = ipaddr.ToString();
                    }

                    // Shorter 82-byte replies leave EthernetConnectionType unchanged.
                    if (responseData.Length >= 83)
                        devInfo.AGV4Extend.EthernetConnectionType = responseData[82];

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs at least 66 bytes. The time zone at 6..7 and the ports at 14..15 and 32..33 are
        /// big-endian, while the group key at 10..13 is little-endian. The two 16-byte addresses at
        /// 16..31 and 34..49 go through the same hex-text and TryParse route as the Ethernet reader
        /// and keep their old value when parsing fails.
        /// </summary>
        public bool readCloudAndGRIDParameters(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x1B);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length >= 66)
                {
                    if (devInfo.AGV4Extend == null)
                        devInfo.AGV4Extend = new AGV4ExtendDeviceInformation();

                    devInfo.AGV4Extend.TimeZoneMinutes = responseData[6];
                    // Byte 6 is the high byte, so 0x01, 0xE0 give 480.
                    devInfo.AGV4Extend.TimeZoneMinutes = ((devInfo.AGV4Extend.TimeZoneMinutes << 8) | (responseData[7] & 0xFF));

                    devInfo.AGV4Extend.GRIDMaxChannel = responseData[8];
                    devInfo.AGV4Extend.GRIDChannelID = responseData[9];

                    // Masking and shifting assemble the key little-endian: bytes 78 56 34 12 at
                    // offsets 10..13 give 0x12345678.
                    devInfo.AGV4Extend.GRIDGroupKey = (((UInt32)responseData[10])&0xFF);
                    devInfo.AGV4Extend.GRIDGroupKey +=((((UInt32)responseData[11])& 0xFF) << 8);

                    devInfo.AGV4Extend.GRIDGroupKey += (((UInt32)responseData[12]) & 0xFF) << 16;
                    devInfo.AGV4Extend.GRIDGroupKey += (((UInt32)responseData[13]) & 0xFF) << 24;

                    // Unlike the group key, the port takes byte 14 as its high byte.
                    devInfo.AGV4Extend.CloudServerPort = responseData[14];
                    devInfo.AGV4Extend.CloudServerPort = (devInfo.AGV4Extend.CloudServerPort << 8) + responseData[15];

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < 16; i++)
                    {
                        if ((i & 1) == 0 && i != 0)
                        {
                            sb.Append(":");
                        }
                        sb.Append((responseData[16 + i] & 0xFF).ToString("X2"));
                    }
                    if (System.Net.IPAddress.TryParse(sb.ToString(), out System.Net.IPAddress ipaddr))
                    {
                        devInfo.AGV4Extend.CloudServerV6IP = ipaddr.ToString();
                    }

                    devInfo.AGV4Extend.MQTTServerPort = responseData[32];
                    devInfo.AGV4Extend.MQTTServerPort = (devInfo.AGV4Extend.MQTTServerPort << 8) + responseData[33];

                    sb = new StringBuilder();
                    for (int i = 0; i < 16; i++)
                    {
                        if ((i & 1) == 0 && i != 0)
                            sb.Append(":");
                        sb.Append((responseData[34 + i] & 0xFF).ToString("X2"));
                    }
                    if (System.Net.IPAddress.TryParse(sb.ToString(), out ipaddr))
                    {
                        devInfo.AGV4Extend.MQTTServerV6IP = ipaddr.ToString();
                    }
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Encodes name as UTF-8 into exactly 32 bytes. Longer encodings are cut at 32 bytes,
        /// counting bytes rather than characters, and shorter ones are padded with 0x20, which
        /// readDeviceInformation trims away. A null name throws from Encoding.UTF8.GetBytes.
        /// Success is a reply longer than two bytes.
        /// </summary>
        public bool changeDeviceName(string name)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x11);

            byte[] tmpnmbytes = Encoding.UTF8.GetBytes(name);


            for (int i = 0; i < 32; i++)
            {
                if (i < tmpnmbytes.Length)
                {
                    buffer.Add(tmpnmbytes[i]);
                }
                else
                    buffer.Add((byte)0x20);
            }
            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);



            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if(responseData.Length>2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same fixed-width scheme with a 16-byte field, matching the 16 bytes that
        /// readExtendedInformation decodes.
        /// </summary>
        public bool changeBLEDeviceName(string name)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x18);

            byte[] tmpnmbytes = Encoding.UTF8.GetBytes(name);


            for (int i = 0; i < 16; i++)
            {
                if (i < tmpnmbytes.Length)
                {
                    buffer.Add(tmpnmbytes[i]);
                }
                else
                    buffer.Add((byte)0x20);
            }
            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);



            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends the password as a fixed 16-byte UTF-8 field, cut or space-padded the same way as
        /// the device names, for an 18-byte request.
        /// </summary>
        public bool changePassword(string password)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x12);


            byte[] tmpnmbytes = Encoding.UTF8.GetBytes(password);


            for (int i = 0; i < 16; i++)
            {
                if (i < tmpnmbytes.Length)
                {
                    buffer.Add(tmpnmbytes[i]);
                }
                else
                    buffer.Add((byte)0x20);
            }
            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 2)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Two-field form with the same two leading bytes: an 8-byte user field, then the 16-byte
        /// password field, both space-padded, for a 26-byte request.
        /// </summary>
        public bool changePassword(string user,string password)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x12);

            byte[] tmpnmbytes = Encoding.UTF8.GetBytes(user);

            for (int i = 0; i < 8; i++)
            {
                if (i < tmpnmbytes.Length)
                {
                    buffer.Add(tmpnmbytes[i]);
                }
                else
                    buffer.Add((byte)0x20);
            }

            tmpnmbytes = Encoding.UTF8.GetBytes(password);

            for (int i = 0; i < 16; i++)
            {
                if (i < tmpnmbytes.Length)
                {
                    buffer.Add(tmpnmbytes[i]);
                }
                else
                    buffer.Add((byte)0x20);
            }
            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 2)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a fixed 14-byte request: two leading bytes plus twelve zeros, with positions 2..9
        /// then overwritten and 10..13 left at zero. Request positions sit 60 below the reply
        /// offsets decoded by readDeviceInformation: byte 2 matches 62, byte 3 matches 63, byte 6
        /// matches 66, and bytes 7 and 8 match the temperatures at 67 and 68. Flags not set here,
        /// such as SigninPassed or USBConnected, go out as zero.
        /// </summary>
        public bool updateDeviceParameters(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x13);

            for (int i = 0; i < 12; i++)
                buffer.Add(0);

            UInt32 flags = 0x0;
            flags |= (devInfo.SigninRequired ? (UInt32)0x2 : 0);
            flags |= (devInfo.USB_GRID_Enabled ? (UInt32)0x4 : 0);
            flags |= (devInfo.BLE_GRIDEvt_Enabled ? (UInt32)0x8 : 0);

            // 0x100 and 0x800 land in request byte 3 as bits 0x01 and 0x08; with both set, flags
            // is 0x900 and byte 3 is 0x09.
            flags |= (devInfo.DALIPlusUDP ? (UInt32)0x100 : 0);
            flags |= (devInfo.ModBusTCP ? (UInt32)0x800 : 0);

            buffer[2] = (byte)(flags );
            buffer[3] = (byte)(flags >> 8);
            buffer[4] = (byte)(flags >> 16);
            buffer[5] = (byte)(flags >> 24);

            flags = 0x0;

            flags |= devInfo.DALIBusPowerEnabled ? (UInt32)0x01 : 0;

            buffer[6] = (byte)(flags);
            // The temperatures are cast to single bytes, so values above 255 wrap.
            buffer[7] = (byte)(devInfo.DALIBusDownTemperature);
            buffer[8] = (byte)(devInfo.DALIBusRestoreTemperature);
            buffer[9] = (byte)(devInfo.DALIBusFanOnTemperature);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 2)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Characters stripped from both ends of names decoded from replies. NUL is included so
        /// that zero-filled name fields also trim away.
        /// </summary>
        static char[] trimmarks = new char[] { ' ', '\t', '\r', '\n', '\0'};

        /// <summary>
        /// Returns false without sending when AGV4Extend is null. Each field sits four bytes
        /// earlier than in the readEthernetParameters reply: MAC at 2..7, IPv4 address, mask and
        /// gateway at 8..19 big-endian, IPv6 address at 20..35, prefix at 36, gateway bytes at
        /// 37..51, zeros up to 78 and the connection type at 78, for 79 bytes in all.
        /// </summary>
        public bool updateEthernetParameters(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x1A);

            if (devInfo.AGV4Extend == null)
                return false;

            // Sends the low 48 bits of the MAC, most significant first, the reverse of how
            // readEthernetParameters assembled it.
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4MacAddress >> 40));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4MacAddress >> 32));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4MacAddress >> 24));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4MacAddress >> 16));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4MacAddress >> 8));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4MacAddress));

            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4IP >> 24));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4IP >> 16));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4IP >> 8));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4IP));


            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Mask >> 24));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Mask >> 16));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Mask >> 8));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Mask));

            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Gateway >> 24));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Gateway >> 16));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Gateway >> 8));
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV4Gateway));

            byte[] ipv6 = null;
            // An empty or unparsable string, or an address shorter than 16 bytes such as IPv4,
            // sends sixteen zero bytes instead.
            if (System.Net.IPAddress.TryParse(devInfo.AGV4Extend.EthernetV6IP, out var dxip))
            {
                ipv6 = dxip.GetAddressBytes();
            }
            if (ipv6 != null && ipv6.Length >= 16)
            {
                for (int i = 0; i < 16; i++)
                    buffer.Add(ipv6[i]);
            }
            else
            {
                for (int i = 0; i < 16; i++)
                    buffer.Add(0x0);
            }
            buffer.Add((byte)(devInfo.AGV4Extend.EthernetV6PreFix));

            ipv6 = null;
            if (System.Net.IPAddress.TryParse(devInfo.AGV4Extend.EthernetV6Gateway, out dxip))
            {
                ipv6 = dxip.GetAddressBytes();
            }
            if (ipv6 != null && ipv6.Length >= 16)
            {
                // Starts at index 1, so only fifteen gateway bytes are sent;
                // readEthernetParameters fills the first byte from the address field.
                for (int i = 1; i < 16; i++)
                    buffer.Add(ipv6[i]);
            }
            else
            {
                for (int i = 1; i < 16; i++)
                    buffer.Add(0x0);
            }

            // Pads to 78 bytes so the connection type always sits at index 78, which
            // readEthernetParameters reads at reply offset 82.
            for (int i = buffer.Count; i < 78; i++)
                buffer.Add(0);

            buffer.Add((byte)(devInfo.AGV4Extend.EthernetConnectionType));

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 2)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false without sending when AGV4Extend is null. Each field sits four bytes
        /// earlier than in the readCloudAndGRIDParameters reply: time zone at 2..3 and cloud port
        /// at 10..11 big-endian, channel count and ID at 4 and 5, group key at 6..9 little-endian,
        /// cloud address at 12..27, MQTT port at 28..29, MQTT address at 30..45, then zeros up to
        /// 62 bytes.
        /// </summary>
        public bool updateCloudAndGRIDParameters(ControlDeviceInformation devInfo)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xF0);
            buffer.Add(0x1C);

            if (devInfo.AGV4Extend == null)
                return false;


            buffer.Add((byte)(devInfo.AGV4Extend.TimeZoneMinutes >> 8));
            buffer.Add((byte)(devInfo.AGV4Extend.TimeZoneMinutes));

            buffer.Add((byte)(devInfo.AGV4Extend.GRIDMaxChannel));
            buffer.Add((byte)(devInfo.AGV4Extend.GRIDChannelID));

            buffer.Add((byte)(devInfo.AGV4Extend.GRIDGroupKey));
            buffer.Add((byte)(devInfo.AGV4Extend.GRIDGroupKey>>8));

            buffer.Add((byte)(devInfo.AGV4Extend.GRIDGroupKey>>16));
            buffer.Add((byte)(devInfo.AGV4Extend.GRIDGroupKey>>24));
            buffer.Add((byte)(devInfo.AGV4Extend.CloudServerPort>>8));
            buffer.Add((byte)(devInfo.AGV4Extend.CloudServerPort));

            byte[] ipv6=null;
            if (System.Net.IPAddress.TryParse(devInfo.AGV4Extend.CloudServerV6IP, out var dxip))
            {
                ipv6 = dxip.GetAddressBytes();
            }
            // A 16-byte address is copied whole. A 4-byte IPv4 address a.b.c.d goes out as twelve
            // zeros followed by a, b, c, d. Anything else, including a failed parse, sends sixteen
            // zeros.
            if (ipv6 != null && ipv6.Length >= 16)
            {
                for (int i = 0; i < 16; i++)
                {
                    buffer.Add(ipv6[i]);
                }
            }
            else if (ipv6 != null && ipv6.Length >= 4)
            {
                for (int i = 0; i < 12; i++)
                    buffer.Add(0x0);
                for (int i = 0; i < 4; i++)
                    buffer.Add(ipv6[i]);
            }
            else
            {
                for (int i = 0; i < 16; i++)
                    buffer.Add(0x0);
            }

            buffer.Add((byte)(devInfo.AGV4Extend.MQTTServerPort >> 8));
            buffer.Add((byte)(devInfo.AGV4Extend.MQTTServerPort));

            ipv6 = null;
            if (System.Net.IPAddress.TryParse(devInfo.AGV4Extend.MQTTServerV6IP, out dxip))
            {
                ipv6 = dxip.GetAddressBytes();
            }
            // Same three-way choice for the MQTT address: the full 16 bytes, an IPv4 address
            // placed after twelve zeros, or all zeros.
            if (ipv6 != null && ipv6.Length >= 16)
            {
                for (int i = 0; i < 16; i++)
                    buffer.Add(ipv6[i]);
            }
            else if (ipv6 != null && ipv6.Length >= 4)
            {
                for (int i = 0; i < 12; i++)
                    buffer.Add(0x0);
                for (int i = 0; i < 4; i++)
                    buffer.Add(ipv6[i]);
            }
            else
            {
                for (int i = 0; i < 16; i++)
                    buffer.Add(0x0);
            }
            // Pads the request to 62 bytes so its length is fixed whichever address branches ran;
            // after both addresses it already holds 46.
            for (int i = buffer.Count; i < 62; i++)
                buffer.Add(0);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 2)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sends a four-byte request. A reply longer than 28 bytes is handed to
        /// DeviceClock.copyFromBytes from offset 6. On failure a new DeviceClock is returned
        /// instead of null, so failure cannot be detected by a null check.
        /// </summary>
        public DeviceClock getDeviceClock()
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xA0);
            buffer.Add(0x40);
            buffer.Add(0);
            buffer.Add(0);

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);

            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 28)
                {
                    var retclk = new DeviceClock();
                    retclk.copyFromBytes(responseData, 6);
                    return retclk;
                }
            }
            return new DeviceClock();
        }

        /// <summary>
        /// After the two leading bytes come the milliseconds in two big-endian bytes, then seconds,
        /// minutes, hours, day of week, day of month and month as single bytes, then the year in
        /// two big-endian bytes, for 12 bytes in all. A year of 1000 goes out as 0x03, 0xE8.
        /// Success needs a reply longer than 26 bytes.
        /// </summary>
        public bool setDeviceClock(DeviceClock clk)
        {
            byte[] responseData;
            DateTime timestamp;
            List<byte> buffer = new List<byte>();

            buffer.Clear();
            buffer.Add(0xA0);
            buffer.Add(0x41);

            // Only the low 16 bits of Miliseconds are sent, high byte first.
            buffer.Add((byte)(clk.Miliseconds>>8));
            buffer.Add((byte)(clk.Miliseconds));

            buffer.Add((byte)(clk.Seconds));
            buffer.Add((byte)(clk.Minutes));
            buffer.Add((byte)(clk.Hours));
            buffer.Add((byte)(clk.DayOfWeek));
            buffer.Add((byte)(clk.DayOfMonth));
            buffer.Add((byte)(clk.Months));

            buffer.Add((byte)(clk.Years >> 8));
            buffer.Add((byte)(clk.Years));

            UInt32 cmdRefID = physicalLaer.sendCodes(ChannelID, buffer);


            if (physicalLaer.checkResponse(ChannelID, cmdRefID, out responseData, out timestamp, 1000))
            {
                if (responseData.Length > 26)
                {
                    return true;
                }
            }
            return false;

        }
        #endregion
    }
}
