/*
 * Carries one row of a route-stop listing as eight settable fields, with explicit get/set property
 * bodies that only read or write their backing field. Unlike the other DTOs here it has no
 * Java-style get/set methods, no Serializable attribute and no encoding of its own. Any ordering
 * by Sequence or summing of CumulDistance therefore happens in its callers.
 */
namespace GenUtil.Dto.OO
{
    public class ODRouteStops
    {
        /// <summary>
        /// Leaves every field at its default: zero for the ints and CumulDistance, null for the
        /// strings.
        /// </summary>
        public ODRouteStops() { }

        private int objectId;
        private string routeName;
        private string name;
        private int sequence;
        private string sourceName;
        private int sourceOId;
        private double cumulDistance;
        /// <summary>
        /// Status is a string here, while ODRouteStopDto in this namespace keeps its Status as a
        /// bool.
        /// </summary>
        private string status;

        public int ObjectId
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
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public int Sequence
        {
            get
            {
                return sequence;
            }
            set
            {
                sequence = value;
            }
        }
        public string SourceName
        {
            get
            {
                return sourceName;
            }
            set
            {
                sourceName = value;
            }
        }
        public int SourceOId
        {
            get
            {
                return sourceOId;
            }
            set
            {
                sourceOId = value;
            }
        }
        public double CumulDistance
        {
            get
            {
                return cumulDistance;
            }
            set
            {
                cumulDistance = value;
            }
        }
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
    }
}
