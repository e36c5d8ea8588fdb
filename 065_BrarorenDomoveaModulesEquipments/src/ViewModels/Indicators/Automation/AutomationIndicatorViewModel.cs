/*
 * Holds the mode and run state of an automation sequence for binding. ApplyProperties reads them
 * from a string dictionary under the keys "SequenceMode" and "SequenceStatus". IsPlayingOrPaused
 * is derived from State.
 */
using System;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Automation
{
	public sealed class AutomationIndicatorViewModel : IndicatorViewModelBase
	{
		#region Properties

		private SequenceMode m_Mode;

		/// <summary>
		/// State starts as Stopped, so IsPlayingOrPaused is false until properties arrive.
		/// </summary>
		private SequenceState m_State = SequenceState.Stopped;

		private bool m_IsAutoMode;

		private bool m_IsManualMode;

		public SequenceMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				if (m_Mode == value)
				{
					return;
				}
				m_Mode = value;
				RaisePropertyChanged(() => Mode);
				RaisePropertyChanged(() => IsAutoMode);
				RaisePropertyChanged(() => IsManualMode);
			}
		}

		public SequenceState State
		{
			get
			{
				return m_State;
			}
			set
			{
				if (m_State == value)
				{
					return;
				}
				m_State = value;
				RaisePropertyChanged(() => State);
				// IsPlayingOrPaused has no field of its own, so its change is announced whenever
				// State changes.
				RaisePropertyChanged(() => IsPlayingOrPaused);
			}
		}

		public bool IsAutoMode
		{
			get
			{
				return m_IsAutoMode;
			}
			set
			{
				if (m_IsAutoMode == value)
				{
					return;
				}
				m_IsAutoMode = value;
				RaisePropertyChanged(() => IsAutoMode);
			}
		}

		public bool IsManualMode
		{
			get
			{
				return m_IsManualMode;
			}
			set
			{
				if (m_IsManualMode == value)
				{
					return;
				}
				m_IsManualMode = value;
				RaisePropertyChanged(() => IsManualMode);
			}
		}

		/// <summary>
		/// Indicateur de lecture/pause de la sequence
		/// </summary>
		public bool IsPlayingOrPaused
		{
			get
			{
				return State == SequenceState.Playing || State == SequenceState.Paused;
			}
		}
		#endregion

		#region Constructeurs

		public AutomationIndicatorViewModel()
			: base(IndicatorType.Automation)
		{
		}

		#endregion

		#region Methodes Publiques

		/// <summary>
		/// A null argument is ignored. A missing key or a value that is not an integer leaves that
		/// property as it was. A parsed integer is cast straight to the enum, so "2" becomes
		/// (SequenceMode)2.
		/// </summary>
		public void ApplyProperties(AutomationProperties properties)
		{
			if (properties == null)
			{
				return;
			}
			int intValue;
			if (properties.Properties.ContainsKey("SequenceMode") && Int32.TryParse(properties.Properties["SequenceMode"], out intValue))
			{
				Mode = (SequenceMode)intValue;
			}
			if (properties.Properties.ContainsKey("SequenceStatus") && Int32.TryParse(properties.Properties["SequenceStatus"], out intValue))
			{
				// The server's Finished rests as Stopped, as in AutomationActionViewModel.
				State = intValue == (int)Braroren.Open.Common.Enumerations.SequenceStatus.Finished ? SequenceState.Stopped : (SequenceState)intValue;
			}
		}

		#endregion
	}
}
