// Stand-in for the Windows Runtime Bluetooth API (Windows.Storage.Streams part), which Mono does
// not have. IBuffer is the byte buffer GATT values travel in; byte[].AsBuffer() and
// IBuffer.ToArray() (WindowsRuntimeExtensions.cs) convert real bytes to and from it.
namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Capacity { get; }

        uint Length { get; set; }
    }
}
