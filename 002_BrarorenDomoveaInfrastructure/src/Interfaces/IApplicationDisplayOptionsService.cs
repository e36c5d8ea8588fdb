namespace Braroren.Domovea.Infrastructure.Interfaces
{
    //Used for modal popup to activate or deactivate cursor
    public interface IApplicationDisplayOptionsService
    {
        /// <summary>
        /// Modal popups call this to show or hide the cursor while they are open.
        /// </summary>
        void SetCursorVisibility(bool isCursorVisible);
    }
}
