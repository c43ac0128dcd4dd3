/*
 * Describes one row of an escrow detail report. The setters only store values, while AppType,
 * Details, TransactionDetails, TransTypeDet and CreditDebitAmt are worked out anew on every read
 * from Info, TransTypeDetails, TransType and the two balance strings, using the lookups in
 * IFTAConstants. Trimmed properties call Trim on their backing field, so each must be set before
 * it is read.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// Form class for EscrowDetailReportForm
	/// </summary>
	public class EscrowDetailReportForm
	{
		/// <summary>
		/// Simple constructor of EscrowDetailReportForm instances.
		/// </summary>
		public EscrowDetailReportForm()
		{
		}

		#region Accessor methods
		private string _ClientId;
		private string _UId;
		private string _PreviousBalance;
		private string _CurrentBalance;
		private string _TransTypeDetails;
		private string _Info;
		private string _ClerkId;
		private string _TransType;
		private int _FinancialTrans;


        public string ClientId
		{
			// Trim on an unset (null) field throws NullReferenceException; the same holds for
			// every trimmed property in this class.
			get{return _ClientId.Trim();}
			set{_ClientId = value;}
		}

        public string ClerkId
		{
			get{return _ClerkId.Trim();}
			set{_ClerkId = value;}
		}

        public string AppType
		{
			get 
			{

				// Info that is not blank and does not start with "AppType" yields the text after
				// its first ':', so "ABCDEFGH:IFTA" gives "IFTA"; blank Info, or Info starting
				// with "AppType", gives "ENTERPRISE". Trimmed Info shorter than seven characters
				// makes Substring throw, and Info without a ':' makes tempStr[1] throw.
				if(Info.Trim()!="" && Info.Trim().Substring(0,7)!="AppType")
				{
					string[] tempStr=Info.Split(':');
					return tempStr[1]; 
				}
				else
				{
					return "ENTERPRISE";
				}

			}

		}

        public string Details
        {
            get
            {
                string strmsgDet = "";

                if (Info.Trim() != "" && Info.Trim().Substring(0, 7) != "AppType")
                {
                    // Reads Info by fixed position: year 0-3, quarter 4-5, fuel 6-8, amendment 9,
                    // with the rest appended straight after the amendment. For example,
                    // "202301ABC1xyz" gives "Year:2023,Quarter:01,Fuel:ABC,Amndmnt No.:1xyz".
                    strmsgDet = "Year:" + Info.Substring(0, 4) + ",Quarter:" + Info.Substring(4, 2) + ",Fuel:" + Info.Substring(6, 3) + ",Amndmnt No.:" + Info.Substring(9, 1) + Info.Substring(10);
                }
                else if (Info.Trim() == "")
                {
                    // With blank Info the transaction-type text is reworded; bond and IFTA
                    // prepayment transfers both show "Fund Transfer to Escrow.", and any other
                    // text shows "Details not available.".
                    if (IFTAConstants.DepositTrackTransDetails[TransTypeDetails] == "Escrow Deposit.")
                    {
                        strmsgDet = "Deposit to Escrow Account.";
                    }
                    else if (IFTAConstants.DepositTrackTransDetails[TransTypeDetails] == "Bond Transfer to Escrow.")
                    {
                        strmsgDet = "Fund Transfer to Escrow.";
                    }
                    else if (IFTAConstants.DepositTrackTransDetails[TransTypeDetails] == "Ifta Prepayment Transfer to Escrow.")
                    {
                        strmsgDet = "Fund Transfer to Escrow.";
                    }
                    else if (IFTAConstants.DepositTrackTransDetails[TransTypeDetails] == "Escrow Refund To Carrier.")
                    {
                        strmsgDet = "Refund To Carrier.";
                    }
                    else
                    {
                        strmsgDet = "Details not available.";
                    }

                }
                else
                {
                    // Info starting with "AppType" is shown unchanged.
                    strmsgDet = Info;
                }

                return strmsgDet;
            }

        }

        public string TransactionDetails
		{
			get 
			{
                // Returns the lookup text as stored, the same text Details compares against.
                string strmsgDet = IFTAConstants.DepositTrackTransDetails[TransTypeDetails];

                return strmsgDet;
            }

		}

		public string TransType
		{
			get{return _TransType.Trim();}
			set{_TransType = value;}
		}

		public string TransTypeDet
		{
			get
			{
				string ttype = "";
				// Any TransType other than the CREDIT and DEBIT codes gives an empty string.
				if (TransType == IFTAConstants.EscrowTransType.CREDIT)
				{
					ttype = "Credit";
				}
				else if (TransType == IFTAConstants.EscrowTransType.DEBIT)
				{
					ttype = "Debit";
				}
				return ttype;
            }
        }
     public string Uid
        {
            get { return _UId.Trim(); }
            set { _UId = value; }
        }


        public string PreviousBalance
        {
            get{return _PreviousBalance.Trim();}
            set { _PreviousBalance = value; }
        }

        public string CurrentBalance
        {
            get { return _CurrentBalance.Trim(); }
            set { _CurrentBalance = value; }
        }

        public string CreditDebitAmt 
        {
            get
            {

                // Unsigned difference of the balances, parsed as decimals: previous "100.50" and
                // current "75.25" give "25.25", the same result as a rise from 75.25 to 100.50.
                string strTrnAmt = Convert.ToString(Math.Abs(Convert.ToDecimal(this.CurrentBalance) - Convert.ToDecimal(this.PreviousBalance)));
                return strTrnAmt;
            }
        }

        public string Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        public string TransTypeDetails
        {
            get { return _TransTypeDetails; }
            set { _TransTypeDetails = value; }
        }

        public int FinancialTrans
        {
            get { return _FinancialTrans; }
            set { _FinancialTrans = value; }
        }


        #endregion
    }
}
