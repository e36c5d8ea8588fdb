namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base
{
	using System.Globalization;
	using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
	using Braroren.Domovea.Infrastructure.ViewModels;
	using Braroren.Domovea.Modules.Equipments.Models;
	using CommonServiceLocator;

	#region Usings

	using System;

	using Braroren.Domovea.Business.HouseConfig.Models;
	using Braroren.Open.Common.CommunicationLayer.ContractsV2;

	#endregion

	/// <summary>
	/// The indicator view model base
	/// </summary>
	public abstract class IndicatorViewModelBase : BrarorenViewModelBase
	{
		#region Fields

		/// <summary>
		/// Fixed at construction; the view picks its template from Type, so it never changes for an
		/// instance.
		/// </summary>
		private readonly IndicatorType m_IndicatorType;

		/// <summary>
		/// Static, so every indicator shares one size service, resolved lazily on first use.
		/// </summary>
		private static ISizeService m_SizeService;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IndicatorViewModelBase"/> class.
		/// </summary>
		protected IndicatorViewModelBase(IndicatorType indicatorType)
		{
			this.m_IndicatorType = indicatorType;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the type.
		/// </summary>
		public IndicatorType Type
		{
			get
			{
				return this.m_IndicatorType;
			}
		}

		/// <summary>
		/// Gets the size service.
		/// </summary>
		public ISizeService SizeService
		{
			get
			{
				// Resolved through the service locator the first time it is read rather than
				// injected, because indicators are created with plain constructors.
				return m_SizeService ?? (m_SizeService = ServiceLocator.Current.GetInstance<ISizeService>());
			}
		}

		#endregion

		#region Protected fields

		/// <summary>
		/// The serializer
		/// </summary>
		protected static readonly Open.Common.CommunicationLayer.Clients.Serializer.GenericSerializer Serializer = new Open.Common.CommunicationLayer.Clients.Serializer.GenericSerializer();

		#endregion

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public virtual void Initialize()
		{
		}

		/// <summary>
		/// Updates the culture.
		/// </summary>
		/// <param name="culture">The culture.</param>
		public virtual void UpdateCulture(CultureInfo culture)
		{
		}

		/// <summary>
		/// Updates the time.
		/// </summary>
		/// <param name="newDateTime">The new date time.</param>
		public virtual void UpdateTime(DateTime newDateTime)
		{
		}
	}

	/// <summary>
	/// The device indicator view model base
	/// </summary>
	public abstract class DeviceIndicatorViewModelBase : IndicatorViewModelBase
	{
		#region Fields

		/// <summary>
		/// The urn
		/// </summary>
		protected string Urn;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceIndicatorViewModelBase"/> class.
		/// </summary>
		/// <param name="urn">The urn.</param>
		/// <param name="indicatorType">The type.</param>
		protected DeviceIndicatorViewModelBase(string urn, IndicatorType indicatorType)
			: base(indicatorType)
		{
			// Identifies the device or group whose property updates this indicator receives.
			this.Urn = urn;
		}

		#endregion

		#region Methods
	
		/// <summary>
		/// Applies the properties.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public virtual void ApplyProperties(DeviceProperties properties)
		{
		}

		/// <summary>
		/// No-op by default; only subclasses that use device metadata override it.
		/// </summary>
		public virtual void ApplyProperties(MetadataCollection metadata)
		{
		}

		#endregion
	}
}
