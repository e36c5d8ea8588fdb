using System;
using System.Diagnostics.CodeAnalysis;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Dashboard
{
	/// <summary>
	/// ViewModel which desplays step program
	/// </summary>
	public class StepProgramsViewModel : BrarorenViewModelBase
	{
		private readonly StepPrograms m_Program;
		private readonly IClockService m_ClockService;

		#region pulic method
		/// <summary>
		/// Initializes a new instance of <see cref="StepProgramsViewModel"/>.
		/// </summary>
		/// <param name="clockService">The clock service.</param>
		/// <param name="program">The step programs to display.</param>
		public StepProgramsViewModel( StepPrograms program, IClockService clockService )
		{
			ThrowHelper.TryIfNullThrowArgumentNullException( clockService, "clockService" );
			ThrowHelper.TryIfNullThrowArgumentNullException( program, "program" );
			
			// Does not need to subscribe
			m_Program = program;
			m_ClockService = clockService;
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the description of the next step: execution date and programs.
		/// </summary>
		public string NextStepsString
		{
			get
			{
				// Combines the execution day with the time of day; a Time of 24 h or more rolls
				// over to a later date.
				var dateString = m_ClockService.GetFormatedSmartDateAndTime( m_Program.DayOfExecution.Date + m_Program.Time, false);
				return string.Format("{0} - {1}", dateString, LocalizePrograms(m_Program));
			}
		}

		/// <summary>
		/// Gets the step programs information
		/// </summary>
		public StepPrograms ProgramInfos
		{
			get { return m_Program; }
		}
		#endregion

		#region private methode

		private string LocalizePrograms(StepPrograms stepPrograms)
		{
			// Sorts the shared Programs list in place, so the order of ProgramInfos.Programs
			// changes too; ordinal comparison keeps it independent of culture.
			stepPrograms.Programs.Sort( (x, y) => string.CompareOrdinal( x.Name, y.Name ) );
			// Each program is shown through its ToString, joined by commas.
			return string.Join( ", ",stepPrograms.Programs );
		}

		#endregion
	}
}
