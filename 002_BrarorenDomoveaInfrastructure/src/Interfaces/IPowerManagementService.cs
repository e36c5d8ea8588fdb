/*
 * Contract for power actions: hibernate, standby, shutdown, restart and display off.
 */
namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IPowerManagementService
    {
        void Hibernate();

        void StandBy();

        void Shutdown();

        void Restart();

        void DisplayOff();

    }
}
