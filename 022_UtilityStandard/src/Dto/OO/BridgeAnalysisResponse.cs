/*
 * Returns a list of ODBridgeDto bridges, which stays null until set.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO
{
    public class BridgeAnalysisResponse
    {
        private List<ODBridgeDto> bridges;

        public List<ODBridgeDto> Bridges { get => bridges; set => bridges = value; }
    }
}
