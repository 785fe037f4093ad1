/*
 * Holds a variable whose value is a SecureString. Unlike the other variables, it releases that
 * value when disposed.
 */
using System.Security;

namespace BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables
{
    public class CustomBurnVariableSecureString : CustomBurnVariable<SecureString>
    {
        public override SecureString Value { get; set; }

        public override ICustomBurnVariable ShallowClone()
        {
            // The member-wise copy shares the same SecureString instance, so disposing either
            // object disposes the shared value.
            return (CustomBurnVariableSecureString)base.ShallowClone();
        }

        public override ICustomBurnVariable DeepClone()
        {
            var clone = new CustomBurnVariableSecureString
            {
                Name = Name
            };

            if (Value != null)
            {
                // Copy gives the clone its own SecureString, so disposing the clone leaves the
                // original usable.
                clone.Value = Value.Copy();
            }

            return clone;
        }

        protected override void OnDisposing()
        {
            Value?.Dispose();
            base.OnDisposing();
        }
    }
}
