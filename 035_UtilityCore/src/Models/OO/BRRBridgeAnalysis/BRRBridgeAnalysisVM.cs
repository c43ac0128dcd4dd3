/*
 * Maps a routing request XML document for XmlSerializer, using lower-case element names unlike the
 * upper-case output model. The routing root holds header values, a route whose bridge_list lists
 * bridge elements, and a routing_vehicle_list of vehicle_description elements, each with units and
 * an axle_list of axle_description entries. Fields typed float, int or bool are converted when
 * reading, so text that does not parse as that type makes deserialization fail instead of being
 * kept as text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.Core.Models.OO.BRRBridgeAnalysis
{
    [XmlRoot(ElementName = "routing")]
    public class BRRBridgeAnalysisVM
    {
        [XmlElement(ElementName = "file_version")]
        public string File_version { get; set; }
        [XmlElement(ElementName = "permit_application_number")]
        public string Permit_application_number { get; set; }
        [XmlElement(ElementName = "requested_by")]
        public string Requested_by { get; set; }
        [XmlElement(ElementName = "application_timestamp")]
        public string Application_timestamp { get; set; }
        [XmlElement(ElementName = "structural_analysis_type")]
        public string Structural_analysis_type { get; set; }
        /// <summary>
        /// As a non-nullable value, a missing element leaves 0, and serializing writes the element
        /// even when it is 0. XML float text uses a dot as the decimal separator whatever the
        /// machine culture, so 1.25 reads correctly but 1,25 does not.
        /// </summary>
        [XmlElement(ElementName = "min_allowable_rating_factor")]
        public float Min_allowable_rating_factor { get; set; }
        [XmlElement(ElementName = "route")]
        public Route Route { get; set; }
        [XmlElement(ElementName = "routing_vehicle_list")]
        public Routing_vehicle_list Routing_vehicle_list { get; set; }
    }

    [XmlRoot(ElementName = "routing_vehicle_list")]
    public class Routing_vehicle_list
    {
        /// <summary>
        /// Each vehicle_description appears directly under routing_vehicle_list, and the list adds
        /// no wrapper element of its own.
        /// </summary>
        [XmlElement(ElementName = "vehicle_description")]
        public List<Vehicle_description> Vehicle_description { get; set; }
    }

    [XmlRoot(ElementName = "bridge")]
    public class Bridge
    {
        [XmlElement(ElementName = "bridge_id")]
        public string Bridge_id { get; set; }
        [XmlElement(ElementName = "route_id")]
        public string Route_id { get; set; }
        /// <summary>
        /// The element must hold integer text such as 1. Non-integer text makes deserialization
        /// throw, and a missing element leaves 0.
        /// </summary>
        [XmlElement(ElementName = "travel_direction")]
        public int Travel_direction { get; set; }
    }

    [XmlRoot(ElementName = "bridge_list")]
    public class Bridge_list
    {
        /// <summary>
        /// Each bridge sits directly under bridge_list in document order, the same flattening used
        /// for the vehicle and axle lists.
        /// </summary>
        [XmlElement(ElementName = "bridge")]
        public List<Bridge> Bridge { get; set; }
    }

    [XmlRoot(ElementName = "route")]
    public class Route
    {
        [XmlElement(ElementName = "bridge_list")]
        public Bridge_list Bridge_list { get; set; }
        [XmlElement(ElementName = "comment")]
        public string Comment { get; set; }
    }

    [XmlRoot(ElementName = "units")]
    public class Units
    {
        [XmlElement(ElementName = "weight_unit")]
        public string Weight_unit { get; set; }
        [XmlElement(ElementName = "wheel_contact_width_unit")]
        public string Wheel_contact_width_unit { get; set; }
        [XmlElement(ElementName = "axle_spacing_unit")]
        public string Axle_spacing_unit { get; set; }
    }

    [XmlRoot(ElementName = "axle_description")]
    public class Axle_description
    {
        /// <summary>
        /// All five axle values are bare floats. The unit strings sit in the units element of the
        /// enclosing vehicle_description, not on each axle.
        /// </summary>
        [XmlElement(ElementName = "weight")]
        public float Weight { get; set; }
        [XmlElement(ElementName = "wheel_contact_width")]
        public float Wheel_contact_width { get; set; }
        [XmlElement(ElementName = "axle_spacing")]
        public float Axle_spacing { get; set; }
        [XmlElement(ElementName = "minimum_axle_spacing")]
        public float Minimum_axle_spacing { get; set; }
        [XmlElement(ElementName = "maximum_axle_spacing")]
        public float Maximum_axle_spacing { get; set; }
    }

    [XmlRoot(ElementName = "axle_list")]
    public class Axle_list
    {
        [XmlElement(ElementName = "axle_description")]
        public List<Axle_description> Axle_description { get; set; }
    }

    [XmlRoot(ElementName = "vehicle_description")]
    public class Vehicle_description
    {
        [XmlElement(ElementName = "name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "controlling_rating_level")]
        public string Controlling_rating_level { get; set; }
        /// <summary>
        /// Read with xsd:boolean rules, so true, false, 1 and 0 are accepted, and written back as
        /// true or false.
        /// </summary>
        [XmlElement(ElementName = "single_lane_ind")]
        public bool Single_lane_ind { get; set; }
        [XmlElement(ElementName = "impact")]
        public float Impact { get; set; }
        [XmlElement(ElementName = "units")]
        public Units Units { get; set; }
        [XmlElement(ElementName = "axle_list")]
        public Axle_list Axle_list { get; set; }
    }
}
