using System.Net.NetworkInformation;
using System.Security;
using System.Security.Cryptography;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// Registration Req Dto
	/// </summary>
	public class MRegistrationReqDto : BaseReqDto
	{
		/// <summary>
		/// Userid
		/// </summary>
		public string Userid { get; set; }
		/// <summary>
		/// EmailId
		/// </summary>
		public string EmailId { get; set; }
		/// <summary>
		/// VerificationCode
		/// </summary>
		public string VerificationCode { get; set; }
		/// <summary>
		/// UserPassword
		/// </summary>
		public string Password { get; set; }
		/// <summary>
		/// SecurityQuestion
		/// </summary>
		public string SecurityQuestion { get; set; }
		/// <summary>
		/// SecurityAnswer
		/// </summary>
		public string SecurityAnswer { get; set; }
		/// <summary>
		/// DeviceModel
		/// </summary>
		public string DeviceModel { get; set; }
		/// <summary>
		/// DevicePlatform
		/// </summary>
		public string DevicePlatform { get; set; }
		/// <summary>
		/// DevicePlatformVersion
		/// </summary>
		public string DevicePlatformVersion { get; set; }

		/// <summary>
		/// RegistrationStep
		/// </summary>
		public string RegistrationStep { get; set; }

		/// <summary>
		/// Jur
		/// </summary>
		public string Jur { get; set; }
		/// <summary>
		/// ValidationType
		/// </summary>
		public string ValidationType { get; set; }
	}
}
