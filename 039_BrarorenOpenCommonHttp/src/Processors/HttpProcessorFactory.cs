/*
 * Builds the HTTP request processor for a requested processor type and sets the verbs it accepts,
 * a fixed path segment and the engine or device it works against. Callers pass one shared list of
 * initialization objects, and each processor takes what it needs from a fixed slot in that list,
 * chosen by the index constants. A SwitchType chain picks the construction action from the
 * requested type, and the built object is returned as an IProcessor.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.Http.Processors
{
    internal static class HttpProcessorFactory
    {
        /// <summary>
        /// Slot positions in initializationObjects: slot 0 must hold the ITimeProgramEngine, 1 the
        /// IHomeServerDevice, 2 the IDeviceEngine, 3 the ISequenceEngine and 4 the
        /// IResourceTransferEngine, so callers must fill the list in this order.
        /// </summary>
        private const byte TIME_PROGRAM_INDEX = 0;
        private const byte HOME_SERVER_INDEX = 1;
        private const byte DEVICE_INDEX = 2;
        private const byte SEQUENCE_INDEX = 3;
        private const byte RESOURCE_INDEX = 4;

        /// <summary>
        /// A processor reads only the slots it casts, but the list must be long enough to reach
        /// them: building a ResourceProcessor indexes slot 4, so a list of fewer than five items
        /// throws ArgumentOutOfRangeException, and an object of the wrong type in a used slot
        /// throws InvalidCastException.
        /// </summary>
        internal static IProcessor Create(HttpVerb verbs, Type processorType, List<object> initializationObjects)
        {
            // Stays null when no case action runs, because the Default action is empty; Create
            // then returns null, so callers must check the result.
            IProcessor processor = null;
            new SwitchType(processorType)
                .Case<TimeProgramProcessor>(() =>
                {
                    // ProcessorPath is a fixed lowercase path segment for each processor type,
                    // here "timeprograms", and the verbs passed in are stored unchanged.
                    processor = new TimeProgramProcessor { HttpVerbs = verbs, ProcessorPath = "timeprograms", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<StepProcessor>(() =>
                {
                    processor = new StepProcessor { HttpVerbs = verbs, ProcessorPath = "steps", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<ProgramExceptionProcessor>(() =>
                {
                    processor = new ProgramExceptionProcessor { HttpVerbs = verbs, ProcessorPath = "programexceptions", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<ProgramCalendarProcessor>(() =>
                {
                    processor = new ProgramCalendarProcessor { HttpVerbs = verbs, ProcessorPath = "programcalendars", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<WeekModelProcessor>(() =>
                {
                    processor = new WeekModelProcessor { HttpVerbs = verbs, ProcessorPath = "weekmodels", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<WeekHistoryProcessor>(() =>
                {
                    processor = new WeekHistoryProcessor { HttpVerbs = verbs, ProcessorPath = "weekhistories", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<GroupProcessor>(() =>
                {
                    processor = new GroupProcessor { HttpVerbs = verbs, ProcessorPath = "groups", DeviceEngine = (IDeviceEngine)initializationObjects[DEVICE_INDEX] };
                })
                .Case<DeviceProcessor>(() =>
                {
                    processor = new DeviceProcessor { HttpVerbs = verbs, ProcessorPath = "devices", DeviceEngine = (IDeviceEngine)initializationObjects[DEVICE_INDEX] };
                })
                .Case<CameraProcessor>(() =>
                {
                    processor = new CameraProcessor { HttpVerbs = verbs, ProcessorPath = "cameras", DeviceEngine = (IDeviceEngine)initializationObjects[DEVICE_INDEX] };
                })
                .Case<SequenceProcessor>(() =>
                {
                    processor = new SequenceProcessor { HttpVerbs = verbs, ProcessorPath = "sequences", SequenceEngine = (ISequenceEngine) initializationObjects[SEQUENCE_INDEX] };
                })
                .Case<HouseStatusProcessor>(() =>
                {
                    // This is the only case that takes two engines, so both slot 0 and slot 3 must
                    // be filled.
                    processor = new HouseStatusProcessor { 
                        HttpVerbs = verbs, 
                        ProcessorPath = "housestatuses",
                        TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX],
                        SequenceEngine = (ISequenceEngine)initializationObjects[SEQUENCE_INDEX] 
                    };
                })
                .Case<EphemerisProcessor>(() =>
                {
                    processor = new EphemerisProcessor { HttpVerbs = verbs, ProcessorPath = "ephemeris", TimeProgramEngine = (ITimeProgramEngine)initializationObjects[TIME_PROGRAM_INDEX] };
                })
                .Case<ResourceProcessor>(() =>
                {
                    processor = new ResourceProcessor { HttpVerbs = verbs, ProcessorPath = "resources", ResourceTransferEngine = (IResourceTransferEngine)initializationObjects[RESOURCE_INDEX] };
                })
                .Case<HolidayProcessor>(() =>
                {
                    // The holiday and version processors get the home server device from slot 1
                    // rather than an engine.
                    processor = new HolidayProcessor { HttpVerbs = verbs, ProcessorPath = "holidays", HomeServer = (IHomeServerDevice) initializationObjects[HOME_SERVER_INDEX]};
                })
                .Case<VersionProcessor>(() =>
                {
                    processor = new VersionProcessor { HttpVerbs = verbs, ProcessorPath = "version", HomeServer = (IHomeServerDevice)initializationObjects[HOME_SERVER_INDEX]};
                })
                .Default(() =>
                {
                });
            return processor;
        }
    }
}
