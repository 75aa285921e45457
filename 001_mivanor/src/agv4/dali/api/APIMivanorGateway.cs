using System;

namespace mivanor.agv4.dali.api
{
    /// <summary>
    /// Keys of a gateway's Configurations, its connection types, and the calls that pages make on
    /// any gateway.
    /// </summary>
    public abstract class APIMivanorGateway
    {
        /// <summary>
        /// These are the names under which a gateway's Configurations values are found. Renaming
        /// one makes values kept under the old name unreachable.
        /// </summary>
        public const string CONFIGURATOR_CONNECTTYPE = "CONNTYPE";
        public const string CONFIGURATOR_CONNECTION = "CONNECTION";
        public const string CONFIGURATOR_PORT = "PORT";
        public const string CONFIGURATOR_USERNAME = "USERNAME";
        public const string CONFIGURATOR_PASSWORD = "PASSWORD";
        public const string CONFIGURATOR_HOSTNAME = "HOSTNAME";
        public const string CONFIGURATOR_INSTANCENAME = "INSTANCENAME";
        public const string CONFIGURATOR_DALICHANNELS = "DALICHANNELS";
        public const string CONFIGURATOR_BLENAME = "BLENAME";
        public const string CONFIGURATOR_MACADDR = "MACADDR";
        public const string CONFIGURATOR_GRIDCHNLS = "GRIDCHNLS";

        public const string GATEWAY_TYPE_SERIAL = "SERIAL";
        public const string GATEWAY_TYPE_BLE = "BLE";
        public const string GATEWAY_TYPE_AGV3 = "AGV3";
        public const string GATEWAY_TYPE_ZENRIVAN = "ZENRIVAN";
        public const string GATEWAY_TYPE_SIMPLE_IP = "SIMPLE_IP";
        public const string GATEWAY_TYPE_ADVANCE_IP = "ADVANCE_IP";

        /// <summary>
        /// These four are the calls pages make on any gateway without knowing its connection type.
        /// </summary>
        public abstract TestConnectionResult testConnection(int waittime);
        public abstract bool signIn(string userName, string password);
        public abstract string getGatewayType();
        public abstract void closeConnection();
    }
}
