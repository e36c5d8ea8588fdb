namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff
{
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Modules.Equipments.Events;
    using System;
    using System.Windows.Media;
    using Microsoft.Practices.Prism.Commands;

    /// <summary>
    /// Defines the color preset view model, managing the color preset of the light dimmer + RGB.
    /// </summary>
    public class ColorPresetViewModel : BrarorenViewModelBase
    {
        private readonly int m_PresetId;

        private Color m_ColorValue;
        private Color m_ReplaceColorValue;

        private bool m_IsInEditMode;

        private int m_RedValue;
        private int m_GreenValue;
        private int m_BlueValue;
        private DelegateCommand m_SelectPresetCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorPresetViewModel" /> class.
        /// </summary>
        /// <param name="presetId">Id of the preset color.</param>
        public ColorPresetViewModel(int presetId)
        {
            m_PresetId = presetId;
            // Transparent until the first channel is set, so a preset with no data does not show
            // as black.
            m_ColorValue = Colors.Transparent;
        }

        /// <summary>
        /// Gets or sets the color value <see cref="Color" />.
        /// </summary>
        public Color ColorValue
        {
            get
            {
                return m_ColorValue;
            }
            set
            {
                if (m_ColorValue == value)
                {
                    return;
                }

                m_ColorValue = value;
                RaisePropertyChanged(() => ColorValue);
            }
        }

        /// <summary>
        /// Gets or sets the replace color value <see cref="Color" />.
        /// </summary>
        public Color ReplaceColorValue
        {
            get
            {
                return m_ReplaceColorValue;
            }
            set
            {
                if (m_ReplaceColorValue == value)
                {
                    return;
                }

                m_ReplaceColorValue = value;
                RaisePropertyChanged(() => ReplaceColorValue);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in edit mode.
        /// </summary>
        public bool IsInEditMode
        {
            get
            {
                return m_IsInEditMode;
            }
            set
            {
                if (m_IsInEditMode == value)
                {
                    return;
                }

                m_IsInEditMode = value;
                RaisePropertyChanged(() => IsInEditMode);
            }
        }

        /// <summary>
        /// Gets or sets the red value.
        /// </summary>
        public int RedValue
        {
            get
            {
                return m_RedValue;
            }
            set
            {
                if (m_RedValue == value)
                {
                    return;
                }

                m_RedValue = value;
                RaisePropertyChanged(() => RedValue);
                // Each channel setter rebuilds ColorValue, so setting three channels may raise
                // ColorValue up to three times.
                UpdateColor();
            }
        }

        /// <summary>
        /// Gets the preset identifier.
        /// </summary>
        public int PresetId
        {
            get
            {
                return m_PresetId;
            }
        }

        /// <summary>
        /// Gets or sets the blue value.
        /// </summary>
        public int BlueValue
        {
            get
            {
                return m_BlueValue;
            }
            set
            {
                if (m_BlueValue == value)
                {
                    return;
                }

                m_BlueValue = value;
                RaisePropertyChanged(() => BlueValue);
                UpdateColor();
            }
        }

        /// <summary>
        /// Gets or sets the green value.
        /// </summary>
        public int GreenValue
        {
            get
            {
                return m_GreenValue;
            }
            set
            {
                if (m_GreenValue == value)
                {
                    return;
                }

                m_GreenValue = value;
                RaisePropertyChanged(() => GreenValue);
                UpdateColor();
            }
        }

        /// <summary>
        /// Gets the select preset command.
        /// </summary>
        public DelegateCommand SelectPresetCommand
        {
            get { return m_SelectPresetCommand ?? (m_SelectPresetCommand = new DelegateCommand(SelectPreset)); }
        }

        /// <summary>
        /// Toggles the edit mode.
        /// </summary>
        /// <param name="isInEditMode">if set to <c>true</c> [is in edit mode].</param>
        public void ToggleEditMode(bool isInEditMode)
        {
            IsInEditMode = isInEditMode;
        }

        /// <summary>
        /// Updates the preset color value based on a string, which will update auto the Color value
        /// </summary>
        /// <param name="newPresetColor">The new preset color.</param>
        public void UpdatePresetColorValue(string newPresetColor)
        {
            if (string.IsNullOrEmpty(newPresetColor))
            {
                return;
            }

            // Expects "red;green;blue" as three whole numbers; any other part count or a
            // non-number leaves all channels unchanged.
            var colorPresetValues = newPresetColor.Split(';');
            if (colorPresetValues.Length != 3)
            {
                return;
            }

            int redValue;
            if (!Int32.TryParse(colorPresetValues[0], out redValue))
            {
                return;
            }

            int greenValue;
            if (!Int32.TryParse(colorPresetValues[1], out greenValue))
            {
                return;
            }

            int blueValue;
            if (!Int32.TryParse(colorPresetValues[2], out blueValue))
            {
                return;
            }

            // All three parts are parsed before any is assigned, so a bad input never applies only
            // part of a colour.
            RedValue = redValue;
            GreenValue = greenValue;
            BlueValue = blueValue;
        }

        private void UpdateColor()
        {
            // Scales a 0-100 percentage to 0-255 with rounding, e.g. 50 gives 127.5 which rounds
            // to 128 and 100 gives 255; values below 0 or above 100 make Convert.ToByte throw.
            byte redByte = Convert.ToByte(m_RedValue * 2.55);
            byte greenByte = Convert.ToByte(m_GreenValue * 2.55);
            byte blueByte = Convert.ToByte(m_BlueValue * 2.55);

            ColorValue = Color.FromRgb(redByte, greenByte, blueByte);
        }

        private void SelectPreset()
        {
            // In edit mode a click asks to replace this preset; otherwise it asks to show or apply
            // it.
            if (IsInEditMode)
            {
                EventAggregator.GetEvent<ReplaceColorPresetEvent>().Publish(this);
                return;
            }

            EventAggregator.GetEvent<ShowColorPresetEvent>().Publish(this);
        }

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);

            // Becoming inactive leaves edit mode, so the next time it is active a click applies
            // the preset and does not replace it.
            if (IsInEditMode && !isActiveState)
            {
                IsInEditMode = false;
            }
        }
    }
}
