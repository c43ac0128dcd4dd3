/*
 * Carries a Bridges list with GVW, NumberOfAxle, Width, Height and Length values through
 * property-wrapped private fields; Bridges is null and every number is zero until set.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO
{
    public class BridgeAnalysisRequest
    {
        private List<ODBridgeDto> bridges;
        private double gvw;
        private int numberOfAxle;
        private double width;
        private double height;
        private double length;

        public List<ODBridgeDto> Bridges { get => bridges; set => bridges = value; }
        public double GVW { get => gvw; set => gvw = value; }
        public int NumberOfAxle { get => numberOfAxle; set => numberOfAxle = value; }
        public double Width { get => width; set => width = value; }
        public double Height { get => height; set => height = value; }
        public double Length { get => length; set => length = value; }
    }
}
