/*
 * Holds two string lists that start empty and can be swapped out by the setters. The getters
 * return the live lists, so callers may add to them in place.
 */
using System.Collections.Generic;
using System.Text;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dto
{
	public class HandCalcJurisVinDAOResponse
	{

		
		/// <summary>
		/// The lists start empty so a fresh response reads as having no entries rather than null.
		/// Passing null to a setter removes that guarantee.
		/// </summary>
		private List<string> jurisdictionList = new List<string>();
		private List<string> vehiclesList = new List<string>();

		public List<string> getJurisdictionList()
		{
			return jurisdictionList;
		}
		public List<string> getVehiclesList()
		{
			return vehiclesList;
		}

		public void setJurisdictionList(List<string> list)
		{
			this.jurisdictionList = list;
		}

		public void setVehiclesList(List<string> list)
		{
			this.vehiclesList = list;
		}

		 public string toString() {
		  StringBuilder sbffr= new StringBuilder("");
		  sbffr.Append("JurisdictionList:" + jurisdictionList);
		  sbffr.Append("vehiclesList:" + vehiclesList);

		  return sbffr.ToString();
		 }
	}

}
