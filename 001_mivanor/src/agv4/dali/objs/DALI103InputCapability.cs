/*
 * Packs three capability flags into the low three bits of a byte and unpacks them: bit 0 is the
 * application controller, bit 1 is input units, and bit 2 is controller always on. The byte form
 * is used by ToAsByte and CopyFromByte; the save form is the same value as a decimal string. Bits
 * above 2 are ignored on read.
 */
namespace mivanor.agv4.dali.objs
{
    public class DALI103InputCapability
    {
        public bool HasApplicationController = true;
        public bool HasInputUnits = false;
        public bool ApplicationControllerAlwaysOn = false;

        public DALI103InputCapability() { }

        public void CopyFromByte(byte bb)
        {
            HasApplicationController = ((bb & 0x01) != 0);
            HasInputUnits = ((bb & 0x02) != 0);
            ApplicationControllerAlwaysOn = ((bb & 0x04) != 0);
        }
        public byte ToAsByte()
        {
            return (byte)(((byte)(((HasApplicationController != false) ? 1 : 0) |
                    (HasInputUnits ? 2 : 0)))
                    | (ApplicationControllerAlwaysOn ? 4 : 0));
        }
        public string serializeSave()
        {
            int bct = 0;

            bct |= (HasApplicationController != false) ? 1 : 0;
            bct |= (HasInputUnits ? 2 : 0);
            bct |= (ApplicationControllerAlwaysOn ? 4 : 0);
            return bct.ToString();
        }
        public void deserializeSave(string sbb)
        {
            int bct = 0;
            // If sbb is null or not an integer, TryParse sets bct to 0. All three flags then
            // become false, including HasApplicationController despite its true default.
            int.TryParse(sbb, out bct);
            HasApplicationController = ((bct & 0x01) != 0);
            HasInputUnits = ((bct & 0x02) != 0);
            ApplicationControllerAlwaysOn = ((bct & 0x04) != 0);
        }
    }
}
