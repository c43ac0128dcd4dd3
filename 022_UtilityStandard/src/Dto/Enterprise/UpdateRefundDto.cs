/*
 * Carries one refund record for an update: client and tax IDs, carrier name, amounts in CAD and
 * USD, status, dates, approval and fee details. Values live in private fields behind properties;
 * six of them also have Java-style get/set methods, and those methods go through the properties
 * rather than the fields, so either path reads and writes the same storage. [Serializable] lets
 * field-based serializers include the private fields, and also the hidden backing fields of the
 * later auto-properties.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <description>
    /// Update refund DTO
    /// </description>    
    [Serializable]
    public class UpdateRefundDto
    {
       
       
        private int _ClientID = 0;
        private int _TaxID = 0;
        private string _CarrierName;
        private string _TransectionDesc;
        /// <summary>
        /// Amounts are decimal and start at 0.0M, so an unset amount reads as zero, and CAD and USD
        /// are stored separately with no conversion between them.
        /// </summary>
        private decimal _RefundAmtCad = 0.0M;
        private decimal _RefundAmtUsd = 0.0M;
        private string _RefundStatus;
        private int _RefundTransNo = 0;
        private int _UID = 0;
        /// <summary>
        /// The status and created dates are non-nullable DateTime and read DateTime.MinValue when
        /// unset, while RemittedDate is a string with no format enforced.
        /// </summary>
        private DateTime _RefundStatusDate;
        private string _RefundApprovedUserId;
        private DateTime _RefundCreatedTs;
        private int _financial_TransId = 0;
        private string _RefundType;
        private String _RemittedDate;
        private string transTypeInd;
        private string applyAdminFee;
        /// <summary>
        /// applyAdminFee and applyAdminFeeFlag are independent; setting one does not update the
        /// other.
        /// </summary>
        private bool applyAdminFeeFlag = false;
        private string reasonCode;
        private string denReasonCD;

        public int getClientID()
        {

            return ClientID;
        }

        public int getTaxID()
        {
            return TaxID;
        }

        public string getCarrierName()
        {
            return CarrierName;
        }

        public string getTransectionDesc()
        {
            return TransectionDesc;
        }

        /// <summary>
        /// The getter is spelled getRefundAmoutCad while the setter is setRefundAmtCad; callers
        /// must use each name as written.
        /// </summary>
        public decimal getRefundAmoutCad()
        {
            return RefundAmtCad;
        }

        public string getRefundStatus()
        {
            return RefundStatus;
        }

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

        public void setRefundAmtCad(decimal value)
        {
            this.RefundAmtCad = value;
        }

        public void setRefundStatus(string value)
        {
            this.RefundStatus = value;
        }

        public int ClientID { get => _ClientID; set => _ClientID = value; }
        public int TaxID { get => _TaxID; set => _TaxID = value; }
        public string CarrierName { get => _CarrierName; set => _CarrierName = value; }
        public string TransectionDesc { get => _TransectionDesc; set => _TransectionDesc = value; }
        public decimal RefundAmtCad { get => _RefundAmtCad; set => _RefundAmtCad = value; }
        /// <summary>
        /// RefundAmtUsd has no get/set methods, so the method style reaches only the CAD amount.
        /// </summary>
        public decimal RefundAmtUsd { get => _RefundAmtUsd; set => _RefundAmtUsd = value; }
        public string RefundStatus { get => _RefundStatus; set => _RefundStatus = value; }
        public int RefundTransNo { get => _RefundTransNo; set => _RefundTransNo = value; }
        public int UID { get => _UID; set => _UID = value; }
        public DateTime RefundStatusDate { get => _RefundStatusDate; set => _RefundStatusDate = value; }
        public string RefundApprovedUserId { get => _RefundApprovedUserId; set => _RefundApprovedUserId = value; }
        public DateTime RefundCreatedTs { get => _RefundCreatedTs; set => _RefundCreatedTs = value; }
        /// <summary>
        /// The property is named financialTrnasId over the _financial_TransId field; name-based
        /// mapping must use the property spelling.
        /// </summary>
        public int financialTrnasId { get => _financial_TransId; set => _financial_TransId = value; }
        public string RefundType { get => _RefundType; set => _RefundType = value; }
        public String RemittedDate { get => _RemittedDate; set => _RemittedDate = value; }
        public int CartID { get; set; }
        public string TransTypeInd { get => transTypeInd; set => transTypeInd = value; }
        public string ApplyAdminFee { get => applyAdminFee; set => applyAdminFee = value; }
        public bool ApplyAdminFeeFlag { get => applyAdminFeeFlag; set => applyAdminFeeFlag = value; }
        public string ReasonCode { get => reasonCode; set => reasonCode = value; }
        public string DenReasonCD { get => denReasonCD; set => denReasonCD = value; }
        public string DuplicateF { get; set; }
        public int CaseNbr { get; set; }
    }

}
