/*
 * Describes an MSIX package entry, adding a source file name and two install flags to the custom
 * package fields, with shallow and deep clone overrides.
 */
using BRIVIRIO.Common.CustomBAConfig.Data;

namespace BRIVIRIO.Common.Config.Data
{
    public class BDMsixPackage : BDCustomPackage
    {
        public string SourceFile { get; set; }
        public bool PerMachine { get; set; } = false;
        public bool InstallDependencies { get; set; }

        /// <summary>
        /// The cast checks that the base implementation really produced a BDMsixPackage, and throws
        /// otherwise.
        /// </summary>
        public override BDPackage ShallowClone()
        {
            return (BDMsixPackage)base.ShallowClone();
        }

        /// <summary>
        /// Each property is copied by hand, so any property added to this class or its bases must
        /// also be added here, or the copy silently loses it.
        /// </summary>
        public override BDPackage DeepClone()
        {
            return new BDMsixPackage
            {
                Id = Id,
                Description = Description,
                DisplayName = DisplayName,
                IsOptional = IsOptional,
                ShowInSummary = ShowInSummary,
                ShowVersion = ShowVersion,
                SourcePath = SourcePath,
                SourceFile = SourceFile,
                UninstallEnabled = UninstallEnabled,
                PerMachine = PerMachine,
                InstallDependencies = InstallDependencies
            };
        }
    }
}
