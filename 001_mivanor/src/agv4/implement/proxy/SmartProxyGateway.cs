/*
 * Presents several child gateways as one by mapping a flat channel number onto the child that owns
 * it. addChildGateway appends a child with its channel count. Channel-addressed calls walk the
 * children in that order, subtracting each count until the remaining channel fits, then forward
 * with that local channel. Calls without a channel go to every child, and the yes/no queries
 * succeed only when no child refuses. The proxy keeps its own offline flag, serial counter and
 * write time beside the children's state.
 */
using System;
using System.Collections.Generic;

using mivanor.agv4.dali;
using mivanor.agv4.dali.api;

namespace mivanor.agv4.implement.proxy
{
    /// <summary>
    /// Both interfaces are implemented explicitly, so their members are reachable only through an
    /// interface-typed reference; addChildGateway is the only public member of the class itself.
    /// </summary>
    public class SmartProxyGateway : IntermediaAccessLayer, IntermediaDALIControlLayer
    {
        /// <summary>
        /// Parallel to NoChannelOfGateway: entry i of each list describes the same child, and list
        /// order fixes which global channels each child receives.
        /// </summary>
        private List<IntermediaAccessLayer> SubGateways=new List<IntermediaAccessLayer>();
        /// <summary>
        /// Channel count per child. Counts 4 and 2 give global channels 0-3 to child 0 and 4-5 to
        /// child 1, so global channel 5 reaches child 1 as local channel 1.
        /// </summary>
        private List<int> NoChannelOfGateway = new List<int>();

        public DateTime LastWriteTime = DateTime.MinValue;
        private bool statusOffline = true;

        /// <summary>
        /// Both lists are appended together to keep their indices aligned. Nothing removes a child,
        /// and a child added with count 0 can never be chosen by the routing.
        /// </summary>
        public void addChildGateway(IntermediaAccessLayer gwy, int noChnl)
        {
            SubGateways.Add(gwy);
            NoChannelOfGateway.Add(noChnl);
        }
        // IntermediaAccessLayer interface implementations
        bool IntermediaAccessLayer.checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout)
        {
            // Reaches a child only when the remaining channel is below its count. With counts 4
            // and 2, channel 6 is reduced to 2 and then 0 without a match, so the method returns
            // false with null data.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel < NoChannelOfGateway[ii])
                {
                    return SubGateways[ii].checkResponse(channel, serialnumber, out data, out time, timeout);
                }
                else
                {
                    channel -= NoChannelOfGateway[ii];
                }
            }
            data = null;
            time = DateTime.MinValue;
            return false;
        }
        void IntermediaAccessLayer.clearBuffers()
        {
            // Forwards to every child in order; there is no channel to route.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].clearBuffers();
            }
        }
        void IntermediaAccessLayer.closeConnection()
        {
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].closeConnection();
            }
        }
        void IntermediaAccessLayer.eventNotifier_checkEvents()
        {
            // Polls each child in turn, so with demo children each call waits about 1 ms per
            // child.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].eventNotifier_checkEvents();
            }
        }
            
        void IntermediaAccessLayer.eventNotifier_NotifyListeners()
        {
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].eventNotifier_NotifyListeners();
            }
        }
        DateTime IntermediaAccessLayer.getLastWriteTime()
        {
            // Returns the proxy's own field, not any child's write time.
            return LastWriteTime;
        }
        private uint SerialNumberCount = 0;
        /// <summary>
        /// Same 1..65535 cycle as the demo gateway, but with a separate counter; channel-routed
        /// sends return the child's serial number, not this one.
        /// </summary>
        uint IntermediaAccessLayer.getSerialNumber()
        {
            SerialNumberCount = (SerialNumberCount + 1) & 0xFFFF;
            if (SerialNumberCount == 0)
            {
                SerialNumberCount = 1;
            }
            return SerialNumberCount;
        }

        bool IntermediaAccessLayer.isConnected()
        {
            // True only if every child reports connected, and true when there are no children.
            // Unlike isOffline, this asks the children rather than the proxy flag.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                if (!SubGateways[ii].isConnected())
                {
                    return false;
                }
            }
            return true;
        }
        bool IntermediaAccessLayer.isOffline()
        {
            // Reads only the proxy's flag, which setOffline and setOnline change after updating
            // the children.
            return statusOffline;
        }
        void IntermediaAccessLayer.registerNotifyListeners(DALIEventListener enot)
        {
            // Forwards to the children present now, so a child added later does not receive
            // listeners registered earlier.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].registerNotifyListeners(enot);
            }
        }
        uint IntermediaAccessLayer.sendCodes(ushort channel, List<byte> barys)
        {
            // Same routing as checkResponse with the test written the other way round. A channel
            // beyond all children returns uint.MaxValue, the value the demo gateway uses for a
            // failed send.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return SubGateways[ii].sendCodes(channel, barys);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaAccessLayer.sendCodes(ushort channel, byte[] barys)
        {
            // Array overload with the same routing, so both overloads reach the same child for a
            // given channel.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return SubGateways[ii].sendCodes(channel, barys);
                }
            }
            return uint.MaxValue;
        }
        /// <summary>
        /// Routes like sendCodes, then casts the child to the control interface; a child that
        /// implements only IntermediaAccessLayer throws InvalidCastException here.
        /// </summary>
        uint IntermediaDALIControlLayer.sendDALI102Command(ushort channel, byte DALI102Target, byte DALI102Command, short priorty, short repeattimes)
        {
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI102Command(
                        channel, DALI102Target, DALI102Command, priorty, repeattimes
                        );
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI102CommandWithDTRs(ushort channel, byte DALI102Target, byte DALI102Command,
	        bool twice,
            short DTR0, short DTR1, short DTR2, bool queryDTR0, bool queryDTR1, bool queryDTR2,
            short priorty)
        {

            // Only the channel changes on the way down; every other argument is passed to the
            // chosen child as received.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI102CommandWithDTRs(
                        channel, DALI102Target, DALI102Command,
                        twice, DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2,
                        priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI102DeviceTypeCommandWithDTRs(ushort channel, byte DeviceType,
                byte DALI102Target, byte DALI102Command,
	        bool twice,
            short DTR0, short DTR1, short DTR2, bool queryDTR0, bool queryDTR1, bool queryDTR2,
            short priorty)
        {
            // DeviceType and the DTR arguments are forwarded untouched, so the child builds its
            // own frame layout.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI102DeviceTypeCommandWithDTRs(
                        channel, DeviceType, DALI102Target, DALI102Command,
                        twice, DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2,
                        priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI102ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty)
        {
            // bank, start and end are passed as ints, so any truncation to bytes happens in the
            // child.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI102ReadBank(
                        channel, DALI102Target, bank, start, end, priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI102ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty)
        {
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI102ReadWholeBank(
                        channel, DALI102Target, bank, priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI103Command(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty, short repeattimes)
        {
            // The same subtraction routing applies to every DALI103 forwarder below; a channel
            // past the last child's range yields uint.MaxValue.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI103Command(
                        channel, DALI103Target, DALI103OpCode, DALI103Command, priorty, repeattimes);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI103CommandWithDTRs(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command,
	        bool twice,
            short DTR0, short DTR1, short DTR2, bool queryDTR0, bool queryDTR1, bool queryDTR2,
            short priorty)
        {

            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI103CommandWithDTRs(
                        channel, DALI103Target, DALI103OpCode, DALI103Command,
                        twice, DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2,
                        priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI103ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty)
        {
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI103ReadBank(
                        channel, DALI102Target, bank, start, end, priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI103ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty)
        {
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI103ReadWholeBank(
                        channel, DALI102Target, bank, priorty);
                }
            }
            return uint.MaxValue;
        }
        uint IntermediaDALIControlLayer.sendDALI105Command(ushort channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty, short repeattimes)
        {
            // Forwards the four operands unchanged to the child that owns the channel.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel >= NoChannelOfGateway[ii])
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
                else
                {
                    return ((IntermediaDALIControlLayer)SubGateways[ii]).sendDALI105Command(
                        channel, Op1, Op2, Op3, Op4, priorty, repeattimes);
                }
            }
            return uint.MaxValue;
        }
        TestConnectionResult IntermediaAccessLayer.sendTest(int timeout = 300)
        {
            // Stops at the first child that answers FAILED or LOGIN_REQUIRED and returns that
            // result, so later children are not tested. Any other answer counts as a pass, and no
            // children means PASSED.
            for (int iGW = 0; iGW < SubGateways.Count; iGW++)
            {
                TestConnectionResult eTest = SubGateways[iGW].sendTest(timeout);
                if (eTest == TestConnectionResult.FAILED)
                {
                    return eTest;
                }
                if (eTest == TestConnectionResult.LOGIN_REQUIRED)
                {
                    return eTest;
                }
            }
            return TestConnectionResult.PASSED;
        }
        void IntermediaAccessLayer.setMivanorGateway(MivanorGateway gw)
        {
        }
        void IntermediaAccessLayer.setOffline()
        {
            // Children go offline first, then the proxy flag is set.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].setOffline();
            }
            statusOffline = true;
        }
        void IntermediaAccessLayer.setOnline()
        {
            // Children go online first, then the proxy flag is cleared, so isOffline changes only
            // after every child has been told.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].setOnline();
            }
            statusOffline = false;
        }
        // remote sign in
        bool IntermediaAccessLayer.signIn(string username, string password)
        {
            // Stops at the first child that rejects the credentials, so later children are not
            // tried. It returns true when there are no children.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                if (!SubGateways[ii].signIn(username, password))
                {
                    return false;
                }
            }
            return true;
        }
        uint IntermediaAccessLayer.stopAllRunningCommands(ushort channel)
        {
            // Routes with the same subtraction as checkResponse; unmatched channels return
            // uint.MaxValue.
            for (int ii = 0; ii < NoChannelOfGateway.Count; ii++)
            {
                if (channel < NoChannelOfGateway[ii])
                {
                    return SubGateways[ii].stopAllRunningCommands(channel);
                }
                else
                {
                    channel -= (ushort)NoChannelOfGateway[ii];
                }
            }
            return uint.MaxValue;
        }
        bool IntermediaAccessLayer.supportMivanorAddressing()
        {
            // Holds only if every child has the capability. The demo gateway reports false, so any
            // proxy containing one reports false.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                if (!SubGateways[ii].supportMivanorAddressing())
                {
                    return false;
                }
            }
            return true;
        }
        bool IntermediaAccessLayer.supportMivanorSmartEngine()
        {
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                if (!SubGateways[ii].supportMivanorSmartEngine())
                {
                    return false;
                }
            }
            return true;
        }
        void IntermediaAccessLayer.unregisterNotifyListeners(DALIEventListener enot)
        {
            // Forwards to every current child, each of which removes the listener if it holds it.
            for (int ii = 0; ii < SubGateways.Count; ii++)
            {
                SubGateways[ii].unregisterNotifyListeners(enot);
            }
        }
    }
}
