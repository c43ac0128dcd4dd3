using System.Runtime.Serialization;
using RoutingProxy;

namespace RoutingProxy
{
	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
	[System.Runtime.Serialization.DataContractAttribute(Name="StructureVo", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
	public class StructureVo
	{
		
		private StructureVo.StructureTypeEnum StructureTypeField;
		
		private StructureVo.UniqueId[] UniqueIdsField;

		/// <remarks/>
		[DataMember()]
		public StructureVo.StructureTypeEnum StructureType
		{
			get
			{
				return this.StructureTypeField;
			}
			set
			{
				this.StructureTypeField = value;
			}
		}

		/// <remarks/>
		[DataMember()]
		public StructureVo.UniqueId[] UniqueIds {
			get {
				return this.UniqueIdsField;
			}
			set {
				this.UniqueIdsField = value;
			}
		}		

		/// <remarks/>
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
		[System.Runtime.Serialization.DataContractAttribute(Name="StructureVo.UniqueId", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
		public class UniqueId
		{
			
			private int SeqNbrField;
			
			private int UidField;

			/// <remarks/>
			[DataMember()]
			public int SeqNbr
			{
				get
				{
					return this.SeqNbrField;
				}
				set
				{
					this.SeqNbrField = value;
				}
			}

			/// <remarks/>
			[DataMember()]
			public int Uid
			{
				get
				{
					return this.UidField;
				}
				set
				{
					this.UidField = value;
				}
			}
		}

		/// <remarks/>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
		[System.Runtime.Serialization.DataContractAttribute(Name="StructureVo.StructureTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
		public enum StructureTypeEnum
		{
			
			/// <remarks/>
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Bridge = 0,
			
			/// <remarks/>
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Segment = 1,
			
			/// <remarks/>
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Envelope = 2,
		}
	
	}
}
