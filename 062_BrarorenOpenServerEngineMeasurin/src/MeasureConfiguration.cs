using System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Class providing all data needed to define a measure
    /// </summary>
    internal class MeasureConfiguration
    {
        /// <summary>
        /// Property :  Id
        /// </summary>
        internal int Id { get; set; }

        /// <summary>
        /// Property : Urn of the device linked to this measure
        /// </summary>
        internal string DeviceUrn { get; set; }

        /// <summary>
        /// Property : Name of the property linked to this measure
        /// </summary>
        internal string PropertyName { get; set; }

        /// <summary>
        /// Property : creation date of the measure
        /// </summary>
        internal DateTime CreationDate { get; set; }

        /// <summary>
        /// Property : type of the measure
        /// </summary>
        internal MeasureType MeasuringType { get; set; }

        /// <summary>
        /// Property : periodicity of the measure
        /// </summary>
        internal TimeSpan Periodicity { get; set; }

        /// <summary>
        /// Property : Maximum number of records for this measure
        /// </summary>
        internal int MaxSize { get; set; }

        /// <summary>
        /// Property : Flag for defining if the measure is enabled
        /// </summary>
        internal bool Enabled { get; set; }

        /// <summary>
        /// Property : periodicity of the garbage 
        /// the garbage is deleting records that are older
        /// than given number of days
        /// </summary>
        internal TimeSpan GarbagePeriodicity { get; set; }

        /// <summary>
        /// Property : last garbage date
        /// </summary>
        internal DateTime LastGarbage { get; set; }

        /// <summary>
        /// Gets or sets the policy to use when saving the measure.
        /// </summary>
        /// <value>
        /// The measure policy.
        /// </value>
        internal MeasureSavePolicy MeasurePolicy { get; set; }

        /// <summary>
        /// Constructor without parameters (for serialization)
        /// </summary>
        internal MeasureConfiguration()
        {
            
        }

        /// <summary>
        /// Constructor using a Device Property BO
        /// </summary>
        /// <param name="devicePropertyBO"></param>
        internal MeasureConfiguration(DevicePropertyBO devicePropertyBO)
            : this(
                devicePropertyBO.ID,
                devicePropertyBO.DeviceUrn,
                devicePropertyBO.Name,
                devicePropertyBO.MeasureCreationDate,
                devicePropertyBO.MeasureType,
                devicePropertyBO.MeasurePeriodicity,
                devicePropertyBO.MeasureMaxSize,
                devicePropertyBO.MeasureEnabled,
                devicePropertyBO.MeasureGarbagePeriodicity,
                devicePropertyBO.MeasureLastGarbage,
                devicePropertyBO.MeasurePolicy
                )
        {
        }

        /// <summary>
        /// Constructor with all parameters
        /// </summary>
        /// <param name="id"></param>
        /// <param name="deviceUrn"></param>
        /// <param name="propertyName"></param>
        /// <param name="creationDate"></param>
        /// <param name="measuringType"></param>
        /// <param name="periodicity"></param>
        /// <param name="maxSize"></param>
        /// <param name="enabled"></param>
        /// <param name="garbagePeriodicity"></param>
        /// <param name="lastGarbage"></param>
        /// <param name="measurePolicy"></param>
        internal MeasureConfiguration(
            int id,
            string deviceUrn,
            string propertyName,
            DateTime creationDate,
            MeasureType measuringType,
            TimeSpan periodicity,
            int maxSize,
            bool enabled,
            TimeSpan garbagePeriodicity,
            DateTime lastGarbage,
            MeasureSavePolicy measurePolicy 
            )
        {
            // Every value is stored exactly as given, with no range or null check. A zero
            // Periodicity, a negative MaxSize or a null DeviceUrn is kept unchanged, so callers
            // must supply sensible settings.
            Id = id;
            DeviceUrn = deviceUrn;
            PropertyName = propertyName;
            CreationDate = creationDate;
            MeasuringType = measuringType;
            Periodicity = periodicity;
            MaxSize = maxSize;
            Enabled = enabled;
            GarbagePeriodicity = garbagePeriodicity;
            LastGarbage = lastGarbage;
            MeasurePolicy = measurePolicy;
        }

        /// <summary>
        /// Recopy equals method 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality looks only at the id, so two configurations with different settings but the
            // same Id are equal. A DevicePropertyBO also counts as equal when its ID matches this
            // Id, which lets a configuration be compared directly with the property it was built
            // from. A null argument, or any other type, gives false because the "is" checks fail.
            if (obj is DevicePropertyBO)
                return Id == ((DevicePropertyBO)obj).ID;
            else
                return obj is MeasureConfiguration && Id == ((MeasureConfiguration)obj).Id;
        }

        /// <summary>
        /// Recopy GetHashCode code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Format description of the measure
        /// </summary>
        /// <returns>Description of the measure</returns>
        public override string ToString()
        {
            // The placeholders {0} to {10} must stay in the same order as the arguments that
            // follow, so a new setting needs both a new index and a new argument in the matching
            // position. A null DeviceUrn or PropertyName comes out as empty text rather than
            // throwing.
            return String.Format(
                "Measure Configuration Id : {0}, DeviceUrn : {1}, PropertyName : {2}, CreationDate : {3}, MeasuringType : {4}, Periodicity : {5}, MaxSize : {6}, Enabled : {7}, GarbagePeriodicity : {8}, LastGarbage {9}, MeasurePolicy {10}",
                Id, DeviceUrn, PropertyName, CreationDate, MeasuringType, Periodicity, MaxSize, Enabled,
                GarbagePeriodicity, LastGarbage,MeasurePolicy
                );
        }
    }
}
