/*
 * Turns HTTP business objects into JSON, and JSON text into lists, through the framework
 * serializer. Serializing a list checks its runtime type against a fixed set of List<…HttpBO>
 * types and hands any match to the dedicated HttpJsonSerializer method. Anything else falls back
 * to the framework JSON serializer through the base class. A single object is first wrapped in a
 * one-element list, except a VersionHttpBO, which has its own writer.
 */
namespace Braroren.Open.Common.Http.Serializers
{
    using System.Collections.Generic;
    using Braroren.Framework.Serialization.GenericSerialization;
    using Newtonsoft.Json;
    using Braroren.Open.Common.Http.BusinessObjects;

    internal class JSonSerializer : ASerializer
    {
        /// <summary>
        /// Deserializes a json string to a list of objects
        /// </summary>
        /// <typeparam name="T">The object type</typeparam>
        /// <param name="data">The json string</param>
        /// <returns>A collection of objects </returns>
        public override List<T> Deserialize<T>(string data)
        {
            List<T> result = null;
            if (!string.IsNullOrEmpty(data))
            {
                // The text is deserialized as List<T>, so the body must hold an array of objects;
                // null or empty text gives null rather than an empty list.
                result = SerializerFactory.GetSerializer(SerializationMode.JSON).Deserialize<List<T>>(data);
            }
            return result;
        }

        /// <summary>
        /// Serializes an object to a json string
        /// </summary>
        /// <typeparam name="T">The object type</typeparam>
        /// <param name="data">The object</param>
        /// <returns>A json string</returns>
        public override string Serialize<T>(T data)
        {
            // This check comes before the wrapping because the list path has no VersionHttpBO
            // case.
            if (data is VersionHttpBO)
            {
                return HttpJsonSerializer.SerializeVersion(data as VersionHttpBO);
            }
            // For example, one WeekHistoryHttpBO becomes a one-element List<WeekHistoryHttpBO>,
            // which SerializeWeekHistories then writes.
            return this.Serialize<T>(new List<T>() { data });
        }

        /// <summary>
        /// Serializes a collection of objects to a json string
        /// </summary>
        /// <typeparam name="T">The type of object</typeparam>
        /// <param name="data">The collection of objects</param>
        /// <returns>A json string</returns>
        public override string Serialize<T>(List<T> data)
        {
            string result = string.Empty;
            // These is checks match only when T is exactly the element type, because List<T> is
            // not covariant; a List<object> holding WeekHistoryHttpBO items skips every branch and
            // reaches the generic fallback.
            if (data is List<TimeProgramHttpBO>)
            {
                return HttpJsonSerializer.SerializeTimePrograms(data as List<TimeProgramHttpBO>);
            }
            if (data is List<StepHttpBO>)
            {
                return HttpJsonSerializer.SerializeSteps(data as List<StepHttpBO>);
            }
            if (data is List<HouseStatusHttpBO>)
            {
                return HttpJsonSerializer.SerializeHouseStatuses(data as List<HouseStatusHttpBO>);
            }
            if (data is List<ProgramCalendarHttpBO>)
            {
                return HttpJsonSerializer.SerializeProgramCalendars(data as List<ProgramCalendarHttpBO>);
            }
            if (data is List<ProgramExceptionHttpBO>)
            {
                return HttpJsonSerializer.SerializeProgramExceptions(data as List<ProgramExceptionHttpBO>);
            }
            if (data is List<WeekModelHttpBO>)
            {
                return HttpJsonSerializer.SerializeWeekModels(data as List<WeekModelHttpBO>);
            }
            if (data is List<WeekHistoryHttpBO>)
            {
                return HttpJsonSerializer.SerializeWeekHistories(data as List<WeekHistoryHttpBO>);
            }
            if (data is List<DeviceHttpBO>)
            {
                return HttpJsonSerializer.SerializeDevices(data as List<DeviceHttpBO>);
            }            
            if (data is List<GroupHttpBO>)
            {
                return HttpJsonSerializer.SerializeGroups(data as List<GroupHttpBO>);
            }
            if (data is List<CameraHttpBO>)
            {
                return HttpJsonSerializer.SerializeCameras(data as List<CameraHttpBO>);
            }
            if (data is List<ResourceHttpBO>)
            {
                return HttpJsonSerializer.SerializeResources(data as List<ResourceHttpBO>);
            }            
            if (data is List<SequenceHttpBO>)
            {
                return HttpJsonSerializer.SerializeSequences(data as List<SequenceHttpBO>);
            }
            if (data is List<EphemerisHttpBO>)
            {
                return HttpJsonSerializer.SerializeEphemeris(data as List<EphemerisHttpBO>);
            }
            if (data is List<HolidayHttpBO>)
            {
                return HttpJsonSerializer.SerializeHolidays(data as List<HolidayHttpBO>);
            }
            if (data is List<SubscriptionHttpBO>)
            {
                return HttpJsonSerializer.SerializeSubsriptions(data as List<SubscriptionHttpBO>);
            }
            if (data is List<TariffHttpBO>)
            {
                return HttpJsonSerializer.SerializeTariffs(data as List<TariffHttpBO>);
            }
            // This fallback handles any other element type and also null, since a null list fails
            // every is check and the base method turns it into an empty string.
            result = this.Serialize(data, SerializationMode.JSON);
            return result;
        }
    }
}
