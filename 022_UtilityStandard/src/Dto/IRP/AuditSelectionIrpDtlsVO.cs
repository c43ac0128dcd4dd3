/*
 * Holds one audit selection detail record on top of McsAuditSelectionIrpDtlsDto and only stores
 * and returns values. Most fields can be reached two ways: through a property and through a
 * Java-style get/set method pair. Both paths read and write the same private field, so a value set
 * one way is seen the other way. Key fields (sample, detail, account, fleet number and its expiry
 * year and month) sit beside count fields for the codes A, E1, E2 and N. No method depends on
 * another, and no call order is required.
 */
using System;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// class represents the Tir_Mcs_Audit_Sel_IRP_Dtls table.
    /// </summary>
    public class AuditSelectionIrpDtlsVO : McsAuditSelectionIrpDtlsDto
    {

        /// <summary>
        /// Stays null until LastUpdUserid or setLastUpdUserid assigns it, because it has no
        /// initializer.
        /// </summary>
        private string lastUpdUserid;
        /// <summary>
        /// This is a struct field, so an instance that is never stamped reports default(DateTime),
        /// which is DateTime.MinValue, rather than null.
        /// </summary>
        private System.DateTime lastUpdTs;
        private int sampleId;

        private int detailId;

        private int accountNbr;

        /// <summary>
        /// Declares three short fields at once. flExpMm is exposed under the property name
        /// FltExpMonth and through getFlExpMm/setFlExpMm, while the other two use matching names.
        /// </summary>
        private short flNbr, flExpCcyy, flExpMm;

        //Merlog Details
        private int mlgAQ;
        private int mlgE1Q;
        private int mlgE2Q;
        private int mlgNQ;
        /// <summary>
        /// Each BeforeCnt field matches one of the four Q fields above by its letter code (A, E1,
        /// E2, N). The class keeps them separately and never compares them or derives one from the
        /// other.
        /// </summary>
        private int mlgABeforeCnt;
        private int mlgE1BeforeCnt;
        private int mlgE2BeforeCnt;
        private int mlgNBeforeCnt;

        //Jurisdication count Details
        private short totalAJurCnt;
        private short totalE1JurCnt;
        private short totalE2JurCnt;
        private short totalNJurCnt;
        /// <summary>
        /// The jurisdiction counts and their BeforeCnt partners are short, so each holds at most
        /// 32767, unlike the int counts above, which can exceed two billion.
        /// </summary>
        private short totalAJurBeforeCnt;
        private short totalE1JurBeforeCnt;
        private short totalE2JurBeforeCnt;
        private short totalNJurBeforeCnt;


        private short totalVehiclesCnt;

        /// <summary>
        /// Starts as empty text, so Cntycd and getCntyCd return "" rather than null on a new
        /// instance; both read this same field.
        /// </summary>
        private string cntyCd = "";

        private short lastAuditedCcyy;

        /// <summary>
        /// Also starts as empty text, unlike sizeF below, which has no initializer and stays null
        /// until set.
        /// </summary>
        private string selectionF = "";

        private string sizeF;

        private string workStationId;

        /// <summary>
        /// Defaults to 0 and is reached only through the Weightage property, with no range check.
        /// </summary>
        private decimal weightage;

        /// <summary>
        /// Sets nothing itself. The parameterless base constructor runs first, and every field
        /// keeps its initializer or its type default.
        /// </summary>
        public AuditSelectionIrpDtlsVO()
        {

        }
        //Derived Properties

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public int SampleId
        {
            get { return sampleId; }
            set { this.sampleId = value; }
        }
        public int DetailId
        {
            get { return detailId; }
            set { this.detailId = value; }
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        public short FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }
        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }
        /// <summary>
        /// The property name differs from the field and from getFlExpMm/setFlExpMm, yet all three
        /// read and write flExpMm.
        /// </summary>
        public short FltExpMonth
        {
            get { return flExpMm; }
            set { this.flExpMm = value; }
        }

        public int MlgAQ
        {
            get { return mlgAQ; }
            set { this.mlgAQ = value; }
        }
        public int MlgE1Q
        {
            get { return mlgE1Q; }
            set { this.mlgE1Q = value; }
        }
        public int MlgE2Q
        {
            get { return mlgE2Q; }
            set { this.mlgE2Q = value; }
        }
        public int MlgNQ
        {
            get { return mlgNQ; }
            set { this.mlgNQ = value; }
        }
        public int MlgABeforeCnt
        {
            get { return mlgABeforeCnt; }
            set { this.mlgABeforeCnt = value; }
        }
        public int MlgE1BeforeCnt
        {
            get { return mlgE1BeforeCnt; }
            set { this.mlgE1BeforeCnt = value; }
        }
        public int MlgE2BeforeCnt
        {
            get { return mlgE2BeforeCnt; }
            set { this.mlgE2BeforeCnt = value; }
        }
        public int MlgNBeforeCnt
        {
            get { return mlgNBeforeCnt; }
            set { this.mlgNBeforeCnt = value; }
        }

        public short TotalAJurCnt
        {
            get { return totalAJurCnt; }
            set { this.totalAJurCnt = value; }
        }
        public short TotalE1JurCnt
        {
            get { return totalE1JurCnt; }
            set { this.totalE1JurCnt = value; }
        }
        public short TotalE2JurCnt
        {
            get { return totalE2JurCnt; }
            set { this.totalE2JurCnt = value; }
        }
        public short TotalNJurCnt
        {
            get { return totalNJurCnt; }
            set { this.totalNJurCnt = value; }
        }
        public short TotalAJurBeforeCnt
        {
            get { return totalAJurBeforeCnt; }
            set { this.totalAJurBeforeCnt = value; }
        }
        public short TotalE1JurBeforeCnt
        {
            get { return totalE1JurBeforeCnt; }
            set { this.totalE1JurBeforeCnt = value; }
        }
        public short TotalE2JurBeforeCnt
        {
            get { return totalE2JurBeforeCnt; }
            set { this.totalE2JurBeforeCnt = value; }
        }
        public short TotalNJurBeforeCnt
        {
            get { return totalNJurBeforeCnt; }
            set { this.totalNJurBeforeCnt = value; }
        }

        public short TotalVehiclesCnt
        {
            get { return totalVehiclesCnt; }
            set { this.totalVehiclesCnt = value; }
        }
        public short LastAuditedCcyy
        {
            get { return lastAuditedCcyy; }
            set { this.lastAuditedCcyy = value; }
        }
        /// <summary>
        /// Spelled Cntycd with a lower-case c, while the method pair below is getCntyCd/setCntyCd;
        /// both use cntyCd.
        /// </summary>
        public String Cntycd
        {
            get { return cntyCd; }
            set { this.cntyCd = value; }
        }

        public String SelectionF
        {
            get { return selectionF; }
            set { this.selectionF = value; }
        }
        public string SizeF
        {
            get { return sizeF; }
            set { this.sizeF = value; }
        }




        /// <summary>
        /// Every get/set method from here down matches a property above and touches exactly the
        /// same field, so the two styles can be used interchangeably.
        /// </summary>
        public String getCntyCd()
        {
            return this.cntyCd;
        }

        public void setCntyCd(String value)
        {
            this.cntyCd = value;
        }
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public int getDetailId()
        {
            return this.detailId;
        }

        public void setDetailId(int value)
        {
            this.detailId = value;
        }



        public short getFlExpCcyy()
        {
            return this.flExpCcyy;
        }

        public void setFlExpCcyy(short value)
        {
            this.flExpCcyy = value;
        }



        /// <summary>
        /// Returns int although the field and setFlExpMm use short. The short widens implicitly, so
        /// a caller storing the result in a short needs a cast.
        /// </summary>
        public int getFlExpMm()
        {
            return this.flExpMm;
        }

        public void setFlExpMm(short value)
        {
            this.flExpMm = value;
        }



        public short getFlNbr()
        {
            return this.flNbr;
        }

        public void setFlNbr(short value)
        {
            this.flNbr = value;
        }



        public short getLastAuditedCcyy()
        {
            return this.lastAuditedCcyy;
        }

        public void setLastAuditedCcyy(short value)
        {
            this.lastAuditedCcyy = value;
        }


        /// <summary>
        /// Gets the LastUpdTs
        /// </summary>
        /// 
        /// <returns> returns the LastUpdTs </returns>
        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }



        /// <summary>
        /// Gets the LastUpdUserid
        /// </summary>
        /// 
        /// <returns> returns the LastUpdUserid </returns>
        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }



        /// <summary>
        /// Gets the SampleId
        /// </summary>
        /// 
        /// <returns> returns the SampleId </returns>
        public int getSampleId()
        {
            return this.sampleId;
        }

        public void setSampleId(int value)
        {
            this.sampleId = value;
        }



        /// <summary>
        /// Gets the SelectionF
        /// </summary>
        /// 
        /// <returns> returns the SelectionF </returns>
        public String getSelectionF()
        {
            return this.selectionF;
        }

        public void setSelectionF(String value)
        {
            this.selectionF = value;
        }



        /// <summary>
        /// Gets the SizeF
        /// </summary>
        /// 
        /// <returns> returns the SizeF </returns>
        public String getSizeF()
        {
            return this.sizeF;
        }

        public void setSizeF(String value)
        {
            this.sizeF = value;
        }

        /// <summary>
        /// WorkStationId and Weightage have only properties, with no get/set method pair.
        /// </summary>
        public string WorkStationId { get => workStationId; set => workStationId = value; }
        public decimal Weightage { get => weightage; set => weightage = value; }
    }
}
