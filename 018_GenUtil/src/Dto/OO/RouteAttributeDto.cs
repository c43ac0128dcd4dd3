/*
 * Holds eleven values for one routing record: ObjectID, X and Y, two integer values, Width,
 * Height, Length, Weight, RouteName and Bridge, each behind a plain property. It is Serializable,
 * so serializers that honour the attribute write the private fields directly.
 */
using System;

namespace GenUtil.Dto.OO
{
    [Serializable]
    public class RouteAttributeDto
    {
        private long objectId;
        /// <summary>
        /// X and Y are doubles with no unit or coordinate system fixed here. Both start at 0, which
        /// is a valid coordinate and so cannot signal unset.
        /// </summary>
        private double x;
        private double y;
        /// <summary>
        /// The property over conStatus is named CONSTATUS, so code binding by property name must
        /// use that casing.
        /// </summary>
        private int conStatus;
        private int net2Class;
        /// <summary>
        /// Width, height, length and weight are stored as given, with no range checks and no unit
        /// conversion.
        /// </summary>
        private double width;
        private double height;
        private double length;
        private double weight;
        private string routeName;
        /// <summary>
        /// bridge is a string rather than a flag, so any meaning of its values is set by the code
        /// that fills it.
        /// </summary>
        private string bridge;

        public long ObjectID
        {
            get
            {
                return objectId;
            }
            set
            {
                objectId = value;
            }
        }

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public int CONSTATUS
        {
            get
            {
                return conStatus;
            }
            set
            {
                conStatus = value;
            }
        }

        public int Net2Class
        {
            get
            {
                return net2Class;
            }
            set
            {
                net2Class = value;
            }
        }

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public double Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public double Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
            }
        }

        public string RouteName
        {
            get
            {
                return routeName;
            }
            set
            {
                routeName = value;
            }
        }

        public string Bridge
        {
            get
            {
                return bridge;
            }
            set
            {
                bridge = value;
            }
        }
    }
}
