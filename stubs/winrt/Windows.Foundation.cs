// Stand-in for the Windows Runtime Bluetooth API (Windows.Foundation part), which Mono does not
// have. It declares only what the project's BLE code calls: the TypedEventHandler delegate and
// IAsyncOperation<T> as a thin wrapper over an already created Task<T>. AsTask() lives in
// WindowsRuntimeExtensions.cs.
namespace Windows.Foundation
{
    using System;
    using System.Threading.Tasks;

    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public enum AsyncStatus
    {
        Started = 0,
        Completed = 1,
        Canceled = 2,
        Error = 3,
    }

    public interface IAsyncOperation<TResult>
    {
        AsyncStatus Status { get; }

        /// <summary>Result of a completed operation; throws if it has not completed yet.</summary>
        TResult GetResults();
    }

    /// <summary>IAsyncOperation over a Task; the stand-ins create them already completed.</summary>
    internal sealed class TaskAsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        internal readonly Task<TResult> Task;

        internal TaskAsyncOperation(Task<TResult> task)
        {
            Task = task;
        }

        internal static IAsyncOperation<TResult> FromResult(TResult result)
        {
            return new TaskAsyncOperation<TResult>(System.Threading.Tasks.Task.FromResult(result));
        }

        public AsyncStatus Status
        {
            get
            {
                switch (Task.Status)
                {
                    case TaskStatus.RanToCompletion: return AsyncStatus.Completed;
                    case TaskStatus.Faulted: return AsyncStatus.Error;
                    case TaskStatus.Canceled: return AsyncStatus.Canceled;
                    default: return AsyncStatus.Started;
                }
            }
        }

        public TResult GetResults()
        {
            if (!Task.IsCompleted)
            {
                throw new InvalidOperationException("The asynchronous operation has not completed.");
            }
            return Task.GetAwaiter().GetResult();
        }
    }
}
