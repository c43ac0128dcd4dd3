/*
 * Carries a list of bridges together with GVW, an axle count and width, height and length values,
 * as get/set properties with no logic of their own.
 */
using System.Collections.Generic;

namespace GenUtil.Dto.OO
{
    public class BridgeAnalysisRequest
    {
        /// <summary>
        /// The list is not created here, so Bridges stays null until a caller assigns it.
        /// </summary>
        private List<ODBridgeDto> bridges;
        public List<ODBridgeDto> Bridges { get { return bridges; } set { bridges = value; } }

        private double gvw;
        public double GVW { get { return gvw; } set { gvw = value; } }

        private int numberOfAxle;

        public int NumberOfAxle { get { return numberOfAxle; ; } set { numberOfAxle = value; } }

        private double width;
        public double Width { get { return width; } set { width = value; } }

        private double height;
        public double Height { get { return height; } set { height = value; } }

        private double length;
        public double Length { get { return length; } set { length = value; } }
    }
}
