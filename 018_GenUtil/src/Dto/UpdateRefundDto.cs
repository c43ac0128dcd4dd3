/*
 * Carries the data of one refund update: client and tax ids, carrier, amounts in CAD and USD,
 * status, dates, the approving user, reason codes and a few flag pairs. Six fields also have
 * get/set methods, and those call the properties rather than the fields, so any logic later put
 * into a property setter applies to them too. All other fields can be reached only through
 * properties. The admin fee and the duplicate marker each come twice, as a string and as a bool,
 * and nothing keeps each pair in step. The reason-code list holds ListItem objects from the
 * ASP.NET web controls library, ready to bind to a list control.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace GenUtil.Dto
{
    /// <summary>
    /// Serializable lets binary and SOAP formatters copy every private field, including the ones
    /// declared later under Public Properties.
    /// </summary>
    [Serializable()]
    public class UpdateRefundDto
    {
        #region Fields
        private int _ClientID;
        private int _TaxID;
        private string _CarrierName;
        private string _TransectionDesc;
        /// <summary>
        /// The two amounts are independent decimals; nothing here converts one currency to the
        /// other or keeps them consistent.
        /// </summary>
        private decimal _RefundAmtCad;
        private decimal _RefundAmtUsd;
        private string _RefundStatus;
        private int _RefundTransNo;
        private int _UID;
        /// <summary>
        /// Both DateTime fields stay at DateTime.MinValue until set.
        /// </summary>
        private DateTime _RefundStatusDate;
        private string _RefundApprovedUserId;
        private DateTime _RefundCreatedTs;
        private int _financial_TransId;
        private string _RefundType;
        /// <summary>
        /// Held as a string, so no date format is enforced.
        /// </summary>
        private string _RemittedDate;
        /// <summary>
        /// A plain string with no check on its allowed values.
        /// </summary>
        private string transTypeInd;

        #endregion Fields

        #region Default Constructor
        /// <summary>
        /// Leaves numbers at 0, strings and the list null, bools false and dates at MinValue.
        /// </summary>
        public UpdateRefundDto() { }
        #endregion

       

        #region Public Methods to get 

        public int getClientID()
        {
            return this.ClientID;
        }

        public int getTaxID()
        {
            return this.TaxID;
        }

        public string getCarrierName()
        {
            return this.CarrierName;
        }

        public string getTransectionDesc()
        {
            return this.TransectionDesc;
        }

        /// <summary>
        /// Returns RefundAmtCad only; RefundAmtUsd has no method-style getter or setter.
        /// </summary>
        public decimal getRefundAmoutCad()
        {
            return this.RefundAmtCad;
        }

        public string getRefundStatus()
        {
            return this.RefundStatus;
        }
        #endregion Methods

        #region Public Methods to Set

        public void setClientID(int value)
        {
            this.ClientID = value;
        }

        public void setTaxID(int value)
        {
            this.TaxID = value;
        }

        public void setCarrierName(string value)
        {
            this.CarrierName = value;
        }

        public void setTransectionDesc(string value)
        {
            this.TransectionDesc = value;
        }

        /// <summary>
        /// Pairs with getRefundAmoutCad; both go through RefundAmtCad.
        /// </summary>
        public void setRefundAmtCad(decimal value)
        {
            this.RefundAmtCad = value;
        }

        public void setRefundStatus(string value)
        {
            this.RefundStatus = value;
        }


        #endregion Methods

        #region Public Properties

        public int ClientID
        {
            set
            {
                _ClientID = value;
            }
            get
            {
                return _ClientID;
            }
        }

        public int TaxID
        {
            set
            {
                _TaxID = value;
            }
            get
            {
                return _TaxID;
            }
        }

        public string CarrierName
        {
            set
            {
                _CarrierName = value;
            }
            get
            {
                return _CarrierName;
            }
        }

        public string TransectionDesc
        {
            set
            {
                _TransectionDesc = value;
            }
            get
            {
                return _TransectionDesc;
            }
        }

        public decimal RefundAmtCad
        {
            set
            {
                _RefundAmtCad = value;
            }
            get
            {
                return _RefundAmtCad;
            }
        }

        public decimal RefundAmtUsd
        {
            set
            {
                _RefundAmtUsd = value;
            }
            get
            {
                return _RefundAmtUsd;
            }
        }

        public string RefundStatus
        {
            set
            {
                _RefundStatus = value;
            }
            get
            {
                return _RefundStatus;
            }
        }

        public int RefundTransNo
        {
            set
            {
                _RefundTransNo = value;
            }
            get
            {
                return _RefundTransNo;
            }
        }

        public int UID
        {
            set
            {
                _UID = value;
            }
            get
            {
                return _UID;
            }
        }

        public DateTime RefundStatusDate
        {
            set
            {
                _RefundStatusDate = value;
            }
            get
            {
                return _RefundStatusDate;
            }
        }

        public string RefundApprovedUserId
        {
            set
            {
                _RefundApprovedUserId = value;
            }
            get
            {
                return _RefundApprovedUserId;
            }
        }

        public DateTime RefundCreatedTs
        {
            set
            {
                _RefundCreatedTs = value;
            }
            get
            {
                return _RefundCreatedTs;
            }
        }

        /// <summary>
        /// Exposes _financial_TransId under the name financialTrnasId, which is the name callers
        /// and any data binding must use.
        /// </summary>
        public int financialTrnasId
        {
            set
            {
                _financial_TransId = value;
            }
            get
            {
                return _financial_TransId;
            }
        }

        public string RefundType
        {
            set
            {
                _RefundType = value;
            }
            get
            {
                return _RefundType;
            }
        }

        public string RemittedDate 
		{ 
			set 
			{ 
				_RemittedDate = value; 
			} 
			get 
			{ 
				return _RemittedDate; 
			} 
		}

        public string TransTypeInd
        {
            get { return transTypeInd; }
            set { transTypeInd = value; }
        }

        /// <summary>
        /// Null until a caller assigns a list. The selected code is held apart in ReasonCode and is
        /// not checked against this list.
        /// </summary>
        private List<ListItem> resonCodeList;

        public List<ListItem> ReasonCodeList
        {
            get { return resonCodeList; }
            set { resonCodeList = value; }
        }

        /// <summary>
        /// ApplyAdminFee and ApplyAdminFeeFlag are separate fields; setting either leaves the other
        /// as it was, so callers must set both when the value changes.
        /// </summary>
        private string applyAdminFee;
        public string ApplyAdminFee
        {
            get { return applyAdminFee; }
            set { applyAdminFee = value; }
        }

        private bool applyAdminFeeFlag;
        public bool ApplyAdminFeeFlag
        {
            get { return applyAdminFeeFlag; }
            set { applyAdminFeeFlag = value; }
        }

        private string reasonCode;
        public string ReasonCode
        {
            get { return reasonCode; }
            set { reasonCode = value; }
        }

        /// <summary>
        /// Stays at 0 until set, so 0 cannot be told apart from no case number.
        /// </summary>
        private int caseNbr;
        public int CaseNbr
        {
            get { return caseNbr; }
            set { caseNbr = value; }
        }

        /// <summary>
        /// As with the admin fee, DuplicateF and DuplicateFlag are a string and a bool with no link
        /// between them.
        /// </summary>
        private string duplicateF;
        public string DuplicateF
        {
            get { return duplicateF; }
            set { duplicateF = value; }
        }

        private bool duplicateFlag;
        public bool DuplicateFlag
        {
            get { return duplicateFlag; }
            set { duplicateFlag = value; }
        }

        #endregion Properties
    }
}
