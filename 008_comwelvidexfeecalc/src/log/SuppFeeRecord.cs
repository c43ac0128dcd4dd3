/*
 * Holds a supplement's admin fee map alongside the inherited query q and prints the two together.
 */
using com.welvidex.feecalc.busobj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace com.welvidex.feecalc.log
{
    public class SuppFeeRecord : LogRecord
    {
		private Dictionary<string, decimal> adminFeeMap = new Dictionary<string, decimal>();



		/// <summary>
		/// Returns the live key view of the map held at call time; a later setAdminFeeMap does not
		/// change a view already returned.
		/// </summary>
		public ICollection getAdminFeeTypes()
		{
			return adminFeeMap.Keys;
		}

		public ICollection getAdminFeeValues()
		{
			return adminFeeMap.Values;
		}

		public void setAdminFeeMap(Dictionary<string, decimal> adminFeeMap)
		{
			this.adminFeeMap = adminFeeMap;
		}
	
			
	

		public String toString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("SuppFeeRecord=[Query=");
			sb.Append(q);
			sb.Append(", AdminFeeMap=");
			// Each pair prints as [key, value], e.g. {[A, 5], [B, 2.5]}.
			sb.Append("{" + string.Join(", ", adminFeeMap) + "}");
			sb.Append("]");
			return sb.ToString();
		}


	}
}
