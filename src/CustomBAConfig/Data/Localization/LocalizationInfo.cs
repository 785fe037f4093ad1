/*
 * Groups the default culture id with locale and license entries, each keyed by id.
 */
using System.Collections.Generic;
using System.Linq;

using CommonUtils.Utils;

namespace BRIVIRIO.Common.CustomBAConfig.Data.Localization
{
    public class LocalizationInfo : IShallowCloneable<LocalizationInfo>, IDeepCloneable<LocalizationInfo>
    {
        public string DefaultCultureId { get; set; }

        public Dictionary<string, LocaleInfo> Locales { get; set; }

        public Dictionary<string, LicenseInfo> Licenses { get; set; }

        public virtual LocalizationInfo ShallowClone()
        {
            return (LocalizationInfo)this.MemberwiseClone();
        }
          
        public LocalizationInfo DeepClone()
        {
            // Null dictionaries stay null. Otherwise keys are reused and every value is
            // deep-cloned, so a null value inside either dictionary would throw
            // NullReferenceException.
            return new LocalizationInfo
            {
                DefaultCultureId = DefaultCultureId,
                Locales = Locales?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.DeepClone()),
                Licenses = Licenses?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.DeepClone())
            };
        }
    }
}
