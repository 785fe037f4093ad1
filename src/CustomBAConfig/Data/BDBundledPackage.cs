namespace BRIVIRIO.Common.CustomBAConfig.Data
{
    /// <summary>
    /// "Bundled" package - a package expected to be installed by its own installer, before the bundle.
    /// Bundled MSI packages are not considered "bundled" in the context of this class.
    /// </summary>
    public class BDBundledPackage : BDPackage
    {
        /// <summary>
        /// Shallow copy works through MemberwiseClone in the base, so the cast always succeeds and
        /// every field is shared with the original.
        /// </summary>
        public override BDPackage ShallowClone()
        {
            return (BDBundledPackage)base.ShallowClone();
        }

        /// <summary>
        /// Copies only the common package fields; a new instance means later edits to the clone
        /// never reach the original.
        /// </summary>
        public override BDPackage DeepClone()
        {
            return new BDBundledPackage
            {
                Id = Id,
                Description = Description,
                DisplayName = DisplayName,
                IsOptional = this.IsOptional,
                ShowInSummary = this.ShowInSummary,
                ShowVersion = ShowVersion
            };
        }
    }
}
