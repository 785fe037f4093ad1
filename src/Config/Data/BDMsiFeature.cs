/*
 * Holds one MSI feature from a package definition. Every property is a string or bool, so the
 * shallow and deep copies come out equivalent.
 */
using CommonUtils.Utils;

namespace BRIVIRIO.Common.Config.Data
{
    public class BDMsiFeature : IShallowCloneable<BDMsiFeature>, IDeepCloneable<BDMsiFeature>
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Defaults to true, so a feature is optional unless the definition says otherwise.
        /// </summary>
        public bool IsOptional { get; set; } = true;
        public bool IsSelected { get; set; }

        public virtual BDMsiFeature ShallowClone()
        {
            return (BDMsiFeature)MemberwiseClone();
        }

        public BDMsiFeature DeepClone()
        {
            return new BDMsiFeature
            {
                Id = Id,
                DisplayName = DisplayName,
                IsOptional = IsOptional,
                IsSelected = IsSelected
            };
        }
    }
}
