/*
 * Maps GJXDM 3.0 component elements to classes for XmlSerializer, all in one XML namespace, so
 * inquiry messages can be read into objects and written from them. Value classes hold one property
 * marked XmlText, so an element's character content becomes the value and the element has no
 * children. Composite classes derive from SuperType for the optional id attribute and expose one
 * array per child element. VehicleType gathers identifiers, registrations with plates, weights and
 * decals, property registrations and titles. Several SuperType subclasses declare nothing beyond
 * the inherited id.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Utility.Standard.Arts
{
    /// <summary>Base of the GJXDM 3.0 component types; carries the optional id attribute.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class SuperType
    {
        /// <summary>
        /// Serialized as an attribute of xsd:ID type; when the string is null, no attribute is
        /// written.
        /// </summary>
        [XmlAttribute("id", DataType = "ID")]
        public string id { get; set; }
    }

    /// <summary>A text value.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class TextType
    {
        /// <summary>
        /// An element whose text is ABC gives Value "ABC"; PersonNameTextType inherits this mapping
        /// unchanged.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A part of a person's name.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class PersonNameTextType : TextType
    {    }

    /// <summary>A plain string value (GJXDM "string").</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class @string
    {
        /// <summary>
        /// The @ lets the keyword serve as a class name, so the XML type name is string in this
        /// namespace.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A US Postal Service state code.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class USStateCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A license plate type code (NCIC LIT).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class LITType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A vehicle make code (NCIC VMA).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class VMAType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A vehicle style code (NCIC VST).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class VSTType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A vehicle use code (NCIC VCO).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class VCOType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A registration status code.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class RegistrationStatusCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A weight.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class WeightMeasureType
    {
        /// <summary>
        /// The text is read as an XML decimal, so 26000 gives 26000; text that isn't one, such as
        /// 26,000, makes deserialization throw.
        /// </summary>
        [XmlText]
        public decimal Value { get; set; }
    }

    /// <summary>A year (xsd:gYear).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class gYear
    {
        /// <summary>
        /// Kept as text, so a four-digit year passes through unparsed and unchecked.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>A date (xsd:date).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class date
    {
        /// <summary>
        /// Written as a date alone, so the time part of Value is dropped on writing and reads back
        /// as midnight.
        /// </summary>
        [XmlText(DataType = "date")]
        public DateTime Value { get; set; }
    }

    /// <summary>An identifier.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class IDType : SuperType
    {
        /// <summary>
        /// Each repeated ID element becomes one array item, with no wrapper element; when there are
        /// none, the array stays null.
        /// </summary>
        [XmlElement("ID")]
        public TextType[] ID { get; set; }
    }

    /// <summary>An identifier issued by a jurisdiction, with the kind of identifier.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class DrivingJurisdictionAuthorityIDType : IDType
    {
        /// <summary>
        /// Base class members serialize first, so these elements follow the inherited ID elements.
        /// </summary>
        [XmlElement("IDTypeCodeText")]
        public TextType[] IDTypeCodeText { get; set; }
    }

    /// <summary>Where a person lives.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class ResidenceType : SuperType
    {
        [XmlElement("LocationAddress")]
        public AddressType[] LocationAddress { get; set; }
    }

    /// <summary>A person.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class PersonType : SuperType
    {
        /// <summary>
        /// Child elements are written in declaration order: names, residences, contact information,
        /// then employment.
        /// </summary>
        [XmlElement("PersonName")]
        public PersonNameType[] PersonName { get; set; }

        [XmlElement("Residence")]
        public ResidenceType[] Residence { get; set; }

        [XmlElement("PrimaryContactInformation")]
        public ContactInformationType[] PrimaryContactInformation { get; set; }

        [XmlElement("Employment")]
        public EmploymentType[] Employment { get; set; }
    }

    /// <summary>A lessee of a vehicle.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class LesseeType : SuperType
    {    }

    /// <summary>A boat.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class BoatType : SuperType
    {    }

    /// <summary>A lien on a property.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class LienType : SuperType
    {    }

    /// <summary>The commercial details of a vehicle.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class CommercialVehicleType : SuperType
    {    }

    /// <summary>A title of a vehicle.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class VehicleTitleType : SuperType
    {
        /// <summary>
        /// Titles use the plain IDType, without the kind code that VehicleID carries.
        /// </summary>
        [XmlElement("TitleID")]
        public IDType[] TitleID { get; set; }
    }

    /// <summary>A registration decal (sticker).</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class DecalType : SuperType
    {
        [XmlElement("DecalID")]
        public IDType[] DecalID { get; set; }

        /// <summary>
        /// Decal years and DecalID are separate arrays filled independently, so their counts can
        /// differ.
        /// </summary>
        [XmlElement("DecalYearDate")]
        public gYear[] DecalYearDate { get; set; }
    }

    /// <summary>A registration of a vehicle.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class VehicleRegistrationType : SuperType
    {
        [XmlElement("VehicleRegistrationPlateID")]
        public IDType[] VehicleRegistrationPlateID { get; set; }

        /// <summary>
        /// The plate type can come as free text here, as an LIT code in the next property, or both.
        /// </summary>
        [XmlElement("VehicleRegistrationPlateTypeText")]
        public TextType[] VehicleRegistrationPlateTypeText { get; set; }

        [XmlElement("VehicleRegistrationPlateTypeCode")]
        public LITType[] VehicleRegistrationPlateTypeCode { get; set; }

        /// <summary>
        /// Gross and unladen weights are separate repeated elements, each a bare decimal with no
        /// unit attribute.
        /// </summary>
        [XmlElement("VehicleRegistrationGrossWeightMeasure")]
        public WeightMeasureType[] VehicleRegistrationGrossWeightMeasure { get; set; }

        [XmlElement("VehicleRegistrationUnladenWeightMeasure")]
        public WeightMeasureType[] VehicleRegistrationUnladenWeightMeasure { get; set; }

        [XmlElement("VehicleRegistrationDecal")]
        public DecalType[] VehicleRegistrationDecal { get; set; }

        /// <summary>
        /// PropertyRegistrationType uses this element name too; each class maps its own copy.
        /// </summary>
        [XmlElement("RegistrationExpirationDate")]
        public date[] RegistrationExpirationDate { get; set; }

        [XmlElement("VehicleRegistrationStatusCode")]
        public RegistrationStatusCodeType[] VehicleRegistrationStatusCode { get; set; }
    }

    /// <summary>A registration of a property in a jurisdiction.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class PropertyRegistrationType : SuperType
    {
        /// <summary>
        /// The jurisdiction is a postal state code held as unchecked text.
        /// </summary>
        [XmlElement("RegistrationJurisdictionCodeUSPostalService")]
        public USStateCodeType[] RegistrationJurisdictionCodeUSPostalService { get; set; }

        [XmlElement("RegistrationEffectiveDate")]
        public date[] RegistrationEffectiveDate { get; set; }

        [XmlElement("RegistrationExpirationDate")]
        public date[] RegistrationExpirationDate { get; set; }
    }

    /// <summary>A vehicle.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class VehicleType : SuperType
    {
        /// <summary>
        /// Uses the derived ID type, so each identifier can carry its kind code after its ID text.
        /// </summary>
        [XmlElement("VehicleID")]
        public DrivingJurisdictionAuthorityIDType[] VehicleID { get; set; }

        [XmlElement("VehicleModelYearDate")]
        public gYear[] VehicleModelYearDate { get; set; }

        [XmlElement("VehicleMakeCode")]
        public VMAType[] VehicleMakeCode { get; set; }

        [XmlElement("VehicleModelCodeText")]
        public TextType[] VehicleModelCodeText { get; set; }

        [XmlElement("VehicleStyleCode")]
        public VSTType[] VehicleStyleCode { get; set; }

        [XmlElement("VehicleRegistration")]
        public VehicleRegistrationType[] VehicleRegistration { get; set; }

        /// <summary>
        /// The element is named RegistrationUsageType, though its items are VCOType values.
        /// </summary>
        [XmlElement("RegistrationUsageType")]
        public VCOType[] RegistrationUsageType { get; set; }

        [XmlElement("PropertyRegistration")]
        public PropertyRegistrationType[] PropertyRegistration { get; set; }

        /// <summary>
        /// Titles are the last child elements in declaration order, after the property
        /// registrations.
        /// </summary>
        [XmlElement("VehicleTitle")]
        public VehicleTitleType[] VehicleTitle { get; set; }
    }

}
