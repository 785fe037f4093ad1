/*
 * Holds a 64-bit numeric variable. Because long is a value type, DeepClone only needs to copy Name
 * and Value into a new instance.
 */
namespace BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables
{
    public class CustomBurnVariableNumeric : CustomBurnVariable<long>
    {
        public override long Value { get; set; }

        public override ICustomBurnVariable ShallowClone()
        {
            return (CustomBurnVariableNumeric)base.ShallowClone();
        }

        public override ICustomBurnVariable DeepClone()
        {
            return new CustomBurnVariableNumeric
            {
                Name = Name,
                Value = Value
            };
        }
    }
}
