/*
 * Maps time-programming objects received from the server into business model items, and maps
 * business exceptions back into server objects. The public converters hand nested parts to private
 * ones. A house status goes to programs by state and then to light programs. A full time program
 * goes to steps and then to step actions. Integer codes from the server become enums, with Unknown
 * for any code that is not listed. Dates, times and targets that arrive as strings are decoded,
 * and encoded again on the way back, by one shared GenericSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Braroren.Domovea.Business.TimeProgrammation;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Scheduling;
using TimeProgram = Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram;
using TimeProgramItem = Braroren.Domovea.Business.TimeProgrammation.Model.TimeProgramItem;

namespace Braroren.Domovea.Communication.TimeProgrammation
{
    public static class TimeProgrammationObjectConverter
    {
        /// <summary>
        /// One static instance serves every call in both directions: Hour, BeginDate, EndDate and
        /// Target are read through it, and the exception fields are written back through it.
        /// </summary>
        private static readonly GenericSerializer Serializer = new GenericSerializer();

        #region Week Model

        public static WeekModelItem ConvertFromWeekModel(WeekModel communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");
            // Color is built from the four channels of WeekColor. A null ProgramIdsByDay gives an
            // empty planning rather than null. Each day's ids go into a new list. Day is cast
            // straight to DayOfWeek, so 0 is Sunday. ToDictionary throws if two entries share a
            // Day.
            return new WeekModelItem()
                {
                    Id = communicationItem.Id,
                    Name = communicationItem.Name,
                    Color = System.Windows.Media.Color.FromArgb(communicationItem.WeekColor.Alpha, communicationItem.WeekColor.Red, communicationItem.WeekColor.Green, communicationItem.WeekColor.Blue),
                    Planning = communicationItem.ProgramIdsByDay != null
                        ? communicationItem.ProgramIdsByDay.ToDictionary(item => (DayOfWeek) item.Day, item => new List<int>(item.ProgramIds))
                        : new Dictionary<DayOfWeek, List<int>>()
                };
        }
        #endregion

        #region House Status Programs

        public static HouseStatusProgramsItem ConvertHouseStatusProgramsModel(HouseStatusProgramsWithData houseStatusPrograms)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(houseStatusPrograms, "houseStatusPrograms");
            // Both lists are converted element by element with List.ConvertAll, so neither list
            // may be null. Each element is checked for null by its own converter.
            return new HouseStatusProgramsItem()
            {
                Id = houseStatusPrograms.Id,
                ProgramsIdsByState = houseStatusPrograms.ProgramIdsByState.ConvertAll(ConvertFromProgramIdsByState),
                ProgramsByState = houseStatusPrograms.ProgramsByState.ConvertAll(ConvertFromProgramsByState)
            };
        }
        #endregion

        #region Step Action

        /// <summary>
        /// StepId comes from the caller, which passes the parent step's Id, and not from the action
        /// itself. Method and Param are stored as ActionName and Parameters.
        /// </summary>
        private static StepActionItem ConvertFromStepAction(StepAction communicationItem, int stepId)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");
            return new StepActionItem()
                {
                    Id = communicationItem.Id,
                        Type = ConvertToStepActionType(communicationItem.Type),
                        StepId = stepId,
                        Target = communicationItem.Target,
                        ActionName = communicationItem.Method,
                        Parameters = communicationItem.Param
                    };
        }
        #endregion

        #region Program IdsByState

        private  static ProgramIdsByStateItem ConvertFromProgramIdsByState(ProgramIdsByState communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");

            // The cast to ProgramState is not range-checked, so a State with no matching member is
            // kept as an undefined enum value.
            return new ProgramIdsByStateItem()
            {
                ProgramIds = communicationItem.ProgramIds,
                State = (ProgramState)communicationItem.State
            };
        }
        #endregion

        #region Programs By State

        private static ProgramsByStateItem ConvertFromProgramsByState(ProgramsByState communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");

            // Programs here become light items, which carry step ids but no converted steps.
            return new ProgramsByStateItem()
            {
                Programs = communicationItem.Programs.ConvertAll(ConvertFromTimeProgram),
                State = (ProgramState)communicationItem.State                
            };
        }
        #endregion

        #region Step Action Type

        /// <summary>
        /// Any code not listed, including 0 or negative values, gives Unknown. ConvertFromStep uses
        /// Unknown to drop that action.
        /// </summary>
        private static StepActionType ConvertToStepActionType(int stepActionType)
        {
            // The server's item types (ItemType): 1 Device, 2 Sequence, 3 Camera, 4 Group.
            switch (stepActionType)
            {
                case 0x001:
                    return StepActionType.Device;
                case 0x002:
                    return StepActionType.Sequence;
                case 0x003:
                    return StepActionType.Camera;
                case 0x004:
                    return StepActionType.Group;
                default:
                    return StepActionType.Unknown;
            }
        }
        #endregion

        #region Step

        private static StepItem ConvertFromStep(Step communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");
            // Actions whose type comes out Unknown are filtered out after conversion. For example,
            // actions with types 1 and 7 leave only the Device action. Every kept action gets this
            // step's Id as its StepId.
            return new StepItem()
            {
                Id = communicationItem.Id,
                Time = RemoveSecondsFromTime(Serializer.Deserialize<TimeSpan>(communicationItem.Hour)),
                Type = ConvertToStepType(communicationItem.Mode),
                Actions = communicationItem.StepActions.Select(action => ConvertFromStepAction(action, communicationItem.Id)).Where(action => action.Type != StepActionType.Unknown).ToList()
            };
        }

        /// <summary>
        /// Rebuilds the value from hours and minutes only. This drops seconds and milliseconds, and
        /// also the days part: 08:30:45 becomes 08:30:00, and 1.02:15:30 becomes 02:15:00.
        /// </summary>
        private static TimeSpan RemoveSecondsFromTime(TimeSpan time)
        {
            return new TimeSpan(time.Hours, time.Minutes, 0);
        }

        #endregion

        #region Mode
        /// <summary>
        /// Mode 1 is Timed, 2 is Sync and 3 is Random. Any other value gives Unknown. Steps with an
        /// Unknown type are still kept, unlike actions.
        /// </summary>
        private static StepType ConvertToStepType(int stepType)
        {
            switch (stepType)
            {
                case 1:
                    return StepType.Timed;
                case 2:
                    return StepType.Sync;
                case 3:
                    return StepType.Random;
                default:
                    return StepType.Unknown;
            }

        }
        #endregion

        #region Time Program

        /// <summary>
        /// Steps are fully converted, down to their actions. StepIds is copied as it stands and is
        /// not checked against the converted Steps.
        /// </summary>
        public static TimeProgramItem ConvertFromTimeProgramWidthData(TimeProgramWithData communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");
            return new TimeProgramItem
                {
                    Id = communicationItem.Id,
                    Name = communicationItem.Name,
                    Description = communicationItem.Description,
                    Steps = communicationItem.Steps.ConvertAll(ConvertFromStep),
                    StepIds = communicationItem.StepIds
                };
        }

        /// <summary>
        /// Light form without steps, used for the programs inside each ProgramsByState entry.
        /// </summary>
        private static TimeProgramItemLight ConvertFromTimeProgram(TimeProgram communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");
            return new TimeProgramItemLight
            {
                Id = communicationItem.Id,
                Name = communicationItem.Name,
                Description = communicationItem.Description,
                StepIds = communicationItem.StepIds
            };
        }
        #endregion

        #region Exception

        public static ProgramExceptionItem ConvertFromException(ProgramException communicationItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(communicationItem, "communicationItem");
            // BeginDate, EndDate and Target arrive as serialized strings and are decoded into
            // DateTime, DateTime and int.
            return new ProgramExceptionItem
                {
                    Id = communicationItem.Id,
                    Type = ConvertToItemType(communicationItem.Type),
                    BeginDate = Serializer.Deserialize<DateTime>(communicationItem.BeginDate),
                    EndDate = Serializer.Deserialize<DateTime>(communicationItem.EndDate),
                    Target = Serializer.Deserialize<int>(communicationItem.Target)
                };
        }

        /// <summary>
        /// The mapping 2 Step, 3 StepAction, 4 WeekModel must stay the exact inverse of
        /// ConvertFromItemType, or exceptions will not round-trip.
        /// </summary>
        private static TargetType ConvertToItemType(int itemType)
        {
            // Code 1, and any code above 4, gives Unknown, which ConvertToException then refuses
            // to send back.
            switch (itemType)
            {
                case 2:
                    return TargetType.Step;
                case 3:
                    return TargetType.StepAction;
                case 4:
                    return TargetType.WeekModel;
                default:
                    return TargetType.Unknown;
            }
        }

        public static ProgramException ConvertToException(ProgramExceptionItem businessItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(businessItem, "businessItem");
            // Unknown is rejected before the object is built, so it is never sent as -1.
            if (businessItem.Type == TargetType.Unknown)
            {
                ThrowHelper.ThrowArgumentException("businessItem", "unknown type of target");
            }
            // Type goes through ConvertFromItemType. The dates and target are serialized with the
            // same instance that ConvertFromException uses to read them.
            return new ProgramException
                {
                    Type = ConvertFromItemType(businessItem.Type),
                    BeginDate = Serializer.Serialize(businessItem.BeginDate),
                    EndDate = Serializer.Serialize(businessItem.EndDate),
                    Target = Serializer.Serialize(businessItem.Target)
                };
        }

        /// <summary>
        /// The -1 default can still be returned for TargetType values that are not listed, such as
        /// an integer cast to the enum.
        /// </summary>
        private static Int32 ConvertFromItemType(TargetType targetType)
        {
            switch (targetType)
            {
                case TargetType.Step:
                    return 2;
                case TargetType.StepAction:
                    return 3;
                case TargetType.WeekModel:
                    return 4;
                default:
                    return -1;
            }
        }
        #endregion

    }
}
