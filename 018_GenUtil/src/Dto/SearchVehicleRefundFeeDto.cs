/*
 * Holds the refund-search fields of a vehicle refund fee record on top of the fields it inherits
 * from VehicleRefundFeeDto. Each field is read and written through a property. The first five also
 * have get/set method pairs that touch the same private field, so the two styles always agree. The
 * inherited getString and setObject encode only the base fields, so nothing declared here survives
 * that string round trip and it must be carried some other way.
 */
using System;
using System.Web;

namespace GenUtil.Dto
{
	public class SearchVehicleRefundFeeDto: VehicleRefundFeeDto
	{
		private string refundStatusInd;
		/// <summary>
		/// A single-precision float, so the amount keeps only about seven significant digits.
		/// </summary>
		private float  refundM;
		private string deleteReason;
        private string plateReturnInd;
        private string usedPlateInd;
        /// <summary>
        /// Both dates stay at DateTime.MinValue until set, since a DateTime field cannot be null.
        /// </summary>
        private DateTime _RefundStatusDate;
        private DateTime _DeleteDate;
        private int _RegId;
        /// <summary>
        /// Kept as a string, so no date parsing or format check happens here.
        /// </summary>
        private string _RemittedDate;
        /// <summary>
        /// Separate from the inherited RefundTrans field; setting one leaves the other unchanged.
        /// </summary>
        private int _RefundTransNo;
        

		
		public string RefundStatusInd
		{
			get { return refundStatusInd; }
			set { refundStatusInd = value; }
		}

		public String getRefundStatusInd()
		{
			return refundStatusInd;
		}

		public void setRefundStatusInd(String value)
		{
			refundStatusInd = value;
		}

		public float RefundM
		{
			get { return refundM; }
			set { refundM = value; }
		}

		public float getRefundM()
		{
			return this.refundM;
		}

		public void setRefundM(float f)
		{
			this.refundM = f;
		}
		
		public string DeleteReason
		{
			get { return deleteReason; }
			set { deleteReason = value; }
		}

		public string getDeleteReason()
		{
			return deleteReason;
		}

		public void setDeleteReason(string deleteR)
		{
			deleteReason = deleteR;
		}
		
		public string PlateReturnInd
		{
			get { return plateReturnInd; }
			set { plateReturnInd = value; }
		}
		public string getPlateReturnInd()
		{
			return plateReturnInd;
		}

		public void setPlateReturnInd(string plateInd)
		{
			plateReturnInd = plateInd;
		}

        public string UsedPlateInd
        {
            get { return usedPlateInd; }
            set { usedPlateInd = value; }
        }
        public string getUsedPlateInd()
        {
            return usedPlateInd;
        }

        public void setUsedPlateInd(string plateInd)
        {
            usedPlateInd = plateInd;
        }

        public DateTime RefundStatusDate
        {
            get { return _RefundStatusDate; }
            set { _RefundStatusDate = value; }
        }

        public DateTime DeleteDate
        {
            get { return _DeleteDate; }
            set { _DeleteDate = value; }
        }

        public int RegId
        {
            get { return _RegId; }
            set { _RegId = value; }
        }

        public string RemittedDate
        {
            get { return _RemittedDate; }
            set { _RemittedDate = value; }
        }

        public SearchVehicleRefundFeeDto(){}

        public int RefundTransNo
        {
            get { return _RefundTransNo; }
            set { _RefundTransNo = value; }
        }

	}
}
