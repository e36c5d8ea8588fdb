/*
 * Turns device read responses into recorded steps of a time program. Each response maps to at most
 * one step action naming a device method and its parameter. Repeated values for some methods are
 * dropped against a cache of the last commands seen, and the rest are stored in the program's step
 * for the current hour and minute. When that step already exists, the new actions are appended and
 * saved through the engine, and older actions they supersede are removed by Id. Some mappings read
 * the device configuration XML from the data layer to get the temperature unit or the shutter
 * inclination mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using System.Xml;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    /// <summary>
    /// Time program generator
    /// </summary>
    internal class TimeProgramGenerator
    {
        #region Attributes

        /// <summary>
        /// Time program engine
        /// </summary>
        private readonly TimeProgramEngine m_Engine;

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.TimeProgramEngine");

        /// <summary>
        /// Last Device Command sent
        /// </summary>
        private List<StepActionBO> m_lastDeviceCommand = new List<StepActionBO>();

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="engine">Time program engine</param>
        public TimeProgramGenerator(TimeProgramEngine engine)
        {
            // Every step lookup, insert, update and removal below goes through this engine; the
            // generator holds no steps itself.
            m_Engine = engine;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets last device commands sent
        /// </summary>
        public List<StepActionBO> LastDeviceCommand
        {
            // Returns the live cache list that FilterUnnecessaryStepAction reads and edits, not a
            // copy, so anything a caller adds or removes changes which later values are treated as
            // repeats.
            get { return m_lastDeviceCommand; }
        }


        #endregion

        /// <summary>
        /// Generate step action
        /// </summary>
        /// <param name="timeProgram">instance BO</param>
        /// <param name="message">Time program engine message received</param>
        public void GenerateStepAction(TimeProgramBO timeProgram, DeviceReadResponseMessage message)
        {
            // The conversion yields zero or one action, and the filter may drop it when it repeats
            // the last value cached for that device; the filter also updates the cache as a side
            // effect.
            List<StepActionBO> stepActions = ConvertDeviceReadResponseMessageToStepActionBO(message);
            stepActions = FilterUnnecessaryStepAction(stepActions);
            // Nothing is written when the message mapped to no method or its value was a repeat.
            if (stepActions == null || stepActions.Count == 0)
            {
                return;
            }
            // Seconds are dropped so every response within the same local minute targets the same
            // step; for example responses at 14:05:03 and 14:05:58 both give 14:05:00.
            TimeSpan dateReceived = new TimeSpan(DateTime.Now.TimeOfDay.Hours, DateTime.Now.TimeOfDay.Minutes, 0);
            
            // Matches an existing step of this program by exact hour and minute; null means no
            // step exists for this minute yet.
            StepBO selectedStep = m_Engine.GetStepByTimeProgramId(timeProgram.Id).Find(step => step.Hour.Equals(dateReceived));

            // The engine calls inside this block may throw TimeProgramMaxElementReachedException
            // when the program is full; other exceptions are not caught here and reach the caller.
            try
            {
                if (selectedStep == null)
                {
                    // A new step is created as a static, active step that carries the filtered
                    // actions directly, and it is persisted in a one-element list.
                    selectedStep = new StepBO();
                    selectedStep.Hour = dateReceived;
                    selectedStep.Mode = StepMode.Static;
                    selectedStep.State = StepActionState.Active;
                    selectedStep.StepActions = stepActions;

                    m_Engine.AddStepsByTimeProgramId(new List<StepBO>(new StepBO[] { selectedStep }), timeProgram.Id);
                }
                else
                {
                    // The in-memory step gets the new actions before the engine update, which
                    // receives the whole step together with just the new actions.
                    selectedStep.StepActions.AddRange(stepActions);
                    m_Engine.UpdateStepByTimeProgramId(selectedStep, stepActions, timeProgram.Id);
                    // Runs after the update so that older actions on the same device which the new
                    // ones supersede are removed by Id; the search covers step.StepActions, which
                    // now includes the appended actions.
                    CleanUnnecessaryStepAction(selectedStep, stepActions);
                }
            }
            catch (TimeProgramMaxElementReachedException)
            {
                // When the program is full, recording is stopped: the description is set to this
                // fixed key, the recording mode to TerminateProgram, and the program is saved
                // through the engine.
                timeProgram.Description = "K_TIME_PROGRAM_RECORD_MAX_ITEMS_REACHED";
                timeProgram.RecordingMode = RecordingMode.TerminateProgram;
                m_Engine.UpdateTimePrograms(new List<TimeProgramBO>(new TimeProgramBO[] { timeProgram }));
            }
        }
        
        /// <summary>
        /// Convert DeviceReadResponseMessage to StepActionBO
        /// </summary>
        /// <param name="message">DeviceReadResponseMessage instance</param>
        /// <returns>Step action list from response message</returns>
        private List<StepActionBO> ConvertDeviceReadResponseMessageToStepActionBO(DeviceReadResponseMessage message)
        {
            // Returns an empty list, never null, when the message is null, has no parameters,
            // lacks a Property entry, names an unhandled property, or maps to no method.
            List<StepActionBO> stepActions = new List<StepActionBO>();
            if (message != null && message.Parameters != null && message.Parameters.Count > 0)
            {
                // A case that leaves method null produces no action; param stays empty for methods
                // that take no argument, such as Open, Close and Derogate.
                string method = null;
                string param = string.Empty;
                if (message.Parameters.ContainsKey("Property"))
                {
                    
                    switch (message.Parameters["Property"].ToString())
                    {
                        // The device type is read from the data layer; for a device whose base
                        // type is DimmableLight no method is set, so LoadLevel responses from it
                        // are not recorded.
                        case "LoadLevel":
                            // switch sur le type, pour envoyer pas dimmerlevel pour les VDS
                            if (GetDeviceType(message.DeviceId) != EnumTools.GetName(BasicType.DimmableLight))
                            {
                                method = "SetLoadLevelTarget";
                                param = message.Parameters["value"].ToString();
                            }
                            break;
                        case "BlueValue":
                            method = "SetBlueValueTarget";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "GreenValue":
                            method = "SetGreenValueTarget";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "RedValue":
                            method = "SetRedValueTarget";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "CurrentStateUpdate":
                            // The value must parse as an integer or a FormatException leaves this
                            // method; states other than Opened and Closed leave method null and
                            // produce no action.
                            switch (int.Parse(message.Parameters["value"].ToString()))
                            {
                                case (int) ShutterState.Opened:
                                    method = "Open";
                                    break;
                                case (int) ShutterState.Closed:
                                    method = "Close";
                                    break;
                            }
                            break;
                        case "CurrentPosition":
                            method = "SetPositionTarget";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "CurrentInclination":
                            method = "SetInclinationTarget";
                            // Converted to a percentage when the shutter is configured in degrees,
                            // see GetShutterInclinaisonPourcent.
                            param = GetShutterInclinaisonPourcent(message.DeviceId, message.Parameters["value"].ToString());
                            break;
                        case "StatusECS":
                            method = "Derogate";
                            break;
                        case "StatusHVACMode":
                            method = "SetTargetMode";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "StatusHeatingSetpoint":
                            method = "SetTargetComfortSetpoint";
                            // Param is the device temperature unit flag and the value joined by a
                            // pipe; for example a Celcius device reporting 21.5 gives "0|21.5",
                            // and a device with any other unit gives "1|21.5".
                            param = GetTemperatureUnit(message.DeviceId) + "|" + message.Parameters["value"].ToString();
                            break;
                        case "HeatingCoolingMode":
                            method = "SetHeatingCoolingMode";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "State":
                            // A value of "2" is not recorded; any other value is passed through as
                            // the alarm target.
                            if (message.Parameters["value"].ToString() != "2")
                            {
                                method = "SetAlarmTarget";
                                param = message.Parameters["value"].ToString();
                            }
                            break;
                        case "StateG1":
                            method = "SetAlarmGroupTarget";
                            // Group number and a 1/0 flag; the flag is 1 only when the value's
                            // text is exactly "True", so group 1 switched on gives "1|1". The
                            // comparison is case-sensitive, so "true" gives 0.
                            param = "1|" + ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0);
                            break;

                        case "StateG2":
                            method = "SetAlarmGroupTarget";
                            param = "2|" + ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0);
                            break;

                        case "StateG3":
                            method = "SetAlarmGroupTarget";
                            param = "3|" + ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0);
                            break;

                        case "StateG4":
                            method = "SetAlarmGroupTarget";
                            param = "4|" + ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0);
                            break;

                        case "AlarmStatus":
                            method = "TurnOnOff";
                            // The boolean value becomes "1" or "0" by the same exact "True"
                            // comparison used for the alarm groups.
                            param = ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0).ToString();
                            break;
                        case "Mute":
                            method = "SetMute";
                            param = ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0).ToString();
                            break;
                        case "Volume":
                            method = "SetVolumeTarget";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "ReadState":
                            method = "WriteValue";
                            param = message.Parameters["value"].ToString();
                            break;
                        case "Powerstate":
                            method = "SetTarget";
                            // Powerstate uses the same "True" to "1"/"0" mapping; the SetTarget
                            // method it yields conflicts with colour, load level and volume
                            // targets in CleanUnnecessaryStepAction.
                            param = ((message.Parameters["value"].ToString() == bool.TrueString) ? 1 : 0).ToString();
                            break;
                        case "PriorityState": //CTA
                            method = "SetPriorityStateTarget";
                            param = message.Parameters["value"].ToString();
                            // A value of "2" is recorded as "1"; any other value passes through
                            // unchanged.
                            if(message.Parameters["value"].ToString() == "2")
                                param = "1";
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(method))
                {
                    // At most one action is built per message, aimed at the reporting device,
                    // active and of Regular type.
                    stepActions.Add(new StepActionBO
                                        {
                                            Method = method,
                                            Param = param,
                                            Target = message.DeviceId,
                                            State = StepActionState.Active,
                                            Type = ItemType.Regular
                                        });
                }

            }
            return stepActions;
        }


        /// <summary>
        /// Filter unnecessary step actions
        /// </summary>
        /// <param name="stepActions">Step action list</param>
        /// <returns>filtered step action list</returns>
        private List<StepActionBO> FilterUnnecessaryStepAction(List<StepActionBO> stepActions)
        {
            List<StepActionBO> stepActionsFiltered = new List<StepActionBO>();
            // Each action either passes unchanged, passes and updates the cache, or is dropped as
            // a repeat, depending on its method.
            foreach (var newStepAction in stepActions)
            {

                // Two possibility ShutterMethod set inclination with Inclination / position | Single Value with HeatingCoolingMode / Target Mode / Comfort Setpoint
                switch (newStepAction.Method)
                {
                    // Single Value
                    case "SetHeatingCoolingMode":
                    case "SetTargetMode":
                    case "SetTargetComfortSetpoint":
                    case "SetInclinationTarget":
                    case "SetPositionTarget":
                        // For these single-value methods the cache keeps one entry per target and
                        // method. The new action passes when no entry exists or its Param differs,
                        // and then replaces the entry. For example, with SetPositionTarget "40"
                        // cached, a new "40" is dropped, while "60" passes and becomes the cached
                        // value.
                        StepActionBO stepActionsFindTrue = m_lastDeviceCommand.FirstOrDefault(t => t.Target == newStepAction.Target && (t.Method == newStepAction.Method));

                        if (stepActionsFindTrue != null)
                        {
                            //if value is diferent previus parameters we can add it
                            if (stepActionsFindTrue.Param != newStepAction.Param)
                            {
                                m_lastDeviceCommand.Remove(stepActionsFindTrue);
                                m_lastDeviceCommand.Add(newStepAction);
                                stepActionsFiltered.Add(newStepAction);
                            }

                            //the method exist without change
                        }
                        else
                        {
                            //If the method not exist the add it
                            m_lastDeviceCommand.Add(newStepAction);
                            stepActionsFiltered.Add(newStepAction);
                        }
                        break;
                    case "Open":
                    case "Close":
                        // Open and Close are matched on target alone, so the first cached entry
                        // for this device is compared whatever its method. The new action passes
                        // and replaces that entry when the methods differ, and is dropped when
                        // they are the same, for example Open after Open.
                        StepActionBO stepActionsFindMethod = m_lastDeviceCommand.FirstOrDefault(t => t.Target == newStepAction.Target);

                        if (stepActionsFindMethod != null)
                        {
                            //if value is diferent previus parameters we can add it
                            if (stepActionsFindMethod.Method != newStepAction.Method)
                            {
                                m_lastDeviceCommand.Remove(stepActionsFindMethod);
                                m_lastDeviceCommand.Add(newStepAction);
                                stepActionsFiltered.Add(newStepAction);
                            }

                            //the method exist without change
                        }
                        else
                        {
                            //If the method not exist the add it
                            m_lastDeviceCommand.Add(newStepAction);
                            stepActionsFiltered.Add(newStepAction);
                        }
                        break;


                    // others methods
                    default:
                        // All other methods pass every time and are not cached, so repeats of them
                        // are always recorded.
                        stepActionsFiltered.Add(newStepAction);
                        break;
                }
            }

            return stepActionsFiltered;
        }

        /// <summary>
        /// Optimize steps by deleting step action
        /// </summary>
        /// <param name="step">step to optimize</param>
        /// <param name="stepActions">stepAction to optimize</param>
        private void CleanUnnecessaryStepAction(StepBO step, List<StepActionBO> stepActions)
        {
            // Nothing is removed for a null step or an empty action list.
            if (step == null || stepActions == null || stepActions.Count <= 0)
            {
                return;
            }
            List<int> stepActionsIds = new List<int>();
            List<int> listSameMethodForOtherDevice;
            foreach (var item in stepActions)
            {
                listSameMethodForOtherDevice = new List<int>();

                // search same target and method
                listSameMethodForOtherDevice = step.StepActions.FindAll(s => s.Target == item.Target && s.Method == item.Method).Select(s => s.Id).ToList();
                // Then adds actions on the same target whose methods conflict with the new one:
                // colour, load level and volume targets against SetTarget and back, position
                // against Open and Close, inclination against Open, Open and Close against
                // position and each other, and Open also against inclination.
                switch (item.Method)
                {
                    case "SetBlueValueTarget":
                    case "SetGreenValueTarget":
                    case "SetRedValueTarget":
                    case "SetLoadLevelTarget":
                    case "SetVolumeTarget":
                        listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && (s.Method == "SetTarget")).Select(s => s.Id).ToList());
                        break;
                    case "SetPositionTarget":
                        listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && (s.Method == "Close" || s.Method == "Open")).Select(s => s.Id).ToList());
                        break;
                    case "SetInclinationTarget":
                        listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && (s.Method == "Open")).Select(s => s.Id).ToList());
                        break;
                    case "SetTarget":
                        listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && (s.Method == "SetBlueValueTarget" || s.Method == "SetGreenValueTarget" || s.Method == "SetRedValueTarget" || s.Method == "SetLoadLevelTarget" || s.Method == "SetVolumeTarget")).Select(s => s.Id).ToList());
                        break;
                    case "Open":
                        listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && (s.Method == "SetPositionTarget" || s.Method == "SetInclinationTarget" || s.Method == "Close")).Select(s => s.Id).ToList());
                        break;
                    case "Close":
                        listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && (s.Method == "SetPositionTarget" || s.Method == "Open")).Select(s => s.Id).ToList());
                        break;
                    case "SetAlarmGroupTarget":
                        // For alarm groups the same-method match is replaced by a match on the
                        // group prefix. The first two characters of Param, such as "3|" from
                        // "3|0", select only actions of that group, so "3|1" is removed while
                        // "2|1" stays. A Param of two characters or fewer selects nothing.
                        listSameMethodForOtherDevice.Clear();
                        if (item.Param != null && item.Param != String.Empty && item.Param.Length > 2)
                            listSameMethodForOtherDevice.AddRange(step.StepActions.FindAll(s => s.Target == item.Target && s.Method =="SetAlarmGroupTarget" && s.Param.Contains(item.Param.Substring(0,2))).Select(s => s.Id).ToList());
                        break;
                }
                // Ids from all new actions are gathered into one list, which may hold the same Id
                // more than once, and handed to the engine in a single call.
                stepActionsIds.AddRange(listSameMethodForOtherDevice);
            }
            if(stepActionsIds!=null && stepActionsIds.Count>0)
            {
                m_Engine.RemoveStepActionsByIds(stepActionsIds);
            }
        }

        /// <summary>
        /// Get device information
        /// </summary>
        /// <param name="urn">Device urn</param>
        /// <returns>device busines object</returns>
        private DeviceBO GetDeviceByUrn(string urn)
        {
            // A null or empty urn gives a default DeviceBO instead of a data layer call, so
            // callers read its default properties.
            if (string.IsNullOrEmpty(urn))
            {
                return new DeviceBO();
            }
            // Looks the device up through the shared data layer instance on every call; nothing is
            // cached here.
            return DALAccessor.Instance.DataLayer.GetDeviceByUrn(urn);
        }

        /// <summary>
        /// Get device type
        /// </summary>
        /// <param name="deviceUrn">device urn</param>
        /// <returns>device base type</returns>
        private string GetDeviceType(string deviceUrn)
        {
            DeviceBO deviceBO = GetDeviceByUrn(deviceUrn);
            // ConvertDeviceReadResponseMessageToStepActionBO compares this against the name of
            // BasicType.DimmableLight.
            return deviceBO.BaseType;
        }

        /// <summary>
        /// Get temperature unit (Kelvin of Celcus) from device informations
        /// </summary>
        /// <param name="deviceUrn">device urn</param>
        /// <returns>0 for Celcus, 1 for Kelvin, to the model</returns>
        private string GetTemperatureUnit(string deviceUrn)
        {
            DeviceBO deviceBO = GetDeviceByUrn(deviceUrn);
            // Maps Celcius to "0" and every other TemperatureUnits value to "1", the flag placed
            // before the setpoint value.
            return this.ReadTemperatureUnit(deviceBO.Configuration) == TemperatureUnits.Celcius ? "0" : "1";
        }

        /// <summary>
        /// Read the temperature unit of the device
        /// </summary>
        /// <param name="xmlDoc">device configuration</param>
        /// <returns>temperature unit</returns>
        private TemperatureUnits ReadTemperatureUnit(XmlDocument xmlDoc)
        {
            // Celcius is the fallback when the configuration has no Parameter elements, has no
            // TemperatureUnit entry, or cannot be read.
            TemperatureUnits unit = TemperatureUnits.Celcius;
            try
            {
                XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Parameter");
                if (xmlNodeList != null && xmlNodeList.Count > 0)
                {
                    foreach (XmlNode node in xmlNodeList)
                    {
                        {
                            // Every Parameter element is scanned and the loop does not stop at a
                            // match, so the last element with id TemperatureUnit decides the unit.
                            if (node.Attributes["id"] != null && node.Attributes["id"].Value == "TemperatureUnit")
                            {
                                // Enum.Parse with ignoreCase false needs the Value child text to
                                // match a member name exactly or to be a number; a failed parse, a
                                // missing Value child or a null document all throw into the catch
                                // below.
                                unit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), node["Value"].InnerText, false);
                            }
                        }
                    }
                }
                else
                    unit = TemperatureUnits.Celcius;
            }
            catch (Exception e)
            {
                // Any error is logged and the unit falls back to Celcius, even if an earlier
                // element had already been parsed.
                logger.Error("TimeProgramGenerator ConvertDeviceReadResponseMessageToStepActionBO ReadTemperatureUnit", e);
                unit = TemperatureUnits.Celcius;
            }
            return unit;
        }

        /// <summary>
        /// Get shutter inclinaison in pourcent
        /// </summary>
        /// <param name="deviceUrn">Device urn</param>
        /// <param name="value">inclinaison value</param>
        /// <returns>inclinaison in pourcent</returns>
        private string GetShutterInclinaisonPourcent(string deviceUrn, string value)
        {
            DeviceBO deviceBO = GetDeviceByUrn(deviceUrn);
            // In Degree mode the value is scaled from 0–180 to 0–100 and rounded to a whole
            // number: 90 gives 50, and 100 gives 55.55… and then 56. Math.Round on a decimal
            // rounds midpoints to even, so 8.1 gives 4.5 and then 4. decimal.Parse follows the
            // current culture, and its exceptions are not caught here. In Percent mode the raw
            // text is returned.
            return ReadPositionInclinaisontMode(deviceBO.Configuration) == PositionInclinationMode.Degree ? Math.Round(decimal.Parse(value) * 100 / 180, 0).ToString() : value;
        }

        /// <summary>
        /// Read the position inclination mode of the device
        /// </summary>
        /// <param name="xmlDoc">device configuration</param>
        /// <returns>position inclination mode</returns>
        private PositionInclinationMode ReadPositionInclinaisontMode(XmlDocument xmlDoc)
        {
            // Percent is the fallback when the configuration has no Parameter elements, has no
            // PositionInclinationMode entry, or cannot be read; as with the temperature unit, the
            // last matching element wins.
            PositionInclinationMode mode = PositionInclinationMode.Percent;
            try
            {
                XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Parameter");
                if (xmlNodeList != null && xmlNodeList.Count > 0)
                {
                    foreach (XmlNode node in xmlNodeList)
                    {
                        {
                            if (node.Attributes["id"] != null && node.Attributes["id"].Value == "PositionInclinationMode")
                            {
                                mode = (PositionInclinationMode)Enum.Parse(typeof(PositionInclinationMode), node["Value"].InnerText, false);
                            }
                        }
                    }
                }
                else
                    mode = PositionInclinationMode.Percent;
            }
            catch (Exception e)
            {
                // Any error is logged and the mode falls back to Percent, so the inclination value
                // is stored unscaled.
                logger.Error("TimeProgramGenerator ConvertDeviceReadResponseMessageToStepActionBO ReadPositionInclinaisontMode", e);
                mode = PositionInclinationMode.Percent;
            }
            return mode;
        }
    }
}
