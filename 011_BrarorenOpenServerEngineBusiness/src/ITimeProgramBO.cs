/*
 * Common contract for time program items: each exposes a settable integer Id.
 */
namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public interface ITimeProgramBO
    {
        #region Properties

        int Id { get; set; }

        #endregion
    }
}
