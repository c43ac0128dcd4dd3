using System;

namespace PermitProxy

{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
	[System.Runtime.Serialization.DataContractAttribute(Name="CdPermitTypesDto", Namespace="http://schemas.datacontract.org/2004/07/")]
	public partial class CdPermitTypesDto : object 
	{
		
		private string BaseJurField;
		
		private System.DateTime LastUpdTsField;
		
		private string LastUpdUseridField;
		
		private string Office_idField;
		
		private string PermitCdField;
		
		private string PermitDescField;
		
		private System.DateTime PermitEffDtField;
		
		private System.DateTime PermitExpDtField;
		
		private string PermitNameField;
		
		private string PermitNameFrField;
		
		private int PermitSeqNbrField;
		
		private string PermitStatIndField;
		
		private int SecondSeqNbrField;
		
		private int ThirdSeqNbrField;
		
		private string TransStatusIndField;
		
		public CdPermitTypesDto convertToAspx(Utility.Standard.Dto.OO.CdPermitTypesDto cdPermitTypes)
		{
			CdPermitTypesDto cdASPXPermitTypes  = new CdPermitTypesDto();
			if (cdPermitTypes != null)
			{
				cdASPXPermitTypes.BaseJur = cdPermitTypes.BaseJur;
				cdASPXPermitTypes.PermitCd = cdPermitTypes.PermitCd;
				cdASPXPermitTypes.PermitSeqNbr = cdPermitTypes.PermitSeqNbr;
				cdASPXPermitTypes.PermitName = cdPermitTypes.PermitName;
				cdASPXPermitTypes.PermitDesc = cdPermitTypes.PermitDesc;
				cdASPXPermitTypes.PermitEffDt = cdPermitTypes.PermitEffDt;
				cdASPXPermitTypes.PermitExpDt = cdPermitTypes.PermitExpDt;
				cdASPXPermitTypes.PermitStatInd = cdPermitTypes.PermitStatInd;
				cdASPXPermitTypes.LastUpdTs = cdPermitTypes.LastUpdTs;
				cdASPXPermitTypes.LastUpdUserid = cdPermitTypes.LastUpdUserid;
				cdASPXPermitTypes.Office_id = cdPermitTypes.Office_id;
				cdASPXPermitTypes.SecondSeqNbr = cdPermitTypes.SecondSeqNbr;
				cdASPXPermitTypes.ThirdSeqNbr = cdPermitTypes.ThirdSeqNbr;
				cdASPXPermitTypes.TransStatusInd = cdPermitTypes.TransStatusInd;	
			}
			return cdASPXPermitTypes;	
		}
		
		public Utility.Standard.Dto.OO.CdPermitTypesDto convertToCore(CdPermitTypesDto cdPermitTypes)
		{
			Utility.Standard.Dto.OO.CdPermitTypesDto cdCorePermitTypes  = new Utility.Standard.Dto.OO.CdPermitTypesDto();
			if (cdPermitTypes != null)
			{
				cdCorePermitTypes.BaseJur = cdPermitTypes.BaseJur;
				cdCorePermitTypes.PermitCd = cdPermitTypes.PermitCd;
				cdCorePermitTypes.PermitSeqNbr = cdPermitTypes.PermitSeqNbr;
				cdCorePermitTypes.PermitName = cdPermitTypes.PermitName;
				cdCorePermitTypes.PermitDesc = cdPermitTypes.PermitDesc;
				cdCorePermitTypes.PermitEffDt = cdPermitTypes.PermitEffDt;
				cdCorePermitTypes.PermitExpDt = cdPermitTypes.PermitExpDt;
				cdCorePermitTypes.PermitStatInd = cdPermitTypes.PermitStatInd;
				cdCorePermitTypes.LastUpdTs = cdPermitTypes.LastUpdTs;
				cdCorePermitTypes.LastUpdUserid = cdPermitTypes.LastUpdUserid;
				cdCorePermitTypes.Office_id = cdPermitTypes.Office_id;
				cdCorePermitTypes.SecondSeqNbr = cdPermitTypes.SecondSeqNbr;
				cdCorePermitTypes.ThirdSeqNbr = cdPermitTypes.ThirdSeqNbr;
				cdCorePermitTypes.TransStatusInd = cdPermitTypes.TransStatusInd;	
			}
			return cdCorePermitTypes;		
		}
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string BaseJur
		{
			get
			{
				return this.BaseJurField;
			}
			set
			{
				this.BaseJurField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastUpdTs
		{
			get
			{
				return this.LastUpdTsField;
			}
			set
			{
				this.LastUpdTsField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string LastUpdUserid
		{
			get
			{
				return this.LastUpdUseridField;
			}
			set
			{
				this.LastUpdUseridField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Office_id
		{
			get
			{
				return this.Office_idField;
			}
			set
			{
				this.Office_idField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitCd
		{
			get
			{
				return this.PermitCdField;
			}
			set
			{
				this.PermitCdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitDesc
		{
			get
			{
				return this.PermitDescField;
			}
			set
			{
				this.PermitDescField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime PermitEffDt
		{
			get
			{
				return this.PermitEffDtField;
			}
			set
			{
				this.PermitEffDtField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime PermitExpDt
		{
			get
			{
				return this.PermitExpDtField;
			}
			set
			{
				this.PermitExpDtField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitName
		{
			get
			{
				return this.PermitNameField;
			}
			set
			{
				this.PermitNameField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitNameFr
		{
			get
			{
				return this.PermitNameFrField;
			}
			set
			{
				this.PermitNameFrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int PermitSeqNbr
		{
			get
			{
				return this.PermitSeqNbrField;
			}
			set
			{
				this.PermitSeqNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitStatInd
		{
			get
			{
				return this.PermitStatIndField;
			}
			set
			{
				this.PermitStatIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int SecondSeqNbr
		{
			get
			{
				return this.SecondSeqNbrField;
			}
			set
			{
				this.SecondSeqNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int ThirdSeqNbr
		{
			get
			{
				return this.ThirdSeqNbrField;
			}
			set
			{
				this.ThirdSeqNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string TransStatusInd
		{
			get
			{
				return this.TransStatusIndField;
			}
			set
			{
				this.TransStatusIndField = value;
			}
		}
	}

}
