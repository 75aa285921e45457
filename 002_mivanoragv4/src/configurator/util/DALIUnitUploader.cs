/*
 * Declares one upload method that takes a ProcessingMessage and returns a bool.
 */
namespace mivanor.agv4.configurator.util
{
    public interface DALIUnitUploader
    {
        bool uploadUnitData(ProcessingMessage pm);
    }
}
