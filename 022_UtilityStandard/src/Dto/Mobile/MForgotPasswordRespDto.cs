using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// MForgotPasswordResp Dto
	/// </summary>
	public class MForgotPasswordRespDto
	{
		/// <summary>
		/// User Id
		/// </summary>
		public string UserId { get; set; }

		/// <summary>
		/// True, If valid user
		/// </summary>
		public bool IsValidUser { get; set; }

		/// <summary>
		/// True, If user reset the password.
		/// </summary>
		public bool IsResetPassword { get; set; }

		/// <summary>
		/// The field starts as a new MProblemDtos, so ProblemDto is non-null until a caller assigns
		/// null, and callers can set flags on it directly.
		/// </summary>
		private MProblemDtos mproblemDto = new MProblemDtos();
		/// <summary>
		/// Problem Dto
		/// </summary>
		public MProblemDtos ProblemDto { get { return mproblemDto; } set { mproblemDto = value; } }
	}
}
