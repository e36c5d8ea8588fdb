namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Thresholds
{
	using Braroren.Domovea.Modules.Equipments.Models;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
	using Braroren.Open.Common.CommunicationLayer.ContractsV2;

	/// <summary>
	/// View model of an Indicator which need to provide threshold status
	/// </summary>
	public class ThresholdStatusIndicatorViewModel : DeviceIndicatorViewModelBase
	{
		/// <summary>
		/// Backig field of the threshold status property
		/// </summary>
		private bool m_ThresholdStatus;

		/// <summary>
		/// Initializes a new instance of the <see cref="ThresholdStatusIndicatorViewModel"/> class.
		/// </summary>
		/// <param name="urn">The urn.</param>
		public ThresholdStatusIndicatorViewModel(string urn)
			: this(urn, IndicatorType.ThresholdStatus)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ThresholdStatusIndicatorViewModel"/> class.
		/// </summary>
		/// <param name="urn">The urn.</param>
		/// <param name="type">The type.</param>
		protected ThresholdStatusIndicatorViewModel(string urn, IndicatorType type)
			: base(urn, type)
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether the device is withing its threshold
		/// </summary>
		public bool ThresholdStatus
		{
			get
			{
				return m_ThresholdStatus;
			}

			set
			{
				// Only a real change raises the notification, so repeated identical updates do not
				// refresh bindings.
				if (m_ThresholdStatus == value)
				{
					return;
				}

				m_ThresholdStatus = value;

				RaisePropertyChanged(() => ThresholdStatus);
			}
		}

		/// <summary>
		/// Applies the properties.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public override void ApplyProperties(DeviceProperties properties)
		{
			base.ApplyProperties(properties);

			// Updated only when present; a missing key leaves the last known status in place.
			if (properties.Properties.ContainsKey("ThresholdStatus"))
			{
				// Values are read on every update after the base class has applied its own
				// properties.
				ThresholdStatus = Serializer.Deserialize<bool>(properties.Properties["ThresholdStatus"]);
			}
		}
	}
}
