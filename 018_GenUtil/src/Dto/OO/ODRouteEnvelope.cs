/*
 * Groups the values of a route envelope: object id, name, description, first and last stop ids,
 * stop count, total distance, width, length, height, weight, spacing, axle count and audit fields.
 * Each value is an independent stored field. StopCount, TotalDistance and the dimensions are set
 * by callers, not derived from the stop ids or from each other. Only LastUpdTs and LastUpdUserId
 * also have get/set method pairs; the other values are properties only. The class carries no
 * [Serializable] attribute.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// This class contains information about envelop of route
    /// </summary>
    public class ODRouteEnvelope
    {
        /**
        * Returns the ObjectId
        */
        private int objectId;

        public int ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }


        /**
        * Returns the Envelope Name
        */
        private string envelopeName;

        public string EnvelopeName
        {
            get { return envelopeName; }
            set { envelopeName = value; }
        }

        /**
        * Returns the Descripion
        */
        private string descripion;

        public string Descripion
        {
            get { return descripion; }
            set { descripion = value; }
        }

        /**
        * Returns the FirstStopId
        */
        private int firstStopId;

        /// <summary>
        /// FirstStopId and LastStopId have no link to StopCount here. For example, setting stops 3
        /// and 7 leaves StopCount at whatever value was last assigned, which is 0 on a new
        /// instance.
        /// </summary>
        public int FirstStopId
        {
            get { return firstStopId; }
            set { firstStopId = value; }
        }

        /**
        * Returns the LastStopId
        */
        private int lastStopId;

        public int LastStopId
        {
            get { return lastStopId; }
            set { lastStopId = value; }
        }

        /**
        * Returns the StopCount
        */
        private int stopCount;

        public int StopCount
        {
            get { return stopCount; }
            set { stopCount = value; }
        }

        /**
        * Returns the TotalDistance
        */
        private double totalDistance;

        /// <summary>
        /// TotalDistance defaults to 0.0 and accepts any double; no unit is stated or applied.
        /// </summary>
        public double TotalDistance
        {
            get { return totalDistance; }
            set { totalDistance = value; }
        }

        /**
        * Returns the lastUpdTs.
        */
        private DateTime lastUpdTs;

        /// <summary>
        /// LastUpdTs is DateTime.MinValue until set. The property and the get/set method pair share
        /// this field.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /**
        * Returns the lastUpdUserId.
        */
        private string lastUpdUserId;

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /**
         * Returns the Width dimension
        */
        private double width;

        /// <summary>
        /// Width, Length, Height, Weight and Spacing are doubles, and Axles is an int. None has a
        /// unit or range check, and each reports 0 on an unset instance.
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; }
        }


        /**
         * Returns the Length dimension
        */
        private double length;

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        /**
         * Returns the Height dimension
        */
        private double height;

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /**
         * Returns the Weight dimension
        */
        private double weight;

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        /**
         * Returns the Axle spacing dimension
        */
        private double spacing;

        public double Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        /**
         * Returns the Axle count dimension
        */
        private int axles;

        public int Axles
        {
            get { return axles; }
            set { axles = value; }
        }
    }
}
