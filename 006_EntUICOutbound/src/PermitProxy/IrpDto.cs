namespace PermitProxy {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IrpDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Phoenix")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ODSupplementDto))]
    public class IrpDto : object {
    }
}
