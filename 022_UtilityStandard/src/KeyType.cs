using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
namespace Utility.Standard.Arts {

[Serializable]
[GeneratedCode("xsd", "4.0.30319.1")]
[XmlType(Namespace = "http://justice.example/IJIS/ARTS")]
[XmlRoot("CJINRequestKey", Namespace = "http://justice.example/IJIS/ARTS", IsNullable = false)]
public enum KeyType
{
    BQ,

    [XmlEnum("M*AVQ")]
    MAVQ,

    [XmlEnum("M*IVQ")]
    MIVQ,

    [XmlEnum("M*RNQ")]
    MRNQ,

    [XmlEnum("M*RQ")]
    MRQ,

    RNQ,

    RQ,

    SQ,

    INQUIRY_VEH_VIN,

    INQUIRY_VEH_VIN_DECAL,

    INQUIRY_VEH_VIN_PLATE,

    INQUIRY_VEH_VIN_EMPLOYER_NAME,
}
}
