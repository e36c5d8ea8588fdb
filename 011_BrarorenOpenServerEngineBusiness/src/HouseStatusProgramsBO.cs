/*
 * Maps each ProgramState to a list of program ids under one Id, with a copy constructor that gives
 * the copy its own dictionary and lists.
 */
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class HouseStatusProgramsBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public Dictionary<ProgramState, List<int>> ProgramIds { get; set; }

        public HouseStatusProgramsBO()
        { }

        public HouseStatusProgramsBO(HouseStatusProgramsBO houseStatusPrograms)
        {
            Id = houseStatusPrograms.Id;
            // Each list is rebuilt, so edits to the copy's id lists do not reach the source; a
            // null source ProgramIds makes ToDictionary throw.
            ProgramIds = houseStatusPrograms.ProgramIds.ToDictionary(pair => pair.Key,
                                                                        pair => new List<int>(pair.Value));
        }
    }
}
