/*
 * Four operations add, get, delete and update, numbered 0 to 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CameraPresetManagementType
    {
        add,
        get,
        delete,
        update
    }
}
