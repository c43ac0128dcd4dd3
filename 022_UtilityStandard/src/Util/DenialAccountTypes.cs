/*
 * Constant codes for denial account types; the toll fee code is numeric text.
 */
using System;

namespace Utility.Standard.Util
{
	public class DenialAccountTypes
	{	
		//Denial Account Type Codes

		public const string NSF = "NSF";
		public const string TOLL_FEE = "407";
		public const string DFCC = "DFC";
	}
}
