namespace Braroren.Open.Server.Core
{
    /// <summary>
    /// The engines and hosts the core creates, in the order the code forces.
    /// </summary>
    public partial class Core
    {
        private void CreateEngines()
        {
        }

        private void StartHosts()
        {
        }

        private void StopHosts()
        {
        }

        public void ConnectVPNAsync(string reason)
        {
        }

        public void DisconnectVPNAsync(string reason, bool userRequest)
        {
        }

        public void ResetVPNConnectionAsync(string reason, bool deleteCertificate)
        {
        }
    }
}
