/*
 * Keeps a sorted list of upcoming program steps for the dashboard and refreshes it whenever
 * programs, steps, the calendar period, sunrise/sunset times or the configuration change, or when
 * the view is loaded. Every refresh goes through RefreshNextSteps, which asks the time
 * programmation service for the next steps from the current clock time. The answer arrives in
 * OnNextStepsCompleted, which rebuilds NextSteps and tells the view that HasNextSteps changed. Two
 * flags shared by these methods stop a second request from starting while one is still pending.
 * Cleanup resets that state and, on a full cleanup, also removes the event subscriptions made by
 * the constructor.
 */
#region #Usings

using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.TimeProgrammation;
using Braroren.Domovea.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;

#endregion

namespace Braroren.Domovea.Modules.Programs.ViewModels.Dashboard
{
	public class NextStepOccurencesViewModel : BrarorenViewModelBase
	{
		#region #Properties

		/// <summary>
		/// Bound to the view and never replaced; each load clears it and refills it in sorted
		/// order.
		/// </summary>
		private readonly ExtendedObservableCollection<StepProgramsViewModel> m_NextSteps;
		/// <summary>
		/// True only after a load that did not fault; a faulted load leaves it false, so the next
		/// refresh asks again.
		/// </summary>
		private bool m_IsNextStepsLoaded;
		/// <summary>
		/// True between sending the request and its callback.
		/// </summary>
		private bool m_IsLoadingNextSteps;

		private readonly IClockService					m_ClockService;
		private readonly ITimeProgrammationWrapperService	m_TimeProgrammationWrapperService;
		private readonly IProfileWrapperService				m_ProfileWrapperService;
		private readonly IDeviceWrapperService				m_DeviceWrapperService;
		
		private DelegateCommand m_ShowProgramTimelineCommand;

		#endregion

		#region #Constructors

		public NextStepOccurencesViewModel(IClockService clockService,
											ITimeProgrammationWrapperService timeProgrammationWrapperService,
											IProfileWrapperService profileWrapperService,
											IDeviceWrapperService deviceWrapperService,
											ISizeService sizeService)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(timeProgrammationWrapperService, "timeProgrammationWrapperService");
			ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
			ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
			ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
			ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");

			m_ClockService = clockService;
			m_TimeProgrammationWrapperService = timeProgrammationWrapperService;
			m_ProfileWrapperService = profileWrapperService;
			m_DeviceWrapperService = deviceWrapperService;
			m_SizeService = sizeService;
			
			m_NextSteps = new ExtendedObservableCollection<StepProgramsViewModel>();

			// Handlers run on the UI thread, so the bound collection and the flags are only
			// touched there by these events.
			EventAggregator.GetEvent<CalendarPeriodUpdatedEvent>().Subscribe(OnCalendarPeriodUpdatedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<ConfigurationChangedEvent>().Subscribe(OnConfigurationChangedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<StepsPlayedEvent>().Subscribe(OnStepsPlayedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<StepUpdatedEvent>().Subscribe(OnStepUpdatedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<SunsetTimeChangedEvent>().Subscribe(OnSunsetSunriseTimeChangedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<SunriseTimeChangedEvent>().Subscribe(OnSunsetSunriseTimeChangedEvent, ThreadOption.UIThread);
			EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, ThreadOption.UIThread);
		}

		#endregion

		#region #Commands

        /// <summary>
        /// Returns false instead of throwing when there is no house configuration yet; raised again
        /// on each configuration change.
        /// </summary>
        public Boolean HasTimePrograms
        {
            get
            {
                return m_DeviceWrapperService.HouseConfiguration != null && m_DeviceWrapperService.HouseConfiguration.Programs.Count > 0;
            }
        }

		public Boolean HasNextSteps
		{
			get
			{
				return m_NextSteps.Count > 0;
			}
		}

		public ExtendedObservableCollection<StepProgramsViewModel> NextSteps
		{
			get
			{
				return m_NextSteps;
			}
		}

		public DelegateCommand ShowTimelineCommand
		{
			get
			{
				// Created on first access and reused afterwards.
				return m_ShowProgramTimelineCommand ?? (m_ShowProgramTimelineCommand = new DelegateCommand(ShowTimeline));
			}
		}

		#endregion

        #region #Sizing

        public ISizeService SizeService { get { return m_SizeService; } }
        private readonly ISizeService m_SizeService;

        #endregion

        private void RefreshNextSteps(Boolean forceReload)
        {
            // A forced refresh only clears the loaded flag when nothing is pending; while a
            // request is in flight, the call does nothing and the pending result is kept.
            if (forceReload && !m_IsLoadingNextSteps)
            {
                m_IsNextStepsLoaded = false;
                m_IsLoadingNextSteps = false;
            }

            // Example: after a successful load the flags are loading false and loaded true, so an
            // unforced call stops here, while a forced call first sets loaded to false and so
            // sends a new request.
            if (!m_IsLoadingNextSteps && !m_IsNextStepsLoaded)
			{
				m_IsNextStepsLoaded = false;
                m_IsLoadingNextSteps = true;

				m_TimeProgrammationWrapperService
						.GetNextStepsAsync(m_ClockService.CurrentTime, 2, true, OnNextStepsCompleted, true);
			}
		}

		/// <summary>
		/// A partial cleanup keeps the subscriptions, so later events can load the list again.
		/// </summary>
		public void Cleanup(Boolean fullCleanup)
		{
			if (fullCleanup)
			{
				EventAggregator.GetEvent<CalendarPeriodUpdatedEvent>().Unsubscribe(OnCalendarPeriodUpdatedEvent);
				EventAggregator.GetEvent<ConfigurationChangedEvent>().Unsubscribe(OnConfigurationChangedEvent);
				EventAggregator.GetEvent<StepsPlayedEvent>().Unsubscribe(OnStepsPlayedEvent);
				EventAggregator.GetEvent<StepUpdatedEvent>().Unsubscribe(OnStepUpdatedEvent);
				EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
				EventAggregator.GetEvent<SunsetTimeChangedEvent>().Unsubscribe(OnSunsetSunriseTimeChangedEvent);
				EventAggregator.GetEvent<SunriseTimeChangedEvent>().Unsubscribe(OnSunsetSunriseTimeChangedEvent);
			    EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
			}

			m_NextSteps.Clear();
			// Resetting both flags lets the next refresh start a new request even if one was
			// pending.
			m_IsNextStepsLoaded = false;
			m_IsLoadingNextSteps = false;
			IsBusy = false;
			
			base.Cleanup();
		}
		
		private void ShowTimeline()
		{
			DateTime startDate;

			// The timeline is only opened for profiles that display sequences.
			if (!m_ProfileWrapperService.CurrentProfile.IsSequencesDisplayed)
			{
				return;
			}

			if (m_NextSteps.Count <= 0)
			{
				startDate = m_ClockService.CurrentTime.Date;
			}
			else
			{
				// After the sort in OnNextStepsCompleted, the first item is the lowest step by its
				// comparison, so the timeline opens on that step's day.
				startDate = m_NextSteps[0].ProgramInfos.DayOfExecution.Date;
			}

			// The date travels in the relative URI as the tick count of midnight on that day.
			String uri = String.Format("DayTimelineView?date={0}", startDate.Ticks);

            NavigationService.SendNavigationRequest("MainRegion", new Uri(uri, UriKind.Relative), false);
        }

        private void OnNextStepsCompleted(GenericAsyncServiceResult<List<Business.TimeProgrammation.Model.StepPrograms>> response)
		{
			// The list is emptied even when the request faulted, so old steps are not shown as if
			// they were current.
			m_NextSteps.Clear();

			if (!response.IsFaulted)
			{
				List<Business.TimeProgrammation.Model.StepPrograms> steps = response.Result;
				// Sorts the service's list in place before wrapping each step in a view model that
				// shares the clock service.
				steps.Sort((x, y) => x.CompareTo(y));

				m_NextSteps.AddRange(steps.Select(s => new StepProgramsViewModel(s, m_ClockService)));
			}

			m_IsNextStepsLoaded = !response.IsFaulted;
			m_IsLoadingNextSteps = false;
			
			// NextSteps raises its own collection changes, but HasNextSteps is computed, so the
			// view is told separately.
			RaisePropertyChanged(() => HasNextSteps);
		}
		
		public void OnUserConnexionStateChangedEvent(Boolean isConnected)
		{
			if (!isConnected)
			{
				// Losing the connection clears the steps while keeping the subscriptions.
				Cleanup(false);
			}
		}

		private void OnCalendarPeriodUpdatedEvent(CalendarPeriodUpdatedPayload period)
		{
			RefreshNextSteps(true);
		}

		private void OnStepUpdatedEvent(StepUpdatedPayload step)
		{
			RefreshNextSteps(true);
		}

		private void OnStepsPlayedEvent(StepsPlayedPayload step)
		{
			RefreshNextSteps(true);
		}

		public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
		{
		}
		
		public void OnSunsetSunriseTimeChangedEvent(DateTime sunsetTime)
		{
			RefreshNextSteps(true);
		}

		private void OnConfigurationChangedEvent(ConfigurationChangedPayload data)
		{
            RaisePropertyChanged(() => HasTimePrograms);
		    // HasTimePrograms is re-read before the forced reload because the program count may
		    // have changed.
		    RefreshNextSteps(true);
		}
		
		protected override void OnIsViewLoadedChanged()
		{
			if (IsViewLoaded)
			{
				// Each time the view becomes loaded the list is reloaded; unloading triggers
				// nothing.
				RefreshNextSteps(true);
			}
		}
	}
}
