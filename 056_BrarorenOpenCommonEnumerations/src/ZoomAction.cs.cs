/*
 * Lists zoom actions; More and Less are aliases with ZoomIn's and ZoomOut's values.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ZoomAction
    {
        ZoomIn,
        ZoomOut,
        Default,
        ZOOMOUTMAX,
        /// <summary>
        /// More equals ZoomIn (0), so comparisons cannot tell the two names apart.
        /// </summary>
        More = ZoomIn,
        Less = ZoomOut
    }
}
