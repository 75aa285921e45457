namespace mivanor.agv4.configurator.forms.subform
{
    /// <summary>
    /// One kind of gateway that the Select Gateway dialog can search for.
    /// </summary>
    public class GatewayTypeCatalog
    {
        public enum GWTYPE
        {
            NONE,
            USB_SERIAL,
            BLE_SERIAL,
            AGV3,
            AGV4IP
        }

        /// <summary>
        /// Labels of the types in the order of the dialog's type buttons: serial, BLE, V3, V4 IP.
        /// The dialog overwrites them from CommonAttributes.VarGatewayTypes and the language texts.
        /// </summary>
        public static string[] DisplayText = new string[]
        {
            "USB Serial Gateways",
            "BLE Serial Gateways",
            "Mivanor SmartLink V3 Gateways",
            "Mivanor SmartGeneration Gateway"
        };

        public readonly GWTYPE GWType;

        public GatewayTypeCatalog(GWTYPE type)
        {
            GWType = type;
        }
    }
}
