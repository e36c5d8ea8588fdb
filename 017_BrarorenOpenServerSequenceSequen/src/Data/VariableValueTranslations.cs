/*
 * Holds, for one variable id, data type and sub-type, a map from raw variable values to the text
 * Notification shows in their place. The parameterless constructor starts with an empty map, so
 * Translations is not null there.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.Data
{
    public class VariableValueTranslations
    {
        #region Properties
        public int VariableID { get; set; }
        public string Datatype { get; set; }
        public int DataSubType { get; set; }
        public Dictionary<string, string> Translations { get; set; }
        #endregion Properties

        public VariableValueTranslations(int varID, string datatype, int subtype, Dictionary<string, string> translations)
        {
            VariableID = varID;
            Datatype = datatype;
            DataSubType = subtype;
            Translations = translations;
        }

        public VariableValueTranslations()
        {
            Translations = new Dictionary<string, string>();
        }
    }
}
