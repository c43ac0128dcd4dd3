/*
 * Holds seven values for an issued refund and nothing else. Each field is exposed as a property
 * and as a get/set method pair over the same private field, so a write through one is seen through
 * the other, and no member validates or converts a value.
 */
using System;


namespace GenUtil.Dto
{
    /// <summary>
    /// Lets the .NET runtime serialize all seven private fields.
    /// </summary>
    [Serializable]
    public class RefundIssuedDto
    {
        /// <summary>
        /// Stored as double, unlike the decimal amounts in McsRefundTransDto, so fractional cents
        /// are held as binary approximations.
        /// </summary>
        private double refundM;
        private int can;
        private int flNbr;
        private String dbaName;
        private String registrantName;
        private int returnQtr;
        private int returnYear;

        //refundM
        public double RefundM
        {
            get { return refundM; }
            set { refundM = value; }
        }

        public double getRefundM()
        {
            return refundM;
        }

        public void setRefundM(double d)
        {
            refundM = d;
        }

        //can
        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public int getCan()
        {
            return can;
        }

        public void setCan(int can1)
        {
            can = can1;
        }

        //flNbr
        public int FleetNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public int getFleetNbr()
        {
            return flNbr;
        }

        public void setFleetNbr(int flnbr)
        {
            flNbr = flnbr;
        }

        //dbaName
        public String getDbaName()
        {
            return dbaName;
        }

        public void setDbaName(String businessName)
        {
            dbaName = businessName;
        }

        public String DbaName
        {
            get { return dbaName; }
            set { dbaName = value; }
        }

        //registrantName
        public String getRegistrantName()
        {
            return registrantName;
        }

        public void setRegistrantName(String rName)
        {
            registrantName = rName;
        }

        public String RegistrantName
        {
            get { return registrantName; }
            set { registrantName = value; }
        }

        //returnQtr
        public int getReturnQtr()
        {
            return returnQtr;
        }

        public void setReturnQtr(int rQtr)
        {
            returnQtr = rQtr;
        }

        /// <summary>
        /// Accepts any int; nothing here limits it to quarters 1 to 4.
        /// </summary>
        public int ReturnQtr
        {
            get { return returnQtr; }
            set { returnQtr = value; }
        }

        //returnYear
        public int getReturnYear()
        {
            return returnYear;
        }

        public void setReturnYear(int rYr)
        {
            returnYear = rYr;
        }

        public int ReturnYear
        {
            get { return returnYear; }
            set { returnYear = value; }
        }
    }
}
