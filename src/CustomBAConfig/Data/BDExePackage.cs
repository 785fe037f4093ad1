/*
 * Represents an executable package. ShallowClone reuses the base member-wise copy, and DeepClone
 * builds a new instance by copying the six common package properties.
 */
namespace BRIVIRIO.Common.CustomBAConfig.Data
{
    public class BDExePackage: BDPackage
    {
        public override BDPackage ShallowClone()
        {
            return (BDExePackage)base.ShallowClone();
        }

        public override BDPackage DeepClone()
        {
            return new BDExePackage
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
