/*
 * Holds one set of account, invoice and supp values as plain get/set properties over private
 * fields. There is no validation, default or derived value, so a new instance holds zeros and
 * nulls until each setter is called.
 */
using System;

#pragma warning disable
namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// Holds data of Payment Collection In Loop. 
	/// </summary>
	[Serializable]
	public class PaymentCollectionInLoopDto
	{
		public PaymentCollectionInLoopDto()
		{
		}

		/// <summary>
		/// The class is marked [Serializable], so serializers that honour that attribute copy these
		/// private fields directly, and renaming a field changes the serialized shape.
		/// </summary>
		private int account_nbr;
		private short fl_nbr;
		private short fl_exp_ccyy;
		private short fl_exp_mm;
		private short supp_nbr;
		private int invoice_nbr;
		private string supp_status;
		private string supp_type;

		#region Public Properties

		public string Supp_type
		{
			get
			{
				return supp_type;
			}
			set
			{
				supp_type = value;
			}
		}

		public string Supp_status
		{
			get
			{
				return supp_status;
			}
			set
			{
				supp_status = value;
			}
		}

		public int Account_nbr
		{
			get
			{
				return account_nbr;
			}
			set
			{
				account_nbr = value;
			}
		}
		public int Invoice_nbr
		{
			get
			{
				return invoice_nbr;
			}
			set
			{
				invoice_nbr = value;
			}
		}
		public short Fl_nbr
		{
			get
			{
				return fl_nbr;
			}
			set
			{
				fl_nbr = value;
			}
		}
		/// <summary>
		/// Fl_exp_ccyy and Fl_exp_mm are stored as two separate shorts; nothing here checks their
		/// range or combines them into a date.
		/// </summary>
		public short Fl_exp_ccyy
		{
			get
			{
				return fl_exp_ccyy;
			}
			set
			{
				fl_exp_ccyy=value;
			}
		}
		public short Fl_exp_mm
		{
			get
			{
				return fl_exp_mm;
			}
			set
			{
				fl_exp_mm=value;
			}
		}
		public short Supp_nbr
		{
			get 
			{
				return supp_nbr;
			}
			set
			{
				supp_nbr=value;
			}
		}
		#endregion
	}
}
