/*
 * Keeps two separate string-keyed lookups for jurisdictions: an int weight per jurisdiction and a
 * country per jurisdiction. Weights can be added, read, removed and enumerated, while countries
 * can only be set or read. The two dictionaries are never checked against each other, so a
 * jurisdiction may have a weight and no country, or the reverse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace com.welvidex.feecalc.busobj
{
	
	public class JurisWeightMap
	{
		private Dictionary<string,int> jurisWeightMap = new Dictionary<string, int>();
		private Dictionary<string,string> jurisCountryMap = new Dictionary<string, string>();
		
		public JurisWeightMap()
		{
		}

		public void deleteFromMap(string juris)
		{
			if (jurisWeightMap.ContainsKey(juris))
			{
				jurisWeightMap.Remove(juris);
			}
		}
		/// <summary>
		/// Uses the number's decimal text as the key in the same weight dictionary the string
		/// overload uses, so deleting 3 removes the entry stored under "3"; a missing key is
		/// ignored.
		/// </summary>
		public void deleteFromMap(int weightGroupNumber)
		{
			if (jurisWeightMap.ContainsKey(weightGroupNumber.ToString()))
			{
				jurisWeightMap.Remove(weightGroupNumber.ToString());
			}
		}
		public void setJurisWeight(string jurisdiction, int weight)
		{
			// Dictionary.Add throws ArgumentException if the jurisdiction already has a weight, so
			// a stored weight cannot be overwritten here without deleting it first.
			jurisWeightMap.Add(jurisdiction, Convert.ToInt32(weight));
		}
		public void setJurisCountry(string jurisdiction, string country)
		{
			// Unlike setJurisWeight, this replaces an existing country instead of throwing on a
			// duplicate.
			if (jurisCountryMap.ContainsKey(jurisdiction))
				jurisCountryMap[jurisdiction] = country;
			else
				jurisCountryMap.Add(jurisdiction, country);
		}
		public System.String getJurisCountry(string jurisdiction){
			if (jurisCountryMap.ContainsKey(jurisdiction))
				return jurisCountryMap[jurisdiction];
			else
				return null;
		}
		public int getJurisWeight(string jurisdiction)
		{
			// -1 is the result for a jurisdiction with no weight, so a caller cannot tell it apart
			// from a stored weight of -1.
			int weight = -1;

			if (jurisWeightMap.ContainsKey(jurisdiction))
			{
				int wt = (int) jurisWeightMap[jurisdiction];
				weight = wt;
			}
			return weight;
		}
		public Dictionary<string,int> getJurisWeightMap()
		{
			// Returns the live dictionary, so changes made by the caller show up in every later
			// lookup on this object.
			return jurisWeightMap;
		}
		public System.String toString()
		{
			return jurisWeightMap.ToString();
		}

		public IEnumerable getAllJurisdictions()
		{
			// The key collection is a live view; adding or removing weights while a caller
			// enumerates it makes the enumeration throw InvalidOperationException.
			IEnumerable all = jurisWeightMap.Keys;
			return all;
		}
	}
}
