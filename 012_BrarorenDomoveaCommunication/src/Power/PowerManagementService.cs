using System.Runtime.InteropServices;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Client.SystemManagement.Common.Energy;
using Braroren.Open.Client.SystemManagement.Domotouch.Power;

namespace Braroren.Domovea.Communication.Power
{
    /// <summary>
    /// The Power Management client service
    /// </summary>
    public class PowerManagementService : BrarorenServiceBase, IPowerManagementService
    {
        #region Fields

        /// <summary>
        /// Created and initialised once per service instance; every power call below goes through
        /// this same manager.
        /// </summary>
        private readonly PowerManager m_PowerManager;

        /// <summary>
        /// Window message, command and broadcast handle passed to SendMessage by DisplayOff.
        /// </summary>
        private const int WmSysCommand = 0x0112;
        private const int ScMonitorPower = 0xF170;
        private const int HwndBroadcast = 0xFFFF;

        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public PowerManagementService()
        {
            m_PowerManager = new PowerManager();

            // Init runs in the constructor, so building the service fails if the manager cannot
            // initialise.
            m_PowerManager.Init();
        }

        /// <summary>
        /// Permet de mettre en veille prolongée le client (ne fonctionne que pour les clients Comfort car ils sont sous windows et permet l'utilisation de la classe Process)
        /// </summary>
        public void Hibernate()
        {
            m_PowerManager.Hibernate();
        }

        /// <summary>
        /// Permet de mettre en veille le client (ne fonctionne que pour les clients Comfort car ils sont sous windows et permet l'utilisation de la classe Process)
        /// </summary>
        public void StandBy()
        {
            m_PowerManager.StandBy();
        }

        /// <summary>
        /// Permet d'éteindre le client (ne fonctionne que pour les clients Comfort car ils sont sous windows et permet l'utilisation de la classe Process)
        /// </summary>
        public void Shutdown()
        {
            m_PowerManager.Shutdown();
        }

        /// <summary>
        /// Permet de redémarrer le client
        /// </summary>
        public void Restart()
        {
            // Restart goes through the shared EnergyManager singleton, not through m_PowerManager
            // like the other power actions.
            EnergyManager.Instance.ExecuteSystemAction(ESystemActionTypes.ActionReboot);
        }

        /// <summary>
        /// Permet d'éteindre l'écran du client
        /// </summary>
        public void DisplayOff()
        {
            // Broadcasts the monitor-power system command to all top-level windows; the lParam
            // value 2 selects the monitor state that is requested.
            SendMessage(HwndBroadcast, WmSysCommand, ScMonitorPower, 2);
        }

        /// <summary>
        /// Declared with int handles, so the broadcast handle is passed as a plain 32-bit value.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int hMsg, int wParam, int lParam);
    }
}
