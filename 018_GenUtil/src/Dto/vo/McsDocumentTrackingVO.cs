/*
 * Extends McsDocumentRelIrpDto with VIN, plate, title and unit numbers, TIN, USDOT number, queue
 * id and plate return date. It adds two copy constructors, one from this type and one from the
 * base type.
 */
using System;
using GenUtil.Dto.Enterprise;

namespace GenUtil.Dto.vo
{
    public class McsDocumentTrackingVO : McsDocumentRelIrpDto
    {
        private String vin;
        private String plateNbr;
        /// <summary>
        /// These two fields are public and are also wrapped by Tin and UsdotNo, so both routes
        /// reach the same value.
        /// </summary>
        public int tin;
        public int usdotNo;
        private long queueId;
        /// <summary>
        /// Nullable, so an unset return date reads as null instead of a default DateTime.
        /// </summary>
        private System.Nullable<DateTime> plateReturnDate;
        private string titleno;
        private string unitno;

        public McsDocumentTrackingVO() { }

        /// <summary>
        /// Copies the base fields through the base constructor, then only the VIN, plate, title and
        /// unit numbers; Tin, UsdotNo, QueueId and PlateReturnDate start at their defaults in the
        /// copy.
        /// </summary>
        public McsDocumentTrackingVO(McsDocumentTrackingVO mcsDocumentTrackingVO) : base(mcsDocumentTrackingVO)
        {
            this.vin = mcsDocumentTrackingVO.Vin;
            this.plateNbr = mcsDocumentTrackingVO.PlateNbr;
            this.titleno = mcsDocumentTrackingVO.TitleNo;
            this.unitno = mcsDocumentTrackingVO.Unitno;
        }

        /// <summary>
        /// Wraps a base object and leaves every field added in this class at its default.
        /// </summary>
        public McsDocumentTrackingVO(McsDocumentRelIrpDto mcsDocumentRelIrpDto) : base(mcsDocumentRelIrpDto) { }

        public String Vin
        {
            get { return vin; }
            set { vin = value; }
        }

        public String PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        public int Tin
        {
            get { return tin; }
            set { tin = value; }
        }

        public int UsdotNo
        {
            get { return usdotNo; }
            set { usdotNo = value; }
        }

        public long QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }

        public Nullable<DateTime> PlateReturnDate
        {
            get { return plateReturnDate; }
            set { plateReturnDate = value; }
        }

        public String TitleNo
        {
            get { return titleno; }
            set { titleno = value; }
        }

        public String Unitno
        {
            get { return unitno; }
            set { unitno = value; }
        }

    }
}
