using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50REGVEHLISTENQUIRY.response
{
    // One vehicle/plate row of the list. No caller reads its elements, so none is mapped; the
    // serializer skips them.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "VEH-PLT")]
    public class VEHPLT
    {
    }
}
