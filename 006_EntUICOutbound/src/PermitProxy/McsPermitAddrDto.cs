using System;

namespace PermitProxy {

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
	[System.Runtime.Serialization.DataContractAttribute(Name="McsPermitAddrDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
	public partial class McsPermitAddrDto : object 
	{
		
		private int AccountNbrField;
		
		private System.DateTime AddrEffDtField;
		
		private System.DateTime AddrExpDtField;
		
		private string AddrLine1Field;
		
		private string AddrLine2Field;
		
		private string AddrTypeIndField;
		
		private int AddrUidField;
		
		private string CityField;
		
		private string CityCdField;
		
		private string CntyField;
		
		private string CntyCdField;
		
		private string CountryField;
		
		private string JurField;
		
		private System.DateTime LastUpdTsField;
		
		private string LastUpdUseridField;
		
		private string OfficeIdField;
		
		private string PermitTypeIndField;
		
		private string ValidAddressIndField;
		
		private string ZipField;
		
		private string ZipDelPointField;
		
		public McsPermitAddrDto convertToAspx( Utility.Standard.Dto.OO.McsPermitAddrDto PermitAddrDto) 
		{
			McsPermitAddrDto ovASPXMcsPermitAddrDto  = new McsPermitAddrDto();
			if (PermitAddrDto != null)
			{
				ovASPXMcsPermitAddrDto.AccountNbr = PermitAddrDto.AccountNbr;
				ovASPXMcsPermitAddrDto.AddrEffDt = PermitAddrDto.AddrEffDt;
				ovASPXMcsPermitAddrDto.AddrExpDt = PermitAddrDto.AddrExpDt;
				ovASPXMcsPermitAddrDto.AddrLine1 = PermitAddrDto.AddrLine1;
				ovASPXMcsPermitAddrDto.AddrLine2 = PermitAddrDto.AddrLine2;
				ovASPXMcsPermitAddrDto.AddrTypeInd = PermitAddrDto.AddrTypeInd;
				ovASPXMcsPermitAddrDto.AddrUid = PermitAddrDto.AddrUid;
				ovASPXMcsPermitAddrDto.City = PermitAddrDto.City;
				ovASPXMcsPermitAddrDto.CityCd = PermitAddrDto.CityCd;
				ovASPXMcsPermitAddrDto.Cnty = PermitAddrDto.Cnty;
				ovASPXMcsPermitAddrDto.CntyCd = PermitAddrDto.CntyCd;
				ovASPXMcsPermitAddrDto.Country = PermitAddrDto.Country;
				ovASPXMcsPermitAddrDto.Jur = PermitAddrDto.Jur;
				ovASPXMcsPermitAddrDto.LastUpdTs = PermitAddrDto.LastUpdTs;
				ovASPXMcsPermitAddrDto.LastUpdUserid = PermitAddrDto.LastUpdUserid;
				ovASPXMcsPermitAddrDto.OfficeId = PermitAddrDto.OfficeId;
				ovASPXMcsPermitAddrDto.PermitTypeInd = PermitAddrDto.PermitTypeInd;
				ovASPXMcsPermitAddrDto.ValidAddressInd = PermitAddrDto.ValidAddressInd;
				ovASPXMcsPermitAddrDto.Zip = PermitAddrDto.Zip;
				ovASPXMcsPermitAddrDto.ZipDelPoint = PermitAddrDto.ZipDelPoint;
			}
			return ovASPXMcsPermitAddrDto;	
		}
		
		public Utility.Standard.Dto.OO.McsPermitAddrDto convertToCore( McsPermitAddrDto PermitAddrDto) 
		{
			Utility.Standard.Dto.OO.McsPermitAddrDto ovCoreMcsPermitAddrDto  = new Utility.Standard.Dto.OO.McsPermitAddrDto();
			if (PermitAddrDto != null)
			{
				ovCoreMcsPermitAddrDto.AccountNbr = PermitAddrDto.AccountNbr;
				ovCoreMcsPermitAddrDto.AddrEffDt = PermitAddrDto.AddrEffDt;
				ovCoreMcsPermitAddrDto.AddrExpDt = PermitAddrDto.AddrExpDt;
				ovCoreMcsPermitAddrDto.AddrLine1 = PermitAddrDto.AddrLine1;
				ovCoreMcsPermitAddrDto.AddrLine2 = PermitAddrDto.AddrLine2;
				ovCoreMcsPermitAddrDto.AddrTypeInd = PermitAddrDto.AddrTypeInd;
				ovCoreMcsPermitAddrDto.AddrUid = PermitAddrDto.AddrUid;
				ovCoreMcsPermitAddrDto.City = PermitAddrDto.City;
				ovCoreMcsPermitAddrDto.CityCd = PermitAddrDto.CityCd;
				ovCoreMcsPermitAddrDto.Cnty = PermitAddrDto.Cnty;
				ovCoreMcsPermitAddrDto.CntyCd = PermitAddrDto.CntyCd;
				ovCoreMcsPermitAddrDto.Country = PermitAddrDto.Country;
				ovCoreMcsPermitAddrDto.Jur = PermitAddrDto.Jur;
				ovCoreMcsPermitAddrDto.LastUpdTs = PermitAddrDto.LastUpdTs;
				ovCoreMcsPermitAddrDto.LastUpdUserid = PermitAddrDto.LastUpdUserid;
				ovCoreMcsPermitAddrDto.OfficeId = PermitAddrDto.OfficeId;
				ovCoreMcsPermitAddrDto.PermitTypeInd = PermitAddrDto.PermitTypeInd;
				ovCoreMcsPermitAddrDto.ValidAddressInd = PermitAddrDto.ValidAddressInd;
				ovCoreMcsPermitAddrDto.Zip = PermitAddrDto.Zip;
				ovCoreMcsPermitAddrDto.ZipDelPoint = PermitAddrDto.ZipDelPoint;			
			}
			return ovCoreMcsPermitAddrDto;
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int AccountNbr 
		{
			get 
			{
				return this.AccountNbrField;
			}
			set 
			{
				this.AccountNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime AddrEffDt 
		{
			get 
			{
				return this.AddrEffDtField;
			}
			set 
			{
				this.AddrEffDtField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime AddrExpDt 
		{
			get 
			{
				return this.AddrExpDtField;
			}
			set 
			{
				this.AddrExpDtField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string AddrLine1 
		{
			get 
			{
				return this.AddrLine1Field;
			}
			set 
			{
				this.AddrLine1Field = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string AddrLine2 
		{
			get 
			{
				return this.AddrLine2Field;
			}
			set 
			{
				this.AddrLine2Field = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string AddrTypeInd 
		{
			get 
			{
				return this.AddrTypeIndField;
			}
			set 
			{
				this.AddrTypeIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int AddrUid 
		{
			get 
			{
				return this.AddrUidField;
			}
			set 
			{
				this.AddrUidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string City 
		{
			get 
			{
				return this.CityField;
			}
			set 
			{
				this.CityField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string CityCd 
		{
			get 
			{
				return this.CityCdField;
			}
			set 
			{
				this.CityCdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Cnty 
		{
			get 
			{
				return this.CntyField;
			}
			set 
			{
				this.CntyField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string CntyCd 
		{
			get 
			{
				return this.CntyCdField;
			}
			set 
			{
				this.CntyCdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Country 
		{
			get 
			{
				return this.CountryField;
			}
			set 
			{
				this.CountryField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Jur 
		{
			get 
			{
				return this.JurField;
			}
			set 
			{
				this.JurField = value;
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
		public string OfficeId 
		{
			get 
			{
				return this.OfficeIdField;
			}
			set 
			{
				this.OfficeIdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitTypeInd 
		{
			get 
			{
				return this.PermitTypeIndField;
			}
			set 
			{
				this.PermitTypeIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ValidAddressInd 
		{
			get 
			{
				return this.ValidAddressIndField;
			}
			set 
			{
				this.ValidAddressIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Zip 
		{
			get 
			{
				return this.ZipField;
			}
			set 
			{
				this.ZipField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ZipDelPoint 
		{
			get 
			{
				return this.ZipDelPointField;
			}
			set 
			{
				this.ZipDelPointField = value;
			}
		}
	}

}
