using System.Runtime.Serialization;
using RoutingProxy;

namespace RoutingProxy
{
	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
	[System.Runtime.Serialization.DataContractAttribute(Name="McsPermitLineRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
	public class McsPermitLineRestrictionsDto : ONLineRestrictionsDto
	{
		
		private int RouteSeqNbrField;
		
		private int RouteUidField;

		/// <remarks/>
		[DataMember()]
		public int RouteSeqNbr {
			get {
				return this.RouteSeqNbrField;
			}
			set {
				this.RouteSeqNbrField = value;
			}
		}
		
		/// <remarks/>
		[DataMember()]
		public int RouteUid {
			get {
				return this.RouteUidField;
			}
			set {
				this.RouteUidField = value;
			}
		}
	}
}
