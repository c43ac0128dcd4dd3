/*
 * Plain holder of five int fields, each with a getter and a setter and no validation, so any field
 * left unset stays 0. toString prints every field as name:value, joined by commas.
 */
using System.Text;

namespace com.welvidex.feecalc.dto
{
	public class HandCalcJurisVinDAORequest
	{


		private int carrierAcctNumber;
		private int fleetNumber;
		/// <summary>
		/// Year and month are stored as separate ints and never checked, so a month outside 1 to 12
		/// is accepted.
		/// </summary>
		private int fleetExpCCYY;
		private int fleetExpMM;

		private int supplementNumber;



		public int getCarrierAcctNumber()
		{
			return carrierAcctNumber;
		}

		public int getFleetExpCCYY()
		{
			return fleetExpCCYY;
		}

		public int getFleetExpMM()
		{
			return fleetExpMM;
		}

		public int getFleetNumber()
		{
			return fleetNumber;
		}


		public int getSupplementNumber()
		{
			return supplementNumber;
		}

		public void setCarrierAcctNumber(int i)
		{
			this.carrierAcctNumber = i;
		}

		public void setFleetExpCCYY(int i)
		{
			this.fleetExpCCYY = i;
		}


		public void setFleetExpMM(int i)
		{
			this.fleetExpMM = i;
		}

		public void setFleetNumber(int i)
		{
			this.fleetNumber = i;
		}


		public void setSupplementNumber(int i)
		{
			this.supplementNumber = i;
		}

		/// <summary>
		/// This method is not virtual, so a subclass's new toString does not replace it when the
		/// call goes through this type.
		/// </summary>
		public string toString()
		{
			StringBuilder sbffr = new StringBuilder("");
			sbffr.Append("carrierAcctNumber:" + carrierAcctNumber);
			sbffr.Append(", fleetExpCCYY:" + fleetExpCCYY);
			sbffr.Append(", fleetExpMM:" + fleetExpMM);
			sbffr.Append(", fleetNumber:" + fleetNumber);
			sbffr.Append(", supplementNumber:" + supplementNumber);

			return sbffr.ToString();
		}
	}

}
