/*
 * Distinct ContentControl type for group headers, so headers can be found by type.
 */
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Programs.Controls
{
    public class GroupHeaderControl : ContentControl
    {
    }
}
