using System;

namespace PermitProxy {
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
	[System.Runtime.Serialization.DataContractAttribute(Name="PermitWebProcessDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
	public partial class PermitWebProcessDto : object {
		
		private int AccountNbrField;
		
		private int ApplicationNbrField;
		
		private System.DateTime CreateTsField;
		
		private string ImagefileField;
		
		private System.DateTime LastUpdTsField;
		
		private string LastUpdUseridField;
		
		private string OfficeIdField;
		
		private short PermitCcyyField;
		
		private string PermitCdField;
		
		private short PermitMmField;
		
		private string PriorityIndField;
		
		private int SeqNbrField;
		
		private string SrvcLocationField;
		
		private string StatusIndField;
		
		private System.DateTime SubmittedDtField;
		
		private short SupNbrField;
		
		private string SuppTypeIndField;
		
		private int UID1Field;
		
		private string WebUseridField;
		
		private string WorkStationIdField;
		
		public PermitWebProcessDto convertToAspx( Utility.Standard.Dto.OO.PermitWebProcessDto mcsPermitWebProcess) {
			PermitWebProcessDto ovASPXPermitWebProcess = new PermitWebProcessDto();
			if (mcsPermitWebProcess != null)
			{
				ovASPXPermitWebProcess.AccountNbr = mcsPermitWebProcess.AccountNbr;
				ovASPXPermitWebProcess.CreateTs = mcsPermitWebProcess.CreateTs;
				ovASPXPermitWebProcess.Imagefile = mcsPermitWebProcess.Imagefile;
				ovASPXPermitWebProcess.LastUpdTs = mcsPermitWebProcess.LastUpdTs;
				ovASPXPermitWebProcess.LastUpdUserid = mcsPermitWebProcess.LastUpdUserid;
				ovASPXPermitWebProcess.PermitCcyy = mcsPermitWebProcess.PermitCcyy;
				ovASPXPermitWebProcess.PermitCd = mcsPermitWebProcess.PermitCd;
				ovASPXPermitWebProcess.SeqNbr = mcsPermitWebProcess.SeqNbr;
				ovASPXPermitWebProcess.StatusInd = mcsPermitWebProcess.StatusInd;
				ovASPXPermitWebProcess.SubmittedDt = mcsPermitWebProcess.SubmittedDt;
				ovASPXPermitWebProcess.SupNbr = mcsPermitWebProcess.SupNbr;
				ovASPXPermitWebProcess.WebUserid = mcsPermitWebProcess.WebUserid;
				ovASPXPermitWebProcess.PermitMm = mcsPermitWebProcess.PermitMm; 
				ovASPXPermitWebProcess.UID1 = mcsPermitWebProcess.UID1; 
				ovASPXPermitWebProcess.SuppTypeInd = mcsPermitWebProcess.SuppTypeInd; 
				ovASPXPermitWebProcess.PriorityInd = mcsPermitWebProcess.PriorityInd; 
				ovASPXPermitWebProcess.SrvcLocation = mcsPermitWebProcess.SrvcLocation;
				ovASPXPermitWebProcess.ApplicationNbr = mcsPermitWebProcess.ApplicationNbr;
				ovASPXPermitWebProcess.OfficeId = mcsPermitWebProcess.OfficeId;
			}
		
			return ovASPXPermitWebProcess;	
		}
		
		public Utility.Standard.Dto.OO.PermitWebProcessDto convertToCore( PermitWebProcessDto mcsPermitWebProcess) {
			Utility.Standard.Dto.OO.PermitWebProcessDto ovCorePermitWebProcess = new Utility.Standard.Dto.OO.PermitWebProcessDto();
			if (mcsPermitWebProcess != null)
			{
				ovCorePermitWebProcess.AccountNbr = mcsPermitWebProcess.AccountNbr;
				ovCorePermitWebProcess.CreateTs = mcsPermitWebProcess.CreateTs;
				ovCorePermitWebProcess.Imagefile = mcsPermitWebProcess.Imagefile;
				ovCorePermitWebProcess.LastUpdTs = mcsPermitWebProcess.LastUpdTs;
				ovCorePermitWebProcess.LastUpdUserid = mcsPermitWebProcess.LastUpdUserid;
				ovCorePermitWebProcess.PermitCcyy = mcsPermitWebProcess.PermitCcyy;
				ovCorePermitWebProcess.PermitCd = mcsPermitWebProcess.PermitCd;
				ovCorePermitWebProcess.SeqNbr = mcsPermitWebProcess.SeqNbr;
				ovCorePermitWebProcess.StatusInd = mcsPermitWebProcess.StatusInd;
				ovCorePermitWebProcess.SubmittedDt = mcsPermitWebProcess.SubmittedDt;
				ovCorePermitWebProcess.SupNbr = mcsPermitWebProcess.SupNbr;
				ovCorePermitWebProcess.WebUserid = mcsPermitWebProcess.WebUserid;
				ovCorePermitWebProcess.PermitMm = mcsPermitWebProcess.PermitMm; 
				ovCorePermitWebProcess.UID1 = mcsPermitWebProcess.UID1; 
				ovCorePermitWebProcess.SuppTypeInd = mcsPermitWebProcess.SuppTypeInd; 
				ovCorePermitWebProcess.PriorityInd = mcsPermitWebProcess.PriorityInd; 
				ovCorePermitWebProcess.SrvcLocation = mcsPermitWebProcess.SrvcLocation;
				ovCorePermitWebProcess.ApplicationNbr = mcsPermitWebProcess.ApplicationNbr;
				ovCorePermitWebProcess.OfficeId = mcsPermitWebProcess.OfficeId;
			}
			return ovCorePermitWebProcess;		
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int AccountNbr {
			get {
				return this.AccountNbrField;
			}
			set {
				this.AccountNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int ApplicationNbr {
			get {
				return this.ApplicationNbrField;
			}
			set {
				this.ApplicationNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime CreateTs {
			get {
				return this.CreateTsField;
			}
			set {
				this.CreateTsField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Imagefile {
			get {
				return this.ImagefileField;
			}
			set {
				this.ImagefileField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastUpdTs {
			get {
				return this.LastUpdTsField;
			}
			set {
				this.LastUpdTsField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string LastUpdUserid {
			get {
				return this.LastUpdUseridField;
			}
			set {
				this.LastUpdUseridField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string OfficeId {
			get {
				return this.OfficeIdField;
			}
			set {
				this.OfficeIdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public short PermitCcyy {
			get {
				return this.PermitCcyyField;
			}
			set {
				this.PermitCcyyField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PermitCd {
			get {
				return this.PermitCdField;
			}
			set {
				this.PermitCdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public short PermitMm {
			get {
				return this.PermitMmField;
			}
			set {
				this.PermitMmField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PriorityInd {
			get {
				return this.PriorityIndField;
			}
			set {
				this.PriorityIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int SeqNbr {
			get {
				return this.SeqNbrField;
			}
			set {
				this.SeqNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string SrvcLocation {
			get {
				return this.SrvcLocationField;
			}
			set {
				this.SrvcLocationField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string StatusInd {
			get {
				return this.StatusIndField;
			}
			set {
				this.StatusIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime SubmittedDt {
			get {
				return this.SubmittedDtField;
			}
			set {
				this.SubmittedDtField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public short SupNbr {
			get {
				return this.SupNbrField;
			}
			set {
				this.SupNbrField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string SuppTypeInd {
			get {
				return this.SuppTypeIndField;
			}
			set {
				this.SuppTypeIndField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int UID1 {
			get {
				return this.UID1Field;
			}
			set {
				this.UID1Field = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string WebUserid {
			get {
				return this.WebUseridField;
			}
			set {
				this.WebUseridField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string WorkStationId {
			get {
				return this.WorkStationIdField;
			}
			set {
				this.WorkStationIdField = value;
			}
		}
	}

}
