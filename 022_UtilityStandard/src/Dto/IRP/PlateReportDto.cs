/*
 * Holds the values of one plate report line as a plain mutable record with no logic of its own.
 * Each of its thirteen values has a property and a get/set method pair over one private field, so
 * the two forms always agree. Nothing validates or trims input. Strings start as null, numbers as
 * 0 and the two dates as DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// No Serializable attribute is applied, so runtime serializers that require it will reject
    /// this type.
    /// </summary>
    public class PlateReportDto
    {
        private int customerNo;
        private short flNbr;
        /// <summary>
        /// flExpYear is a short, so it holds values from -32768 to 32767; a four-digit year fits.
        /// </summary>
        private short flExpYear;
        private short supNbr;
        private string vin;
        private string unitNbr;
        private string prodNbr;
        private string prodClass;
        /// <summary>
        /// Both DateTime fields stay at DateTime.MinValue until set. There is no separate flag
        /// marking them as present, so that value is the only sign a date was never given.
        /// </summary>
        private DateTime prodIssueDt;
        private string prodStatus;
        private DateTime statusDt;
        private string prodOfficeLoc;
        private string lastUpdUserId;

        public int CustomerNo
        {
            get { return customerNo; }
            set { customerNo = value; }
        }

        public int getCustomerNo()
        {
            return customerNo;
        }

        public void setCustomerNo(int customerNo)
        {
            this.customerNo = customerNo;
        }

        public short FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public short getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(short flNbr)
        {
            this.flNbr = flNbr;
        }

        public short FlExpYear
        {
            get { return flExpYear; }
            set {  flExpYear= value;}
        }
        public short getFlExpYear()
        {
            return flExpYear;
        }

        public void setFlExpYear(short flExpYear)
        {
            this.flExpYear = flExpYear;
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public short getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(short supNbr)
        {
            this.supNbr = supNbr;
        }

        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }
        public string getVin()
        {
            return vin;
        }

        public void setVin(string vin)
        {
            this.vin = vin;
        }

        public string UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }

        public string getUnitNbr()
        {
            return unitNbr;
        }

        public void setUnitNbr(string unitNbr)
        {
            this.unitNbr = unitNbr;
        }

        public string ProdNbr
        {
            get { return prodNbr; }
            set { prodNbr = value; }
        }

        public string getProdNbr()
        {
            return prodNbr;
        }

        public void setProdNbr(string prodNbr)
        {
            this.prodNbr = prodNbr;
        }

        public string ProdClass
        {
            get { return prodClass; }
            set {  prodClass = value; }
        }
        public string getProdClass()
        {
            return prodClass;
        }

        public void setProdClass(string prodClass)
        {
            this.prodClass = prodClass;
        }

        /// <summary>
        /// ProdIssueDt and StatusDt keep the full DateTime including time of day; nothing here
        /// drops the time part.
        /// </summary>
        public DateTime ProdIssueDt
        {
         get { return  prodIssueDt;}
          set { prodIssueDt = value;}
       }

        public DateTime getProdIssueDt()
        {
            return prodIssueDt;
        }

        public void setProdIssueDt(DateTime prodIssueDt)
        {
            this.prodIssueDt = prodIssueDt;
        }

        public string ProdStatus
        {
            get { return prodStatus; }
            set { prodStatus = value; }
        }

        public string getProdStatus()
        {
            return prodStatus;
        }

        public void setProdStatus(string prodStatus)
        {
            this.prodStatus = prodStatus;
        }

        public DateTime StatusDt
        {
            get { return statusDt;}
            set{ statusDt = value;}
        }

        public DateTime getStatusDt()
        {
            return statusDt;
        }

        public void setStatusDt(DateTime statusDt)
        {
            this.statusDt = statusDt;
        }

        public string ProdOfficeLoc
        {
            get { return prodOfficeLoc;}
            set{ prodOfficeLoc= value;}
        }

        public string getProdOfficeLoc()
        {
            return prodOfficeLoc;
        }

        /// <summary>
        /// This setter is spelled setprodOfficeLoc with a lower-case p, unlike the other setters,
        /// and callers must use that exact name. The ProdOfficeLoc property writes the same field.
        /// </summary>
        public void setprodOfficeLoc(string prodOfficeLoc)
        {
            this.prodOfficeLoc = prodOfficeLoc;
        }

        /// <summary>
        /// The user id is stored and returned exactly as given, with no default, trimming or length
        /// check.
        /// </summary>
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set {lastUpdUserId = value;}
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }
    }

    
}
