namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Represent a device category in the devices tree. 
    /// </summary>
    public class DeviceCategoryBO : AObjectBO
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCategoryBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="icon">The icon.</param>
        public DeviceCategoryBO(int id, string name, string icon)
            : base(id, name, icon)
        { }
    }
}
