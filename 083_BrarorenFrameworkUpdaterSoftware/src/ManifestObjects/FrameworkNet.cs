/*
 * Declares a manifest requirement type that passes its version and operator strings to
 * ARequirement.
 */
namespace Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects {
    public class FrameworkNet : ARequirement {
  public FrameworkNet() {}
    public FrameworkNet(string version, string op) : base(version, op) {}
  }
}
