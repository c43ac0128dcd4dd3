/*
 * Maps the JSON fields "success" and "error-codes" of a reCAPTCHA reply onto SUCCESS and
 * ERROR_CODES through Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility.Standard.Dto.UIC
{
    public class ReCaptchaResponseDto
    {
		public string encodedResponse { get; set; }

		[JsonProperty("success")]
		public string SUCCESS { get; set; }

		[JsonProperty("error-codes")]
		public List<string> ERROR_CODES { get; set; }
	}
}
