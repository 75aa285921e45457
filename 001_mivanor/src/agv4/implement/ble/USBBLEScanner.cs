/*
 * Drives a BLE module on a serial port by sending AT-style text commands and reading text replies.
 * The port opens lazily: every send or read first calls setupPort. setupPort opens the port at
 * 115200 baud, 8 data bits, no parity, one stop bit and no handshake, unless it is already open.
 * closeConnection closes the port and drops it, so the next command opens a fresh one. Query
 * methods send and then read one reply; the rest only send.
 */
namespace mivanor.agv4.implement.ble
{
    using System;
    using System.Text;
    
    using System.IO.Ports;

    public class USBBLEScanner
    {
        /// <summary>
        /// Port names found on this machine, in the form the constructor expects.
        /// </summary>
        static public string[] listSerialPorts()
        {
            return SerialPort.GetPortNames();
        }

        String portName = "";
        SerialPort sPort;
        //ReadWaitTime,WriteWaitTime 와 ReadBufferSize 가 연관되어있음. 
        // 데이터량이 ReadBufferSize보다 클경우 버퍼 오버플로우 발생 
        int ReadWaitTime = 10;
        int WriteWaitTime = 20;
        /// <summary>
        /// One readText returns at most 2048 bytes; anything longer stays in the port and comes
        /// back on the next read.
        /// </summary>
        byte[] receiveBuffers = new byte[2048];


        /// <summary>
        /// Only stores the name; nothing is opened until the first command.
        /// </summary>
        public USBBLEScanner(string serialPortName)
        {
            this.portName = serialPortName;
        }
        public void closeConnection()
        {
            if (sPort == null) return;
            sPort.Close();
            sPort = null;
            
        }

        public bool isConnected()
        {
            if (sPort == null) return false;
            return sPort.IsOpen;
        }


        void initializeAccess()
        {
            
        }

        void setupPort()
        {
            // An open port is reused; a null or closed one is replaced with a newly configured
            // instance.
            if ((sPort != null) && sPort.IsOpen == true) return;
            sPort = null;
               
            sPort = new SerialPort();
            sPort.PortName = portName;
            sPort.BaudRate = 115200;
            sPort.Parity = Parity.None;
            sPort.DataBits = 8;
            sPort.StopBits = StopBits.One;
            sPort.Handshake = Handshake.None;
            sPort.ReadTimeout = ReadWaitTime;
            sPort.WriteTimeout = WriteWaitTime;
            // This sets the driver-side input buffer to 100 KiB, which is separate from the
            // 2048-byte receiveBuffers.
            sPort.ReadBufferSize = 1024 * 100;
            sPort.Open();

            initializeAccess();
        }
        public void sendText(String txt)
        {
            this.setupPort();
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            // The text is sent as raw UTF-8 bytes, with no line terminator added.
            byte[] dat = encoding.GetBytes(txt);

            sPort.Write(dat, 0, dat.Length);
        }
        public String readText( int wtime = 1000)
        {
            this.setupPort();

            // The timeout is in milliseconds and stays on the port, so later reads use it too.
            // SerialPort.Read throws TimeoutException if no byte arrives in time.
            sPort.ReadTimeout = wtime;

            int readlength; 
            // Returns as soon as some bytes are available, so a reply that arrives in pieces may
            // come back only partly.
            readlength = sPort.Read(receiveBuffers, 0, receiveBuffers.Length);
            if (readlength <= 0) return "";
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetString(receiveBuffers, 0, readlength);
        }

        //AT+NAMEx
        //AT+CENTRAL
        public void enterCentralMode()
        {
            this.sendText("AT+CENTRAL");
        }
        public void setUSBBLEName(String name)
        {
            this.sendText("AT+NAME"+ name);
        }

        /// <summary>
        /// Returns whatever part of the module's reply arrives first, waiting up to the default
        /// 1000 ms.
        /// </summary>
        public String getDeviceRole()
        {
            this.sendText("AT?ROLE");
            return this.readText();
        }
        public String getDeviceName()
        {
            this.sendText("AT?NAME");
            return this.readText();
        }

        public void scanPairedDevices()
        {
            this.sendText("AT+SCANOLDSTART");
        }
        public void scanAllDevices()
        {
            this.sendText("AT+SCANNEWSTART");
        }
        public void stopScan()
        {
            this.sendText("AT+SCANSTOP");
            
        }

    }
}
