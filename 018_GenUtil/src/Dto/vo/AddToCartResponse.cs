using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
	/// <summary>
	/// Carries a DataContract attribute like its base, so these members serialize
	/// under the data contract serializer.
	/// </summary>
	[DataContract]
	public class AddToCartResponse : AbstractBaseResponse
	{
		private int sessionId;
		private string status = null;

		[DataMember]
		public int SessionId
		{
			get{return sessionId;}
			set{sessionId=value;}
		}

		[DataMember]
		public string Status
		{
			get{return status;}
			set{status = value;}
		}
	}
}
