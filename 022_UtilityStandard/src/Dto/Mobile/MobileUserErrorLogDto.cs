using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// Mobile User Error Dto
	/// </summary>
	[ServiceContract]
	[DataContract]
	public class MobileUserErrorLogDto
	{
		/// <summary>
		/// MUID
		/// </summary>
		[DataMember]
		public int MUID { get; set; }
		/// <summary>
		/// User Id
		/// </summary>
		[DataMember]
		public string USER_ID { get; set; }
		/// <summary>
		/// Device Info
		/// </summary>
		[DataMember]
		public string DeviceInfo { get; set; }
		/// <summary>
		/// Page
		/// </summary>
		[DataMember]
		public string Page { get; set; }
		/// <summary>
		/// Method Name
		/// </summary>
		[DataMember]
		public string MethodName { get; set; }
		/// <summary>
		/// Error Message
		/// </summary>
		[DataMember]
		public string ErrMessage { get; set; }
		/// <summary>
		/// Workstation Id
		/// </summary>
		[DataMember]
		public string WORKSTATION_ID { get; set; }
		/// <summary>
		/// Create Timestamp
		/// </summary>
		[DataMember]
		public DateTime CREATE_TS { get; set; }
		/// <summary>
		/// Create User Id
		/// </summary>
		[DataMember]
		public string CREATE_USERID { get; set; }
		/// <summary>
		/// LAST_UPD_TS
		/// </summary>
		[DataMember]
		public DateTime LAST_UPD_TS { get; set; }
		/// <summary>
		/// LAST_UPD_USERID
		/// </summary>
		[DataMember]
		public string LAST_UPD_USERID { get; set; }
		/// <summary>
		/// OFFICE_ID
		/// </summary>
		[DataMember]
		public string OFFICE_ID { get; set; }
	}
}
