/*
 * Holds eight values, among them an object id, names, a sequence number, a source id, a cumulative
 * distance and a status, each in a private field behind a plain get/set property with no
 * validation. Unlike ODRouteStopDto it has no Java-style get/set methods and no Serializable
 * attribute.
 */
namespace Utility.Standard.Dto.OO
{
    public class ODRouteStops
    {
        private int objectId;
        private string routeName;
        private string name;
        private int sequence;
        private string sourceName;
        private int sourceOId;
        private double cumulDistance;
        /// <summary>
        /// Status here is a string, unlike the bool Status in ODRouteStopDto, so the two classes
        /// cannot share a status value without conversion.
        /// </summary>
        private string status;

        public int ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        public string RouteName
        {
            get { return routeName; }
            set { routeName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public string SourceName
        {
            get { return sourceName; }
            set { sourceName = value; }
        }

        public int SourceOId
        {
            get { return sourceOId; }
            set { sourceOId = value; }
        }

        public double CumulDistance
        {
            get { return cumulDistance; }
            set { cumulDistance = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
