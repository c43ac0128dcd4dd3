/*
 * Holds one table row as a list of string key/value pairs; unlike a dictionary, the list keeps
 * insertion order and allows repeated keys.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.Enterprise
{
	public class WSCorrespondanceTableRow
	{
		private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>> fieldValues = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>>();

		public List<KeyValuePair<String, String>> FieldValues
		{
			get
			{
				return fieldValues;
			}
			set
			{
				fieldValues = value;
			}
		}
	}
}
