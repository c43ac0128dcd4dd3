namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// Registration Resp Dto
	/// </summary>
	public class MRegistrationRespDto
	{
		/// <summary>
		/// CUUID
		/// </summary>
		public string CUUID { get; set; }

		/// <summary>
		/// True , If valid user.
		/// </summary>
		public bool IsValidUser { get; set; }

		/// <summary>
		/// True , If verification code is valid.
		/// </summary>
		public bool IsVerificationCodeValid { get; set; }

		/// <summary>
		/// True , If user registered.
		/// </summary>
		public bool IsUserCreated { get; set; }

		/// <summary>
		/// Auth Code, If OTP is valid.
		/// </summary>
		public string AUTH_CD { get; set; }

		/// <summary>
		/// Like the forgot-password response, this starts with a new MProblemDtos, so ProblemDto is
		/// non-null unless set to null. AccountNo is an int and defaults to 0 when unset, while
		/// CreateTs and LastUpdTs are strings, so any date format is left to whoever fills them.
		/// </summary>
		private MProblemDtos mproblemDto = new MProblemDtos();
		/// <summary>
		/// Problem Dto
		/// </summary>
		public MProblemDtos ProblemDto { get { return mproblemDto; } set { mproblemDto = value; } }

		/// <summary>
		/// UserId
		/// </summary>
		public string UserId { get; set; }

		/// <summary>
		/// UserName
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// UserType
		/// </summary>
		public string UserType { get; set; }

		/// <summary>
		/// RoleId
		/// </summary>
		public string RoleId { get; set; }

		/// <summary>
		/// Jur
		/// </summary>
		public string Jur { get; set; }

		/// <summary>
		/// EmailId
		/// </summary>
		public string EmailId { get; set; }

		/// <summary>
		/// ContactNumber
		/// </summary>
		public string ContactNo { get; set; }

		/// <summary>
		/// AccountNo
		/// </summary>
		public int AccountNo { get; set; }

		/// <summary>
		/// CreateUserId
		/// </summary>
		public string CreateUserId { get; set; }

		/// <summary>
		/// CreateTs
		/// </summary>
		public string CreateTs { get; set; }

		/// <summary>
		/// LastUpdTs
		/// </summary>
		public string LastUpdTs { get; set; }

		/// <summary>
		/// LastUpdUserId
		/// </summary>
		public string LastUpdUserId { get; set; }
	}
}
