/*
 * Contract for objects exposing a read-only ID with an editable name and icon.
 */
namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public interface IObjectBO
    {
        int ID { get; }
        string Name { get; set; }
        string Icon { get; set; }
    }
}
