// Stand-in for the FPS virtual keyboard library: the keyboard control, its layout and key events as the client calls them (UI that cannot run here).
namespace FPS.VirtualKeyboard
{
    using System;
    using System.IO;
    using System.Windows.Controls;
    using System.Xml.Linq;

    /// <summary>A keyboard key, shown by its content.</summary>
    public class Key
    {
        public static readonly Key Esc = new Key("Esc");

        public Key(object content)
        {
            Content = content;
        }

        public object Content { get; private set; }
    }

    /// <summary>Event data of a pressed key.</summary>
    public class FpsKeyEventArgs : EventArgs
    {
        public Key Key { get; private set; }
    }

    /// <summary>Keyboard layout read from its XML description.</summary>
    public class KeyboardLayout
    {
        public XDocument Document { get; private set; }

        public static KeyboardLayout Create(Stream stream)
        {
            return new KeyboardLayout { Document = XDocument.Load(stream) };
        }
    }

    /// <summary>On-screen keyboard control.</summary>
    public class VirtualKeyboard : Control
    {
        public KeyboardLayout DefaultLayout { get; set; }

        public event EventHandler<FpsKeyEventArgs> KeyPressed;
    }
}
