/*
 * Shared base for package definitions with a source path. UninstallEnabled starts true, so parsers
 * that set it only when the attribute is present leave uninstall enabled by default.
 */
using BRIVIRIO.Common.CustomBAConfig.Data;

namespace BRIVIRIO.Common.Config.Data
{
    public abstract class BDCustomPackage : BDPackage
    {
        public string SourcePath { get; set; }
        public bool UninstallEnabled { get; set; } = true;
    }
}
