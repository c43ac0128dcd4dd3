/*
 * Holds one collected amount for a pay type under a recon id.
 */
namespace Utility.Standard.Vo.Enterprise
{
	public class CollectedAmountByTypeVo
	{
		int reconId;

		string payType;

		decimal payAmt;

		public int ReconId
		{
			get
			{
				return reconId;
			}
			set
			{
				reconId = value;
			}
		}

		public string PayType
		{
			get
			{
				return payType;
			}
			set
			{
				payType = value;
			}
		}

		public decimal PayAmt
		{
			get
			{
				return payAmt;
			}
			set
			{
				payAmt = value;
			}
		}

		/// <summary>
		/// This Java-style setter writes the same field as the PayType property, so a value set
		/// either way is read back through both.
		/// </summary>
		public void setPayType( string payType )
		{
			this.payType = payType;
		}
	}
}
