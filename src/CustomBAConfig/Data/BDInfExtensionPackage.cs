/*
 * Adds a target path to an INF package. DeepClone first delegates to the base INF deep clone and
 * then copies its values, together with TargetPath, into a new extension instance. As a result,
 * InfFiles in the clone is the fresh list made by the base rather than the original's list.
 */
namespace BRIVIRIO.Common.CustomBAConfig.Data
{
    /// <summary>
    /// An INF package installed as an extension, with its own target path.
    /// </summary>
    public class BDInfExtensionPackage : BDInfPackage
    {
        #region Properties

        /// <summary>
        /// Get or set the target path for the driver.
        /// </summary>
        public string TargetPath { get; set; }

        #endregion Properties

        #region Functions

        public override BDPackage ShallowClone()
        {
            // MemberwiseClone keeps the runtime type, so this cast succeeds and TargetPath is
            // copied along with everything else.
            return (BDInfExtensionPackage)base.ShallowClone();
        }

        public override BDPackage DeepClone()
        {
            // This result is only used as a source of values; it is a plain BDInfPackage and is
            // discarded after its fields are copied.
            BDInfPackage infPackage = (BDInfPackage)base.DeepClone();
            return new BDInfExtensionPackage
            {
                Id = infPackage.Id,
                Description = infPackage.Description,
                DisplayName = infPackage.DisplayName,
                IsOptional = infPackage.IsOptional,
                ShowInSummary = infPackage.ShowInSummary,
                ShowVersion = infPackage.ShowVersion,
                SourcePath = infPackage.SourcePath,
                CleanInstall = infPackage.CleanInstall,
                UninstallEnabled = infPackage.UninstallEnabled,
                MainINF = infPackage.MainINF,
                InfFiles = infPackage.InfFiles,
                TargetPath = this.TargetPath,
            };
        }

        #endregion Functions
    }
}
