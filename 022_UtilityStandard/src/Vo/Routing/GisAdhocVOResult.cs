namespace Utility.Standard.Vo.Routing
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Gis the Adhoc result VO
	/// </summary>
	[Serializable]
	[DataContract]
	public class GisAdhocVOResult
	{
		#region variables
		/// <summary>
		/// Result row for the ad-hoc query. Dates stay strings as in GisAdhocVO, so they pass
		/// through unparsed. The property names are the DataContract member names, so a rename
		/// breaks clients.
		/// </summary>
		private System.String permitNo;
		private System.String permitEffDate;
		private System.String permitExpDate;
		private System.String roadName;
		#endregion

		#region Public Property Declaration
		/// <summary>
		/// Property to get/set the PermitNo for GisAdhocVo 
		/// </summary>
		[DataMember]
		public System.String PermitNo
		{
			get { return permitNo; }
			set { permitNo = value; }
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
		/// Property to get/set the RoadName for GadhocVO 
		/// </summary>
		[DataMember]
		public System.String RoadName
		{
			get { return roadName; }
			set { roadName = value; }
		}

		#endregion
	}
}
