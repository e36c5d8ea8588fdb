/*
 * Every ToXml and FromXml in the namespace shares these element and attribute names, so changing
 * one changes both the written format and which existing data can still be read.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    public static class XmlConstants
    {
        public const string MeasureConfigurationElement = "MeasureConfiguration";
        public const string ReferencesElement = "References";
        public const string FixedReferenceElement = "Fixed";
        public const string SlidingReferenceElement = "Sliding";
        public const string ComparisonsElement = "Comparisons";
        public const string DevicePropertyElement = "DeviceProperty";
        
        /// <summary>
        /// Both MeasureConfiguration and DeviceProperty elements use this name; "mode" is likewise
        /// shared by MeasureConfiguration and References.
        /// </summary>
        public const string IdAtttribute = "id";
        public const string ModeAttribute = "mode";
        public const string CountAttribute = "count";
        public const string DateAtrribute = "Date";
        public const string SlidingDaysAttribute = "SlidingDays";
        public const string AlignDaysAttribute = "AlignDays";
        public const string SlidingDaysTypeAttribute = "SlidingDaysType";
    }
}
