/*
 * Auto 0, Manu 1, NoTrigger 2; the rest alias Auto or Manu.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SequenceMode
    {
        Auto,
        Manu,
        NoTrigger,
        MANUAL_MODE = Manu,
        AUTOMATIC_MODE = Auto,
        Normal = Auto
    }
}
