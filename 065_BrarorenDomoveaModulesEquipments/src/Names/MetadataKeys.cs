namespace Braroren.Domovea.Modules.Equipments.Names
{
  using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;

  /// <summary>
  /// Some metadata keys used to customize labels display.
  /// </summary>
  public static class MetadataKeys
  {
    /// <summary>
    /// Custom label to use instead of the default "Off" label.
    /// </summary>
    public const string CustomLabelOff = "CustomLabelOFF";

    /// <summary>
    /// Custom label to use instead of the default "On" label.
    /// </summary>
    public const string CustomLabelOn = "CustomLabelON";

    /// <summary>
    /// Custom label to use instead of the default "Start" label.
    /// </summary>
    public const string CustomLabelStart = "CustomLabelStart";

    /// <summary>
    /// Custom label to use instead of the default "On" button label.
    /// </summary>
    public const string CustomButtonLabelOn = "CustomButtonLabelON";

    /// <summary>
    /// Custom label to use instead of the default "Off" button label.
    /// </summary>
    public const string CustomButtonLabelOff = "CustomButtonLabelOFF";

    /// <summary>
    /// Custom label to use instead of the default "Up" button label.
    /// </summary>
    public const string CustomButtonLabelUp = "CustomButtonLabelUP";

    /// <summary>
    /// Custom label to use instead of the default "Down" button label.
    /// </summary>
    public const string CustomButtonLabelDown = "CustomButtonLabelDOWN";

    /// <summary>
    /// Metadata key for the temperature unit override.
    /// </summary>
    public const string TemperatureUnit = "TemperatureUnit";

    /// <summary>
    /// Upper-case key, unlike the mixed-case label keys; lookups must use the exact spelling.
    /// </summary>
    public const string PriorityModeOn= "PRIORITYON";
    public const string PriorityModeOff = "PRIORITYOFF";

    /// <summary>
    /// Pair of label keys for the start and end of a priority.
    /// </summary>
    public const string CustomLabelBeginPriority = "CustomLabelBeginPriority";
    public const string CustomLabelEndPriority = "CustomLabelEndPriority";

    /// <summary>
    /// Metadata key for the position command weight step.
    /// </summary>
    public const string WeightStep = "WeightStep";
  }
}
