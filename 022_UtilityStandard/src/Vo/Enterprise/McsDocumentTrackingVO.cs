/*
 * Extends McsDocumentRelIrpDto with Vin, PlateNbr, Tin, UsdotNo, QueueId, a plate return date,
 * TitleNo and Unitno. Both copy constructors pass the source to the base constructor. The one
 * taking another McsDocumentTrackingVO also copies Vin, PlateNbr, TitleNo and Unitno, but not Tin,
 * UsdotNo, QueueId or PlateReturnDate, which stay at their defaults.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Vo.Enterprise
{
    public class McsDocumentTrackingVO : McsDocumentRelIrpDto
    {
        private string vin;
        private string plateNbr;
        /// <summary>
        /// tin and usdotNo are public fields as well as the backing of Tin and UsdotNo, so they can
        /// also be written directly.
        /// </summary>
        public int tin;
        public int usdotNo;
        private long queueId;
        /// <summary>
        /// Nullable, so an unset return date is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? plateReturnDate;
        private string titleno;
        private string unitno;
        public McsDocumentTrackingVO()
        {
        }
        public McsDocumentTrackingVO(McsDocumentTrackingVO mcsDocumentTrackingVO)
            : base(mcsDocumentTrackingVO)
        {
            this.vin = mcsDocumentTrackingVO.Vin;
            this.plateNbr = mcsDocumentTrackingVO.PlateNbr;
            this.titleno = mcsDocumentTrackingVO.TitleNo;
            this.unitno = mcsDocumentTrackingVO.Unitno;
        }

        /// <summary>
        /// Only base members come from the source; every field declared in this class keeps its
        /// default.
        /// </summary>
        public McsDocumentTrackingVO(McsDocumentRelIrpDto mcsDocumentRelIrpDto) : base(mcsDocumentRelIrpDto)
        {
        }

        public string Vin { get => vin; set => vin = value; }
        public string PlateNbr { get => plateNbr; set => plateNbr = value; }
        public int Tin { get => tin; set => tin = value; }
        public int UsdotNo { get => usdotNo; set => usdotNo = value; }
        public long QueueId { get => queueId; set => queueId = value; }
        public DateTime? PlateReturnDate { get => plateReturnDate; set => plateReturnDate = value; }
        public string TitleNo
        {
            get { return titleno; }
            set { titleno = value; }
        }
        public string Unitno
        {
            get { return unitno; }
            set { unitno = value; }
        }
    }
}
