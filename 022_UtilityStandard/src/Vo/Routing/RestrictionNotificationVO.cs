namespace Utility.Standard.Vo.Routing
{
	using System;

	using System.Runtime.Serialization;
	using System.Collections.Generic;
	/// <summary>
	/// Vo Class for Restriction Notification
	/// </summary>
	[Serializable]
	[DataContract]
	public class RestrictionNotificationVo
	{
		#region Fields
		/// <summary>
		/// Starts as an empty list so a new instance can be appended to at once.
		/// DataContractSerializer does not run field initializers, so after deserialization this
		/// holds whatever the payload carried. It is null if the member was absent, and the setter
		/// also accepts null.
		/// </summary>
		private List<RestrictionLocation> restrictionLocations = new List<RestrictionLocation>();
		private Int32 loadChartUID;
		private decimal groupWeight;
		private Int32 accountUID;
		private Int32 accountNbr;
		private string permitNumber;
		private string permitcode;
		/// <summary>
		/// Int16 holds values up to 32767, so a four-digit year fits. PermitMm and SuppNbr share
		/// that limit.
		/// </summary>
		private Int16 permityear;
		private Int16 permitMm;
		/// <summary>
		/// The sequence number is Int32 while SuppNbr is Int16. Do not copy one into the other
		/// without a range check.
		/// </summary>
		private Int32 supseqnbr;
		private Int16 suppNbr;
		private Int32 loadUid;
		private Int32 routeUid;
		private Int32 routeSeqId;
		private Int32 applicationNbr;
		private string permitName;
		private string permitNameF;
		/// <summary>
		/// Limits are stored as given, with no unit conversion. Width is kept separately for
		/// two-lane and multi-lane roads, and nothing ties the two together.
		/// </summary>
		private decimal allowableHeight;
		private decimal allowableLength;
		private decimal allowableWidthTwoLane;
		private decimal allowableWidthMultiLane;
		private string legalName;

		private string supTYPEIndicator;

		private int queueId;

		/// <summary>
		/// Both default to DateTime.MinValue. Nothing here checks that the end follows the start.
		/// </summary>
		private DateTime permitStartDate;
		private DateTime permitEndDate;

		private string emailId;
		/// <summary>
		/// Defaults to false, so a status that was never set reads the same as an explicit false.
		/// </summary>
		private bool emailStatus;
		private string contactNo;
		#endregion

		#region Properties

		/// <summary>
		/// Property to get/set LoadChartUID
		/// </summary>
		[DataMember]
		public Int32 LoadChartUID
		{
			get
			{
				return loadChartUID;
			}
			set
			{
				loadChartUID = value;
			}
		}

		/// <summary>
		/// Property to get/set GroupWeight
		/// </summary>
		[DataMember]
		public decimal GroupWeight
		{
			get
			{
				return groupWeight;
			}
			set
			{
				groupWeight = value;
			}
		}

		/// <summary>
		/// Property to get/set AccountUID
		/// </summary>
		[DataMember]
		public int AccountUID
		{
			get
			{
				return accountUID;
			}
			set
			{
				accountUID = value;
			}
		}

		/// <summary>
		/// Property to get/set AccountNbr
		/// </summary>
		[DataMember]
		public Int32 AccountNbr
		{
			get
			{
				return accountNbr;
			}
			set
			{
				accountNbr = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitNumber
		/// </summary>
		[DataMember]
		public string PermitNumber
		{
			get
			{
				return permitNumber;
			}
			set
			{
				permitNumber = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitCode
		/// </summary>
		[DataMember]
		public string PermitCode
		{
			get
			{
				return permitcode;
			}
			set
			{
				permitcode = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitYear
		/// </summary>
		[DataMember]
		public Int16 PermitYear
		{
			get
			{
				return permityear;
			}
			set
			{
				permityear = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitMm
		/// </summary>
		[DataMember]
		public Int16 PermitMm
		{
			get
			{
				return permitMm;
			}
			set
			{
				permitMm = value;
			}
		}
		/// <summary>
		/// Property to get/set SupplimentSeqNbr
		/// </summary>
		[DataMember]
		public Int32 SupplimentSeqNbr
		{
			get
			{
				return supseqnbr;
			}
			set
			{
				supseqnbr = value;
			}
		}

		/// <summary>
		/// Property to get/set Suppnbr
		/// </summary>
		[DataMember]
		public Int16 SuppNbr
		{
			get
			{
				return suppNbr;
			}
			set
			{
				suppNbr = value;
			}
		}

		/// <summary>
		/// Property to get/set LoadUid
		/// </summary>
		[DataMember]
		public Int32 LoadUid
		{
			get
			{
				return loadUid;
			}
			set
			{
				loadUid = value;
			}
		}

		/// <summary>
		/// Property to get/set RouteUid
		/// </summary>
		[DataMember]
		public Int32 RouteUid
		{
			get
			{
				return routeUid;
			}
			set
			{
				routeUid = value;
			}
		}

		/// <summary>
		/// Property to get/set RouteSeqId
		/// </summary>
		[DataMember]
		public Int32 RouteSeqId
		{
			get
			{
				return routeSeqId;
			}
			set
			{
				routeSeqId = value;
			}
		}

		/// <summary>
		/// Property to get/set ApplicationNbr
		/// </summary>
		[DataMember]
		public Int32 ApplicationNbr
		{
			get
			{
				return applicationNbr;
			}
			set
			{
				applicationNbr = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitName
		/// </summary>
		[DataMember]
		public string PermitName
		{
			get
			{
				return permitName;
			}
			set
			{
				permitName = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitNameF
		/// </summary>
		[DataMember]
		public string PermitNameF
		{
			get
			{
				return permitNameF;
			}
			set
			{
				permitNameF = value;
			}
		}

		/// <summary>
		/// Property to get/set AllowableHeight
		/// </summary>
		[DataMember]
		public decimal AllowableHeight
		{
			get
			{
				return allowableHeight;
			}
			set
			{
				allowableHeight = value;
			}
		}

		/// <summary>
		/// Property to get/set AllowableLength
		/// </summary>
		[DataMember]
		public decimal AllowableLength
		{
			get
			{
				return allowableLength;
			}
			set
			{
				allowableLength = value;
			}
		}

		/// <summary>
		/// Property to get/set AllowableWidthTwoLane
		/// </summary>
		[DataMember]
		public decimal AllowableWidthTwoLane
		{
			get
			{
				return allowableWidthTwoLane;
			}
			set
			{
				allowableWidthTwoLane = value;
			}
		}

		/// <summary>
		/// Property to get/set AllowableWidthMultiLane
		/// </summary>
		[DataMember]
		public decimal AllowableWidthMultiLane
		{
			get
			{
				return allowableWidthMultiLane;
			}
			set
			{
				allowableWidthMultiLane = value;
			}
		}

		/// <summary>
		/// Property to get/set LegalName
		/// </summary>
		[DataMember]
		public string LegalName
		{
			get
			{
				return legalName;
			}
			set
			{
				legalName = value;
			}
		}
		/// <summary>
		/// Property to get/set SupTYPEIndicator
		/// </summary>
		[DataMember]
		public string SupTYPEIndicator
		{
			get
			{
				return this.supTYPEIndicator;
			}
			set
			{
				this.supTYPEIndicator = value;
			}
		}
		/// <summary>
		/// Property to get/set QueueId
		/// </summary>
		[DataMember]
		public Int32 QueueId
		{
			get { return queueId; }
			set { queueId = value; }

		}

		/// <summary>
		/// Property to get/set PermitStartDate
		/// </summary>
		[DataMember]
		public DateTime PermitStartDate
		{
			get
			{
				return this.permitStartDate;
			}
			set
			{
				this.permitStartDate = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitEndDate
		/// </summary>
		[DataMember]
		public DateTime PermitEndDate
		{
			get
			{
				return this.permitEndDate;
			}
			set
			{
				this.permitEndDate = value;
			}
		}

		/// <summary>
		/// Property to get/set RestrictionLocations
		/// </summary>
		[DataMember]
		public List<RestrictionLocation> RestrictionLocations
		{
			get
			{
				return this.restrictionLocations;
			}
			set
			{
				// Stores the caller's list reference, not a copy. Later changes through either
				// reference are visible to both.
				this.restrictionLocations = value;
			}
		}

		/// <summary>
		/// Property to get/set EmailId
		/// </summary>
		[DataMember]
		public string EmailId
		{
			get
			{
				return this.emailId;
			}
			set
			{
				this.emailId = value;
			}
		}

		/// <summary>
		/// Property to get/set EmailStatus
		/// </summary>
		[DataMember]
		public bool EmailStatus
		{
			get
			{
				return this.emailStatus;
			}
			set
			{
				this.emailStatus = value;
			}
		}

		/// <summary>
		/// Property to get/set ContactNo
		/// </summary>
		[DataMember]
		public string ContactNo
		{
			get { return contactNo; }
			set { contactNo = value; }
		}
		#endregion
	}
}
