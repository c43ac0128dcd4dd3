/*
 * Holds one cash drawer line: a count, an entered total, a system total, a pay type code with its
 * description, and a reason code. Each value sits in a plain field behind a get/set property with
 * no checks.
 */
namespace Utility.Standard.Vo.Enterprise
{
	public class CashDrawerVo
	{
		/// <summary>
		/// Value-type fields start at 0 and string fields start at null until they are set.
		/// </summary>
		int count;

		decimal total;

		decimal systemTotal;

		string pay_type_desc;

		string pay_type;

		string reasonCode;

		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}

		public decimal Total
		{
			get
			{
				return total;
			}
			set
			{
				total = value;
			}
		}

		public decimal SystemTotal
		{
			get
			{
				return systemTotal;
			}
			set
			{
				systemTotal = value;
			}
		}

		public string Pay_type_desc
		{
			get
			{
				return pay_type_desc;
			}
			set
			{
				pay_type_desc = value;
			}
		}

		public string Pay_type
		{
			get
			{
				return pay_type;
			}
			set
			{
				pay_type = value;
			}
		}

		public string ReasonCode
		{
			get
			{
				return reasonCode;
			}
			set
			{
				reasonCode = value;
			}
		}

	}
}
