/*
 * Describes one entry of an escrow account inquiry as plain stored values, plus Details and
 * TransactionDetails. Those two are computed on every read from Info and from TransTypeDetails
 * looked up in IFTAConstants.DepositTrackTransDetails. Uid and the two balances are trimmed on
 * read, so they must be set first or Trim throws on null.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Form class for EscrowInquiryForm
    /// </summary>
    public class EscrowInquiryForm
	{

		#region Accessor methods
		private string _UId;
		private string _PreviousBalance;
		private string _CurrentBalance;
		private DateTime _Timestamp;
		private string _Info;
		private string _TransTypeDetails;
		private int _FinancialTrans;

        public string Details
        {
            get
            {
                string strmsgDet = "";

                // Info that is not blank and does not start with "AppType" is read by fixed
                // position: year 0-3, quarter 4-5, fuel 6-8, amendment 9, then the rest. For
                // example, "202302DSL0" gives "Year:2023,Quarter:02,Fuel:DSL,Amndmnt No.:0".
                // Trimmed Info shorter than seven characters throws in Substring.
                if (Info.Trim() != "" && Info.Trim().Substring(0, 7) != "AppType")
                {
                    strmsgDet = "Year:" + Info.Substring(0, 4) + ",Quarter:" + Info.Substring(4, 2) + ",Fuel:" + Info.Substring(6, 3) + ",Amndmnt No.:" + Info.Substring(9, 1) + Info.Substring(10);
                }
                else if (Info.Trim() == "")
                {
                    // Blank Info rewords the transaction-type text; unlike EscrowDetailReportForm,
                    // IFTA and IRP prepayment transfers get separate wording here.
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
                        strmsgDet = "Ifta Fund Transfer to Escrow.";
                    }
                    else if (IFTAConstants.DepositTrackTransDetails[TransTypeDetails] == "Irp Prepayment Transfer to Escrow.")
                    {
                        strmsgDet = "Irp Fund Transfer to Escrow.";
                    }
                    else if (IFTAConstants.DepositTrackTransDetails[TransTypeDetails] == "Escrow Refund To Carrier.")
                    {
                        strmsgDet = "Refund To Carrier.";
                    }
                    else
                    {
                        // Any other lookup text falls back to this fixed message.
                        strmsgDet = "Details not available.";
                    }
                   
                }
                else
                {
                    // Info starting with "AppType" is returned as stored.
                    strmsgDet = Info;
                }
               
                return strmsgDet;
            }
         
        }
        
        public string TransactionDetails
        {
            get 
            {
                // Returns the lookup text unchanged, the same text Details compares against.
                string strmsgDet = IFTAConstants.DepositTrackTransDetails[TransTypeDetails];
                
                return strmsgDet;
            }
               
        }

        /// <summary>
        /// Uid present accesor
        /// </summary>
        public string Uid
		{
			// Reading Uid before it is set throws NullReferenceException from Trim.
			get{return _UId.Trim();}
			set{_UId = value;}
		}


        /// <summary>
        /// PreviousBalance present accesor
        /// </summary>
        public string PreviousBalance
        {
            get{return _PreviousBalance.Trim();}
            set { _PreviousBalance = value; }
        }

        /// <summary>
        /// CurrentBalance present accesor
        /// </summary>
        public string CurrentBalance
        {
            get { return _CurrentBalance.Trim(); }
            set { _CurrentBalance = value; }
        }

       

        /// <summary>
        /// Timestamp present accesor
        /// </summary>
        public DateTime Timestamp
        {
            // Not trimmed or converted; an unset Timestamp reads as DateTime.MinValue, the
            // DateTime default.
            get { return _Timestamp; }
            set { _Timestamp = value; }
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
