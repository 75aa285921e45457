namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Cancel flag shared between a dialog and the job it runs. Value is a field, not a property,
    /// so a job can hand it on as <c>ref pm.Cancel.Value</c> to the core loaders, which poll it.
    /// </summary>
    public class CancelObject
    {
        public bool Value;
    }
}
