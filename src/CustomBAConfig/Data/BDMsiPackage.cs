using BRIVIRIO.Common.Config.Data;

using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Common.CustomBAConfig.Data
{
    /// <summary>
    /// An MSI package in the bundle, with its features.
    /// </summary>
    public class BDMsiPackage : BDPackage
    {
        /// <summary>
        /// Get or set whether the list of MsiFeatures is expanded
        /// </summary>
        public bool FeaturesExpanded { get; set; }

        /// <summary>
        /// Get or set the list of avaliable MSI features.
        /// </summary>
        public List<BDMsiFeature> MsiFeatures { get; set; }

        /// <summary>
        /// Shallow copy, so the clone shares the MsiFeatures list and its feature objects.
        /// </summary>
        public override BDPackage ShallowClone()
        {
            return (BDMsiPackage)base.ShallowClone();
        }

        public override BDPackage DeepClone()
        {
            BDMsiPackage clone = new BDMsiPackage
            {
                Id = Id,
                Description = Description,
                DisplayName = DisplayName,
                IsOptional = this.IsOptional,
                ShowInSummary = this.ShowInSummary,
                ShowVersion = ShowVersion,
                FeaturesExpanded = FeaturesExpanded
            };

            // Each feature is cloned on its own; a null list becomes empty, so edits to features
            // on the clone leave the original unchanged.
            clone.MsiFeatures = MsiFeatures?.Select(f => f.DeepClone()).ToList() ?? new List<BDMsiFeature>();

            return clone;
        }
    }
}
