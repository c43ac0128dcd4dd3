using System;
namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// Mobile monthly Error log dto
	/// </summary>
	public class MobileErrorLogDto
	{
		/// <summary>
		/// MUID
		/// </summary>
		public int MUID { get; set; }

		/// <summary>
		/// USER_ID
		/// </summary>
		public string USER_ID { get; set; }

		/// <summary>
		/// SERVICE_NAME
		/// </summary>
		public string SERVICE_NAME { get; set; }

		/// <summary>
		/// REQUEST_DATA
		/// </summary>
		public string REQUEST_DATA { get; set; }

		/// <summary>
		/// ERROR_MSG
		/// </summary>
		public string ERROR_MSG { get; set; }

		/// <summary>
		/// WORKSTATION_ID
		/// </summary>
		public string WORKSTATION_ID { get; set; }

		/// <summary>
		/// CREATE_TS
		/// </summary>
		public DateTime CREATE_TS { get; set; }

		/// <summary>
		/// CREATE_USERID
		/// </summary>
		public string CREATE_USERID { get; set; }

		/// <summary>
		/// LAST_UPD_TS
		/// </summary>
		public DateTime LAST_UPD_TS { get; set; }

		/// <summary>
		/// LAST_UPD_USERID
		/// </summary>
		public string LAST_UPD_USERID { get; set; }

		/// <summary>
		/// OFFICE_ID
		/// </summary>
		public string OFFICE_ID { get; set; }
	}
}
