/*
 * Custom jumps to 4, leaving 3 unnamed; the members after it follow as 5 to 10.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum OrderModeV2
    {
        None = 0,
        Category = 1,
        Alpha = 2,
        Custom = 4,
        FavoriteGroup,
        ManualByRoom,
        GroupOrders,
        Themes,
        BySectionsAndLaubsterTablet,
        Eco
    }
}
