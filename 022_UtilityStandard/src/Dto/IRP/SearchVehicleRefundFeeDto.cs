/*
 * Holds a vehicle refund fee search result: refund status, deletion, plate and owner details added
 * on top of the VehicleRefundFeeDto fields it inherits. Each value sits in a private field behind
 * a property. The first five fields also have matching get/set methods that read and write the
 * same field, so a value set one way is seen the other way. No setter checks or converts its
 * input, so unset strings stay null, numbers 0 and dates DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
	public class SearchVehicleRefundFeeDto:VehicleRefundFeeDto
	{
		
		private string refundStatusInd;
		public string RefundStatusInd
		{
			get
			{
				return refundStatusInd;
			}
			set{
				this.refundStatusInd=value;
			}

		}
		public string getRefundStatusInd(){
			return refundStatusInd;
		}
		public void setRefundStatusInd(string value){
			this.refundStatusInd = value;
		}
		
		/// <summary>
		/// Held as a float, so amounts keep only about seven significant digits; for example
		/// 1234567.89 is stored as 1234567.875.
		/// </summary>
		private float refundM;
		public float RefundM
		{
			get
			{
				return refundM;
			}
			set
			{
				this.refundM=value;
			}
		}
		public float getRefundM(){
			return refundM;
		}
		public void setRefundM(float f){
			this.refundM= f;
		}
		
		private string deleteReason;
		public string DeleteReason
		{
			get
			{
				return deleteReason;
			}
			set
			{
				 this.deleteReason=value;
			}
		}
		public string getDeleteReason(){
			return deleteReason;
		}
		public void setDeleteReason(string deleteR){
			 this.deleteReason=deleteR;
		}
		
		private string plateReturnInd;
		public string PlateReturnInd
		{
			get
			{
				return plateReturnInd;
			}
			set
			{
				this.plateReturnInd=value;
			}
		}
		public string getPlateReturnInd(){
			return plateReturnInd;
		}
		public void setPlateReturnInd(string plateInd){
			this.plateReturnInd=plateInd;
		}
		
		private string usedPlateInd;
		public string UsedPlateInd
		{
			get
			{
				return usedPlateInd;
			}
			set
			{
				this.usedPlateInd=value;
			}
		}
		public string getUsedPlateInd(){
			return usedPlateInd;
		}
		public void setUsedPlateInd(string plateInd){
			this.usedPlateInd=plateInd;
		}
		
		/// <summary>
		/// This is a DateTime, unlike RemittedDate, which is kept as a string. When never set it
		/// reads as DateTime.MinValue, not null.
		/// </summary>
		private DateTime _RefundStatusDate;
		public DateTime RefundStatusDate
		{
			get
			{
				return _RefundStatusDate;
			}
			set
			{
				this._RefundStatusDate=value;
			}
		}
		
		private DateTime _DeleteDate;
		public DateTime DeleteDate
		{
			get
			{
				return _DeleteDate;
			}
			set
			{
				this._DeleteDate=value;
			}
		}
		
		private int _RegId;
		public int RegId
		{
			get
			{
				return _RegId;
			}
			set
			{
				this._RegId=value;
			}
		}
		
		/// <summary>
		/// A plain string, so no date parsing or format check happens here, and callers get back
		/// exactly the text they stored.
		/// </summary>
		private string _RemittedDate;
		public string RemittedDate
		{
			get
			{
				return _RemittedDate;
			}
			set
			{
				this._RemittedDate=value;
			}
		}
		
		/// <summary>
		/// Runs the VehicleRefundFeeDto constructor first and sets nothing itself, so the fields
		/// declared here start at their type defaults.
		/// </summary>
		public SearchVehicleRefundFeeDto() : base()
		{}
		
		private int _RefundTransNo;
		public int RefundTransNo
		{
			get
			{
				return _RefundTransNo;
			}
			set
			{
				this._RefundTransNo=value;
			}
		}
		
		private string reasonCode;
		public string ReasonCode
		{
			get
			{
				return reasonCode;
			}
			set
			{
				this.reasonCode=value;
			}
		}
		
		/// <summary>
		/// Kept apart from the string ApplyRefundFee below; setting one never changes the other, so
		/// code filling this object must set whichever one the reader expects.
		/// </summary>
		private bool applyRefundFeeF;
		public bool ApplyRefundFeeF
		{
			get
			{
				return applyRefundFeeF;
			}
			set
			{
				this.applyRefundFeeF=value;
			}
		}
		
		private string ownername1;		
		public string OwnerName1
		{
			get
			{
				return ownername1;
			}
			set
			{
				this.ownername1=value;
			}
		}
		
		private string applyRefundFee;
		public string ApplyRefundFee
		{
			get
			{
				return applyRefundFee;
			}
			set{
				this.applyRefundFee=value;
			}
		}
		
		private string unusedPlate;
		public string UnusedPlate
		{
			get
			{
				return unusedPlate;
			}
			set{
				this.unusedPlate=value;
			}
		}
		
		private DateTime createTs;
		public DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set{
				this.createTs=value;
			}
		}
		
		private string denReasonCd;
		public string DenReasonCd
		{
			get
			{
				return denReasonCd;
			}
			set{
				this.denReasonCd=value;
			}
		}
		
		private int vehId;
		public int VehId
		{
			get
			{
				return vehId;
			}
			set{
				this.vehId=value;
			}
		}
	}
}
