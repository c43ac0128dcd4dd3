using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// MForgotPasswordReq Dto
	/// </summary>
	public class MForgotPasswordReqDto : BaseReqDto
	{
		/// <summary>
		/// UserId
		/// </summary>
		public string UserId { get; set; }
		/// <summary>
		/// Password
		/// </summary>
		public string Password { get; set; }
		/// <summary>
		/// SecretQuestion
		/// </summary>
		public string SecretQuestion { get; set; }
		/// <summary>
		/// SecretAnwer
		/// </summary>
		public string SecretAnwer { get; set; }
		/// <summary>
		/// ForgotPasswordStep
		/// </summary>
		public string ForgotPasswordStep { get; set; }
		/// <summary>
		/// Jur
		/// </summary>
		public string Jur { get; set; }
	}
}
