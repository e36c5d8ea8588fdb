using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Controls
{
 /// <summary>
 /// Inherits from TextBlock and has a boolean value 
 /// which tells if text is being shortened at the end by using ellipsis
 /// </summary>
 public class ExtendedTextBlock : TextBlock
 {
  /// <summary>
  /// DependencyPropertyKey for IsTextTrimmed read only property.
  /// If this property is true - text inside TextBlock is trimmed at the end using ellipsis.
  /// If it is false - space is enough and text is not trimmed.
  /// </summary>
  private static readonly DependencyPropertyKey IsTextTrimmedKey =
   DependencyProperty.RegisterReadOnly("IsTextTrimmed", typeof (bool), typeof (ExtendedTextBlock),
    new PropertyMetadata(false));

  // Using a DependencyProperty as the backing store for IsTextTrimmed.  This enables animation, styling, binding, etc...
  public static readonly DependencyProperty IsTextTrimmedProperty = IsTextTrimmedKey.DependencyProperty;

  /// <summary>
  /// Adds the handler for SizeChanged event on the TextBlock once for the type
  /// </summary>
  static ExtendedTextBlock()
  {
   // Registered on TextBlock with handledEventsToo so the handler runs even when another handler
   // marks SizeChanged handled; non-ExtendedTextBlock senders are ignored below.
   EventManager.RegisterClassHandler(typeof (TextBlock), SizeChangedEvent,
                                     new SizeChangedEventHandler(OnTextBlockSizeChanged), true);
  }

  /// <summary>
  /// Constructs ExtendedTextBlock
  /// </summary>
  public ExtendedTextBlock()
  {
  }

  /// <summary>
  /// IsTextTrimmedProperty is bool value 
  /// which tells if text is being shortened at the end by using ellipsis.
  /// </summary>
  public bool IsTextTrimmed
  {
   get { return (bool) GetValue(IsTextTrimmedProperty); }
   private set { SetValue(IsTextTrimmedProperty, value); }
  }

  /// <summary>
  /// SizeChanged event handler for TextBlock. Updates IsTextTrimmed
  /// of an ExtendedTextBlock according to its wrapping and size.
  /// </summary>
  public static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
  {
   var tb = sender as ExtendedTextBlock;
   if (tb != null)
   {
    //Detect whether wrapping is on
    if (TextWrapping.NoWrap != tb.TextWrapping)
    {
     // With wrapping on, overflow goes to extra lines, so the text is treated as never trimmed.
     tb.SetValue(IsTextTrimmedKey, false);
    }
    else
    {
     //Wrapping is off.  Now compare the ActualWidth to the Desired Width
     tb.SetValue(IsTextTrimmedKey, tb.ActualWidth > tb.DesiredSize.Width);
    }
   }
  }
 }
}
