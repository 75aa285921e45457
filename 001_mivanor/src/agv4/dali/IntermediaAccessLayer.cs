using HWND = System.IntPtr;
using System;
using System.Collections.Generic;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// The mean DALI extern function object of this library,receive  IntermediaDALIControlLayer Object
    /// </summary>
    public interface IntermediaAccessLayer : IntermediaDALIControlLayer
    {

        /// <summary>
        /// Return this current Mivanor gateway product serial number
        /// </summary>
        /// <returns>producted serial number</returns>
        uint getSerialNumber();
        /// <summary>
        /// Test the producted is online or offline.
        /// </summary>
        bool isOffline();
        /// <summary>
        /// Set the current producted is offline.
        /// </summary>
        void setOffline();
        /// <summary>
        /// Set the current product is online.
        /// </summary>
        void setOnline();
        /// <summary>
        /// Close current producted interface connection gracefully.
        /// </summary>
        void closeConnection();
        /// <summary>
        /// If this live object is connected the Mivanor Gateway, return true, otherwise false.
        /// </summary>
        bool isConnected();
        /// <summary>
        /// [For the device which support authorized only]OEM factory can sign in before  use the API SDK
        /// </summary>
        /// <param name="username">String.</param>
        /// <param name="password">String.</param>
        /// <returns>return true if authorized by mivanor gateway, otherwise false to unauthorized</returns>
        bool signIn(string username, string password);
        /// <summary>
        /// Register an Event Listener into notifier list
        /// </summary>
        /// <param name="enot">Event Listener</param>
        void registerNotifyListeners(DALIEventListener enot);

        /// <summary>
        /// To remove an existing registered event listener from the notifier list.
        /// </summary>
        /// <param name="enot">Event Listener</param>
        void unregisterNotifyListeners(DALIEventListener enot);

        /// <summary>
        /// Call all notifiers notify immediratlly for those new event in its queue. Once no new events in its queue, it'll return.
        /// </summary>
        void eventNotifier_NotifyListeners();
        
        /// <summary>
        /// Call all notifier check events for new events in its queue, but not notify to listeners immediratlly.
        /// </summary>
        void eventNotifier_checkEvents();

        /// <summary>
        /// Assign the MivanorGateway so this level can handle its events directly 
        /// </summary>
        /// <param name="gw"></param>
        void setMivanorGateway(MivanorGateway gw);

        /// <summary>
        /// Send codes refer to the list to Mivanor DALI Communication Engine
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="barys"></param>
        /// <returns></returns>
        UInt32 sendCodes(UInt16 channel, List<Byte> barys);
        /// <summary>
        /// Send codes refer to the array to Mivanor DALI Communication Engine
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="barys"></param>
        /// <returns></returns>
        UInt32 sendCodes(UInt16 channel, Byte[] barys);

        /// <summary>
        /// Checking the channel whether have respond of the command, a timeout is necessary, 0=non-wait-response
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="serialnumber"></param>
        /// <param name="data"></param>
        /// <param name="time"></param>
        /// <param name="timeout">Timeout in milliseconds; 0=Non-wait; non-zero is the number of milliseconds to wait</param>
        /// <returns></returns>
        bool checkResponse(int channel, UInt32 serialnumber, out Byte[] data, out DateTime time, int timeout = 1000);

        /// <summary>
        /// Check whether DALI Engine is under service or not.
        /// </summary>
        /// <returns></returns>
        TestConnectionResult sendTest(int timeout = 600);
        
        /// <summary>
        /// Clear all command buffers
        /// </summary>
        void clearBuffers();

        /// <summary>
        /// Stop all running commands on the specified channel
        /// </summary>
        /// <param name="channel">Channel number to clear commands from</param>
        /// <returns>Serial number for the stop command</returns>
        UInt32 stopAllRunningCommands(ushort channel);

        /// <summary>
        /// [For message filter extension supporting] For these major commands like:DTR,Compare,Search,Power On,Short Circuit,proxi command, return it can response mivanor specail energence response or not,
        /// </summary>
        /// <returns></returns>
        Boolean supportMivanorAddressing();
        
        /// <summary>
        /// Whether the engine supports the smart engine features or not
        /// </summary>
        /// <returns></returns>
        Boolean supportMivanorSmartEngine();

        /// <summary>
        /// in addition, return last successful command sent to gw's time
        /// </summary>
        /// <returns></returns>
        DateTime getLastWriteTime();
    }
}
