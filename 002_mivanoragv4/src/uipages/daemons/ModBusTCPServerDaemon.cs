/*
 * Runs a single-threaded Modbus TCP server that exposes lighting state and settings as 16-bit
 * holding registers, and applies register writes to the lighting gear and the feature settings.
 * startServer stores the configuration, replaces any running listener and starts
 * ModBusThreadExecutor. The worker accepts one connection at a time, reads one request into a
 * shared buffer, answers function codes 0x03, 0x06 and 0x10, waits half a second and closes the
 * connection. Every register access goes through getRegisterData or setRegisterData, which route
 * by unit identifier: 0x20 to 0x3D address gears on one channel, 0x3E addresses regions, and 0x3F
 * addresses feature flags and schedule parameters. All state is static, so the process has one
 * server, and both shutdown and the worker's own exit clear the listener under a lock on the
 * clients list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace mivanor.agv4.uipages.daemons
{
    public class ModBusTCPServerDaemon
    {
        /// <summary>
        /// Configuration passed to startServer, or null when it was started without one; while
        /// null, luminaire and region registers read 0 and writes to them are ignored.
        /// </summary>
        private static mivanor.agv4.dali.MivanorConfiguration cnfFile = null;
        /// <summary>
        /// UI configuration taken from cnfFile and refreshed before every request, so feature
        /// switches take effect without a restart. When it is null, the AdvModBusTCP checks are
        /// skipped and unit 0x3F access is allowed.
        /// </summary>
        private static mivanor.agv4.dali.config.UIConfiguration uiFile = null;
        /// <summary>
        /// Serves as the lock that guards stopping and clearing serverListener; acceptCallback also
        /// adds accepted sockets to it.
        /// </summary>
        private static List<Socket> clients = new List<Socket>();
        /// <summary>
        /// Non-null while the server should run; the worker loop ends once it becomes null.
        /// </summary>
        private static TcpListener serverListener = null;
        /// <summary>
        /// startServer joins this thread before starting a new one, so the old loop has ended
        /// before a new one uses SBuffer.
        /// </summary>
        private static Thread modBusThread = null;

        /// <summary>
        /// One-megabyte receive buffer reused for every request; it is not cleared, so only the
        /// bytes from the current Receive are meaningful.
        /// </summary>
        private static byte[] SBuffer = new byte[1048576];

        /// <summary>
        /// Acts only when a listener exists; the worker then leaves its loop the next time it
        /// checks serverListener.
        /// </summary>
        public static void stopServer()
        {
            if (serverListener != null)
            {
                ModBusTCPServerDaemon.shutdown();
            }
        }
        /// <summary>
        /// Restarts the server: it stores or clears the configuration, stops any current listener,
        /// waits for the old worker to end, then binds and starts a new listener and worker. An
        /// empty IP binds all local interfaces, and a malformed one makes IPAddress.Parse throw
        /// before anything is bound. Returns true whenever it returns.
        /// </summary>
        public static bool startServer(String IP, int port, mivanor.agv4.dali.MivanorConfiguration file = null)
        {
            if (file != null)
            {
                ModBusTCPServerDaemon.cnfFile = file;
                // mainUIFile is read here once and again by the worker before each request.
                ModBusTCPServerDaemon.uiFile = file.mainUIFile();
            }
            else
            {
                ModBusTCPServerDaemon.cnfFile = null;
                ModBusTCPServerDaemon.uiFile = null;
            }
            // The old listener has to be stopped before the Join, because the old worker is
            // blocked in AcceptSocket and leaves only once the listener is stopped and cleared.
            if (serverListener != null)
            {
                ModBusTCPServerDaemon.shutdown();
            }
            if (modBusThread != null)
            {
                // Join blocks until the previous worker has left its loop and cleared the
                // listener.
                modBusThread.Join();
            }
            IPAddress localIP = IPAddress.Any;
            if (!String.IsNullOrEmpty(IP))
            {
                localIP = IPAddress.Parse(IP);
            }
            serverListener = new TcpListener(localIP, port);
            // One-second timeouts on the listening socket; each accepted socket gets its own
            // timeouts in the worker.
            serverListener.Server.ReceiveTimeout = 1000;
            serverListener.Server.SendTimeout = 1000;
            serverListener.Start();
            // A new Thread is a foreground thread by default, so this worker keeps the process
            // alive until its loop ends.
            modBusThread = new Thread(ModBusThreadExecutor);
            modBusThread.Start();
            return true;
        }

        /// <summary>
        /// Stops and clears the listener under the clients lock, the same lock the worker takes
        /// when it exits, so the two paths never stop it at the same time. Returns true in every
        /// case.
        /// </summary>
        public static bool shutdown()
        {
            lock (clients)
            {
                if (serverListener != null)
                {
                    serverListener.Stop();
                }
                serverListener = null;
            }
            return true;
        }

        /// <summary>
        /// Worker loop: it handles one connection per pass and ends when the global stop flag is
        /// set, when the listener has been cleared or when an exception escapes. After that it
        /// stops and clears the listener itself.
        /// </summary>
        private static void ModBusThreadExecutor()
        {
            // Any exception thrown while serving a request, including a failed Send or one thrown
            // from getRegisterData or setRegisterData, leaves the loop through the outer catch and
            // stops the server.
            try
            {
                // DaemonServer.ServiceAllStop is checked only between connections, so a stop
                // request waits until the current accept returns.
                while (!DaemonServer.ServiceAllStop && serverListener != null)
                {
                    Socket s = null;
                    try
                    {
                        // Blocks until a client connects. A SocketException, such as the one
                        // raised when the listener is stopped, restarts the loop so that the while
                        // condition can see the cleared listener.
                        s = serverListener.AcceptSocket();
                    }
                    catch (SocketException se)
                    {
                        continue;
                    }
                    if (s == null)
                    {
                        break;
                    }
                    // One second to receive the request and three to send the reply; a receive
                    // timeout leaves byteRead at 0.
                    s.ReceiveTimeout = 1000;
                    s.SendTimeout = 3000;
                    NetworkStream ns = new NetworkStream(s);
                    int byteRead = 0;
                    try
                    {
                        // Reads once, so only what arrives in this first Receive is parsed as the
                        // request; any later request on the same connection is never read.
                        byteRead = s.Receive(SBuffer, 0, SBuffer.Length, SocketFlags.None);
                    }
                    catch (SocketException)
                    {
                    }
                    // Eight bytes are the seven-byte MBAP header plus the function code. Anything
                    // shorter, including a timeout or a closed connection, gets no reply.
                    if (byteRead < 8)
                    {
                        ns.Close();
                        s.Shutdown(SocketShutdown.Both);
                        continue;
                    }
                    // Bytes 2 and 3 are the Modbus TCP protocol identifier, which must be zero;
                    // the length field in bytes 4 and 5 is not checked.
                    if (SBuffer[2] != 0x00 || SBuffer[3] != 0x00)
                    {
                        ns.Close();
                        s.Shutdown(SocketShutdown.Both);
                        continue;
                    }
                    // The unit identifier selects the register map in getRegisterData and
                    // setRegisterData; byte 7 is the function code.
                    int unitIdentifier = SBuffer[6] & 0xFF;
                    int modbusFunctionCode = SBuffer[7] & 0xFF;

                    // Refreshing uiFile here lets each request see the current UI configuration.
                    if (ModBusTCPServerDaemon.cnfFile != null)
                    {
                        ModBusTCPServerDaemon.uiFile = ModBusTCPServerDaemon.cnfFile.mainUIFile();
                    }
                    // Read holding registers: the start address is in bytes 8 and 9 and the
                    // register count in bytes 10 and 11, both big-endian, so at least 12 bytes are
                    // needed.
                    if (modbusFunctionCode == 0x03)
                    {
                        if (byteRead < 12)
                        {
                            ns.Close();
                            s.Shutdown(SocketShutdown.Both);
                            continue;
                        }
                        int sAddr = ((SBuffer[8] & 0xFF) << 8) | (SBuffer[9] & 0xFF);
                        int count = ((SBuffer[10] & 0xFF) << 8) | (SBuffer[11] & 0xFF);
                        // The count is capped at 32, so a reply is at most 73 bytes; a larger
                        // request is answered with 32 registers instead of an error.
                        if (count > 32)
                        {
                            count = 32;
                        }
                        // The reply is the echoed header plus a byte count and two bytes per
                        // register. For count 5 it is 19 bytes, with length field 13 (unit id,
                        // function code, byte count and 10 data bytes) and byte count 10.
                        byte[] replyHead = new byte[count * 2 + 9];
                        replyHead[0] = SBuffer[0];
                        replyHead[1] = SBuffer[1];
                        replyHead[2] = SBuffer[2];
                        replyHead[3] = SBuffer[3];
                        replyHead[4] = (byte)(((count * 2 + 3) >> 8) & 0xFF);
                        replyHead[5] = (byte)((count * 2 + 3) & 0xFF);
                        replyHead[6] = SBuffer[6];
                        replyHead[7] = SBuffer[7];
                        replyHead[8] = (byte)((count * 2) & 0xFF);
                        for (int k = 0; k < count; ++k)
                        {
                            // Each register is fetched on its own and written high byte first, so
                            // both 65535 and -1 go out as FF FF.
                            int regVal = getRegisterData(unitIdentifier, sAddr + k);
                            replyHead[9 + k * 2] = (byte)((regVal >> 8) & 0xFF);
                            replyHead[9 + k * 2 + 1] = (byte)(regVal & 0xFF);
                        }
                        // Sent with the socket's three-second send timeout; a failure throws out
                        // of the loop and ends the worker.
                        s.Send(replyHead);
                    }
                    // Write single register: the value is applied, then address and value are
                    // echoed with length 6 as the reply.
                    if (modbusFunctionCode == 0x06)
                    {
                        if (byteRead < 12)
                        {
                            ns.Close();
                            s.Shutdown(SocketShutdown.Both);
                            continue;
                        }
                        int sAddr = ((SBuffer[8] & 0xFF) << 8) | (SBuffer[9] & 0xFF);
                        int data = ((SBuffer[10] & 0xFF) << 8) | (SBuffer[11] & 0xFF);
                        // setRegisterData returns nothing, so the echo is sent whether or not the
                        // write changed anything.
                        setRegisterData(unitIdentifier, sAddr, data);
                        byte[] replyHead = new byte[12];
                        replyHead[0] = SBuffer[0];
                        replyHead[1] = SBuffer[1];
                        replyHead[2] = SBuffer[2];
                        replyHead[3] = SBuffer[3];
                        replyHead[4] = 0x00;
                        replyHead[5] = 0x06;
                        replyHead[6] = SBuffer[6];
                        replyHead[7] = SBuffer[7];
                        replyHead[8] = (byte)((sAddr >> 8) & 0xFF);
                        replyHead[9] = (byte)(sAddr & 0xFF);
                        replyHead[10] = (byte)((data >> 8) & 0xFF);
                        replyHead[11] = (byte)(data & 0xFF);
                        s.Send(replyHead);
                    }
                    // Write multiple registers: byte 12 holds the data byte count and the data
                    // starts at byte 13.
                    if (modbusFunctionCode == 0x10)
                    {
                        if (byteRead < 13)
                        {
                            ns.Close();
                            s.Shutdown(SocketShutdown.Both);
                            continue;
                        }
                        int sAddr = ((SBuffer[8] & 0xFF) << 8) | (SBuffer[9] & 0xFF);
                        int count = ((SBuffer[10] & 0xFF) << 8) | (SBuffer[11] & 0xFF);
                        int dLength = SBuffer[12] & 0xFF;
                        // A request is rejected when its byte count disagrees with the register
                        // count or its data did not all arrive. For count 3, dLength must be 6 and
                        // at least 19 bytes must have been read.
                        if (count * 2 != dLength || byteRead < 13 + dLength)
                        {
                            ns.Close();
                            s.Shutdown(SocketShutdown.Both);
                            continue;
                        }
                        // Registers are written in address order with one setRegisterData call
                        // each, so an earlier write has taken effect before a later one runs.
                        for (int k = 0; k < count; ++k)
                        {
                            int data = ((SBuffer[13 + k * 2] & 0xFF) << 8) | (SBuffer[14 + k * 2] & 0xFF);
                            setRegisterData(unitIdentifier, sAddr + k, data);
                        }
                        // The reply echoes the start address and register count; its length field
                        // 6 covers unit id, function code and those four bytes.
                        byte[] replyHead = new byte[12];
                        replyHead[0] = SBuffer[0];
                        replyHead[1] = SBuffer[1];
                        replyHead[2] = SBuffer[2];
                        replyHead[3] = SBuffer[3];
                        replyHead[4] = 0x00;
                        replyHead[5] = 0x06;
                        replyHead[6] = SBuffer[6];
                        replyHead[7] = SBuffer[7];
                        replyHead[8] = (byte)((sAddr >> 8) & 0xFF);
                        replyHead[9] = (byte)(sAddr & 0xFF);
                        replyHead[10] = (byte)((count >> 8) & 0xFF);
                        replyHead[11] = (byte)(count & 0xFF);
                        s.Send(replyHead);
                    }
                    // Keeps the connection open for half a second after replying and then closes
                    // it, so each connection holds the single worker for at least that long. A
                    // request with any other function code gets no reply and reaches this point
                    // directly.
                    try
                    {
                        Thread.Sleep(500);
                    }
                    catch (Exception exception) { 
                    }
                    // Closes the stream wrapper, then shuts down both directions of the socket.
                    ns.Close();
                    s.Shutdown(SocketShutdown.Both);
                }
            }
            catch (Exception ex) { }
            // Reached after the loop ends or an exception escapes it; clearing the listener under
            // the lock lets startServer and stopServer see that no server is running.
            lock (clients)
            {
                if (serverListener != null)
                {
                    serverListener.Stop();
                }
                serverListener = null;
            }
        }
        /// <summary>
        /// Completes an asynchronous accept that was started with the listener as its state, then
        /// records the socket in clients under the lock.
        /// </summary>
        private static void acceptCallback(IAsyncResult ar)
        {
            TcpListener listener = (TcpListener)ar.AsyncState;
            Socket s = listener.EndAcceptSocket(ar);
            lock (clients)
            {
                clients.Add(s);
            }
        }

        /// <summary>
        /// Maps a unit identifier and register address to a 16-bit value read from the gear cache,
        /// the regions or the feature settings. Returns 65535 for addresses it does not map and
        /// when the related Modbus feature is switched off in uiFile. Returns 0 when the
        /// configuration or the channel it needs is missing.
        /// </summary>
        private static int getRegisterData(int unitID, int addre)
        {
            // Units 0x20 to 0x3D each select one channel by a running index across all gateways.
            if (unitID >= 0x20 && unitID < 0x3E)
            {
                //luminaire
                if (ModBusTCPServerDaemon.cnfFile == null)
                    return 0;
                // Direct luminaire access must be enabled in uiFile; a null uiFile skips this
                // check.
                if (ModBusTCPServerDaemon.uiFile != null)
                {
                    if (!ModBusTCPServerDaemon.uiFile.AdvModBusTCP.Enabled ||
                        false == ModBusTCPServerDaemon.uiFile.AdvModBusTCP.DirectControlLuminaires)
                    {
                        return 65535;
                    }
                }
                mivanor.agv4.dali.DALIChannelControl channel = null;
                // Walks the gateways in order and subtracts each one's channel count. With two
                // gateways of 4 channels, unit 0x25 gives index 5, passes the first gateway and
                // lands on channel 1 of the second. An index beyond all channels leaves channel
                // null.
                int chIdx = unitID - 0x20;
                for (int idx = 0; idx < ModBusTCPServerDaemon.cnfFile.Gateways.Count; ++idx)
                {
                    if (chIdx < ModBusTCPServerDaemon.cnfFile.Gateways[idx].Channels.Length)
                    {
                        channel = ModBusTCPServerDaemon.cnfFile.Gateways[idx].Channels[chIdx];
                        break;
                    }
                    else
                    {
                        chIdx -= ModBusTCPServerDaemon.cnfFile.Gateways[idx].Channels.Length;
                    }
                }
                if (channel == null)
                {
                    return 0;
                }
                // Each gear takes a block of 64 registers: the quotient picks the gear in the
                // channel cache and the remainder picks the field. Address 0x85 (133) gives gear
                // 2, field 5, the fade time.
                int adr = addre / 0x40;
                int sRegIdx = addre % 0x40;
                // A gear index beyond the cache reads 65535.
                if (adr < 0 || adr >= System.Linq.Enumerable.Count(channel.Cache.Gears))
                {
                    return 65535;
                }
                if (sRegIdx == 0)
                {
                    return channel.Cache.Gears[adr].ArcLevel;
                }
                else if (sRegIdx == 0x01)
                {
                    return channel.Cache.Gears[adr].MaxLevel;
                }
                else if (sRegIdx == 0x02)
                {
                    return channel.Cache.Gears[adr].MinLevel;
                }
                else if (sRegIdx == 0x03)
                {
                    return channel.Cache.Gears[adr].PowerOnLevel;
                }
                else if (sRegIdx == 0x04)
                {
                    return channel.Cache.Gears[adr].SystemFailureLevel;
                }
                else if (sRegIdx == 0x05)
                {
                    return channel.Cache.Gears[adr].FadeTime;
                }
                else if (sRegIdx == 0x06)
                {
                    return channel.Cache.Gears[adr].FadeRate;
                }
                else if (sRegIdx == 0x07)
                {
                    return channel.Cache.Gears[adr].convertGroups();
                }
                else if (sRegIdx == 0x08)
                {
                    return channel.Cache.Gears[adr].Status.ToAsByte();
                }
                else if (sRegIdx == 0x09)
                {
                    return channel.Cache.Gears[adr].OperationMode;
                }
                else if (sRegIdx == 0x0A)
                {
                    // Light source types are packed into one register, the first entry in the low
                    // byte and the second in the high byte. Lengths not matched here fall through
                    // to the 65535 at the end.
                    if (channel.Cache.Gears[adr].LightSourcces.Length == 1)
                        return channel.Cache.Gears[adr].LightSourcces[0];
                    else if (channel.Cache.Gears[adr].LightSourcces.Length == 2)
                        return (channel.Cache.Gears[adr].LightSourcces[0] & 0xFF) | ((channel.Cache.Gears[adr].LightSourcces[1] & 0xFF) << 8);
                }
                else if (sRegIdx == 0x0B)
                {
                    // Device types are packed two per register over fields 0x0B to 0x0E, the
                    // earlier entry in the low byte, in the same way as the light sources.
                    if (channel.Cache.Gears[adr].DeviceTypes.Length == 1)
                        return channel.Cache.Gears[adr].DeviceTypes[0];
                    else if (channel.Cache.Gears[adr].DeviceTypes.Length == 2)
                        return (channel.Cache.Gears[adr].DeviceTypes[0] & 0xFF) | ((channel.Cache.Gears[adr].DeviceTypes[1] & 0xFF) << 8);
                }
                else if (sRegIdx == 0x0C)
                {
                    if (channel.Cache.Gears[adr].DeviceTypes.Length == 3)
                        return channel.Cache.Gears[adr].DeviceTypes[2];
                    else if (channel.Cache.Gears[adr].DeviceTypes.Length == 4)
                        return (channel.Cache.Gears[adr].DeviceTypes[2] & 0xFF) | ((channel.Cache.Gears[adr].DeviceTypes[3] & 0xFF) << 8);
                }
                else if (sRegIdx == 0x0D)
                {
                    if (channel.Cache.Gears[adr].DeviceTypes.Length == 5)
                        return channel.Cache.Gears[adr].DeviceTypes[4];
                    else if (channel.Cache.Gears[adr].DeviceTypes.Length == 6)
                        return (channel.Cache.Gears[adr].DeviceTypes[4] & 0xFF) | ((channel.Cache.Gears[adr].DeviceTypes[5] & 0xFF) << 8);
                }
                else if (sRegIdx == 0x0E)
                {
                    if (channel.Cache.Gears[adr].DeviceTypes.Length == 7)
                        return channel.Cache.Gears[adr].DeviceTypes[6];
                    else if (channel.Cache.Gears[adr].DeviceTypes.Length == 8)
                        return (channel.Cache.Gears[adr].DeviceTypes[6] & 0xFF) | ((channel.Cache.Gears[adr].DeviceTypes[7] & 0xFF) << 8);
                }
                else if (sRegIdx >= 0x10 && sRegIdx < 0x20)
                {
                    // Fields 0x10 to 0x1F read the levels of scenes 0 to 15, and fields 0x20 to
                    // 0x2F read the colour type of those same scenes.
                    return channel.Cache.Gears[adr].Scenes[sRegIdx - 0x10];
                }
                else if (sRegIdx >= 0x20 && sRegIdx < 0x30)
                {
                    return channel.Cache.Gears[adr].DT8Color.Scenes[sRegIdx - 0x20].OutputColorType;
                }
            }

            // Unit 0x3E maps regions by address range. Region index i is at address i for its last
            // recalled scene, at 128+i for its power state and at 256+i for its fault bits.
            if (unitID == 0x3E)
            {
                //controlgear or regions
                if (ModBusTCPServerDaemon.cnfFile == null)
                    return 0;
                if (ModBusTCPServerDaemon.uiFile != null)
                {
                    if (!ModBusTCPServerDaemon.uiFile.AdvModBusTCP.Enabled ||
                        false == ModBusTCPServerDaemon.uiFile.AdvModBusTCP.RegionControls)
                    {
                        return 65535;
                    }
                }
                // Region registers need uiFile; without it they read 0.
                if (ModBusTCPServerDaemon.uiFile == null)
                    return 0;
                // Returns the scene index last set through this server, or -1 after a direct level
                // or colour write, which the read reply sends as FF FF.
                if (addre < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //scene no
                    return ModBusTCPServerDaemon.uiFile.Regions[addre].ReservedLastUsedScene;
                }
                else if (addre >= 128 && addre - 128 < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //arc level
                    mivanor.agv4.dali.config.UICnfRegion region = ModBusTCPServerDaemon.uiFile.Regions[addre - 128];
                    // All four flags are gathered, but only whether any member gear has its arc
                    // power on reaches the result: 1 if any does, otherwise 0, which includes a
                    // region without members.
                    bool poweredOn = false;
                    bool noReply = false;
                    bool lampFailure = false;
                    bool gearFailure = false;
                    foreach (mivanor.agv4.dali.config.UICnfDeviceAccessParameter fDev in region.MemberUIs)
                    {
                        poweredOn |= fDev.MemberGear.Status.ArcPowerOn;
                        noReply |= fDev.MemberGear.Status.MissingShortAddr | fDev.MemberGear.Status.NoReply;
                        lampFailure |= fDev.MemberGear.Status.LampFailure;
                        gearFailure |= fDev.MemberGear.Status.GearFailure;
                    }
                    return poweredOn ? 0x01 : 0x00;
                }
                else if (addre >= 256 && addre - 256 < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //status
                    mivanor.agv4.dali.config.UICnfRegion region = ModBusTCPServerDaemon.uiFile.Regions[addre - 256];
                    bool poweredOn = false;
                    bool noReply = false;
                    bool lampFailure = false;
                    bool gearFailure = false;
                    // Fault bits are ORed over the members: 0x02 if any gear is missing or not
                    // replying, 0x04 for a lamp failure and 0x08 for a gear failure. A region with
                    // one missing gear and one lamp failure reads 6.
                    foreach (mivanor.agv4.dali.config.UICnfDeviceAccessParameter fDev in region.MemberUIs)
                    {
                        poweredOn |= fDev.MemberGear.Status.ArcPowerOn;
                        noReply |= fDev.MemberGear.Status.MissingShortAddr | fDev.MemberGear.Status.NoReply;
                        lampFailure |= fDev.MemberGear.Status.LampFailure;
                        gearFailure |= fDev.MemberGear.Status.GearFailure;
                    }
                    return (noReply ? 0x02 : 0x00)+(lampFailure ? 0x04 : 0x00)+(gearFailure ? 0x08 : 0x00);
                }
            }

            // Unit 0x3F exposes four features through their flags, region selections and schedule
            // parameters; the flags and the other two blocks each sit behind their own switch.
            if (unitID == 0x3F)
            {
                if (ModBusTCPServerDaemon.uiFile != null)
                {
                    if (!ModBusTCPServerDaemon.uiFile.AdvModBusTCP.Enabled)
                    {
                        return 65535;
                    }
                }
                //application fn
                if (ModBusTCPServerDaemon.uiFile == null ||
                    ModBusTCPServerDaemon.uiFile.AdvModBusTCP.EnableDisableAdvFeatures)
                {
                    //active
                    if (addre == 0x01)
                    {
                        return simpleui.util.ConfigurationFile.MidRestCCTParameters.Active ? 0x01 : 0x00;
                    }
                    else if (addre == 0x02)
                    {
                        return simpleui.util.ConfigurationFile.CircadianParameters.Active ? 0x01 : 0x00;
                    }
                    else if (addre == 0x03)
                    {
                        return simpleui.util.ConfigurationFile.OfficeOffParameters.Active ? 0x01 : 0x00;
                    }
                    else if (addre == 0x04)
                    {
                        return simpleui.util.ConfigurationFile.EnergyManagerParameters.Active ? 0x01 : 0x00;
                    }
                }
                // Region selections: four registers per feature form a 64-bit mask of region
                // indexes, 16 regions per register.
                if (ModBusTCPServerDaemon.uiFile == null ||
                    ModBusTCPServerDaemon.uiFile.AdvModBusTCP.ChangeAdvFeatureParameters)
                {
                    //region indexs selections
                    if (addre >= 0x40 && addre <= 0x43) //mid_rest
                    {
                        // The mask is built under the lock on the index list, so a concurrent
                        // write through setRegisterData is never seen half done. Indexes 3 and 17
                        // give mask 0x20008, so register 0x40 reads 8 and register 0x41 reads 2.
                        ulong regInds = 0;
                        lock (simpleui.util.ConfigurationFile.MidRestCCTParameters.RegionIndexs)
                        {
                            foreach (int regIdx in simpleui.util.ConfigurationFile.MidRestCCTParameters.RegionIndexs)
                            {
                                regInds |= (((ulong)1) << regIdx);
                            }
                        }
                        if (addre == 0x40)
                        {
                            return (int)(regInds & 0xFFFF);
                        }
                        else if (addre == 0x41)
                        {
                            return (int)((regInds >> 16) & 0xFFFF);
                        }
                        else if (addre == 0x42)
                        {
                            return (int)((regInds >> 32) & 0xFFFF);
                        }
                        else if (addre == 0x43)
                        {
                            return (int)((regInds >> 48) & 0xFFFF);
                        }
                    }
                    if (addre >= 0x44 && addre <= 0x47) //Circadian
                    {
                        ulong regInds = 0;
                        lock (simpleui.util.ConfigurationFile.CircadianParameters.RegionIndexs)
                        {
                            foreach (int regIdx in simpleui.util.ConfigurationFile.CircadianParameters.RegionIndexs)
                            {
                                regInds |= (((ulong)1) << regIdx);
                            }
                        }
                        if (addre == 0x44)
                        {
                            return (int)(regInds & 0xFFFF);
                        }
                        else if (addre == 0x45)
                        {
                            return (int)((regInds >> 16) & 0xFFFF);
                        }
                        else if (addre == 0x46)
                        {
                            return (int)((regInds >> 32) & 0xFFFF);
                        }
                        else if (addre == 0x47)
                        {
                            return (int)((regInds >> 48) & 0xFFFF);
                        }
                    }
                    if (addre >= 0x48 && addre <= 0x4B) //Office_Off
                    {
                        ulong regInds = 0;
                        lock (simpleui.util.ConfigurationFile.OfficeOffParameters.RegionIndexs)
                        {
                            foreach (int regIdx in simpleui.util.ConfigurationFile.OfficeOffParameters.RegionIndexs)
                            {
                                regInds |= (((ulong)1) << regIdx);
                            }
                        }
                        if (addre == 0x48)
                        {
                            return (int)(regInds & 0xFFFF);
                        }
                        else if (addre == 0x49)
                        {
                            return (int)((regInds >> 16) & 0xFFFF);
                        }
                        else if (addre == 0x4A)
                        {
                            return (int)((regInds >> 32) & 0xFFFF);
                        }
                        else if (addre == 0x4B)
                        {
                            return (int)((regInds >> 48) & 0xFFFF);
                        }
                    }
                    if (addre >= 0x4C && addre <= 0x4F) //eManager
                    {
                        ulong regInds = 0;
                        lock (simpleui.util.ConfigurationFile.EnergyManagerParameters.RegionIndexs)
                        {
                            foreach (int regIdx in simpleui.util.ConfigurationFile.EnergyManagerParameters.RegionIndexs)
                            {
                                regInds |= (((ulong)1) << regIdx);
                            }
                        }
                        if (addre == 0x4C)
                        {
                            return (int)(regInds & 0xFFFF);
                        }
                        else if (addre == 0x4D)
                        {
                            return (int)((regInds >> 16) & 0xFFFF);
                        }
                        else if (addre == 0x4E)
                        {
                            return (int)((regInds >> 32) & 0xFFFF);
                        }
                        else if (addre == 0x4F)
                        {
                            return (int)((regInds >> 48) & 0xFFFF);
                        }
                    }

                    // Schedule times read as hour*100+minute, so 17:30 reads 1730.
                    if (addre >= 0x100 && addre <= 0x106)
                    {
                        if (addre == 0x100)
                        {
                            return (simpleui.util.ConfigurationFile.MidRestCCTParameters.StartHour * 100) + simpleui.util.ConfigurationFile.MidRestCCTParameters.StartMinute;
                        }
                        else if (addre == 0x101)
                        {
                            return simpleui.util.ConfigurationFile.MidRestCCTParameters.StartCCTLv;
                        }
                        else if (addre == 0x102)
                        {
                            return simpleui.util.ConfigurationFile.MidRestCCTParameters.StartFadingTime;
                        }
                        else if (addre == 0x103)
                        {
                            return simpleui.util.ConfigurationFile.MidRestCCTParameters.StartDimDown;
                        }
                        else if (addre == 0x104)
                        {
                            return (simpleui.util.ConfigurationFile.MidRestCCTParameters.EndHour * 100) + simpleui.util.ConfigurationFile.MidRestCCTParameters.EndMinute;
                        }
                        else if (addre == 0x105)
                        {
                            return simpleui.util.ConfigurationFile.MidRestCCTParameters.EndScene;
                        }
                        else if (addre == 0x106)
                        {
                            return simpleui.util.ConfigurationFile.MidRestCCTParameters.EndFadingTime;
                        }
                    }
                    // Office-off times use the same hour*100+minute form; address 0x10C has no
                    // branch and reads 65535.
                    if (addre >= 0x107 && addre <= 0x10C)
                    {
                        if (addre == 0x107)
                        {
                            return (simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffHour * 100) + simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffMinute;
                        }
                        else if (addre == 0x108)
                        {
                            return (simpleui.util.ConfigurationFile.OfficeOffParameters.LastHour * 100) + simpleui.util.ConfigurationFile.OfficeOffParameters.LastMinute;
                        }
                        else if (addre == 0x109)
                        {
                            return simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffCCT;
                        }
                        else if (addre == 0x10A)
                        {
                            return simpleui.util.ConfigurationFile.OfficeOffParameters.RepeatMinutes;
                        }
                        else if (addre == 0x10B)
                        {
                            return simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffSpeed;
                        }
                    }


                    if (addre >= 0x10D && addre <= 0x111)
                    {
                        if (addre == 0x10D)
                        {
                            return simpleui.util.ConfigurationFile.EnergyManagerParameters.EMSReadSpeed;
                        }
                        else if (addre == 0x10E)
                        {
                            return simpleui.util.ConfigurationFile.EnergyManagerParameters.EMSSavePeriod;
                        }
                        else if (addre == 0x10F)
                        {
                            // Address 0x10F reads 0; the other unhandled addresses in this range
                            // fall through to 65535.
                            return 0;
                        }
                    }
                }
            }
            // Reached for unmapped units, addresses and fields.
            return 65535;
        }

        /// <summary>
        /// Applies a 16-bit register value through the same address map as getRegisterData.
        /// Luminaire writes update the cached gear field first and then send the matching command
        /// to the gear's short address. Region writes send commands to the member gears, and unit
        /// 0x3F writes change the feature settings. Writes to unmapped or read-only addresses, or
        /// to a feature that is switched off, are ignored without telling the caller.
        /// </summary>
        private static void setRegisterData(int unitID, int addre, int data)
        {
            if (unitID >= 0x20 && unitID < 0x3E)
            {
                //luminaire
                if (ModBusTCPServerDaemon.cnfFile == null)
                    return ;
                if (ModBusTCPServerDaemon.uiFile != null)
                {
                    if (!ModBusTCPServerDaemon.uiFile.AdvModBusTCP.Enabled ||
                        false == ModBusTCPServerDaemon.uiFile.AdvModBusTCP.DirectControlLuminaires)
                    {
                        return;
                    }
                }
                mivanor.agv4.dali.DALIChannelControl channel = null;
                int chIdx = unitID - 0x20;
                for (int idx = 0; idx < ModBusTCPServerDaemon.cnfFile.Gateways.Count; ++idx)
                {
                    if (chIdx < ModBusTCPServerDaemon.cnfFile.Gateways[idx].Channels.Length)
                    {
                        channel = ModBusTCPServerDaemon.cnfFile.Gateways[idx].Channels[chIdx];
                        break;
                    }
                    else
                    {
                        chIdx -= ModBusTCPServerDaemon.cnfFile.Gateways[idx].Channels.Length;
                    }
                }
                if (channel == null)
                {
                    return ;
                }
                int adr = addre / 0x40;
                int sRegIdx = addre % 0x40;
                // A gear index outside the cache is ignored.
                if (adr < 0 || adr >= System.Linq.Enumerable.Count(channel.Cache.Gears))
                {
                    return;
                }
                if (sRegIdx == 0)
                {
                    // Levels keep only the low byte, so writing 300 stores and sends 44.
                    channel.Cache.Gears[adr].ArcLevel = (short)(data % 0x100);
                    channel.CtrlGear.dimDirectly(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].ArcLevel);
                }
                else if (sRegIdx == 0x01)
                {
                    channel.Cache.Gears[adr].MaxLevel = (short)(data % 0x100);
                    channel.CtrlGear.setMaxLevel(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].MaxLevel);
                }
                else if (sRegIdx == 0x02)
                {
                    channel.Cache.Gears[adr].MinLevel = (short)(data % 0x100);
                    channel.CtrlGear.setMinLevel(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].MinLevel);
                }
                else if (sRegIdx == 0x03)
                {
                    channel.Cache.Gears[adr].PowerOnLevel = (short)(data % 0x100);
                    channel.CtrlGear.setPowerOnLevel(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].PowerOnLevel);
                }
                else if (sRegIdx == 0x04)
                {
                    channel.Cache.Gears[adr].SystemFailureLevel = (short)(data % 0x100);
                    channel.CtrlGear.setSystemFailureLevel(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].SystemFailureLevel);
                }
                else if (sRegIdx == 0x05)
                {
                    // Fade time and fade rate keep only the low four bits, 0 to 15, so writing 18
                    // gives 2.
                    channel.Cache.Gears[adr].FadeTime = (short)(data % 0x10);
                    channel.CtrlGear.setFadeTime(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].FadeTime);
                }
                else if (sRegIdx == 0x06)
                {
                    channel.Cache.Gears[adr].FadeRate = (short)(data % 0x10);
                    channel.CtrlGear.setFadeRate(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].FadeRate);
                }
                else if (sRegIdx == 0x07)
                {
                    // The whole group set is replaced: after the bits are copied, each of the 16
                    // groups gets a join or leave command, so every write sends 16 commands.
                    channel.Cache.Gears[adr].copyGroups(data);
                    for (int gIdx = 0; gIdx < 16; ++gIdx)
                    {
                        if (channel.Cache.Gears[adr].Groups[gIdx])
                        {
                            channel.CtrlGear.joinDeviceGroup(channel.Cache.Gears[adr].ShortAddress, gIdx);
                        }
                        else
                        {
                            channel.CtrlGear.leaveDeviceGroup(channel.Cache.Gears[adr].ShortAddress, gIdx);
                        }
                    }
                }
                else if (sRegIdx == 0x09)
                {
                    channel.Cache.Gears[adr].OperationMode = (short) (data % 0x100);
                    channel.CtrlGear.setOperationMode(channel.Cache.Gears[adr].ShortAddress, channel.Cache.Gears[adr].OperationMode);
                }
                else if (sRegIdx >= 0x10 && sRegIdx < 0x20)
                {
                    // Fields 0x10 to 0x1F set the level of scenes 0 to 15 from the low byte.
                    // Fields not listed here, such as the status at 0x08, are read-only, and
                    // writes to them are ignored.
                    channel.Cache.Gears[adr].Scenes[sRegIdx - 0x10] = (short)(data & 0xFF);
                    channel.CtrlGear.setDeviceSceneLevel(channel.Cache.Gears[adr].ShortAddress, sRegIdx-0x10, channel.Cache.Gears[adr].Scenes[sRegIdx - 0x10]);
                }
            }

            if (unitID == 0x3E)
            {
                //controlgear or regions
                if (ModBusTCPServerDaemon.cnfFile == null)
                    return;
                if (ModBusTCPServerDaemon.uiFile != null)
                {
                    if (!ModBusTCPServerDaemon.uiFile.AdvModBusTCP.Enabled ||
                        false == ModBusTCPServerDaemon.uiFile.AdvModBusTCP.RegionControls)
                    {
                        return;
                    }
                }
                if (ModBusTCPServerDaemon.uiFile == null)
                    return;
                // Scene recall: data is an index into the region's scene list, not a scene number,
                // and an index outside the list does nothing. The index is stored as the region's
                // last used scene for reads at the same address.
                if (addre < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //scene no
                    #region RecallScene
                    mivanor.agv4.dali.config.UICnfRegion region = ModBusTCPServerDaemon.uiFile.Regions[addre];
                    if (data >= 0 && data < region.ScenesID.Count)
                    {
                        int scnID = region.ScenesID[data];
                        region.ReservedLastUsedScene = data;
                        List<mivanor.agv4.dali.DALIChannelControl> chs = new List<mivanor.agv4.dali.DALIChannelControl>();
                        // With a valid DALI group (0 to 15), one group command goes to each
                        // distinct owner channel, tracked in chs; otherwise every member gear gets
                        // its own command at its short address.
                        if (region.UseDALIGroup && region.DALIGroupNo >= 0 && region.DALIGroupNo < 16)
                        {
                            dali.objs.DALIAddress gpAddr = dali.objs.DALIAddress.fromGroupShortAddress(region.DALIGroupNo);
                            foreach (var fDev in region.MemberUIs)
                            {
                                if (chs.Contains(fDev.MemberGear.OwnerChannel))
                                {
                                    continue;
                                }
                                chs.Add(fDev.MemberGear.OwnerChannel);
                                fDev.MemberGear.OwnerChannel.CtrlGear.recallScene(gpAddr, scnID);
                            }
                        }
                        else
                        {
                            foreach (var fDev in region.MemberUIs)
                            {
                                fDev.MemberGear.OwnerChannel.CtrlGear.recallScene(fDev.MemberGear.ShortAddress, scnID);
                            }
                        }
                    }


                    #endregion
                }
                // Direct level for region index addre-128: the last used scene is set to -1 and
                // data goes to dimDirectly unchanged.
                if (addre >= 128 && addre - 128 < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //arc level
                    mivanor.agv4.dali.config.UICnfRegion region = ModBusTCPServerDaemon.uiFile.Regions[addre - 128];
                    region.ReservedLastUsedScene = -1;
                    List<mivanor.agv4.dali.DALIChannelControl> chs = new List<mivanor.agv4.dali.DALIChannelControl>();
                    // Same group-or-member dispatch as the scene recall above.
                    if (region.UseDALIGroup && region.DALIGroupNo >= 0 && region.DALIGroupNo < 16)
                    {
                        dali.objs.DALIAddress gpAddr = dali.objs.DALIAddress.fromGroupShortAddress(region.DALIGroupNo);
                        foreach (var fDev in region.MemberUIs)
                        {
                            if (chs.Contains(fDev.MemberGear.OwnerChannel))
                            {
                                continue;
                            }
                            chs.Add(fDev.MemberGear.OwnerChannel);
                            fDev.MemberGear.OwnerChannel.CtrlGear.dimDirectly(gpAddr, data);
                        }
                    }
                    else
                    {
                        foreach (var fDev in region.MemberUIs)
                        {
                            fDev.MemberGear.OwnerChannel.CtrlGear.dimDirectly(fDev.MemberGear.ShortAddress, data);
                        }
                    }
                }
                // Colour temperature for region index addre-256: data is passed as given and is
                // also stored as each member's cached current value.
                if (addre >= 256 && addre - 256 < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //colour temperature
                    mivanor.agv4.dali.config.UICnfRegion region = ModBusTCPServerDaemon.uiFile.Regions[addre - 256];
                    region.ReservedLastUsedScene = -1;
                    List<mivanor.agv4.dali.DALIChannelControl> chs = new List<mivanor.agv4.dali.DALIChannelControl>();
                    if (region.UseDALIGroup && region.DALIGroupNo >= 0 && region.DALIGroupNo < 16)
                    {
                        dali.objs.DALIAddress gpAddr = dali.objs.DALIAddress.fromGroupShortAddress(region.DALIGroupNo);
                        foreach (var fDev in region.MemberUIs)
                        {
                            // The cache is updated before the duplicate-channel check, so every
                            // member records the new value even when its channel has already had
                            // the group command.
                            fDev.MemberGear.DT8Color.CurrentColorTemperature = data;
                            if (chs.Contains(fDev.MemberGear.OwnerChannel))
                            {
                                continue;
                            }
                            chs.Add(fDev.MemberGear.OwnerChannel);
                            fDev.MemberGear.OwnerChannel.CtrlColor.setColorTemperature(gpAddr, data, true);
                            fDev.MemberGear.OwnerChannel.CtrlColor.activateChange(gpAddr);
                        }
                    }
                    else
                    {
                        foreach (var fDev in region.MemberUIs)
                        {
                            fDev.MemberGear.OwnerChannel.CtrlColor.setColorTemperature(fDev.MemberGear.ShortAddress, data, true);
                            fDev.MemberGear.OwnerChannel.CtrlColor.activateChange(fDev.MemberGear.ShortAddress);

                            fDev.MemberGear.DT8Color.CurrentColorTemperature = data;
                        }
                    }
                }
                // Region index addre-384 takes a reciprocal value: cct is 1000000/data with
                // integer division, so 250 gives 4000 and 300 gives 3333. Zero or negative data
                // returns at once, before the division.
                if (addre >= 384 && addre - 384 < ModBusTCPServerDaemon.uiFile.Regions.Count)
                {
                    //colour temperature
                    if (data <= 0)
                        return;
                    mivanor.agv4.dali.config.UICnfRegion region = ModBusTCPServerDaemon.uiFile.Regions[addre - 384];
                    region.ReservedLastUsedScene = -1;
                    int cct = 1000000 / data;
                    List<mivanor.agv4.dali.DALIChannelControl> chs = new List<mivanor.agv4.dali.DALIChannelControl>();
                    if (region.UseDALIGroup && region.DALIGroupNo >= 0 && region.DALIGroupNo < 16)
                    {
                        dali.objs.DALIAddress gpAddr = dali.objs.DALIAddress.fromGroupShortAddress(region.DALIGroupNo);
                        foreach (var fDev in region.MemberUIs)
                        {
                            fDev.MemberGear.DT8Color.CurrentColorTemperature = cct;
                            if (chs.Contains(fDev.MemberGear.OwnerChannel))
                            {
                                continue;
                            }
                            chs.Add(fDev.MemberGear.OwnerChannel);
                            fDev.MemberGear.OwnerChannel.CtrlColor.setColorTemperature(gpAddr, cct, true);
                            fDev.MemberGear.OwnerChannel.CtrlColor.activateChange(gpAddr);
                        }
                    }
                    else
                    {
                        foreach (var fDev in region.MemberUIs)
                        {
                            fDev.MemberGear.OwnerChannel.CtrlColor.setColorTemperature(fDev.MemberGear.ShortAddress, cct, true);
                            fDev.MemberGear.OwnerChannel.CtrlColor.activateChange(fDev.MemberGear.ShortAddress);
                            fDev.MemberGear.DT8Color.CurrentColorTemperature = cct;
                        }
                    }
                }
            }

            // Unit 0x3F writes mirror the reads: flags, region masks and schedule parameters, each
            // behind the same switch as its read.
            if (unitID == 0x3F)
            {
                if (ModBusTCPServerDaemon.uiFile != null)
                {
                    if (!ModBusTCPServerDaemon.uiFile.AdvModBusTCP.Enabled)
                    {
                        return;
                    }
                }
                //application fn
                if (ModBusTCPServerDaemon.uiFile == null ||
                    ModBusTCPServerDaemon.uiFile.AdvModBusTCP.EnableDisableAdvFeatures)
                {
                    //active
                    if (addre == 0x01)
                    {
                        // Only exactly 1 activates a feature; any other value, including 2,
                        // deactivates it.
                        simpleui.util.ConfigurationFile.MidRestCCTParameters.Active = data == 0x01;
                    }
                    else if (addre == 0x02)
                    {
                        simpleui.util.ConfigurationFile.CircadianParameters.Active = data == 0x01;
                    }
                    else if (addre == 0x03)
                    {
                        simpleui.util.ConfigurationFile.OfficeOffParameters.Active = data == 0x01;
                    }
                    else if (addre == 0x04)
                    {
                        simpleui.util.ConfigurationFile.EnergyManagerParameters.Active = data == 0x01;
                    }
                }
                if (ModBusTCPServerDaemon.uiFile == null ||
                    ModBusTCPServerDaemon.uiFile.AdvModBusTCP.ChangeAdvFeatureParameters)
                {
                    //region indexs selections
                    if (addre >= 0x40 && addre <= 0x43) //mid_rest
                    {
                        // Each write replaces 16 bits of the mask, and register 0x41 covers
                        // regions 16 to 31. Writing 0x0005 to 0x41 adds regions 16 and 18 and
                        // removes 17 and 19 to 31; the Contains check keeps an index from being
                        // added twice.
                        lock (simpleui.util.ConfigurationFile.MidRestCCTParameters.RegionIndexs)
                        {
                            for (int idx=0;idx<16;++idx)
                            {
                                int bitIdx = (addre - 0x40) * 16 + idx;
                                if ((data & (1 << idx)) == 0)
                                {
                                    simpleui.util.ConfigurationFile.MidRestCCTParameters.RegionIndexs.Remove(bitIdx);
                                }
                                else if(!simpleui.util.ConfigurationFile.MidRestCCTParameters.RegionIndexs.Contains(bitIdx))
                                {
                                    simpleui.util.ConfigurationFile.MidRestCCTParameters.RegionIndexs.Add(bitIdx);
                                }
                            }
                        }
                    }
                    if (addre >= 0x44 && addre <= 0x47) //circadian
                    {
                        lock (simpleui.util.ConfigurationFile.CircadianParameters.RegionIndexs)
                        {
                            for (int idx=0;idx<16;++idx)
                            {
                                int bitIdx = (addre - 0x44) * 16 + idx;
                                if ((data & (1 << idx)) == 0)
                                {
                                    simpleui.util.ConfigurationFile.CircadianParameters.RegionIndexs.Remove(bitIdx);
                                }
                                else
                                {
                                    if (!simpleui.util.ConfigurationFile.CircadianParameters.RegionIndexs.Contains(bitIdx))
                                    {
                                        simpleui.util.ConfigurationFile.CircadianParameters.RegionIndexs.Add(bitIdx);
                                    }
                                }
                            }
                        }
                    }
                    if (addre >= 0x48 && addre <= 0x4B) //Office_Off
                    {
                        lock (simpleui.util.ConfigurationFile.OfficeOffParameters.RegionIndexs)
                        {
                            for (int idx=0;idx<16;++idx)
                            {
                                int bitIdx = (addre - 0x48) * 16 + idx;
                                if ((data & (1 << idx)) == 0)
                                {
                                    simpleui.util.ConfigurationFile.OfficeOffParameters.RegionIndexs.Remove(bitIdx);
                                }
                                else
                                {
                                    if (!simpleui.util.ConfigurationFile.OfficeOffParameters.RegionIndexs.Contains(bitIdx))
                                    {
                                        simpleui.util.ConfigurationFile.OfficeOffParameters.RegionIndexs.Add(bitIdx);
                                    }
                                }
                            }
                        }
                    }
                    if (addre >= 0x4C && addre <= 0x4F) //eManager
                    {
                        lock (simpleui.util.ConfigurationFile.EnergyManagerParameters.RegionIndexs)
                        {
                            for (int idx=0;idx<16;++idx)
                            {
                                int bitIdx = (addre - 0x4C) * 16 + idx;
                                if ((data & (1 << idx)) == 0)
                                {
                                    simpleui.util.ConfigurationFile.EnergyManagerParameters.RegionIndexs.Remove(bitIdx);
                                }
                                else
                                {
                                    if (!simpleui.util.ConfigurationFile.EnergyManagerParameters.RegionIndexs.Contains(bitIdx))
                                    {
                                        simpleui.util.ConfigurationFile.EnergyManagerParameters.RegionIndexs.Add(bitIdx);
                                    }
                                }
                            }
                        }
                    }

                    // Out-of-range values are not rejected; each one is wrapped into range with a
                    // remainder.
                    if (addre >= 0x100 && addre <= 0x106)
                    {
                        if (addre == 0x100)
                        {
                            // The time is hour*100+minute with each part reduced into range: 1730
                            // sets 17:30, and 2575 sets 01:15.
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.StartHour = (data / 100) % 24;
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.StartMinute = (data % 100) % 60;
                        }
                        else if (addre == 0x101)
                        {
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.StartCCTLv = data;
                        }
                        else if (addre == 0x102)
                        {
                            // Fading times and the end scene are reduced to 0 to 15, and the
                            // dim-down value to 0 to 253.
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.StartFadingTime = data % 0x10;
                        }
                        else if (addre == 0x103)
                        {
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.StartDimDown = data % 0xFE;
                        }
                        else if (addre == 0x104)
                        {
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.EndHour = (data / 100) % 24;
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.EndMinute = (data % 100) % 60;
                        }
                        else if (addre == 0x105)
                        {
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.EndScene = data % 0x10;
                        }
                        else if (addre == 0x106)
                        {
                            simpleui.util.ConfigurationFile.MidRestCCTParameters.EndFadingTime = data % 0x10;
                        }
                    }
                    if (addre >= 0x107 && addre <= 0x10C)
                    {
                        if (addre == 0x107)
                        {
                            simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffHour = (data / 100) % 24;
                            simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffMinute = (data % 100) % 60;
                        }
                        else if (addre == 0x108)
                        {
                            simpleui.util.ConfigurationFile.OfficeOffParameters.LastHour = (data / 100) % 24;
                            simpleui.util.ConfigurationFile.OfficeOffParameters.LastMinute = (data % 100) % 60;
                        }
                        else if (addre == 0x109)
                        {
                            simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffCCT = data;
                        }
                        else if (addre == 0x10A)
                        {
                            // Repeat minutes are reduced to 0 to 719, and the turn-off speed to 0
                            // to 15.
                            simpleui.util.ConfigurationFile.OfficeOffParameters.RepeatMinutes = data % 720;
                        }
                        else if (addre == 0x10B)
                        {
                            simpleui.util.ConfigurationFile.OfficeOffParameters.TurnOffSpeed = data%0x10;
                        }
                    }
                    if (addre >= 0x10D && addre <= 0x111)
                    {
                        if (addre == 0x10D)
                        {
                            // The read speed is reduced to 0 to 2 and the save period to 0 to 59.
                            simpleui.util.ConfigurationFile.EnergyManagerParameters.EMSReadSpeed = data % 3;
                        }
                        else if (addre == 0x10E)
                        {
                            simpleui.util.ConfigurationFile.EnergyManagerParameters.EMSSavePeriod = data % 60;
                        }
                    }
                }
            }
        }
    }
}
