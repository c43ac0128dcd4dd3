namespace GenUtil.Dto.vo
{
	/// <summary>
	/// Carries no DataContract attribute while its base does, so these members may not serialize
	/// under the data contract serializer.
	/// </summary>
	public class AddToCartResponse : AbstractBaseResponse
	{
		private int sessionId;
		private string status = null;

		public int SessionId
		{
			get{return sessionId;}
			set{sessionId=value;}
		}

		public string Status
		{
			get{return status;}
			set{status = value;}
		}
	}
}
