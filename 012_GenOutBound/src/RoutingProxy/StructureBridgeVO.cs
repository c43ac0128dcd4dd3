using System.Runtime.Serialization;
using RoutingProxy;

namespace RoutingProxy
{
	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
	[System.Runtime.Serialization.DataContractAttribute(Name="StructureBridgeVO", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
	public class StructureBridgeVO
	{
		private StructureVo.StructureTypeEnum StructureTypeField;

		private McsPermitBridgeDetailVo[] McsPermitBridgeDetailVosField;

		private StructureVo.UniqueId UniqueIdField;

		/// <remarks/>
		[DataMember()]
		public McsPermitBridgeDetailVo[] McsPermitBridgeDetailVos
		{
			get
			{
				return this.McsPermitBridgeDetailVosField;
			}
			set
			{
				this.McsPermitBridgeDetailVosField = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public StructureVo.StructureTypeEnum StructureType
		{
			get {
				return this.StructureTypeField;
			}
			set
			{
				this.StructureTypeField = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public StructureVo.UniqueId UniqueId {
			get {
				return this.UniqueIdField;
			}
			set {
				this.UniqueIdField = value;
			}
		}


	}
}
