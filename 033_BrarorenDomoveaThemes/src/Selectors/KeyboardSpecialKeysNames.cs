/*
 * Holds the key captions that KeyTemplateSelector matches exactly; any other string gets its
 * default template.
 */
namespace Braroren.Domovea.Themes.Selectors
{
    /// <summary>
    /// noms des touches.
    /// </summary>
    public static class KeyboardSpecialKeysNames
    {
        public const string BackSpace = "<<<<";
        public const string Shift = "^";
        public const string Left = "<";
        public const string Right = ">";
        public const string Enter = "->";
        public const string Escape = "Esc";
    }
}
