/*
 * Maps jurisdiction names to a float mileage percentage, reading zero for names not in the map;
 * JurisdictionFee reads the names through getMileageMap.
 */
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace com.welvidex.feecalc.busobj
{
	public class JurisdictionBase
	{
		public JurisdictionBase()
		{
		}

		private Dictionary<string,float> mileageMap = new Dictionary<string,float>();

		public float getMileagePercentage(string jurisdictionName)
		{
			// A name that is not in the map reads as 0, the same as one stored with 0.
			float mileagePercentage = 0.0f;
			if (mileageMap.ContainsKey(jurisdictionName))
			{
				float mpPercentage = (float) mileageMap[jurisdictionName];
				mileagePercentage = mpPercentage;
			}
			return mileagePercentage;
		}

		public void setMileagePercentage(string jurisdictionName, float mileagePercentage)
		{
			// Dictionary.Add throws ArgumentException for a name already present and
			// ArgumentNullException for a null name, so each jurisdiction can be set only once.
			mileageMap.Add(jurisdictionName, mileagePercentage);
		}
		public Dictionary<string,float> getMileageMap()
		{
			// Returns the live dictionary, so JurisdictionFee and other callers see, and can
			// change, the same entries this object holds.
			return mileageMap;
		}
		//This method returns all the jurisdictions in the map
		public IEnumerable getAllJurisdictions()
		{
			IEnumerable all = mileageMap.Keys;
			return all;
		}

		public string toString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("JurisdictionBase=[MileageMap=");
			sb.Append(mileageMap);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
