/*
 * Gives responses a result code, an error list, a string payload and an AppErrors holder, plus two
 * setErrors overloads that append errors and set Result to -1.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace Utility.Standard.Dto.UIC
{
	[DataContract]
	public class ResponseDto
	{
		private int result;
		private List<Error> errors;
		private string data;

		[DataMember]
		public int Result
		{
			get { return result; }
			set { result = value; }
		}

		[DataMember]
		public List<Error> Errors
		{
			get { return errors; }
			set { errors = value; }
		}

		[DataMember]
		public string Data
		{
			get { return data; }
			set { data = value; }
		}

		[DataMember]
		public AppErrors AppErrors { get; set; }

		/// <summary>
		/// Adds the error only when it is not null but sets Result to -1 either way, so
		/// setErrors(null) still marks failure and leaves an empty list.
		/// </summary>
		public void setErrors(Error error)
		{
			if (Errors == null) Errors = new List<Error>();
			if (error != null) Errors.Add(error);
			Result = -1;
		}

		public void setErrors(AppErrors appErrors, bool includeOverridable = false)
		{
			// When both checks return null, Errors and Result stay as they were; when either
			// passes, every getIrpError() entry is appended with code "1", whichever check passed.
			if (AppUtil.extractErrors(appErrors) != null || (includeOverridable && AppUtil.extractOverridableErrors(appErrors) != null))
			{
				if(Errors==null) Errors = new List<Error>();

				foreach (AppError e in appErrors.getIrpError())
				{
					Errors.Add(new Error("1", e.Message));
				}
				Result = -1;
			}

		}
	}
}
