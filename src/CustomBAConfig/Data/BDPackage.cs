using CommonUtils.Utils;

namespace BRIVIRIO.Common.CustomBAConfig.Data
{
    /// <summary>
    /// Base for every package kind; each subclass has to supply DeepClone so the clone keeps its
    /// concrete type.
    /// </summary>
    public abstract class BDPackage : IShallowCloneable<BDPackage>, IDeepCloneable<BDPackage>
    {
        public abstract BDPackage DeepClone();

        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public bool ShowVersion { get; set; }

        /// <summary>
        /// MemberwiseClone copies reference fields by reference; subclasses override this only to
        /// narrow the cast.
        /// </summary>
        public virtual BDPackage ShallowClone()
        {
            return (BDPackage)this.MemberwiseClone();
        }

        /// <summary>
        /// Get or set whether package should be visible on the InstallationPage. True by default.
        /// </summary>
        public bool ShowInSummary { get; set; } = true;

        /// <summary>
        /// Get or set whether the package is optional. True by default.
        /// </summary>
        public bool IsOptional { get; set; } = true;
    }
}
