namespace Utility.Standard.Vo.Routing
{
	using System;
	using System.Runtime.Serialization;

	using Utility.Standard.Util;

	/// <summary>
	/// Restriction Location
	/// </summary>
	[DataContract]
	[Serializable]
	public class RestrictionLocation
	{		
		#region variables	
		/// <summary>
		/// Both dates default to DateTime.MinValue when unset. Nothing here checks that Enddate
		/// falls on or after Startdate.
		/// </summary>
		private DateTime startdate;
		private DateTime enddate;

		/// <summary>
		/// The decimal limits and the HeightFtIn, WidthFtIn and LengthFtIn strings are independent.
		/// Setting one never updates the other, so callers must keep them consistent.
		/// </summary>
		private decimal height;
		private decimal width;
		private decimal length;
		private decimal weight;

		private string comments;
		private string commentsPublic;
		#endregion

		#region Properties

		/// <summary>
		/// Property to get/set Restriction Category Description
		/// </summary>
		public string CategoryDescription
		{
			// CategoryDescription and ReasonDescription have no [DataMember], so
			// DataContractSerializer does not carry them and they arrive null. Only Category and
			// Reason travel.
			get;set;
		}

		/// <summary>
		/// Property to get/set Restriction Reason Description
		/// </summary>
		public string ReasonDescription
		{
			get;set;
		}

		/// <summary>
		/// Property to get/set Restriction Category
		/// </summary>
		[DataMember]
		public string Category
		{
			get;
			set;
		}

		/// <summary>
		/// Property to get/set Restriction Reason
		/// </summary>
		[DataMember]
		public string Reason
		{
			get;
			set;
		}

		/// <summary>
		/// Property to get/set Reason OtherInfo
		/// </summary>
		[DataMember]
		public string ReasonOther
		{
			get;
			set;
		}

		/// <summary>
		/// Property to get/set Restriction ScheduleF
		/// </summary>
		[DataMember]
		public string ScheduleF
		{
			get;set;
		}
		/// <summary>
		/// Property to get/set Restriction Startdate
		/// </summary>
		[DataMember]
		public DateTime Startdate
		{
			get
			{
				return startdate;
			}
			set
			{
				startdate = value;
			}
		}

		/// <summary>
		/// Property to get/set Restriction StartdateString
		/// </summary>
		[DataMember]
		public string StartdateString
		{
			get
			{
				// This is always recomputed from startdate, so the text cannot drift from the
				// DateTime. An unset date formats DateTime.MinValue.
				return StringUtil.DateTimeToString(startdate);
			}
			// The empty setter is needed because DataContractSerializer rejects a [DataMember]
			// property without a setter. Any incoming value is discarded on deserialization.
			set { }
		}

		/// <summary>
		/// Property to get/set Restrcition Enddate
		/// </summary>
		[DataMember]
		public DateTime Enddate
		{
			get
			{
				return enddate;
			}
			set
			{
				enddate = value;
			}
		}

		/// <summary>
		/// Property to get/set Restrction Enddate String
		/// </summary>
		[DataMember]
		public string EnddateString
		{
			get
			{
				// Same as StartdateString: derived from enddate, and an incoming value is ignored.
				return StringUtil.DateTimeToString(enddate);
			}
			set { }
		}

		/// <summary>
		/// Property to get/set Restriction Direction 
		/// </summary>
		[DataMember]
		public string Direction
		{
			get;
			set;
		}

		/// <summary>
		/// Property to get/set Restriction Height
		/// </summary>
		[DataMember]
		public decimal Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		/// <summary>
		/// Property to get/set Restriction width
		/// </summary>
		[DataMember]
		public decimal Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		/// <summary>
		/// Property to get/set Restriction Length
		/// </summary>
		[DataMember]
		public decimal Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		/// <summary>
		/// Property to get/set Restriction Weight
		/// </summary>
		[DataMember]
		public decimal Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}

		/// <summary>
		/// Property to get/set Restrction Highway
		/// </summary>
		[DataMember]
		public string HighwayName
		{
			get;
			set;
		}

		/// <summary>
		/// Property to get/set Restrction Location
		/// </summary>
		[DataMember]
		public string Location
		{
			get;
			set;
		}

		/// <summary>
		/// get Location
		/// </summary>
		/// <returns></returns>
		public string getLocation()
		{
			// Returns the same value as Location. Being a method, it is never serialized.
			return Location;
		}

		/// <summary>
		/// Property to get/set Restriction Comments
		/// </summary>
		[DataMember]
		public string Comments
		{
			get
			{
				return comments;
			}
			set
			{
				comments = value;
			}
		}

		/// <summary>
		/// Property to get/set RestrictionLocations Comments to Public
		/// </summary>
		[DataMember]
		public string CommentsPublic
		{
			get
			{
				return commentsPublic;
			}
			set
			{
				commentsPublic = value;
			}
		}

		/// <summary>
		/// Property to get/set RestrictionLocations ContactInfo
		/// </summary>
		[DataMember]
		public string ContactInfo
		{
			get;set;
		}

		/// <summary>
		/// Property to get/set RestrictionLocations HeightFtIn
		/// </summary>
		[DataMember]
		public string HeightFtIn
		{
			get;set;
		}

		/// <summary>
		/// Property to get/set RestrictionLocations WidthFtIn
		/// </summary>
		[DataMember]
		public string WidthFtIn
		{
			get;set;
		}

		/// <summary>
		/// Property to get/set RestrictionLocations LengthFtIn
		/// </summary>
		[DataMember]
		public string LengthFtIn
		{
			get;set;
		}
		#endregion
	}
}
