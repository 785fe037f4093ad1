/*
 * Describes one locale by its id, XML file path and whether it is primary. DeepClone copies all
 * three fields, and because they are strings and a bool, its result matches ShallowClone.
 */
using CommonUtils.Utils;

namespace BRIVIRIO.Common.CustomBAConfig.Data.Localization
{
    public class LocaleInfo : IShallowCloneable<LocaleInfo>, IDeepCloneable<LocaleInfo>
    {
        public string Id { get; set; }

        public string XmlFile { get; set; }

        public bool IsPrimary { get; set; }

        public virtual LocaleInfo ShallowClone()
        {
            return (LocaleInfo)this.MemberwiseClone();
        }

        public LocaleInfo DeepClone()
        {
            return new LocaleInfo
            {
                Id = Id,
                XmlFile = XmlFile,
                IsPrimary = IsPrimary
            };
        }
    }
}
