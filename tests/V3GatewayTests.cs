using System;
using System.IO;
using System.Linq;
using System.Text;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.extFlash;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using standin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SmartLink V3 gateways (issue 9): the V3 access layer over the frame link, against the
    /// gateway stand-in, and the V3 page.
    /// </summary>
    public class V3GatewayTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };

        public V3GatewayTests()
        {
            stand.Start();
        }

        public void Dispose()
        {
            stand.Stop();
        }

        MivanorGateway signedIn()
        {
            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByAGV3("127.0.0.1", stand.Port, 2, "host", "inst", "admin", "PASS");
            gw.AccessLayer.setOnline();
            Assert.Equal(TestConnectionResult.LOGIN_REQUIRED, gw.AccessLayer.sendTest(3000));
            Assert.True(gw.signIn());
            return gw;
        }

        static AGV3ServerTCP server(MivanorGateway gw)
        {
            return ((MivanorV3AccessImp)gw.AccessLayer).agv3Imp;
        }

        [Fact]
        public void TheConfiguratorReadsIdentityNamesVersionAndMacAndRestarts()
        {
            MivanorGateway gw = signedIn();
            AGV3ServerConfigurator c = server(gw).Configurator;
            AGV3ServerUIDAndVersion id = c.GetUniqueIDAndVersion();
            Assert.Equal(stand.UUID1, (ulong)id.UniqueID1 << 32 | id.UniqueID2);
            Assert.Equal(stand.UUID2, (ulong)id.UniqueID3 << 32 | id.UniqueID4);
            Assert.Equal(stand.DeviceName, c.getServiceInstanceName());
            Assert.Equal(stand.BLEName, c.getServiceHostName());
            stand.VersionCode = 0x031E0105;
            Assert.Equal("30.1.5", c.getFirmwareVersion());
            Assert.Equal("3", c.getHardwareVersion());
            Assert.Equal(0x010000000002UL, c.getMacAddressData());
            Assert.True(server(gw).isConnectionAlive());
            Assert.True(c.restartServer());
            Assert.Equal(1, stand.RebootCount);
        }
    }
}
