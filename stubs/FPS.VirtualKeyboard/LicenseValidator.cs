// Stand-in for the FPS virtual keyboard library: the licence key the keyboard service hands to it.
namespace FPS.VirtualKeyboard.Common
{
    public static class LicenseValidator
    {
        /// <summary>The licence key given to the keyboard control.</summary>
        public static string LicenceKey { get; set; }
    }
}
