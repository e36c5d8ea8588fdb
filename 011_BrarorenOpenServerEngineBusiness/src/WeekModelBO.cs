/*
 * Describes a week model by name, description and colour, mapping integer day keys to lists of
 * program ids, with a copy constructor that duplicates that map.
 */
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class WeekModelBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int WeekColor { get; set; }

        public Dictionary<int, List<int>> ProgramIdsByDays { get; set; }

        public WeekModelBO()
        { }

        public WeekModelBO(WeekModelBO weekModel)
        {
            Id = weekModel.Id;
            Name = weekModel.Name;
            Description = weekModel.Description;
            WeekColor = weekModel.WeekColor;
            // Rebuilds the dictionary and each list so the copy shares no collection with the
            // source; a null source ProgramIdsByDays makes ToDictionary throw.
            ProgramIdsByDays = weekModel.ProgramIdsByDays.ToDictionary(pair => pair.Key,
                                                                        pair => new List<int>(pair.Value));
        }
    }
}
