/*
 * Holds one row of an inventory report with office, issue date, account, fleet and supplement
 * numbers, registrant name and decal numbers. Each value can be reached two ways, through a
 * property or through a get/set method pair. Both read and write the same private field, so a
 * value set through one is seen through the other. Nothing is validated or computed. Unset strings
 * are null, numbers are 0 and the issue date is DateTime.MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class InventoryReportDto
    {
        private string officeId;
        private DateTime prodIssueDt;
        private int tin;
        private int accountNbr;
        private int fleetNo;
        private int fleetExpCcyy;
        private int supNo;
        private string regName;
        /// <summary>
        /// The single decal number is an int, while the range bounds below are strings, so a range
        /// endpoint is kept as whatever text is assigned and may not parse as a number.
        /// </summary>
        private int decalNbr;
        private string startDecalNbr;
        private string endDecalNbr;
        private string productControlNbr;

        /// <summary>
        /// OfficeId and getOfficeId/setOfficeId are interchangeable; changing one accessor's
        /// behaviour without the other would make the two ways of reading the field disagree.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string getOfficeId()
        {
            return officeId;
        }

        public void setOfficeId(string value)
        {
            officeId = value;
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when no date was assigned.
        /// </summary>
        public DateTime ProdIssueDt
        {
            get { return prodIssueDt; }
            set { prodIssueDt = value; }
        }

        public DateTime getProdIssueDt()
        {
            return prodIssueDt;
        }

        public void setProdIssueDt(DateTime value)
        {
            prodIssueDt = value;
        }

        public int Tin
        {
            get { return tin; }
            set { tin = value; }
        }

        public int getTin()
        {
            return tin;
        }

        public void setTin(int value)
        {
            tin = value;
        }


        /// <summary>
        /// Like every numeric field here, this defaults to 0, so an unset account number can't be
        /// told apart from a real 0.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public int FleetNo
        {
            get { return fleetNo; }
            set { fleetNo = value; }
        }

        public int getFleetNo()
        {
            return fleetNo;
        }

        public void setFleetNo(int value)
        {
            fleetNo = value;
        }

        public int FleetExpCcyy
        {
            get { return fleetExpCcyy; }
            set { fleetExpCcyy = value; }
        }

        public int getFleetExpCcyy()
        {
            return fleetExpCcyy;
        }

        public void setFleetExpCcyy(int value)
        {
            fleetExpCcyy = value;
        }

        public int SupNo
        {
            get { return supNo; }
            set { supNo = value; }
        }

        public int getSupNo()
        {
            return supNo;
        }

        public void setSupNo(int value)
        {
            supNo = value;
        }

        public string RegName
        {
            get { return regName; }
            set { regName = value; }
        }

        public string getRegName()
        {
            return regName;
        }

        public void setRegName(string value)
        {
            regName = value;
        }

        public int DecalNbr
        {
            get { return decalNbr; }
            set { decalNbr = value; }
        }

        public int getDecalNbr()
        {
            return decalNbr;
        }

        public void setDecalNbr(int value)
        {
            decalNbr = value;
        }

        /// <summary>
        /// StartDecalNbr and EndDecalNbr are independent, and nothing checks that the start comes
        /// before the end.
        /// </summary>
        public string StartDecalNbr
        {
            get { return startDecalNbr; }
            set { startDecalNbr = value; }
        }

        public string getStartDecalNbr()
        {
            return startDecalNbr;
        }

        public void setStartDecalNbr(string value)
        {
            startDecalNbr = value;
        }

        public string EndDecalNbr
        {
            get { return endDecalNbr; }
            set { endDecalNbr = value; }
        }

        public string getEndDecalNbr()
        {
            return endDecalNbr;
        }

        public void setEndDecalNbr(string value)
        {
            endDecalNbr = value;
        }

        public string ProductControlNbr
        {
            get { return productControlNbr; }
            set { productControlNbr = value; }
        }

        public string getProductControlNbr()
        {
            return productControlNbr;
        }

        public void setProductControlNbr(string value)
        {
            productControlNbr = value;
        }

        /// <summary>
        /// Created with this class's type for every new instance, because field initialisers run as
        /// part of construction.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(InventoryReportDto));
    }
}
