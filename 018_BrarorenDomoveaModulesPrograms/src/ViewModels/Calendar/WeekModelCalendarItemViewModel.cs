using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels.Calendars;
using Braroren.Domovea.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Calendar
{
	/// <summary>
	/// ViewModel which display infos about a week model.
	/// </summary>
	public class WeekModelCalendarItemViewModel : DayCalendarItemViewModelBase<WeekModelItem>
	{
		private WeekModelItem m_WeekModelInfos;
		private bool m_IsFirstWeekModelOccurence;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="WeekModelCalendarItemViewModel"/> class.
		/// </summary>
		/// <param name="day">The day.</param>
		/// <param name="weekModel">The week model.</param>
		/// <param name="clockService">The clock service.</param>
		public WeekModelCalendarItemViewModel( DateTime day,
		                                       WeekModelItem weekModel,
		                                       IClockService clockService )
			: base( day,
			        weekModel == null ? null : new List<WeekModelItem>
				        {
					        weekModel
				        },
			        clockService )
		{
			// Set directly rather than through the property so construction raises no change
			// notifications.
			m_WeekModelInfos = weekModel;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Get or set the model infos displayed in the view
		/// </summary>
		public WeekModelItem WeekModelInfos
		{
			// get the model
			get { return m_WeekModelInfos; }
			// set the model
			private set
			{
				// Compared by reference; setting an equal but distinct instance still notifies.
				if( m_WeekModelInfos == value )
				{
					return;
				}

				m_WeekModelInfos = value;
				RaisePropertyChanged( () => WeekModelInfos );
				RaisePropertyChanged( () => WeekModelName );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="WeekModelCalendarItemViewModel"/> is first day of use for its week model.
		/// </summary>
		/// <value><c>true</c> if this <see cref="WeekModelCalendarItemViewModel"/> if first day of use for its week model; otherwise, <c>false</c>.</value>
		public bool IsFirstWeekModelOccurence
		{
			get { return m_IsFirstWeekModelOccurence; }
			set
			{
				if( m_IsFirstWeekModelOccurence == value )
				{
					return;
				}

				m_IsFirstWeekModelOccurence = value;
				RaisePropertyChanged( () => IsFirstWeekModelOccurence );
			}
		}

		/// <summary>
		/// Gets the name of the week model.
		/// </summary>
		/// <value>The name of the week model.</value>
		public string WeekModelName
		{
			get
			{
				if( WeekModelInfos == null )
				{
					return string.Empty;
				}

				// This reserved name is replaced by the localized default week label; every other
				// name is shown as stored.
				if( WeekModelInfos.Name == "_defaultweek" )
				{
					return SequencesResources.ProgramsDefaultWeekName;
				}

				return WeekModelInfos.Name;
			}
		}

#endregion

		#region DayCalendarItemViewModelBase methods

		/// <summary>
		/// Shows the details of this day .
		/// </summary>
		protected override void ShowDayDetails()
		{
			// Past days have no timeline; this matches the calendar, which never fetches days
			// before today.
			if( Day.Date < ClockService.CurrentTime.Date )
			{
				// Day is prior to today, cancel show details
				return;
			}
			string relativeUri = string.Format( "DayTimelineView?date={0}",
			                                    Day.Date.Ticks );
			NavigationService.SendNavigationRequest(
				"MainRegion",
				new Uri( relativeUri, UriKind.Relative ),
				false );
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Updates the week model used by this day.
		/// </summary>
		/// <param name="weekModel">The weekModel used by this day.</param>
		public void UpdateWeekModel( WeekModelItem weekModel )
		{
			// Null marks the day inactive and clears its appointments, which is how the calendar
			// hides a day's colour.
			IsActive = weekModel != null;
			WeekModelInfos = weekModel;
			UpdateAppointments( (null == weekModel) ? null : new List<WeekModelItem> { weekModel } );
		}

		/// <summary>
		/// Update the current culture info.
		/// </summary>
		/// <param name="cultureInfo">Culture info code.</param>
		public override void UpdateCulture( CultureInfo cultureInfo )
		{
			base.UpdateCulture( cultureInfo );

			// The displayed name can be localized, so a culture change has to refresh it.
			RaisePropertyChanged( () => WeekModelName );
		}

		#endregion
	}
}
