namespace Utility.Standard.Vo.Routing
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Gis the Adhoc VO
	/// </summary>
	[Serializable]
	[DataContract]
	public class GisAdhocVO
	{
		#region variables
		/// <summary>
		/// Filter values for an ad-hoc report query. An unset dimension or account number reads as
		/// 0, which cannot be told apart from a real 0. Under DataContractSerializer the property
		/// names are the wire names, and under [Serializable] the field names are, so renaming
		/// either breaks existing payloads.
		/// </summary>
		private System.Int32 accountNo;
		private System.Decimal overallHeight;
		private System.Decimal overallWidth;
		private System.Decimal overallLength;
		/// <summary>
		/// Weight is a string while the three dimensions are decimals, so no numeric parsing or
		/// range check happens here.
		/// </summary>
		private System.String overallWeight;
		/// <summary>
		/// All four dates are plain text in whatever format the caller used. Comparing
		/// PermitEffDate with PermitExpDate, or IssuedFromDate with IssuedToDate, needs parsing
		/// first, because string order is not date order.
		/// </summary>
		private System.String permitEffDate;
		private System.String permitExpDate;
		private System.String issuedFromDate;
		private System.String issuedToDate;
		private System.String roadName;
		private System.String countyName;
		private System.String districtName;
		private System.String reportType;
		private System.String elecDelType;
		private System.String emailId;
		private System.String jur;

		#endregion

		#region Public Property Declaration
		/// <summary>
		/// Property to get/set the AccountNo for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.Int32 AccountNo
		{
			get { return accountNo; }
			set { accountNo = value; }
		}

		/// <summary>
		/// Property to get/set the OverallHeight for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.Decimal OverallHeight
		{
			get { return overallHeight; }
			set { overallHeight = value; }
		}

		/// <summary>
		/// Property to get/set the OverallWidth for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.Decimal OverallWidth
		{
			get { return overallWidth; }
			set { overallWidth = value; }
		}

		/// <summary>
		/// Property to get/set the OverallLength for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.Decimal OverallLength
		{
			get { return overallLength; }
			set { overallLength = value; }
		}

		/// <summary>
		/// Property to get/set the OverallWeight for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String OverallWeight
		{
			get { return overallWeight; }
			set { overallWeight = value; }
		}
		/// <summary>
		/// Property to get/set the PermitEffDate for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String PermitEffDate
		{
			get { return permitEffDate; }
			set { permitEffDate = value; }
		}

		/// <summary>
		/// Property to get/set the PermitExpDate for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String PermitExpDate
		{
			get { return permitExpDate; }
			set { permitExpDate = value; }
		}

		/// <summary>
		/// Property to get/set the IssueFromDate for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String IssuedFromDate
		{
			get { return issuedFromDate; }
			set { issuedFromDate = value; }
		}

		/// <summary>
		/// Property to get/set the IssueToDate for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String IssuedToDate
		{
			get { return issuedToDate; }
			set { issuedToDate = value; }
		}

		/// <summary>
		/// Property to get/set the RoadName for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String RoadName
		{
			get { return roadName; }
			set { roadName = value; }
		}

		/// <summary>
		/// Property to get/set the CountyName for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String CountyName
		{
			get { return countyName; }
			set { countyName = value; }
		}
		/// <summary>
		/// Property to get/set the DistrictName for GisAdhocVo 
		 /// </summary>
		 [DataMember]
		public System.String DistrictName
		{
			get { return districtName; }
			set { districtName = value; }
		}

		/// <summary>
		/// Property to get/set the ReportType for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String ReportType
		{
			get { return reportType; }
			set { reportType = value; }
		}
		/// <summary>
		/// Property to get/set the ElecDelType for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String ElecDelType
		{
			get { return elecDelType; }
			set { elecDelType = value; }
		}
		/// <summary>
		/// Property to get/set the EmailId for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String EmailId
		{
			get { return emailId; }
			set { emailId = value; }
		}
		/// <summary>
		/// Property to get/set the Jur for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String Jur
		{
			get { return jur; }
			set { jur = value; }
		}

		#endregion
	}
	}
