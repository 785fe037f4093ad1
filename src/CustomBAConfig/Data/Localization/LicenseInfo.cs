/*
 * Pairs a license id with its RTF file path. Both clone methods yield equal field values, since
 * the strings are copied by reference and strings are immutable.
 */
using CommonUtils.Utils;

namespace BRIVIRIO.Common.CustomBAConfig.Data.Localization
{
    public class LicenseInfo : IShallowCloneable<LicenseInfo>, IDeepCloneable<LicenseInfo>
    {
        public string Id { get; set; }

        public string RtfFile { get; set; }

        public virtual LicenseInfo ShallowClone()
        {
            return (LicenseInfo)this.MemberwiseClone();
        }

        public LicenseInfo DeepClone()
        {
            return new LicenseInfo
            {
                Id = Id,
                RtfFile = RtfFile
            };
        }
    }
}
