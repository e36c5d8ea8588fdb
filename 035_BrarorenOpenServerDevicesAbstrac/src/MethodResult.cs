/*
 * Base type for action method results that carries nothing itself; CheckPasswordMethodResult adds
 * a validity flag that only its constructor can set.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class MethodResult
    {
        public MethodResult()
        {
        }
    }

    public class CheckPasswordMethodResult : MethodResult
    {
        public CheckPasswordMethodResult(bool isValid)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; private set; }
    }
}
