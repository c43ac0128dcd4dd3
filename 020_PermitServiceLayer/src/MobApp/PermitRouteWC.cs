using System;

namespace PermitServiceLayer.MobApp
{
 
    /// <summary>
    /// Plain data holder with no serialization methods. Total distance is kept as a string, so no
    /// numeric check is made on it.
    /// </summary>
    public class PermitRouteWC
    {
        /// <summary>
        /// Destination.
        /// </summary>
        private string destination;
        /// <summary>
        /// Destination.
        /// </summary>
        public String Destination
        { get { return destination; } set { destination = value; } }

        /// <summary>
        /// Origin.
        /// </summary>
        private string origin;
        /// <summary>
        /// Origin.
        /// </summary>
        public String Origin
        { get { return origin; } set { origin = value; } }

        /// <summary>
        /// Total Distance travelled.
        /// </summary>
        private string totalDist;
        /// <summary>
        /// Total Distance travelled.
        /// </summary>
        public String TotalDist
        { get { return totalDist; } set { totalDist = value; } }
        
        /// <summary>
        /// Via routes and Stops.
        /// </summary>
        private string viaRouteStops;

        /// <summary>
        /// Routes description.
        /// </summary>
        public String ViaRouteStops
        { get { return viaRouteStops; } set { viaRouteStops = value; } }
    }
}
