/*
 * Holds one issued refund record as mutable, [Serializable] state. The refund amount, CAN, fleet
 * number, the two names, and the return quarter and year each have a property plus a get/set
 * method pair over the same field. The remaining values are auto-properties with no method pair.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    [Serializable]
   public class RefundIssuedDto
    {
        private decimal refundM;
        private int can;
        private int flNbr;
        private string dbaName;
        private string registrantName;
        private int returnQtr;
        private int returnYear;


        /// <summary>
        /// RefundM is a decimal, so amounts such as 12.35 are held exactly, with no binary
        /// rounding. It is 0 until set.
        /// </summary>
        public decimal RefundM { get => refundM; set => refundM = value; }

        public decimal getRefundM()
        {
            return refundM;
        }
        public void setRefundM(decimal d)
        {
            this.refundM = d;
        }


        public int Can { get => can; set => can = value; }
        public int getCan()
        {
            return this.can;
        }
        public void setCan(int can1)
        {
            this.can = can1;
        }



        /// <summary>
        /// The FleetNbr property and getFleetNbr/setFleetNbr both use the flNbr field.
        /// </summary>
        public int FleetNbr { get => flNbr; set => flNbr = value; }
        public int getFleetNbr()
        {
            return flNbr;
        }
        public void setFleetNbr(int flnbr)
        {
            this.flNbr = flnbr;
        }

        public string getDbaName()
        {
            return this.dbaName;
        }

        public void setDbaName(string businessName)
        {
            this.dbaName = businessName;
        }

        public string DbaName { get => dbaName; set => dbaName = value; }

        public string getRegistrantName()
        {
            return this.registrantName;
        }

        public void setRegistrantName(string rName)
        {
            this.registrantName = rName;
        }

        public string RegistrantName { get => registrantName; set => registrantName = value; }

        public int getReturnQtr()
        {
            return this.returnQtr;
        }

        public void setReturnQtr(int rQtr)
        {
            this.returnQtr = rQtr;
        }

        public int ReturnQtr { get => returnQtr; set => returnQtr = value; }

        public int getReturnYear()
        {
            return this.returnYear;
        }

        public void setReturnYear(int rYr)
        {
            this.returnYear = rYr;
        }

        public int ReturnYear { get => returnYear; set => returnYear = value; }

        public string RefundStatus { get; set; }

        public string FuelType { get; set; }

        /// <summary>
        /// LastUpdTs is held as a string here, not a DateTime, so this class does no date parsing
        /// or formatting.
        /// </summary>
        public string LastUpdTs { get; set; }

        public string RefundType { get; set; }

        /// <summary>
        /// ToReturnYear and ToReturnQtr are nullable, so null means no value was given, which is
        /// distinct from 0.
        /// </summary>
        public int? ToReturnYear { get; set; }
        public int? ToReturnQtr { get; set; }
        public string ReturnType { get; set; }
    }
}
