/*
 * Wraps one GATT service, copying its handle and UUID, and loads its included services and
 * characteristics on demand. getFullServiceList fills both arrays together. getSubervices and
 * getCharacters call it whenever their array is null or empty, so a service that really has none
 * is queried again on every call. Included services are wrapped without loading their own lists
 * until they are asked.
 */
namespace mivanor.agv4.implement.ble
{
    using System;
    using System.Linq;
    using Windows.Devices.Bluetooth.GenericAttributeProfile;


    public class BLEService
    {
        internal GattDeviceService service;
        public UInt16 AttributeHandle;
        public String UUID;

        private BLEService[] Subservices;
        private BLECharacter[] Characters;

        internal BLEService(GattDeviceService s)
        {
            this.service = s;

            this.AttributeHandle = service.AttributeHandle;
            this.UUID = service.Uuid.ToString();
            
        }
        public BLEService[] getSubervices()
        {
            // Also reloads the characteristics, since getFullServiceList always rebuilds both
            // arrays.
            if (this.Subservices == null || this.Subservices.Length == 0) getFullServiceList();


            return this.Subservices;
        }

        public BLECharacter[] getCharacters()
        {
            if (this.Characters == null || this.Characters.Length == 0) getFullServiceList();
            return this.Characters;
        }

        /// <summary>
        /// Each half has its own try, so a failure listing included services still lets
        /// characteristics load. A null result or an exception leaves an empty array rather than
        /// null.
        /// </summary>
        internal void getFullServiceList()
        {
            try
            {
                var svc = this.service.GetAllIncludedServices();
                if (svc == null)
                {
                    this.Subservices = new BLEService[0];
                }
                else
                {
                    var _svc = svc.ToArray();
                    this.Subservices = new BLEService[_svc.Length];
                    for (int i = 0; i < _svc.Length; i++)
                    {
                        // Wrapped only; their own included services and characteristics stay
                        // unloaded until requested.
                        Subservices[i] = new BLEService(_svc[i]);
                    }
                }
            }
            catch (System.Exception e) { this.Subservices = new BLEService[0]; }

            try
            {
                var c = this.service.GetAllCharacteristics();
                if (c == null)
                {
                    this.Characters = new BLECharacter[0];
                }
                else
                {
                    var _char = c.ToArray();
                    this.Characters = new BLECharacter[_char.Length];
                    for (int i = 0; i < _char.Length; i++)
                    {
                        Characters[i] = new BLECharacter(_char[i]);
                    }
                }
            }
            catch (System.Exception e) { this.Characters = new BLECharacter[0]; }
        }



    }
}
