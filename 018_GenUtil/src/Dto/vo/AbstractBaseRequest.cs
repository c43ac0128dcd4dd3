/*
 * Base request contract carrying a user id and password, both serialized as data members and null
 * until set.
 */
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
	[DataContract]
	public class AbstractBaseRequest
	{
		private string userId = null;
		private string password = null;

		[DataMember]
		public string UserId
		{
			get{return userId;}
			set{userId = value;}
		}

		[DataMember()]
		public string Password
		{
			get{return password;}
			set{password = value;}
		}

	}
}
