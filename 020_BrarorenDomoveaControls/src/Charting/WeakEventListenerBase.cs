/*
 * Abstract base whose only contract is a parameterless Detach method that subclasses implement.
 */
namespace Braroren.Domovea.Controls.Charting
{
    public abstract class WeakEventListenerBase
    {
        public abstract void Detach ();
    }
}
