/*
 * Numbering starts at 1, from Ribbon to Icons at 5; iconLabel equals Icons.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SequenceView
    {
        Ribbon = 1,
        Calendar,
        BigButtons,
        Lines,
        Icons,
        iconLabel = Icons
    }
}
