namespace Braroren.Domovea.Controls
{
    /// <summary>
    /// Type des choix d'affichage de l'heure.
    /// </summary>
    public enum TimeFormat
    {
        /// <summary>
        /// sur 12 heurs, affiché avec "AM, ou PM"
        /// </summary>
        Hour12,

        /// <summary>
        /// sur vingt quatre heurs
        /// </summary>
        Hour24,
    }
}
