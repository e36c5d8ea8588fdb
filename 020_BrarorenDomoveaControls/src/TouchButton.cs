/*
 * Plain Button subclass with an empty constructor that adds no members or behaviour.
 */
namespace Braroren.Domovea.Controls
{
    using System.Windows.Controls;

    public class TouchButton : Button
    {
        public TouchButton ()
        {
        }
    }

}
