namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Marks the objects that make up the house configuration serialized for the portal
    /// (see the ISerializer of BOSerialization).
    /// </summary>
    public interface IConfigurationObject
    {
    }
}
