/*
 * Holds one dashboard widget row: application, product and inventory types, plate counts, payment
 * year and amount, permit queue data and date labels. Only appType carries [DataMember], and the
 * class is a [DataContract], so DataContractSerializer writes and reads that one value and skips
 * the rest. The copy constructor copies a subset of the fields into a new instance.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.Enterprise
{
    [DataContract]
    public class WidgetsVO
    {

        /// <summary>
        /// Any other field is skipped by DataContractSerializer unless it also gets [DataMember].
        /// </summary>
        [DataMember]
        string appType;  //IRP,IRP-RE,IFTA,IFTA-RE

        string prodType;  //All,PPR,PM,PCO
        int count;
        int issuedPlateCount;
        int availablePlateCount;
        string invtType;  //PSF,PX,EXP,WRNT
        string invtType_F; //PX,EXP	

        short invtYear;
        int irpTrans;
        string date;
        string user;
        string color;
        short finPayYear;

        decimal finPayAmt;
        string weekInfo;
        string permitQueueStat;  //PQ,PR,UQ,UR

        string permitType;  //TAB,PERM,CAB,PC

        int autoIssue;  //0: Does not need to be auto issued, 1: if auto issuable

        /// <summary>
        /// issueDate is a non-nullable DateTime, so it reads DateTime.MinValue until set.
        /// </summary>
        DateTime issueDate;        // Issue date
        string monthInfo;

        public WidgetsVO()
        {

        }
        /// <summary>
        /// Copies appType, both plate counts, invtType, invtYear, finPayYear, finPayAmt, irpTrans,
        /// date and user; prodType, count, invtType_F, color, weekInfo, permitQueueStat,
        /// permitType, autoIssue, issueDate and monthInfo keep their defaults in the copy. A null
        /// argument throws NullReferenceException on the first read.
        /// </summary>
        public WidgetsVO(WidgetsVO widgets)
        {
            this.appType = widgets.appType;
            this.issuedPlateCount = widgets.issuedPlateCount;
            this.availablePlateCount = widgets.availablePlateCount;
            this.invtType = widgets.invtType;
            this.invtYear = widgets.invtYear;
            this.finPayYear = widgets.finPayYear;
            // FinPayAmt and Date are copied through their properties, which read and write the
            // same fields as a direct copy.
            this.FinPayAmt = widgets.FinPayAmt;
            this.irpTrans = widgets.irpTrans;
            this.Date = widgets.Date;
            this.user = widgets.user;

        }
        public string AppType { get => appType; set => appType = value; }
        public string ProdType { get => prodType; set => prodType = value; }
        public int Count { get => count; set => count = value; }
        public int IssuedPlateCount { get => issuedPlateCount; set => issuedPlateCount = value; }
        public int AvailablePlateCount { get => availablePlateCount; set => availablePlateCount = value; }
        public string InvtType { get => invtType; set => invtType = value; }
        public string InvtType_F { get => invtType_F; set => invtType_F = value; }
        public short InvtYear { get => invtYear; set => invtYear = value; }
        public int IrpTrans { get => irpTrans; set => irpTrans = value; }
        public string Date { get => date; set => date = value; }
        public string User { get => user; set => user = value; }
        public string Color { get => color; set => color = value; }
        public short FinPayYear { get => finPayYear; set => finPayYear = value; }
        public decimal FinPayAmt { get => finPayAmt; set => finPayAmt = value; }
        public string WeekInfo { get => weekInfo; set => weekInfo = value; }
        public string PermitQueueStat { get => permitQueueStat; set => permitQueueStat = value; }
        public string PermitType { get => permitType; set => permitType = value; }
        public int AutoIssue { get => autoIssue; set => autoIssue = value; }
        public DateTime IssueDate { get => issueDate; set => issueDate = value; }
        public string MonthInfo { get => monthInfo; set => monthInfo = value; }
    }
}
