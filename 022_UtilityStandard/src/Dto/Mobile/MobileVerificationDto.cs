using System;
namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// MobileVerificationDto
	/// </summary>
	public class MobileVerificationDto
	{
		/// <summary>
		/// UserId
		/// </summary>
		public string UserId { get; set; }
		/// <summary>
		/// AuthCode
		/// </summary>
		public string AuthCode { get; set; }
		/// <summary>
		/// StartTs
		/// </summary>
		public DateTime StartTs { get; set; }
		/// <summary>
		/// EndTs
		/// </summary>
		public DateTime EndTs { get; set; }
		/// <summary>
		/// CreateTs
		/// </summary>
		public DateTime CreateTs { get; set; }
		/// <summary>
		/// CreateUserId
		/// </summary>
		public string CreateUserId { get; set; }
	}
}
