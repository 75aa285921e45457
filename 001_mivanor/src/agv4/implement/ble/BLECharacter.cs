/*
 * Wraps one GATT characteristic, copying its handle, UUID and user description at construction,
 * and gathers the values it reports into a byte buffer. Call listenCharacter first: it attaches
 * valuechanged and switches notifications on. After that, each reported value is appended to the
 * buffer, and readCharacter takes out everything collected so far. The buffer itself is the lock
 * object, so the handler and readers never touch the list at the same moment.
 */
namespace mivanor.agv4.implement.ble
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.Runtime.InteropServices.WindowsRuntime;
    using Windows.Devices.Bluetooth.GenericAttributeProfile;

    public class BLECharacter
    {
        internal GattCharacteristic character;
        public UInt16 AttributeHandle;
        public String UUID;
        public String Description;

        private List<Byte> readBuffer = new List<byte>();

        internal BLECharacter( GattCharacteristic c)
        {
            this.character = c;
            this.AttributeHandle = character.AttributeHandle;
            this.UUID = character.Uuid.ToString();
            this.Description = character.UserDescription;

        }

        /// <summary>
        /// Returns all bytes received since the previous call, in arrival order, and empties the
        /// buffer; gives an empty array when nothing arrived.
        /// </summary>
        public byte[] readCharacter()
        {
            lock(readBuffer)
            {
                byte[] bf = readBuffer.ToArray();
                readBuffer.Clear();
                return bf;
            }
        }

        public void listenCharacter()
        {
            lock (readBuffer)
            {
                character.ValueChanged += valuechanged;
            }
            // The device sends no value changes until its notifications are switched on.
            character.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify).AsTask().Wait();
        }
        void valuechanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            // An Indicate or Notify reported that the value has changed.
            lock (readBuffer)
            {
                // Values accumulate rather than replace, so a 3-byte and then a 2-byte
                // notification between reads come back as one 5-byte array.
                readBuffer.AddRange(args.CharacteristicValue.ToArray());
            }

        }
   

        public void writeCharacter(byte[] data)
        {
            // The data is handed over as an IBuffer and the returned operation is not waited on.
            character.WriteValueAsync(data.AsBuffer());
        }



    }
}
