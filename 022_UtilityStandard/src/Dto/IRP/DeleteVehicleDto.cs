/*
 * Carries the details of one vehicle removal: unit and plate identifiers, the deletion reason and
 * date, refund and credit codes, and references to scanned supporting documents. Two storage
 * styles sit side by side. The classic properties read and write the private fields declared at
 * the end of the class. The document-reference properties are auto-properties with hidden backing
 * storage and no initial value.
 */
using System;

namespace Utility.Standard.Dto.IRP 
{ 
  /// <summary>
  /// Formatter-based serialization works on fields, so renaming a private field changes the
  /// serialized form even when the property names stay the same.
  /// </summary>
  [Serializable]
    public class DeleteVehicleDto
    {
        public string UnitNo
        {
            get
            {
                return this.unitNo;
            }

            set
            {
                this.unitNo = value;
            }
        }

        public string Vin
        {
            get
            {
                return this.vin;
            }

            set
            {
                this.vin = value;
            }
        }

        /// <summary>
        /// VehId and SeqNbr are ints, so an unset value reads as 0 rather than null, and 0 cannot
        /// be told apart from a real id of 0.
        /// </summary>
        public int VehId
        {
            get
            {
                return this.vehId;
            }

            set
            {
                this.vehId = value;
            }
        }

        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }

            set
            {
                this.seqNbr = value;
            }
        }

        /// <summary>
        /// PlateReturnF and CabcardReturnF start as empty strings, while UnitNo, Vin, Comment and
        /// PlateNbr start as null. A reader must handle both kinds of "not set".
        /// </summary>
        public string PlateReturnF
        {
            get
            {
                return this.plateReturnF;
            }

            set
            {
                this.plateReturnF = value;
            }
        }

        public string CabcardReturnF
        {
            get
            {
                return this.cabcardReturnF;
            }

            set
            {
                this.cabcardReturnF = value;
            }
        }

        public string DelReason
        {
            get
            {
                return this.delReason;
            }

            set
            {
                this.delReason = value;
            }
        }

        /// <summary>
        /// DelDate and PlateReturnDate are non-nullable, so a date that was never set reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DelDate
        {
            get
            {
                return this.delDate;
            }

            set
            {
                this.delDate = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
            }
        }

        public string PlateNbr
        {
            get
            {
                return this.plateNbr;
            }

            set
            {
                this.plateNbr = value;
            }
        }

        /// <summary>
        /// An int like VehId, so an unset USDotNo is 0.
        /// </summary>
        public int USDotNo
        {
            get
            {
                return this.usDotNo;
            }

            set
            {
                this.usDotNo = value;
            }
        }
        ///RefundCode
        ///1-R-Refund  Amount
        ///2-REXS-Refund-Exs pmt applied
        ///3-DM-Debit Memo
        
        public string Refund
        {
            // Stored as free text. The setter does not restrict the value to the codes listed
            // above, so any string, including one not on that list, is accepted.
            get
            {
                return this.refund;
            }

            set
            {
                this.refund = value;
            }
        }
        ///Unused
        ///C-Credit
        ///U-Unused
        ///CA-Credit-Allowed  
        public string UnUsed
        {
            // Both Refund and UnUsed start as empty strings rather than null, so an unset code
            // compares unequal to every listed code without a null check.
            get
            {
                return this.unUsed;
            }

            set
            {
                this.unUsed = value;
            }
        }
        /// <summary>
        /// Plate Return Date
        /// </summary>
        
        public DateTime PlateReturnDate
        {
            get
            {
                return this.plateReturnDate;
            }

            set
            {
                this.plateReturnDate = value;
            }
        }
        /// <summary>
        /// ScannedDocument for PlateReturnDocument
        /// </summary>
        public string PlateReturnDocument
        {
            get
            {
                return this.plateReturnDocument;
            }

            set
            {
                this.plateReturnDocument = value;
            }
        }
        /// <summary>
        /// DocRefNbr for PlateReturnDocument
        /// </summary>
        public string PlateReturnDocumentRefNo { get; set; }
        /// <summary>
        /// ScannedDocument for ProofOfSaleCheckBox
        /// </summary>
        public string ProofOfSale { get; set; }

        /// <summary>
        /// DocRefNbr for ProofOfSaleCheckBox
        /// </summary>
        public string ProofOfSaleDocRefNbr { get; set; }
        /// <summary>
        /// DocNbr for ProofOfSaleCheckBox
        /// </summary>
        public string ProofOfSaleDbDocNbr { get; set; }
        /// <summary>
        /// ScannedDocument for ProofOfTotaledCheckBox
        /// </summary>
        public string ProofOfTotaled { get; set; }
        /// <summary>
        /// DocRefNbr for ProofOfTotaledCheckBox
        /// </summary>
        public string ProofOfTotaledDocRefNbr { get; set; }
        /// <summary>
        /// DocNbr for ProofOfTotaledCheckBox
        /// </summary>
        public string ProofOfTotaledDbDocNbr { get; set; }
        /// <summary>
        /// ScannedDocument for TerminatedLeaseCheckBox
        /// </summary>
        public string TerminatedLease { get; set; }

        /// <summary>
        /// DocRefNbr for TerminatedLeaseCheckBox
        /// </summary>
        public string TerminatedLeaseDocRefNbr { get; set; }
        /// <summary>
        /// DocNbr for TerminatedLeaseCheckBox
        /// </summary>
        public string TerminatedLeaseDbDocNbr { get; set; }
        /// <summary>
        /// BillOfSale Document
        /// </summary>

        public string BOSDocument
        {
            get
            {
                return this.bOSDocument;
            }

            set
            {
                this.bOSDocument = value;
            }
        }
        /// <summary>
        /// CR.Doc
        /// </summary>

        public string CRDocument
        {
            get
            {
                return this.crDocument;
            }

            set
            {
                this.crDocument = value;
            }
        }

        /// <summary>
        /// An auto-property with no initial value, so it is null until assigned. Unlike the classic
        /// properties, it has no named field among the declarations below.
        /// </summary>
        public string PellavelFlag { get; set; }

        /// <summary>
        /// These are the backing fields for the classic properties. The empty-string initial values
        /// here are the only defaults in the class, and every auto-property starts as null.
        /// </summary>
        private string unitNo;
		private string vin;
		private int vehId;
		private int seqNbr;
		private string plateReturnF = "";
		private string cabcardReturnF = "";
		private string delReason = "";
		private DateTime delDate;
		private string comment;
		private string plateNbr;
		private int usDotNo;
		private string refund = "";
		private string unUsed = "";
		private DateTime plateReturnDate;
		private string plateReturnDocument;
		private string bOSDocument;
		private string crDocument;

        /// <summary>
        /// Sets nothing itself, so each field keeps its declared default, or the type default where
        /// none is declared.
        /// </summary>
        public DeleteVehicleDto()
        {
        }
    }
}
