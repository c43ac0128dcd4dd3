/*
 * Extends the fleet-identifying request with a juris string and a vin string. Its toString hides
 * the base method with new, so juris and vin are appended only when the call goes through a
 * HandCalcDAORequest reference.
 */
using System.Text;

namespace com.welvidex.feecalc.dto
{
	public class HandCalcDAORequest : HandCalcJurisVinDAORequest
	{
		private string juris;

		private string vin;

		 public string getJuris() {
		  return juris;
		 }


		public string getVin()
		{
			return vin;
		}


		public void setJuris(string Jurisstring)
		{
			this.juris = Jurisstring;
		}

		public void setVin(string Vinstring)
		{
			this.vin = Vinstring;
		}

		 public new string toString() {
		  StringBuilder sbffr= new StringBuilder("");
		  sbffr.Append(base.toString());
		  sbffr.Append(", juris:" + juris);
		  sbffr.Append(", vin:" + vin);
		  return sbffr.ToString();
		 }
	}

}
