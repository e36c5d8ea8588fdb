using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.TimeProgrammation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels.Calendars;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Programs.Converters;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Evtarix.Modules.Programs.ViewModels.Calendar;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Calendar
{
	/// <summary>
	/// ViewModel of a calendar viewer which display week model of a month
	/// </summary>
	[SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Nothing can be done." )]
	public class ProgrammationMonthCalendarViewModel : MonthCalendarViewModelBase<WeekModelItem>
	{
		private readonly ITimeProgrammationWrapperService m_TimeProgrammationWrapperService;
		private readonly IProfileWrapperService m_ProfileWrapperService;
		private DelegateCommand m_ModifyCommand;
		private DelegateCommand m_NavigateToSequencesCommand;
		private DelegateCommand m_ShowProgramTimelineCommand;

		#region Constructor

		/// <summary>
		/// Instantiates a new instance of <see cref="ProgrammationMonthCalendarViewModel"/>.
		/// </summary>
		/// <param name="clockService">Global clock service.</param>
		/// <param name="timeProgrammationWrapperService">The time programmation wrapper service.</param>
		/// <param name="deviceWrapperService">The device wrapper service.</param>
		/// <param name="profileWrapperService">The profile wrapper service.</param>
		/// <param name="sizeService">The size service.</param>
		public ProgrammationMonthCalendarViewModel( IClockService clockService,
		                                            ITimeProgrammationWrapperService timeProgrammationWrapperService,
		                                            IDeviceWrapperService deviceWrapperService,
		                                            IProfileWrapperService profileWrapperService,
		                                            ISizeService sizeService ) :
			base( clockService,
			      sizeService,
			      DateSelectionMode.Month )
		{
			ThrowHelper.TryIfNullThrowArgumentNullException( timeProgrammationWrapperService, "timeProgrammationWrapperService" );
			ThrowHelper.TryIfNullThrowArgumentNullException( deviceWrapperService, "deviceWrapperService" );
			ThrowHelper.TryIfNullThrowArgumentNullException( profileWrapperService, "profileWrapperService" );

			m_TimeProgrammationWrapperService = timeProgrammationWrapperService;
			m_ProfileWrapperService = profileWrapperService;

			// Subscribe events
			EventAggregator.GetEvent<CalendarPeriodUpdatedEvent>().Subscribe( OnCalendarPeriodUpdatedEvent );
			EventAggregator.GetEvent<ConfigurationChangedEvent>().Subscribe( OnConfigurationChangedEvent );
			EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe( OnCultureInfoChangedEvent );
			EventAggregator.GetEvent<CurrentTimeChangedEvent>().Subscribe( OnCurrentTimeChangedEvent );

			InitializeCalendar();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Get the command used to modify a week model or period.
		/// </summary>
		public DelegateCommand ModifyCommand
		{
			get { return m_ModifyCommand ?? ( m_ModifyCommand = new DelegateCommand( Modify ) ); }
		}

		/// <summary>
		/// Gets the navigate to sequences command.
		/// </summary>
		public DelegateCommand NavigateToSequencesCommand
		{
			get { return m_NavigateToSequencesCommand ?? ( m_NavigateToSequencesCommand = new DelegateCommand( NavigateToSequences ) ); }
		}

		/// <summary>
		/// Gets the show timeline command.
		/// </summary>
		/// <value>The show timeline command.</value>
		public DelegateCommand ShowTimelineCommand
		{
			get { return m_ShowProgramTimelineCommand ?? ( m_ShowProgramTimelineCommand = new DelegateCommand( ShowTimeline ) ); }
		}

		/// <summary>
		/// Gets if calendar can be modified.
		/// </summary>
		public bool CanModify
		{
			get { return true; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Modify something from this view. Can be a week model (day selected) or
		/// a period (month selected).
		/// </summary>
		[SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Normal behaviour." )]
		private void Modify()
		{
			IsDisplayingParameters = false;

			// Get data
			var currentDayWeekModel = DayList.OfType<WeekModelCalendarItemViewModel>().FirstOrDefault( d => d.Day == ClockService.CurrentTime.Date );

			// Sorted by name for the picker; the same instances are searched below, so the
			// preselection keeps reference identity with the list.
			var weekModels = m_TimeProgrammationWrapperService.GetWeekModels()
			                                                  .Select( wm => new WeekModelItemViewModel( wm ) )
			                                                  .OrderBy( w => w.WeekModelName )
			                                                  .ToList();

			// Preselects the model that the displayed list shows for today; if today is not in the
			// list or has no model, nothing is selected.
			var selectedWeekModel = currentDayWeekModel != null && currentDayWeekModel.WeekModelInfos != null
				                        ? weekModels.FirstOrDefault( wm => wm.WeekModelInfos.Id == currentDayWeekModel.WeekModelInfos.Id )
				                        : null;

			var viewModel = new WeekModelSetterViewModel
				{
					StartDate = ClockService.CurrentTime.Date,
					EndDate = ClockService.CurrentTime.Date,
					SelectedWeekModel = selectedWeekModel,
					AvailableWeekModels = weekModels
				};

			// Open Modal
			DialogBoxService.ShowDialog(
				"WeekModelSetterView",
				DialogType.AcceptCancel,
				SettingsResources.EditSettings,
				viewModel,
				() =>
					{
						// Launch the commands (asked by user)
						if( viewModel.IsAppliable &&
						    viewModel.SelectedWeekModel != null )
						{
							// Only applied when the dialog reports the input valid and a model was
							// chosen; a cancelled or incomplete dialog changes nothing.
							SetWeekModelToDays(
								viewModel.SelectedWeekModel.WeekModelInfos,
								viewModel.StartDate,
								viewModel.EndDate );
						}
					} );
		}

		/// <summary>
		/// Sets the week model to periods.
		/// </summary>
		/// <param name="weekModel">WeekModel to assign.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		private void SetWeekModelToDays( WeekModelItem weekModel,
		                                 DateTime startDate,
		                                 DateTime endDate )
		{
			// Set busy status
			IsBusy = true;

			m_TimeProgrammationWrapperService.SetPeriodForWeekModelAsync(
				weekModel,
				startDate,
				endDate,
				response =>
					{
						// Runs whatever the response holds, so a failed update still unlocks the
						// view and refetches.
						IsBusy = false;

						// Update calendar if necessary
						UpdateCalendar();
					},
				true );
		}

		/// <summary>
		/// Navigates to the sequences section.
		/// </summary>
		private void NavigateToSequences()
		{
			// Sequences and the timeline are reachable only when the current profile shows
			// sequences; otherwise the command does nothing.
			if( !m_ProfileWrapperService.CurrentProfile.IsSequencesDisplayed )
			{
				return;
			}

			// Hide context menu
			IsDisplayingParameters = false;

			// Opens the sequence list unfiltered, on its first page.
			NavigationService.SendNavigationRequest( "MainRegion",
			                                         new Uri( string.Format( "EquipmentsView?equipmentViewMode=Sequences&Categories=Sequence&sequencePeriodFilterMode={0}&pageIndex={1}",
			                                                                 SequencePeriodFilterMode.None,
			                                                                 0 ),
			                                                  UriKind.Relative ),
			                                         false );
		}

		///<summary>
		/// This method is called when view should cleanup itself.
		///</summary>
		///<param name="fullCleanup">Define if system should do a full cleanup.</param>
		public override void Cleanup( bool fullCleanup )
		{
			// Handlers are removed only on a full cleanup; a partial cleanup keeps the view
			// reacting to period, configuration, culture and time events.
			if( fullCleanup )
			{
				// Unsubscribe events
				EventAggregator.GetEvent<CalendarPeriodUpdatedEvent>().Unsubscribe( OnCalendarPeriodUpdatedEvent );
				EventAggregator.GetEvent<ConfigurationChangedEvent>().Unsubscribe( OnConfigurationChangedEvent );
				EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe( OnCultureInfoChangedEvent );
				EventAggregator.GetEvent<CurrentTimeChangedEvent>().Unsubscribe( OnCurrentTimeChangedEvent );
			}

			base.Cleanup( fullCleanup );
		}

		/// <summary>
		/// Called when period needs to retrieve min date.
		/// </summary>
		/// <returns>Min date.</returns>
		protected override DateTime GetMinDate()
		{
			// The lower bound is the first day of the current month, so earlier months cannot be
			// browsed.
			return new DateTime( ClockService.CurrentTime.Date.Year, ClockService.CurrentTime.Date.Month, 1 );
		}

		/// <summary>
		/// Called when period needs to retrieve max date.
		/// </summary>
		/// <returns>Max date.</returns>
		protected override DateTime GetMaxDate()
		{
			// The day-1 date twelve months ahead of the current month; for a current time in March
			// 2024 that is 1 March 2025.
			DateTime maxDateTime = new DateTime( ClockService.CurrentTime.Date.Year + 1, ClockService.CurrentTime.Date.Month, 1 );
			// Adds that month's length, so the bound is the first day after it: 1 April 2025 in
			// the example above.
			return maxDateTime.AddDays( CalendarHelper.DaysInMonth( maxDateTime ) );
		}

		/// <summary>
		/// Called when calendar needs to create calendar item.
		/// </summary>
		/// <param name="dateToAdd">The date to add.</param>
		/// <param name="isCurrentDay">The current day.</param>
		/// <returns>Created Calendar item.</returns>
		protected override DayCalendarItemViewModelBase<WeekModelItem> CreateCalendarItem( DateTime dateToAdd,
		                                                                                   bool isCurrentDay )
		{
			// Create a non-active item. It will be updated when items is retrieved.
			return new WeekModelCalendarItemViewModel( dateToAdd,
			                                           null,
			                                           ClockService );
		}

		/// <summary>
		/// Called when calendar needs to refresh displayed data.
		/// </summary>
		/// <remarks>Will update day list's items should contains dates between firstDate and lastDate.</remarks>
		/// <param name="firstDate">First calendar date.</param>
		/// <param name="lastDate">Last calendar date.</param>
		/// <param name="firstDayOfMonth">The first day of calendar.</param>
		/// <param name="lastMonthToDisplay">The number of month to display in calendar.</param>
		protected override void RefreshCalendarData( DateTime firstDate,
		                                             DateTime lastDate,
		                                             DateTime firstDayOfMonth,
		                                             int lastMonthToDisplay )
		{
			// A refresh requested while a fetch or a period update is in flight is dropped, not
			// queued; callers rely on the pending response to bring the days up to date.
			if( IsBusy )
			{
				return;
			}

			// Update busy state
			IsBusy = true;

			// Days before today are never fetched, so past cells stay inactive and keep no week
			// model colour.
			var minDateTime = firstDate;
			if( firstDate.Date < ClockService.CurrentTime.Date )
			{
				minDateTime = ClockService.CurrentTime.Date;
			}

			// The callback clears IsBusy; if it were never invoked, every later refresh would be
			// skipped.
			m_TimeProgrammationWrapperService.GetIntervalProgrammationAsync( minDateTime,
			                                                                 lastDate,
			                                                                 OnGetIntervalProgrammationAsync,
			                                                                 true );
		}

		/// <summary>
		/// Updates the first occurences indicators.
		/// </summary>
		private void UpdateFirstOccurencesIndicators()
		{
			// -1 is taken as an id no week model uses, so the first active day always gets the
			// marker.
			int previousWeekModelId = -1;
			DayList.Cast<WeekModelCalendarItemViewModel>()
			       .ForEach( day =>
				                 {
					                 // An inactive or empty day sets the marker to false but
					                 // leaves previousWeekModelId unchanged, so a model resumed
					                 // after a gap is not marked again.
					                 if( IsActive &&
					                     day.WeekModelInfos != null )
					                 {
						                 // The marker is set only where the id differs from the
						                 // previous active day, e.g. ids 3,3,5,3 mark the first,
						                 // third and fourth days.
						                 day.IsFirstWeekModelOccurence = day.WeekModelInfos.Id != previousWeekModelId;
						                 previousWeekModelId = day.WeekModelInfos.Id;
					                 }
					                 else
					                 {
						                 day.IsFirstWeekModelOccurence = false;
					                 }
				                 } );
		}

		/// <summary>
		/// Shows the timeline.
		/// </summary>
		private void ShowTimeline()
		{
			if( !m_ProfileWrapperService.CurrentProfile.IsSequencesDisplayed )
			{
				return;
			}

			string relativeUri = string.Format( "DayTimelineView?date={0}",
			                                    ClockService.CurrentTime.Date.Ticks );
			NavigationService.SendNavigationRequest( "MainRegion",
			                                         new Uri( relativeUri, UriKind.Relative ),
			                                         false );
		}

		/// <summary>
		/// Called when view is becoming active and should fullfil its content. Ready to be displayed.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public override void OnNavigatedTo( NavigationContext navigationContext )
		{
			// Navigating to the contextual header view comes back here; returning early keeps that
			// request from re-running the base refresh and looping.
			string viewName = navigationContext.Uri.OriginalString;

			// Already in calendar view, no need to update
			if( viewName == "ProgramsCalendarNavigationContextView" )
			{
				// Cancel update
				return;
			}

			base.OnNavigatedTo( navigationContext );

			// Update header
			NavigationService.SendNavigationRequest( "ContextualNavigationRegion",
			                                         new Uri( "ProgramsCalendarNavigationContextView", UriKind.Relative ),
			                                         false );
		}

		/// <summary>
		/// Called when view disappeared.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public override void OnNavigatedFrom( NavigationContext navigationContext )
		{
			base.OnNavigatedFrom( navigationContext );

			// Check if we want to see details of a day.
			// If not, we have to update days to hide colors.
			if( navigationContext != null &&
			    !navigationContext.Uri.OriginalString.StartsWith( "DayTimelineView" ) )
			{
				// Leaving for anything other than a day timeline clears the colours of every day;
				// the next activation refetches them.
				DayList.OfType<WeekModelCalendarItemViewModel>()
				       .ToList()
				       .ForEach( day => day.UpdateWeekModel( null ) );
			}
		}

		/// <summary>
		/// Called when calendar period updated event is received.
		/// </summary>
		/// <param name="period">Period updated.</param>
		private void OnCalendarPeriodUpdatedEvent( CalendarPeriodUpdatedPayload period )
		{
			// Get dates
			DateTime firstDate;
			DateTime lastDate;
			DateTime firstDayOfMonth;
			int lastMonthToDisplay;
			// Compared against the displayed range so edits to periods beginning outside it do not
			// trigger a refetch.
			GetFirstAndLastDate( out firstDate, out lastDate, out firstDayOfMonth, out lastMonthToDisplay );

			// Calendar will display week model when a period has been modified ?
			if( firstDate <= period.BeginDate && period.BeginDate <= lastDate )
			{
				UpdateCalendar();
			}
		}

		///<summary>
		/// Method called when the IsDisplayingParameters messages is received
		///</summary>
		///<param name="isDisplayingParameters">New IsDisplayingParameters value</param>
		protected override void OnIsDisplayingParametersChanged( bool isDisplayingParameters )
		{
			if( isDisplayingParameters )
			{
				// The returned key is kept so the popup can be closed later; the close callback
				// clears it so a second close is not attempted.
				DisplaySettingsPopUpKey = DialogBoxService.ShowDialog(
					"AutomationContextualMenuView",
					DialogType.DisplayOnly,
					string.Empty,
					this,
					() =>
						{
							DisplaySettingsPopUpKey = null;
							SilentlyHideParameters();
						} );
			}
			else
			{
				// Should only hide it if it is displayed
				if( DisplaySettingsPopUpKey != null )
				{
					DialogBoxService.CloseDialogById( DisplaySettingsPopUpKey.Value,
					                                  false );

					// Remove popup
					DisplaySettingsPopUpKey = null;
				}
			}
		}

		/// <summary>
		/// Called when the week models programmation is retrieved.
		/// </summary>
		/// <param name="response">The response.</param>
		private void OnGetIntervalProgrammationAsync( GenericAsyncServiceResult<Dictionary<DateTime, WeekModelItem>> response )
		{
			// IsBusy is cleared even on a faulted response so later refreshes are not blocked; on
			// a fault the days keep whatever they showed before.
			IsBusy = false;
			if( !response.IsFaulted )
			{
				// Quick fix : ensure it has no item used
				DayList.Cast<WeekModelCalendarItemViewModel>()
				       .ForEach( d => d.UpdateWeekModel( null ) );

				// Update all day list's item with week model retrieved
				response.Result.Keys.ToList()
				        .ForEach( date =>
					                  {
						                  // Dates are matched exactly against Day, so keys must be
						                  // midnight values; a key with a time part, or outside
						                  // the displayed range, is ignored.
						                  var itemToSetup = DayList.FirstOrDefault( d => d.Day == date ) as WeekModelCalendarItemViewModel;

						                  if( itemToSetup != null )
						                  {
							                  itemToSetup.UpdateWeekModel( response.Result[date] );
						                  }
					                  } );

				// Update indicators
				UpdateFirstOccurencesIndicators();
			}
		}

		/// <summary>
		/// Called when current month date changes.
		/// </summary>
		/// <param name="newDate">Date changed to.</param>
		protected override void OnCurrentMonthDateChanged( DateTime newDate )
		{
			// Records the shown month in the region URI, so navigating back restores that month.
			var viewName =
				new Uri( string.Format( "ProgramsCalendarView?date={0}", CurrentMonthDate.Date.Ticks ), UriKind.Relative );

			// Update navigation event.
			NavigationService.UpdateCurrentNavigationUri( "MainRegion", viewName );
		}

		/// <summary>
		/// Called when external configuration has changed.
		/// </summary>
		/// <param name="data">Configuration that has changed.</param>
		private void OnConfigurationChangedEvent( ConfigurationChangedPayload data )
		{
			// Recompute view to take programmation into account
			if( data.Type == TimeProgrammationType.Period ||
			    data.Type == TimeProgrammationType.WeekModel )
			{
				UpdateCalendar();
			}
		}

		/// <summary>
		/// Raised when current time changed event is raised.
		/// </summary>
		/// <param name="date">The date.</param>
		private void OnCurrentTimeChangedEvent( DateTime date )
		{
			// Only a change of day of month triggers a refresh, so ticks within the same day cost
			// nothing.
			if( CurrentDate.Day != date.Day )
			{
				CurrentDate = date;
				UpdateCalendar();
			}
		}

		#endregion
	}
}
