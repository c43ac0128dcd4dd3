using System.Runtime.Serialization;
using RoutingProxy;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;

namespace RoutingProxy
{
	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
	[System.Runtime.Serialization.DataContractAttribute(Name="McsPermitBridgeDetailVo", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
	public class McsPermitBridgeDetailVo : McsPermitBridgeDto
	{
		
		private McsPrmtRatePointDtoVO[] McsPermitRatePointVosField;

		/// <remarks/>
		[DataMember()]
		public McsPrmtRatePointDtoVO[] McsPermitRatePointVos {
			get {
				return this.McsPermitRatePointVosField;
			}
			set {
				this.McsPermitRatePointVosField = value;
			}
		}
	}
}
