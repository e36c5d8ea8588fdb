namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Sub types of a "DateTime" data model variable (its SubType attribute): a full date and time,
    /// or a time of day only (the subtype SequenceDataManager reads as DateTimeComponent.Date).
    /// </summary>
    public static class DateModelSubType
    {
        public const int DATE_TIME = 0;
        public const int TIME = 1;
    }
}
