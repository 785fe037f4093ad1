/*
 * Generic base for a named bootstrapper variable with a typed value. Subclasses supply the value
 * property and DeepClone, while ShallowClone is a member-wise copy.
 */
using CommonUtils.Utils;

namespace BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables
{
    /// <summary>
    /// For a given custom bootstrapper variable, get or set the name/type/value.
    /// </summary>
    public abstract class CustomBurnVariable<T> : ICustomBurnVariable
    {
        private bool _disposed = false;
        private readonly object _disposeLock = new object();

        public string Name { get; set; }

        public abstract T Value { get; set; }

        public virtual ICustomBurnVariable ShallowClone()
        {
            return (ICustomBurnVariable)this.MemberwiseClone();
        }

        public abstract ICustomBurnVariable DeepClone();

        public void Dispose()
        {
            // The flag and lock ensure OnDisposing runs at most once, even with repeated calls.
            DisposableUtils.DisposeSafe(ref _disposed, _disposeLock, OnDisposing);
        }

        /// <summary>
        /// Hook for subclasses that own disposable values.
        /// </summary>
        protected virtual void OnDisposing() { }
    }
}
