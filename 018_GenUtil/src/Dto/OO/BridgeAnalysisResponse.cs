/*
 * Returns a list of bridges through one property, which is null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GenUtil.Dto.OO
{
    public class BridgeAnalysisResponse
    {
        private List<ODBridgeDto> bridges;
        public List<ODBridgeDto> Bridges { get { return bridges; } set { bridges = value; } }
    }
}
