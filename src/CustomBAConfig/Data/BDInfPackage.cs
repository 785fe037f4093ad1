using System.Collections.Generic;
using System.Linq;

using BRIVIRIO.Common.Config.Data;

namespace BRIVIRIO.Common.CustomBAConfig.Data
{
    public class BDInfPackage : BDCustomPackage
    {
        #region Properties

        /// <summary>
        /// Get or set whether a clean install is performed.
        /// </summary>
        public bool CleanInstall { get; set; }

        /// <summary>
        /// Get or set the main INF file of the package.
        /// </summary>
        public string MainINF { get; set; }

        /// <summary>
        /// Get or set the list of INF files to install.
        /// </summary>
        public List<string> InfFiles { get; set; }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Shallow copy, so the clone and the original share the same InfFiles list.
        /// </summary>
        public override BDPackage ShallowClone()
        {
            return (BDInfPackage)base.ShallowClone();
        }

        public override BDPackage DeepClone()
        {
            // A null InfFiles becomes an empty list in the clone, so a clone never carries a null
            // list.
            var clone = new BDInfPackage
            {
                Id = this.Id,
                Description = Description,
                DisplayName = DisplayName,
                IsOptional = IsOptional,
                ShowInSummary = this.ShowInSummary,
                ShowVersion = ShowVersion,
                CleanInstall = this.CleanInstall,
                InfFiles = InfFiles?.ToList() ?? new List<string>()
            };
            // Strings are immutable, so assigning the reference is enough for a deep copy.
            clone.SourcePath = SourcePath; //just path, no need for clone
            clone.MainINF = MainINF;
            clone.UninstallEnabled = this.UninstallEnabled;
            return clone;
        }

        #endregion Functions
    }
}
