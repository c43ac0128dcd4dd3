/*
 * Holds one table row as a dictionary of field values keyed by string; it starts empty, and the
 * FieldValues setter can replace it.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.Enterprise
{
	public class CorrespondanceTableRow
	{
		private Dictionary<String, String> fieldValues = new Dictionary<String, String>();

		public Dictionary<String, String> FieldValues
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
