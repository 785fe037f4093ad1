// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.Utils;

using System;

public static class DisposableUtils
{
    /// <summary>
    /// Under lockObject, runs onDisposing the first time only and marks it disposed; later calls
    /// do nothing.
    /// </summary>
    public static void DisposeSafe(ref bool disposed, object lockObject, Action onDisposing)
    {
        lock (lockObject)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            onDisposing();
        }
    }
}
