namespace BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables
{
    public class CustomBurnVariableString : CustomBurnVariable<string>
    {
        public override string Value { get; set; }

        /// <summary>
        /// Is it a string which is used for GUI only which
        /// should maintain the expected culture
        /// </summary>
        public bool Localization { get; set; }

        public override ICustomBurnVariable ShallowClone()
        {
            return (CustomBurnVariableString)base.ShallowClone();
        }

        /// <summary>
        /// Strings are immutable, so sharing Value is safe in a deep copy.
        /// </summary>
        public override ICustomBurnVariable DeepClone()
        {
            return new CustomBurnVariableString
            {
                Name = Name,
                Value = Value,
                Localization = Localization
            };
        }
    }
}
