/*
 * Views 0 to 4; Icons and iconLabel are other names for Mosaic.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum GroupView
    {
        Mosaic,
        Ribbon,
        List,
        BigButtons,
        Lines,
        Icons = Mosaic,
        iconLabel = Mosaic
    }
}
