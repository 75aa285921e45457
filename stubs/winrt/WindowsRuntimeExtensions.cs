// Stand-in for the Windows Runtime interop extension methods used by the Bluetooth code, which
// Mono does not have: AsTask() turns an IAsyncOperation<T> back into its Task<T>; AsBuffer() wraps
// a byte[] as an IBuffer (no copy, like the original) and ToArray() copies an IBuffer's bytes out.
// The byte handling is real; nothing here talks to a device.
namespace System
{
    using System.Threading.Tasks;
    using global::Windows.Foundation;

    public static class WindowsRuntimeSystemExtensions
    {
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            var op = source as TaskAsyncOperation<TResult>;
            if (op == null) throw new NotSupportedException("Only operations created by the stand-in can be converted to a Task.");
            return op.Task;
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    using global::Windows.Storage.Streams;

    public static class WindowsRuntimeBufferExtensions
    {
        /// <summary>Wraps the array itself (no copy); Length and Capacity are the array length.</summary>
        public static IBuffer AsBuffer(this byte[] source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            return new ByteArrayBuffer(source);
        }

        /// <summary>Copies the first Length bytes of the buffer into a new array.</summary>
        public static byte[] ToArray(this IBuffer source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            var buf = source as ByteArrayBuffer;
            if (buf == null) throw new ArgumentException("Only buffers created by the stand-in can be read.", nameof(source));
            byte[] copy = new byte[buf.Length];
            Array.Copy(buf.Data, copy, copy.Length);
            return copy;
        }
    }

    internal sealed class ByteArrayBuffer : IBuffer
    {
        internal readonly byte[] Data;
        private uint length;

        internal ByteArrayBuffer(byte[] data)
        {
            Data = data;
            length = (uint)data.Length;
        }

        public uint Capacity
        {
            get { return (uint)Data.Length; }
        }

        public uint Length
        {
            get { return length; }
            set
            {
                if (value > Capacity) throw new ArgumentOutOfRangeException(nameof(value));
                length = value;
            }
        }
    }
}
