using System.Collections;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// This class stores the Information regarding New fleet To be Created and the old fleet
	/// to which vehicles are going to be transferred to the new Fleet.
	/// </summary>
	public class FleetToFleetInfo
	{
		// Stores the new fleet number
		private int newFleet ;
		// Contains all the FleetBase from which vehicles have to be transferred
		private ArrayList oldFleets = new ArrayList() ;

		/// <summary>
		/// The old-fleet list starts empty, so numberOfFleets returns 0 until addOldFleet is
		/// called.
		/// </summary>
		public FleetToFleetInfo()
		{
		}


		/// <summary>
		/// Gets the new Fleet Number To be Created.
		/// </summary>
		/// <returns></returns>
		public int getNewFleet()
		{
			return newFleet ;
		}

		/// <summary>
		/// Returns the Old FleetBase at the specified position.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public FleetBase getOldFleet(int index)
		{
			// An index outside 0 to numberOfFleets()-1 throws ArgumentOutOfRangeException. Items
			// come back in the order they were added.
			return (FleetBase)oldFleets[index] ;
		}

		/// <summary>
		/// Sets the New Fleet Number.
		/// </summary>
		/// <param name="fleetNumber"></param>
		public void setNewFleet(int fleetNumber)
		{
			this.newFleet = fleetNumber ;
		}

		/// <summary>
		/// This method is used to add Fleetbase to the Container of FleetBase.
		/// </summary>
		/// <param name="oldFleetBase"></param>
		public void addOldFleet(FleetBase oldFleetBase)
		{
			// Duplicates and null are accepted. A null entry is returned as null by getOldFleet.
			oldFleets.Add(oldFleetBase) ;
		}

		/// <summary>
		/// This method is used to know the nunber of fleets stored in this class.
		/// </summary>
		/// <returns></returns>
		public int numberOfFleets()
		{
			return oldFleets.Count ;
		}
	}
}
