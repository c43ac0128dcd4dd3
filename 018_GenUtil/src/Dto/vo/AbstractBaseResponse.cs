/*
 * Base response contract with an integer status code, its description, an error message and an
 * error flag, all four serialized as data members. The flag is a string, not a bool.
 */
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
	[DataContract]
	public class AbstractBaseResponse
	{
		private int execStatusCode;
		private string execStatusDesc;
		private string errorMessage;
		private string errorFlag;

		[DataMember()]
		public int ExecStatusCode
		{
			get{return execStatusCode;}
			set{execStatusCode = value;}
		}

		[DataMember()]
		public string ExecStatusDesc
		{
			get{return execStatusDesc;}
			set{execStatusDesc = value;}
		}

		[DataMember()]
		public string ErrorMessage
		{
			get{return errorMessage;}
			set{errorMessage = value;}
		}

		[DataMember()]
		public string ErrorFlag
		{
			get{return errorFlag;}
			set{errorFlag = value;}
		}

	}
}
