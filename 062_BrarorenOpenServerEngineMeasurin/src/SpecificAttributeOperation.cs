namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Type d’ajout d’attribut, permet à plusieurs chaine d’ajouter un attribut dans la mesure.
    /// </summary>
    enum SpecificAttributeOperation
    {
        /// <summary>
        /// Aucune action
        /// </summary>
        None = 0,
        /// <summary>
        /// L’attribut ajouté dans la mesure remplace l’attribut existant
        /// </summary>
        Replace = 1,
        /// <summary>
        /// L'attribut ajouté est le résultat d’une addition avec l’attribut existant
        /// </summary>
        Addition = 2,
        /// <summary>
        /// L’attribut ajouté est le résultat d’une soustraction avec l’attribut existant
        /// </summary>
        Substraction = 3,
        /// <summary>
        /// L’attribut ajouté est le résultat d’une multiplication avec l’attribut existant
        /// </summary>
        Mulplication = 4,
        /// <summary>
        /// L’attribut ajouté est le résultat d’une division avec l’attribut existant
        /// </summary>
        Division = 5
    }
}
