/*
 * Holds three totals as doubles and a clerk id, each reachable through a property and through a
 * get/set method pair that share one backing field. Nothing here sums, rounds or validates the
 * amounts; callers set them.
 */
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	public class LedgerReportDto
	{
		private double totCounterAmt;
		private double totWireAmt;
		private double totMailAmt;
		private string clerkId;
		/// <summary>
		/// Each instance creates its own AppLogger, passing this class's type.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(LedgerReportDto));
		public double TotCounterAmt
		{
			get
			{
				return this.totCounterAmt;
			}
			set
			{
				this.totCounterAmt = value;
			}
		}
		public double getTotCounterAmt()
		{
			return this.totCounterAmt;
		}
		public void setTotCounterAmt(double value)
		{
			this.totCounterAmt = value;
		}
		public double TotWireAmt
		{
			get
			{
				return this.totWireAmt;
			}
			set
			{
				this.totWireAmt = value;
			}
		}
		public double getTotWireAmt()
		{
			return this.totWireAmt;
		}
		public void setTotWireAmt(double value)
		{
			this.totWireAmt = value;
		}
		public double TotMailAmt
		{
			get
			{
				return this.totMailAmt;
			}
			set
			{
				this.totMailAmt = value;
			}
		}
		public double getTotMailAmt()
		{
			return this.totMailAmt;
		}
		public void setTotMailAmt(double value)
		{
			this.totMailAmt = value;
		}
		public string ClerkId
		{
			get
			{
				return this.clerkId;
			}
			set
			{
				this.clerkId = value;
			}
		}
		public string getClerkId()
		{
			return this.clerkId;
		}
		public void setClerkId(string value)
		{
			this.clerkId = value;
		}
		/// <summary>
		/// The amounts start at 0.0 and ClerkId at null until assigned.
		/// </summary>
		public LedgerReportDto()
		{
		}
	}
}
