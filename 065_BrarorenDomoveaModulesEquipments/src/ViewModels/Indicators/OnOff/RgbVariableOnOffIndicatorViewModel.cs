/*
 * Holds a dimmable light's color as three channel values sent by the server and turns them into a
 * color for display. ApplyProperties lets the base class apply its own keys first, then sets each
 * channel that is present. Each channel setter that sees a real change raises its own notification
 * and calls UpdateColor. UpdateColor scales the channels to bytes and assigns SelectedColor, which
 * raises its own notification.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff
{
    using System;
    using System.Linq.Expressions;
    using System.Windows.Media;

    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Color = System.Windows.Media.Color;

    public class RgbVariableOnOffIndicatorViewModel : VariableOnOffIndicatorViewModel
    {
        private Color m_SelectedColor;
        private int m_RedValue;
        private int m_GreenValue;
        private int m_BlueValue;
        
        public RgbVariableOnOffIndicatorViewModel(string urn)
            : base(urn, IndicatorType.RgbVariableOnOff)
        {
            // White stays in place until a channel really changes; setting a channel to its
            // current value of 0 returns early, so the color is not recomputed.
            m_SelectedColor = Colors.White;
        }
        
        public Color SelectedColor
        {
            get
            {
                return m_SelectedColor;
            }
            set
            {
                if (m_SelectedColor == value)
                {
                    return;
                }

                m_SelectedColor = value;

                RaisePropertyChanged(() => SelectedColor);
            }
        }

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
                // UpdateColor runs after the channel's notification, so listeners see the new
                // channel value before SelectedColor changes.
                UpdateColor();
            }
        }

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

        #region IndicatorViewModelBase overrides

        /// <summary>
        /// Apply the new properties comming from the server.
        /// </summary>
        /// <param name="properties">
        /// The properties comming from the server.
        /// </param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // Each key that is present triggers its own UpdateColor, so applying all three
            // channels can raise SelectedColor up to three times with in-between colors; a missing
            // key leaves that channel at its previous value.
            if (properties.Properties.ContainsKey("RedValue"))
            {
                RedValue = Serializer.Deserialize<int>(properties.Properties["RedValue"]);
            }
            if (properties.Properties.ContainsKey("GreenValue"))
            {
                GreenValue = Serializer.Deserialize<int>(properties.Properties["GreenValue"]);
            }
            if (properties.Properties.ContainsKey("BlueValue"))
            {
                BlueValue = Serializer.Deserialize<int>(properties.Properties["BlueValue"]);
            }
        }

        // RGB Variable shall not be ON/OFF
        protected override void OnPowerStateChanged(bool newPowerState)
        {
        }

        #endregion

        private void UpdateColor()
        {
            // Channels are scaled from 0–100 to 0–255: for example 20 gives 51 and 100 gives 255.
            // Convert.ToByte rounds to the nearest whole number and throws OverflowException when
            // the result falls outside 0–255, so a channel above 100 or below 0 fails here.
            var red = Convert.ToByte(m_RedValue * 2.55);
            var green = Convert.ToByte(m_GreenValue * 2.55);
            var blue = Convert.ToByte(m_BlueValue * 2.55);
            
            // When all three channels are zero the color becomes Transparent rather than opaque
            // black.
            if (red == blue && blue == green && red == 0)
            {
                SelectedColor = Colors.Transparent;
            }
            else
            {   
                SelectedColor = Color.FromRgb(red, green, blue);
            }
        }
    }
}
