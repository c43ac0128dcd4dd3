/*
 * Pairs an old and a new JurisdictionBase and merges their jurisdiction names into one ordered
 * list. New names come first, then names found only in the old base, and finally the base
 * jurisdiction read from the driver configuration is moved to the end. Either base may be null and
 * then adds nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.busobj
{
	public class JurisdictionFee
	{
		public JurisdictionFee()
		{
		}

		private JurisdictionBase oldJurisdiction;
		private JurisdictionBase newJurisdiction;
		private string baseJurisdiction;

		public string getBaseJurisdiction()
		{
			return baseJurisdiction;
		}

		public JurisdictionBase getNewJurisdiction()
		{
			return newJurisdiction;
		}

		public JurisdictionBase getOldJurisdiction()
		{
			return oldJurisdiction;
		}

		public void setBaseJurisdiction(string jurisdiction)
		{
			baseJurisdiction = jurisdiction;
		}

		public void setNewJurisdiction(JurisdictionBase jurisdiction)
		{
			newJurisdiction = jurisdiction;
		}

		public void setOldJurisdiction(JurisdictionBase jurisdiction)
		{
			oldJurisdiction = jurisdiction;
		}
		// This method returns all the jurisdictions in both the jurisdictionBases
		// The Base Jurisdiction is moved last in the list, if its present
		public IEnumerable getAllJurisdictions()
		{
			// New keys come first in dictionary enumeration order, then old keys not yet listed:
			// new {A, B} and old {B, C} give A, B, C, and with A configured as base the result is
			// B, C, A.
			List<string> allJurisdictions = new List<string>();
			if (newJurisdiction != null)
			{
				allJurisdictions.AddRange(newJurisdiction.getMileageMap().Keys);
			}
			if (oldJurisdiction != null)
			{
				foreach (string jur in oldJurisdiction.getMileageMap().Keys)
				{
					// Contains is a linear scan of the list, so the merge takes time proportional
					// to the product of the two map sizes.
					if (!allJurisdictions.Contains(jur))
						allJurisdictions.Add(jur);
				}
			}
			// The configured value, not the field set by setBaseJurisdiction, decides which name
			// goes last, because this local variable hides that field. The match is
			// case-sensitive, and a null or unlisted value leaves the order unchanged.
			string baseJurisdiction = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");
			if (allJurisdictions.Contains(baseJurisdiction))
			{
				allJurisdictions.Remove(baseJurisdiction);
				allJurisdictions.Add(baseJurisdiction);
			}
			// A new list is built on each call, so the caller may change it without affecting
			// either base.
			return allJurisdictions;
		}
		public string toString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("JurisdictionFee=[BaseJurisdiction");
			sb.Append(baseJurisdiction);
			sb.Append("\nOldJurisdiciton=");
			sb.Append(oldJurisdiction);
			sb.Append("]\nNewJurisdiciton=");
			sb.Append(newJurisdiction);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
