/*
 * Carries one day's payment totals split by method (cash, wire transfer, check, credit card)
 * together with the date, paying user and week period. Each property only stores and returns its
 * field; no total across the four methods is computed here.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for DailyPaymentLogVo.
	/// </summary>

{
	public class DailyPaymentLogVo
	{
		/// <summary>
		/// Decimal totals start at 0, so an unset payment method reads as zero rather than as
		/// missing.
		/// </summary>
		private decimal totalCash;
		private decimal totalWireTrans;
		private decimal totalCheck;
		private decimal totalCredtCard;
		private System.DateTime curDate;
		private System.String payUser;
		private System.String weekPeriod;

		public decimal TotalCash
		{
			get
			{
				return this.totalCash;
			}

			set
			{
				this.totalCash = value;
			}
		}

		public decimal TotalWireTrans
		{
			get
			{
				return this.totalWireTrans;
			}

			set
			{
				this.totalWireTrans = value;
			}
		}

		public decimal TotalCheck
		{
			get
			{
				return this.totalCheck;
			}

			set
			{
				this.totalCheck = value;
			}
		}

		/// <summary>
		/// Exposed as TotalCrdtCard over the totalCredtCard field.
		/// </summary>
		public decimal TotalCrdtCard
		{
			get
			{
				return this.totalCredtCard;
			}

			set
			{
				this.totalCredtCard = value;
			}
		}

		public System.DateTime CurDate
		{
			get
			{
				return this.curDate;
			}

			set
			{
				this.curDate = value;
			}
		}

		public System.String PayUser
		{
			get
			{
				return this.payUser;
			}

			set
			{
				this.payUser = value;
			}
		}

		public System.String WeekPeriod
		{
			get
			{
				return this.weekPeriod;
			}

			set
			{
				this.weekPeriod = value;
			}
		}
	}
}
