/*
 * Describes one route feature as plain data: a long id, X and Y coordinates, two integer codes,
 * width, height, length and weight values as doubles, a route name and a bridge string. Each value
 * is a private field behind a property with no checks, so a new instance holds zeros and null
 * strings.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    [Serializable]
    public class RouteAttributeDto
    {

        private long objectId;
        /// <summary>
        /// The public names ObjectID and CONSTATUS differ in case from their fields, so code that
        /// binds by property name sees the property spellings.
        /// </summary>
        public long ObjectID { get => objectId; set => objectId = value; }

        private double x;
        public double X { get => x; set => x = value; }

        private double y;
        public double Y { get => y; set => y = value; }

        private int conStatus;
        public int CONSTATUS { get => conStatus; set => conStatus = value; }

        private int net2Class;
        public int Net2Class { get => net2Class; set => net2Class = value; }

        private double width;
        public double Width { get => width; set => width = value; }

        private double height;
        public double Height { get => height; set => height = value; }

        private double length;
        public double Length { get => length; set => length = value; }

        private double weight;
        public double Weight { get => weight; set => weight = value; }

        private String routeName;
        public String RouteName { get => routeName; set => routeName = value; }

        private String bridge;
        public String Bridge { get => bridge; set => bridge = value; }
    }
}
