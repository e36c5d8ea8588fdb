/*
 * Extends the state-to-id map with a second map from ProgramState to full TimeProgramBO objects.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class HouseStatusProgramsWithDataBO : HouseStatusProgramsBO
    {
        public Dictionary<ProgramState, List<TimeProgramBO>> Programs { get; set; }

        public HouseStatusProgramsWithDataBO()
        { }

        /// <summary>
        /// Copies only Id and the ProgramIds map through the base constructor; Programs is left
        /// null here.
        /// </summary>
        public HouseStatusProgramsWithDataBO(HouseStatusProgramsBO houseStatusPrograms)
            : base(houseStatusPrograms)
        { }
    }
}
