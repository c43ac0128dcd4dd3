/*
 * Stores a record of account and fleet keys with a jur code, an mlg amount and its type indicator,
 * a percentage, gallon counts, a fuel type and a return quarter; it only stores values. The
 * earlier fields each have a property plus a get/set method pair over the same private field. The
 * last five members have only properties. Nothing is initialized or validated, so strings start
 * null, numbers start at zero and LastUpdTs starts at DateTime.MinValue until assigned.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class AuditSelectionIrpMlgDto
    {
        private int accountNbr;
        /// <summary>
        /// A flag held as text with no allowed values enforced; it is null until set.
        /// </summary>
        private string addJurF;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// An int, unlike the short fleet fields, so amounts up to about 2.1 billion fit.
        /// </summary>
        private int mlg;

        private string mlgTypeInd;
        /// <summary>
        /// No range or scale is enforced, so any decimal, including a negative one, is accepted as
        /// given.
        /// </summary>
        private decimal percentage1;
        private int sampleId;
        private string workStationId;
        private int taxPaidGallons;
        private int taxableGallons;
        private string fuelType;
        private short returnQtr;
        /// <summary>
        /// Each property and the get/set pair right after it read and write the same field, so
        /// setting AccountNbr and then calling getAccountNbr returns the new value.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }


        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }




        public string AddJurF
        {
            get { return addJurF; }
            set { this.addJurF = value; }
        }


        public String getAddJurF()
        {
            return this.addJurF;
        }

        public void setAddJurF(String value)
        {
            this.addJurF = value;
        }




        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }


        public short getFlExpCcyy()
        {
            return this.flExpCcyy;
        }

        public void setFlExpCcyy(short value)
        {
            this.flExpCcyy = value;
        }




        public short FlExpMm
        {
            get { return flExpMm; }
            set { this.flExpMm = value; }
        }


        public short getFlExpMm()
        {
            return this.flExpMm;
        }

        public void setFlExpMm(short value)
        {
            this.flExpMm = value;
        }




        public short FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }


        public short getFlNbr()
        {
            return this.flNbr;
        }

        public void setFlNbr(short value)
        {
            this.flNbr = value;
        }




        public string Jur
        {
            get { return jur; }
            set { this.jur = value; }
        }


        public String getJur()
        {
            return this.jur;
        }

        public void setJur(String value)
        {
            this.jur = value;
        }




        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }


        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }




        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }


        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }




        public int Mlg
        {
            get { return mlg; }
            set { this.mlg = value; }
        }


        public int getMlg()
        {
            return this.mlg;
        }

        public void setMlg(int value)
        {
            this.mlg = value;
        }




        public string MlgTypeInd
        {
            get { return mlgTypeInd; }
            set { this.mlgTypeInd = value; }
        }


        public String getMlgTypeInd()
        {
            return this.mlgTypeInd;
        }

        public void setMlgTypeInd(String value)
        {
            this.mlgTypeInd = value;
        }




        public decimal Percentage1
        {
            get { return percentage1; }
            set { this.percentage1 = value; }
        }


        public decimal getPercentage1()
        {
            return this.percentage1;
        }

        public void setPercentage1(decimal value)
        {
            this.percentage1 = value;
        }




        public int SampleId
        {
            get { return sampleId; }
            set { this.sampleId = value; }
        }


        public int getSampleId()
        {
            return this.sampleId;
        }

        public void setSampleId(int value)
        {
            this.sampleId = value;
        }



        /// <summary>
        /// From here to the end, members have only properties and no Java-style methods.
        /// </summary>
        public string WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }
        /// <summary>
        /// The two gallon counts are independent ints; nothing here relates TaxPaidGallons to
        /// TaxableGallons or checks that either is non-negative.
        /// </summary>
        public int TaxPaidGallons { get => taxPaidGallons; set => taxPaidGallons = value; }
        public int TaxableGallons { get => taxableGallons; set => taxableGallons = value; }
        public string FuelType { get => fuelType; set => fuelType = value; }
        /// <summary>
        /// A short quarter number with no check that it lies in any particular range.
        /// </summary>
        public short ReturnQtr { get => returnQtr; set => returnQtr = value; }
    }
}
