/*
 * Holds a variable whose value is a Version. DeepClone rebuilds the value from its text, so 1.2.3
 * becomes "1.2.3" and then a new Version with equal components. A null value stays null.
 */
using System;

namespace BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables
{
    public class CustomBurnVariableVersion : CustomBurnVariable<Version>
    {
        public override Version Value { get; set; }

        public override ICustomBurnVariable ShallowClone()
        {
            return (CustomBurnVariableVersion)base.ShallowClone();
        }

        public override ICustomBurnVariable DeepClone()
        {
            return new CustomBurnVariableVersion
            {
                Name = Name,
                Value = Value != null ? new Version(Value.ToString()) : null
            };
        }
    }
}
