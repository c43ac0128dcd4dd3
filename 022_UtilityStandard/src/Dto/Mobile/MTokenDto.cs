using System;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Cryptography;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// Token Dto
	/// </summary>
	public class MTokenDto
	{
		/// <summary>
		/// TOKEN_ID
		/// </summary>
		public string TOKEN_ID { get; set; }

		/// <summary>
		/// USER_ID
		/// </summary>
		public string USER_ID { get; set; }

		/// <summary>
		/// START_TS
		/// </summary>
		public DateTime START_TS { get; set; }

		/// <summary>
		/// END_TS
		/// </summary>
		public DateTime END_TS { get; set; }
	}
}
