using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Braroren.Domovea.Controls
{
    /// <summary>
    /// Méthodes d'extension de l'objet DependencyObject.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        #region Méthodes d'extensions

        /// <summary>
        /// Parcourt récursivement l'arbre des objets pour rechercher les objets
        /// associés à un type donné.
        /// </summary>
        /// <typeparam name="T">le type d'objet à rechercher</typeparam>
        /// <param name="source">le point de départ de la recherche</param>
        public static T FindChild<T>(this DependencyObject source)
            where T : DependencyObject
        {
            if (source != null)
            {
                // pour chaque objet enfant (contenu) de l'élément courant
                foreach (var childObject in source.GetChildObjects())
                {
                    // s'il s'agit du type recherché alors on le retourne immédiatement
                    if (childObject != null && childObject is T)
                    {
                        return (T)childObject;
                    }

                    // on recherche dans cet enfant les éléments du type recherché
                    T childObjectResult = childObject.FindChild<T>();
                    if (childObjectResult != null)
                    {
                        return childObjectResult;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retourne l'énumérateur des objets contenus dans l'arborescence
        /// de l'élément visuel donné.
        /// L'implémentation de ce code est un mélange entre LogicalTreeHelper
        /// et VisualTreeHelper.
        /// </summary>
        public static IEnumerable<DependencyObject> GetChildObjects(this DependencyObject parent)
        {
            // A null parent gives an empty sequence, so FindChild on null returns null.
            if (parent != null)
            {
                // deux méthode sont disponible : LogicalTreeHelper retourne les
                // objets 'logiques' alors que VisualTreeHelper retourne les
                // objets 'de présentation'.
                // Exemple pour un composant WPF pur 'Visual':
                // - LogicalTreeHelper retournera un enfant de type Style
                // - VisualTreeHelper retournera un enfant de type Decorator
                //
                // Pour être sûr de retourner l'ensemble des enfants visuels
                // et logiques on utilise un mélange des deux méthodes.

                // On utilise d'abord le logical tree
                if (parent is ContentElement || parent is FrameworkElement)
                {
                    foreach (object childObject in LogicalTreeHelper.GetChildren(parent))
                    {
                        var child = childObject as DependencyObject;
                        // Logical children can be plain objects, such as strings. Those are
                        // skipped because they cannot be searched further.
                        if (child != null)
                        {
                            yield return (DependencyObject)childObject;
                        }
                    }
                }
                else
                {
                    // utilisation du visual tree helper pour les éléments qui ne
                    // sont pas visuels. Appeler LogicalTreeHelper pour un
                    // composant visual non ContentElement ou FrameworkElement
                    // peut retourner null = impossible d'accéder à l'arbre des
                    // objets visuels.
                    int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
                    for (int i = 0; i < childrenCount; i++)
                    {
                        yield return VisualTreeHelper.GetChild(parent, i);
                    }
                }
            }
        }

        #endregion Méthodes d'extensions
    }
}
