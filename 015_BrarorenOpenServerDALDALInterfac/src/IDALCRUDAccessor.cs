namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using CRUD;

    /// <summary>
    /// Data Access Layer CRUD Accessor.
    /// </summary>
    public interface IDALCRUDAccessor
    {
        /// <summary>
        /// Gets the timeProgram CRUD.
        /// </summary>
        /// <value>
        /// The timeProgram CRUD.
        /// </value>
        ITimeProgramCRUD TimeProgramCRUD { get; }

        /// <summary>
        /// Gets the composite timeProgramDevice CRUD.
        /// </summary>
        /// <value>
        /// The composite timeProgramDevice CRUD.
        /// </value>
        ITimeProgramRDeviceCRUD TimeProgramRDeviceCRUD { get; }

        /// <summary>
        /// Gets the programCalendar CRUD.
        /// </summary>
        /// <value>
        /// The programCalendar CRUD.
        /// </value>
        IProgramCalendarCRUD ProgramCalendarCRUD { get; }

        /// <summary>
        /// Gets the programException CRUD.
        /// </summary>
        /// <value>
        /// The programException CRUD.
        /// </value>
        IProgramExceptionCRUD ProgramExceptionCRUD { get; }

        /// <summary>
        /// Gets the weekModel CRUD.
        /// </summary>
        /// <value>
        /// The weekModel CRUD.
        /// </value>
        IWeekModelCRUD WeekModelCRUD { get; }

        /// <summary>
        /// Gets the weekHistory CRUD.
        /// </summary>
        /// <value>
        /// The weekHistory CRUD.
        /// </value>
        IWeekHistoryCRUD WeekHistoryCRUD { get; }

        /// <summary>
        /// Gets the step CRUD.
        /// </summary>
        /// <value>
        /// The step CRUD.
        /// </value>
        IStepCRUD StepCRUD { get; }

        /// <summary>
        /// Gets the step action CRUD.
        /// </summary>
        /// <value>
        /// The step action CRUD.
        /// </value>
        IStepActionCRUD StepActionCRUD { get; }

        /// <summary>
        /// Gets the composite houseStatusProgram CRUD.
        /// </summary>
        /// <value>
        /// The composite houseStatusProgram CRUD.
        /// </value>
        IHouseStatusProgramCRUD HouseStatusProgramCRUD { get; }

        /// <summary>
        /// Gets the composite weekModelProgram CRUD.
        /// </summary>
        /// <value>
        /// The composite weekModelProgram CRUD.
        /// </value>
        IWeekModelProgramCRUD WeekModelProgramCRUD { get; }
    }
}
