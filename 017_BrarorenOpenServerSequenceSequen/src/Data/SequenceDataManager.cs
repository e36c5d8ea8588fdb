/*
 * Keeps the sequence variables in an id-keyed map of SequenceData wrappers, applies incoming
 * writes to them, and hands changed values to two consumers. SetDataModelVariable converts or
 * clamps a value and stores it in the wrapped business object. It then queues that object in
 * m_VariableBuffer and notifies, through DataModelVariableUpdated, the watchers registered for its
 * id. Queued objects leave through VariableBufferFull, either when the buffer reaches m_BufferSize
 * entries or when the background thread started by the constructor drains it between 60-second
 * sleeps. The map, the buffer and the watcher table each have their own lock, and
 * StopVariableThread ends the thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Common.Enumerations;
using System.Threading;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using log4net;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.Data
{
    public class SequenceDataManager
	{
        #region Fields

        /// <summary>
        /// This logger records attempts to write a constant at debug level, and any exception that
        /// ends the save thread.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        /// <summary>
        /// Variables by integer id. Every access locks this dictionary itself, while the buffer and
        /// the watcher table lock their SyncRoot, so new code touching any of the three must use
        /// the same lock object as the existing code or it will not exclude it.
        /// </summary>
        private Dictionary<int, SequenceData> m_SequenceData;
        /// <summary>
        /// Subscription messages per variable id. Several watchers may share an id, and
        /// AddDataWatcher appends without checking for duplicates.
        /// </summary>
        private Dictionary<int, List<VariableSubscribeMessage>> m_RegisteredVariables = new Dictionary<int, List<VariableSubscribeMessage>>();

        #endregion

        #region Properties

        /// <summary>
        /// Callers receive the same list the manager fills and clears, not a copy. The lock covers
        /// only reading the field, so code iterating the result should take the list's SyncRoot as
        /// the rest of the class does.
        /// </summary>
        public List<SequenceDataBO> VariableBuffer
        {
            get
            {
                List<SequenceDataBO> sequenceData;
                lock (((System.Collections.ICollection)m_VariableBuffer).SyncRoot)
                {
                    sequenceData = m_VariableBuffer;
                }
                return sequenceData;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the subscription messages of one variable after its value changed, each
        /// already filled with the new type and value.
        /// </summary>
        public event Action<List<VariableSubscribeMessage>> DataModelVariableUpdated;
        /// <summary>
        /// Raised with business objects to persist. AddVariableToBuffer raises it when the buffer
        /// reaches m_BufferSize, and the save thread raises it with its drained snapshot.
        /// </summary>
        public event Action<List<SequenceDataBO>> VariableBufferFull;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public SequenceDataManager()
        {
            m_SequenceData = new Dictionary<int, SequenceData>();
            m_VariableBuffer = new List<SequenceDataBO>();
            // The event starts unsignalled, so the save thread blocks on an empty buffer until
            // SetDataModelVariable or StopVariableThread calls Set. An AutoResetEvent stays
            // signalled while nobody waits, so a Set during the thread's sleep makes its next wait
            // return at once.
            m_SaveVariableEvent = new AutoResetEvent(false);
            // The thread starts as soon as the manager is built and, being a background thread,
            // does not keep the process alive. It runs until StopVariableThread is called or an
            // exception escapes its loop.
            m_Timer = new Thread(SaveVariablePeriodically);
            m_Timer.IsBackground = true;
            m_Timer.Name = "Thread used to save variables";
            m_Timer.Start();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="bufferSize">Say the buffer size period</param>
        public SequenceDataManager(int bufferSize)
            : this()
        {
            // This runs after this() has already started the save thread. The order does not
            // matter because that thread never reads m_BufferSize, which stays 30 unless set here.
            m_BufferSize = bufferSize;
        }

        #endregion

        #region ISequenceDataManager Members

        /// <summary>
        /// Wraps the object and keys it by its Id. A null argument is ignored, and an id already
        /// present keeps its first wrapper, so adding the same id twice leaves the original value
        /// in place; UpdateSequenceData is the way to replace it.
        /// </summary>
        public void AddSequenceData(SequenceDataBO sequenceDataToAdd)
        {
            if (sequenceDataToAdd != null)
            {
                lock (m_SequenceData)
                {
                    if (!m_SequenceData.ContainsKey(sequenceDataToAdd.Id))
                    {
                        m_SequenceData.Add(sequenceDataToAdd.Id, new SequenceData(sequenceDataToAdd));
                    }
                }
            }
        }

        /// <summary>
        /// Adds each element through the single-item overload, so null elements and repeated ids
        /// are skipped the same way. A null list does nothing.
        /// </summary>
        public void AddSequenceData(List<SequenceDataBO> sequenceDataToAdd)
        {
            if (sequenceDataToAdd != null)
            {
                foreach (SequenceDataBO data in sequenceDataToAdd)
                {
                    AddSequenceData(data);
                }
            }
        }

        /// <summary>
        /// Drops the variable from the map and also from the pending save buffer, so a value queued
        /// before removal is not handed to VariableBufferFull afterwards. The two locks are taken
        /// one after the other, never together.
        /// </summary>
        public void RemoveSequenceData(SequenceDataBO sequenceDataToRemove)
        {
            if (sequenceDataToRemove != null)
            {
                lock (m_SequenceData)
                {
                    if (m_SequenceData.ContainsKey(sequenceDataToRemove.Id))
                    {
                        m_SequenceData.Remove(sequenceDataToRemove.Id);
                    }
                }
                //if the data is still in the buffer we remove it
                lock (((System.Collections.ICollection)m_VariableBuffer).SyncRoot)
                {
                    m_VariableBuffer.RemoveAll(sequenceData => sequenceDataToRemove.Id == sequenceData.Id);
                }

            }
        }

        /// <summary>
        /// Replaces the wrapper only for an id already present; an unknown id is ignored rather
        /// than added. Because a new SequenceData is created, an IVariable obtained earlier from
        /// GetDataModelVariable still points at the old business object.
        /// </summary>
        public void UpdateSequenceData(SequenceDataBO sequenceDataToUpdate)
        {
            if (sequenceDataToUpdate != null)
            {
                lock (m_SequenceData)
                {
                    if (m_SequenceData.ContainsKey(sequenceDataToUpdate.Id))
                    {
                        m_SequenceData[sequenceDataToUpdate.Id] = new SequenceData(sequenceDataToUpdate);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the variable map and the pending save buffer but leaves the watcher table
        /// untouched. Subscriptions therefore survive and fire again once variables with the same
        /// ids are added and changed.
        /// </summary>
        public void CleanSequenceData()
        {
            lock (m_SequenceData)
            {
                m_SequenceData.Clear();
            }
            lock (((System.Collections.ICollection)m_VariableBuffer).SyncRoot)
            {
                m_VariableBuffer.Clear();
            }
        }

        /// <summary>
        /// Retrieve a SequenceData depending on the id
        /// </summary>
        /// <param name="sequenceDataId"></param>
        /// <returns></returns>
        public IVariable GetDataModelVariable(string sequenceDataId)
        {
            // Returns null for a null or empty id and for an id not in the map. Otherwise the
            // shared int converter turns the id string into a number before the lookup.
            SequenceData sdata = null;
            if (!string.IsNullOrEmpty(sequenceDataId))
            {
                int seqData = (int)ObjectDescriptor.GetConverter(typeof(int).Name).ConvertFromString(sequenceDataId);
                lock (m_SequenceData)
                {
                    m_SequenceData.TryGetValue(seqData, out sdata);
                }
            }

            return sdata;
        }

        /// <summary>
        /// Applies an incoming value to a stored, non-constant variable. The whole update,
        /// including buffering and the DataModelVariableUpdated handlers, runs inside the map lock,
        /// so other threads cannot reach the map until the handlers return. Null arguments, an
        /// empty id and an unknown id leave everything unchanged, with no log.
        /// </summary>
        public void SetDataModelVariable(string dataId, IVariable dataModelVariable)
        {
            if (!string.IsNullOrEmpty(dataId))
            {
                if (dataModelVariable != null)
                {
                    lock (m_SequenceData)
                    {
                        int dataIdInt = (int)ObjectDescriptor.GetConverter(typeof(int).Name).ConvertFromString(dataId);
                        SequenceData sequenceData = null;
                        if (m_SequenceData.TryGetValue(dataIdInt, out sequenceData))
                        {
                            // Constant variables are never written; the attempt is only logged,
                            // and only when debug logging is on.
                            if (!sequenceData.Constant)
                            {
                                //if the variables are datetime then we use the function UpdateDateTimeVariable
                                //because the expresion have the day in the hour (like the datetimepicker ofr each scene)
                                if (sequenceData.VariableType == "DateTime" || sequenceData.VariableType == "TimeSpan")
                                {
                                    // A date or time target fed with an incoming date value is
                                    // handled here and returns early. Any other incoming type
                                    // falls through to the generic conversion below, even when the
                                    // target is DateTime or TimeSpan.
                                    if (dataModelVariable.VariableType == "DateTime" || dataModelVariable.VariableType == "timeSpan")
                                    {
                                        // Values are compared as strings, so only a textual change
                                        // triggers the update. The save event is still set when
                                        // nothing changed.
                                        if (sequenceData.VariableValue != dataModelVariable.VariableValue)
                                        {
                                            if (sequenceData.VariableType == "DateTime")
                                            {
                                                // A DateTime target takes only the component carried
                                                // by the incoming value and keeps the rest of its
                                                // stored date; see UpdateDateTimeVariable.
                                                UpdateDateTimeVariable(ref sequenceData, dataModelVariable);
                                            }
                                            else
                                            {
                                                // For a TimeSpan target, the incoming text is parsed
                                                // as a DateTime and its clock fields become the
                                                // span.
                                                ITypeConverter converter = ObjectDescriptor.GetConverter(typeof(DateTime).Name);
                                                DateTime varDate = (DateTime)converter.ConvertFromString(dataModelVariable.VariableValue);
                                                TimeSpan varTime = TimeSpan.MinValue;
                                                // Worked example: an incoming date in 1999 at
                                                // 10:20:30 gives 10:20:30. The same time on the 3rd
                                                // of a month in any other year gives 3 days
                                                // 10:20:30, since Day is taken as whole days.
                                                if (varDate.Year == 1999)
                                                {
                                                    varTime = new TimeSpan(varDate.Hour, varDate.Minute, varDate.Second);
                                                }
                                                else
                                                {
                                                    varTime = new TimeSpan(varDate.Day, varDate.Hour, varDate.Minute, varDate.Second);
                                                }
                                                converter = ObjectDescriptor.GetConverter(typeof(TimeSpan).Name);
                                                sequenceData.VariableValue = converter.ConvertToString(varTime);
                                            }
                                            // Date and time writes skip ValidateDataValue, but
                                            // they are buffered and announced like any other
                                            // change.
                                            AddVariableToBuffer(sequenceData);
                                            FireDataModelVariableUpdatedEvent(dataIdInt, sequenceData);
                                        }
                                        m_SaveVariableEvent.Set();
                                        return;
                                    }
                                }
                                // When the declared types match, the incoming string is stored
                                // after ValidateDataValue clamps numeric subtypes.
                                if (sequenceData.VariableType == dataModelVariable.VariableType)
                                {
                                    if (sequenceData.VariableValue != dataModelVariable.VariableValue)
                                    {
                                        sequenceData.VariableValue = ValidateDataValue(dataModelVariable.VariableValue, sequenceData.VariableType, sequenceData.VariableSubType);
                                        AddVariableToBuffer(sequenceData);
                                        FireDataModelVariableUpdatedEvent(dataIdInt, sequenceData);
                                    }
                                }
                                else
                                {
                                    // When the types differ, the target type's converter parses
                                    // the incoming text and the result's ToString is stored. No
                                    // equality check is made here, so every such write is buffered
                                    // and announced whenever the conversion yields a value.
                                    object tmp = ObjectDescriptor.GetConverter(sequenceData.VariableType).ConvertFromString(dataModelVariable.VariableValue);
                                    if (tmp != null)
                                    {
                                        sequenceData.VariableValue = ValidateDataValue(tmp.ToString(), sequenceData.VariableType, sequenceData.VariableSubType);
                                        AddVariableToBuffer(sequenceData);
                                        FireDataModelVariableUpdatedEvent(dataIdInt, sequenceData);
                                    }
                                }
                                // Wakes the save thread if it is waiting on an empty buffer. The
                                // flush itself still follows the thread's own sleep cycle.
                                m_SaveVariableEvent.Set();
                            }
                            else if(logger.IsDebugEnabled)
                            {
                                logger.Debug("SetDataModelVariable error the data is a constant one id " + dataId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clamps numeric text to the range its subtype allows and returns other text unchanged. An
        /// in-range value comes back as the original string, not reformatted, and an out-of-range
        /// value becomes the bound's text. Null or empty input returns string.Empty. Parsing uses
        /// the invariant culture, so a decimal point is expected, and text double.Parse rejects
        /// throws FormatException out to SetDataModelVariable's caller.
        /// </summary>
        private string ValidateDataValue(string dataModelVariable, string sequenceDataType, int sequenceDataSubType)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(dataModelVariable))
            {
                double numericValue;
                switch (sequenceDataType)
                {
                    case "Int32":
                        numericValue = double.Parse(dataModelVariable, NumberFormatInfo.InvariantInfo);
                        // Int32 subtypes 1, 2 and 3 bound the value to 0 to 100, 0 to 255 and 0 to
                        // 3. For subtype 2, "300" becomes "255" and "-4" becomes "0". Other
                        // subtypes pass through unchanged.
                        switch (sequenceDataSubType)
                        {
                            case 1:
                                if (numericValue > 100)
                                {
                                    value = "100";
                                }
                                else if (numericValue < 0)
                                {
                                    value = "0";
                                }
                                else
                                {
                                    value = dataModelVariable;
                                }
                                break;
                            case 2:
                                if (numericValue > 255)
                                {
                                    value = "255";
                                }
                                else if (numericValue < 0)
                                {
                                    value = "0";
                                }
                                else
                                {
                                    value = dataModelVariable;
                                }
                                break;
                            case 3:
                                if (numericValue > 3)
                                {
                                    value = "3";
                                }
                                else if (numericValue < 0)
                                {
                                    value = "0";
                                }
                                else
                                {
                                    value = dataModelVariable;
                                }
                                break;
                            default:
                                value = dataModelVariable;
                                break;
                        }
                        break;
                    case "Double":
                        numericValue = double.Parse(dataModelVariable, NumberFormatInfo.InvariantInfo);
                        // Double subtype 1 caps the value at 360 and maps anything below -180 to
                        // "0". For example "400" becomes "360", while "-90" is kept as given.
                        switch (sequenceDataSubType)
                        {
                            case 1:
                                if (numericValue > 360)
                                {
                                    value = "360";
                                }
                                else if (numericValue < -180)
                                {
                                    value = "0";
                                }
                                else
                                {
                                    value = dataModelVariable;
                                }
                                break;
                            default:
                                value = dataModelVariable;
                                break;
                        }
                        break;
                    default:
                        value = dataModelVariable;
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Say to find data inside the container set by location (key) this data container
        /// is set inside sequenceDataManager so after that we replace the data location by its value
        /// </summary>
        /// <param name="message"></param>
        public IGatewayMessage FindAndReplaceData(IGatewayMessage message)
        {
            // Reads the variable id from the message's "location" parameter and writes that
            // variable's value into the same message instance, which is also returned. A null
            // message, one without "location", or an empty location is returned unchanged.
            object dataIdObject = null;
            if (message != null && message.Parameters.TryGetValue("location", out dataIdObject))
            {
                if (!string.IsNullOrEmpty(dataIdObject.ToString()))
                {
                    int dataId = (int)ObjectDescriptor.GetConverter(typeof(int).Name).ConvertFromString(dataIdObject.ToString());
                    SequenceData sdata;
                    lock (m_SequenceData)
                    {
                        sdata = null;
                        if (m_SequenceData.TryGetValue(dataId, out sdata))
                        {
                            // Only the exact DeviceActionMessage type takes this branch, because
                            // GetType is compared rather than tested with is. Subclasses get the
                            // expr, type and SubType parameters instead.
                            if (message.GetType() == typeof(DeviceActionMessage))
                            {
                                message.Parameters["Param"] = sdata.VariableValue;
                            }
                            else
                            {
                                message.Parameters["expr"] = sdata.VariableValue;
                                message.Parameters["type"] = sdata.VariableType;
                                message.Parameters["SubType"] = sdata.VariableSubType;
                            }
                        }
                        else
                        {
                            // An unknown id still sets the value parameter to an empty string, but
                            // type and SubType are left as they were on the message.
                            if (message.GetType() == typeof(DeviceActionMessage))
                            {
                                message.Parameters["Param"] = string.Empty;
                            }
                            else
                            {
                                message.Parameters["expr"] = string.Empty;
                            }
                        }
                    }
                }
            }

            return message;
        }

        /// <summary>
        /// Builds a new date from the component named by the incoming value, taken from the new
        /// date, and every other part, taken from the old one. It then writes the text back through
        /// the wrapper, which updates its business object. Both values must parse as DateTime
        /// through the shared converter.
        /// </summary>
        private void UpdateDateTimeVariable(ref SequenceData oldDateVariable, IVariable newDateVariable)
        {
            if (oldDateVariable != null && newDateVariable != null)
            {
                ITypeConverter converter = ObjectDescriptor.GetConverter(typeof(DateTime).Name);
                DateTime oldDateTime = (DateTime)converter.ConvertFromString(oldDateVariable.VariableValue);
                DateTimeComponent oldDateTimeComponent = GetVariableDateTimeComponent(oldDateVariable, oldDateTime);

                DateTime newDateTime = (DateTime)converter.ConvertFromString(newDateVariable.VariableValue);
                DateTimeComponent newDateTimeComponent;

                // An incoming variable with an id has its component inferred from its own date
                // value. One without an id states the component directly through VariableSubType.
                if (!string.IsNullOrEmpty(newDateVariable.Id))
                {
                    newDateTimeComponent = GetVariableDateTimeComponent(newDateVariable, newDateTime);
                }
                else
                {
                    newDateTimeComponent = (DateTimeComponent)newDateVariable.VariableSubType;
                }

                // The switch uses the incoming variable's component.
                switch (newDateTimeComponent)
                {
                    // The Date component keeps the new calendar day and sets the clock to
                    // 00:00:01, which GetVariableDateTimeComponent later reads back as Date.
                    case DateTimeComponent.Date:
                        newDateTime = new DateTime(newDateTime.Year, newDateTime.Month, newDateTime.Day, 0, 0, 1);
                        break;
                    case DateTimeComponent.Day:
                        // The Day component replaces only the day of month. A day beyond the old
                        // month's length, such as day 31 applied to an April date, makes the
                        // DateTime constructor throw.
                        newDateTime = new DateTime(oldDateTime.Year, oldDateTime.Month, newDateTime.Day, oldDateTime.Hour, oldDateTime.Minute, oldDateTime.Second);
                        break;
                    // Moves the old date forward one day at a time until its weekday matches the
                    // new one, keeping the old time. Going from a Monday to a Thursday advances 3
                    // days, and equal weekdays leave the date unchanged.
                    case DateTimeComponent.DayOfWeekDate:
                        //special case it will change the current day of week
                        while (oldDateTime.DayOfWeek != newDateTime.DayOfWeek)
                        {
                            oldDateTime = oldDateTime.AddDays(1);
                        }
                        newDateTime = oldDateTime;
                        break;
                    // Starts from 1 January of the old year at the old time and adds the new
                    // day-of-year minus one. Day 60 gives 1 March in a common year and 29 February
                    // in a leap year.
                    case DateTimeComponent.DayOfYear:
                        DateTime tmp = new DateTime(oldDateTime.Year, 1, 1, oldDateTime.Hour, oldDateTime.Minute, oldDateTime.Second);
                        newDateTime = tmp.AddDays(newDateTime.DayOfYear - 1);
                        break;
                    case DateTimeComponent.Hour:
                        newDateTime = new DateTime(oldDateTime.Year, oldDateTime.Month, oldDateTime.Day, newDateTime.Hour, oldDateTime.Minute, oldDateTime.Second);
                        break;
                    case DateTimeComponent.Minute:
                        newDateTime = new DateTime(oldDateTime.Year, oldDateTime.Month, oldDateTime.Day, oldDateTime.Hour, newDateTime.Minute, oldDateTime.Second);
                        break;
                    case DateTimeComponent.Month:
                        // The Month component clamps the old day to the target month's length, so
                        // 31 January with month 2 in a common year becomes 28 February.
                        newDateTime = new DateTime(oldDateTime.Year, newDateTime.Month, Math.Min(oldDateTime.Day, DateTime.DaysInMonth(oldDateTime.Year, newDateTime.Month)), oldDateTime.Hour, oldDateTime.Minute, oldDateTime.Second);
                        break;
                    case DateTimeComponent.Second:
                        newDateTime = new DateTime(oldDateTime.Year, oldDateTime.Month, oldDateTime.Day, oldDateTime.Hour, oldDateTime.Minute, newDateTime.Second);
                        break;
                    case DateTimeComponent.Year:
                        // The Year component keeps the old month and day, so moving 29 February to
                        // a common year makes the constructor throw.
                        newDateTime = new DateTime(newDateTime.Year, oldDateTime.Month, oldDateTime.Day, oldDateTime.Hour, oldDateTime.Minute, oldDateTime.Second);
                        break;
                    // Components with no case, such as Time or NA, leave the parsed incoming date
                    // as it is, so the whole new value replaces the old one.
                    default:
                        break;
                }
                oldDateVariable.VariableValue = converter.ConvertToString(newDateTime);
            }
        }

        /// <summary>
        /// Infers which part of a date a variable carries from the year or the clock of its value.
        /// NA is returned for a null variable, for DateTime.MinValue or MaxValue, and when no rule
        /// matches.
        /// </summary>
        private DateTimeComponent GetVariableDateTimeComponent(IVariable variable, DateTime dateTime)
        {
            DateTimeComponent component = DateTimeComponent.NA;
            if (variable != null && dateTime != DateTime.MaxValue && dateTime != DateTime.MinValue)
            {
                // Variables of the Date subtype map years 2003, 2004 and 2005 to Hour, Minute and
                // Second, and any other year to Time.
                if (variable.VariableSubType == (int)DateTimeComponent.Date)
                {
                    if (dateTime.Year == 2003)
                    {
                        component = DateTimeComponent.Hour;
                    }
                    else if (dateTime.Year == 2004)
                    {
                        component = DateTimeComponent.Minute;
                    }
                    else if (dateTime.Year == 2005)
                    {
                        component = DateTimeComponent.Second;
                    }
                    else
                    {
                        component = DateTimeComponent.Time;
                    }
                }
                else
                {
                    // Other subtypes map years 2000, 2001, 2002 and 2006 to Month, DayOfWeekDate,
                    // DayOfYear and Day. Failing those, midnight on 1 January means Year and a
                    // clock of 00:00:01 means Date, the shape the Date case of
                    // UpdateDateTimeVariable writes. The year checks run first, so midnight on 1
                    // January 2000 counts as Month.
                    if (dateTime.Year == 2000)
                    {
                        component = DateTimeComponent.Month;
                    }
                    else if (dateTime.Year == 2001)
                    {
                        component = DateTimeComponent.DayOfWeekDate;
                    }
                    else if (dateTime.Year == 2002)
                    {
                        component = DateTimeComponent.DayOfYear;
                    }
                    else if (dateTime.Year == 2006)
                    {
                        component = DateTimeComponent.Day;
                    }
                    else if (dateTime.Day == 1 && dateTime.Month == 1 && dateTime.Hour == 0 && dateTime.Minute == 0 && dateTime.Second == 0)
                    {
                        component = DateTimeComponent.Year;
                    }
                    else if (dateTime.Hour == 0 && dateTime.Minute == 0 && dateTime.Second == 1)
                    {
                        component = DateTimeComponent.Date;
                    }
                }
            }
            return component;
        }

        /// <summary>
        /// Fills and raises the watcher messages for one variable id. Nothing happens for a
        /// negative id, a null variable, no attached handler, or no watcher registered for the id.
        /// The copied list is shallow, so the messages inside are the registered instances, and
        /// their parameters keep the last value sent.
        /// </summary>
        private void FireDataModelVariableUpdatedEvent(int dataId, IVariable updatedVariable)
        {
            if (dataId >= 0 && updatedVariable != null && DataModelVariableUpdated != null)
            {
                List<VariableSubscribeMessage> variableSubMsgList = null;
                // The list is copied under the lock. The copy is then changed and raised outside
                // the lock.
                lock (((System.Collections.ICollection)m_RegisteredVariables).SyncRoot)
                {
                    if (m_RegisteredVariables.TryGetValue(dataId, out variableSubMsgList))
                    {
                        variableSubMsgList = new List<VariableSubscribeMessage>(variableSubMsgList);
                    }
                }
                if (variableSubMsgList != null)
                {
                    variableSubMsgList.ForEach(variableSubMsg =>
                                                   {
                                                       // A DateTime of the Date subtype is sent as a
                                                       // TimeSpan of its clock, in ticks; for example,
                                                       // 08:30:00 becomes 306000000000.
                                                       if (updatedVariable.VariableType == "DateTime" &&
                                                           updatedVariable.VariableSubType ==
                                                           (int) DateTimeComponent.Date)
                                                       {
                                                           ITypeConverter converter =
                                                               ObjectDescriptor.GetConverter(typeof (DateTime).Name);
                                                           DateTime variableValue =
                                                               (DateTime) converter.ConvertFromString(
                                                                   updatedVariable.VariableValue);
                                                           TimeSpan time = new TimeSpan(variableValue.Hour,
                                                                                        variableValue.Minute,
                                                                                        variableValue.Second);
                                                           variableSubMsg.Parameters["type"] = "TimeSpan";
                                                           variableSubMsg.Parameters["value"] = time.Ticks.ToString();
                                                       }
                                                       else
                                                       {
                                                           variableSubMsg.Parameters["type"] =
                                                               updatedVariable.VariableType;
                                                           variableSubMsg.Parameters["value"] =
                                                               updatedVariable.VariableValue;
                                                       }
                                                       // CorrelationId is set to the subscription message's
                                                       // own Id on every send.
                                                       variableSubMsg.CorrelationId = variableSubMsg.Id;
                                                   });
                }
                // A registered id whose list is empty raises nothing.
                if (variableSubMsgList != null && variableSubMsgList.Count > 0)
                {
                    DataModelVariableUpdated(variableSubMsgList);
                }
            }
        }

        /// <summary>
        /// Queues the variable's business object for saving. Only SequenceData values are queued,
        /// and an id already in the buffer is not added again. Because the buffer holds the
        /// business object itself, later writes through the same wrapper still reach the queued
        /// entry.
        /// </summary>
        private void AddVariableToBuffer(IVariable updateVariable)
        {
            if (updateVariable != null && updateVariable is SequenceData)
            {
                SequenceData sequenceData = (SequenceData)updateVariable;
                lock (((System.Collections.ICollection)m_VariableBuffer).SyncRoot)
                {
                    SequenceDataBO sdbo = m_VariableBuffer.Find(data => data.Id == sequenceData.DataBO.Id);
                    //the buffer doesn't content any value so we save it
                    if (sdbo == null)
                    {
                        m_VariableBuffer.Add(sequenceData.DataBO);
                        // On reaching m_BufferSize, the handler runs while the buffer lock is held
                        // and receives the buffer list itself. That list is cleared as soon as the
                        // handler returns, so a handler that needs the entries later must copy
                        // them.
                        if (m_VariableBuffer.Count == m_BufferSize)
                        {
                            if (VariableBufferFull != null)
                            {
                                VariableBufferFull(m_VariableBuffer);
                            }
                            m_VariableBuffer.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the business objects of all the sequence data held by the manager
        /// </summary>
        /// <returns></returns>
        public List<SequenceDataBO> GetSequenceData()
        {
            // Returns a new list, but its elements are the live business objects, so later changes
            // made through the manager show up in them.
            List<SequenceDataBO> sequenceDataBO = new List<SequenceDataBO>();
            lock (m_SequenceData)
            {
                foreach (SequenceData sData in m_SequenceData.Values)
                {
                    sequenceDataBO.Add(sData.DataBO);
                }
            }
            return sequenceDataBO;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Loop run by the save thread: drain the buffer, hand a non-empty snapshot to
        /// VariableBufferFull, then sleep 60 seconds before the next drain. Values set during that
        /// sleep are saved together on the next pass unless the buffer fills first.
        /// </summary>
        private void SaveVariablePeriodically()
        {
            try
            {
                while (!m_StopThread)
                {
                    List<SequenceDataBO> sequenceDataBo = null;
                    lock (((System.Collections.ICollection)m_VariableBuffer).SyncRoot)
                    {
                        // Copying and clearing inside the lock lets writers keep adding while the
                        // handler works on the copy.
                        sequenceDataBo = new List<SequenceDataBO>(m_VariableBuffer);
                        m_VariableBuffer.Clear();
                    }

                    //no element inside the buffer we wail
                    if (sequenceDataBo.Count == 0)
                    {
                        // Blocks until SetDataModelVariable or StopVariableThread signals the
                        // event. The loop then sleeps before draining, so a woken thread saves on
                        // its next pass.
                        m_SaveVariableEvent.WaitOne();
                    }
                    else
                    {
                        VariableBufferFull(sequenceDataBo);
                    }
                    if (!m_StopThread)
                    {
                        Thread.Sleep(60000);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by a handler, is logged and ends the thread
                // for good; the manager does not start another.
                logger.Error("SaveVariablePeriodically thread", e);
            }
        }

        /// <summary>
        /// Sets the flag and signals the event so that a thread waiting on an empty buffer wakes
        /// and leaves. A thread in its 60-second sleep leaves only when the sleep ends. Entries
        /// still in the buffer are not flushed here.
        /// </summary>
        public void StopVariableThread()
        {
            m_StopThread = true;
            m_SaveVariableEvent.Set();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Business objects waiting to be saved, at most one per id. Every access locks its
        /// SyncRoot.
        /// </summary>
        private List<SequenceDataBO> m_VariableBuffer;

        #endregion

        #region Timer Fields
        /// <summary>
        /// This thread is used to execute call back periodically
        /// </summary>
        private Thread m_Timer;

        /// <summary>
        /// Shared between writers and the save thread; a single Set releases one wait.
        /// </summary>
        private AutoResetEvent m_SaveVariableEvent;

		/// <summary>
		/// Used to stop the thread saving the variables
		/// </summary>
        private bool m_StopThread;

        /// <summary>
        /// Say the buffer size the number of variable we get before saving them
        /// </summary>
        private int m_BufferSize = 30;

        #endregion

        #region Observer design pattern logical

        /// <summary>
        /// Registers a watcher under its VariableId, creating the list on the first one. The
        /// variable does not need to exist yet.
        /// </summary>
        public void AddDataWatcher(VariableSubscribeMessage variableSubscribeMessage)
        {
            if (variableSubscribeMessage != null)
            {
                lock (((System.Collections.ICollection)m_RegisteredVariables).SyncRoot)
                {
                    List<VariableSubscribeMessage> variableSubMsgList = null;
                    m_RegisteredVariables.TryGetValue(variableSubscribeMessage.VariableId, out variableSubMsgList);
                    if (variableSubMsgList != null)
                    {
                        variableSubMsgList.Add(variableSubscribeMessage);
                    }
                    else
                    {
                        m_RegisteredVariables.Add(variableSubscribeMessage.VariableId, new List<VariableSubscribeMessage> {variableSubscribeMessage});
                    }
                }
            }
        }

        public void RemoveDataWatcher(VariableUnsubscribeMessage variableUnsubscribeMessage)
        {
            if (variableUnsubscribeMessage != null)
            {
                lock (((System.Collections.ICollection)m_RegisteredVariables).SyncRoot)
                {
                    List<VariableSubscribeMessage> variableSubMsgList = null;
                    m_RegisteredVariables.TryGetValue(variableUnsubscribeMessage.VariableId, out variableSubMsgList);
                    if (variableSubMsgList != null)
                    {
                        // With exactly one watcher left, the whole id is dropped without comparing
                        // the correlation id. Otherwise only messages whose Id equals the
                        // unsubscribe message's CorrelationId are removed, and a list emptied this
                        // way stays in the table.
                        if (variableSubMsgList.Count == 1)
                        {
                            m_RegisteredVariables.Remove(variableUnsubscribeMessage.VariableId);
                        }
                        else
                        {
                            variableSubMsgList.RemoveAll(subscribeMessage => subscribeMessage.Id == variableUnsubscribeMessage.CorrelationId);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
