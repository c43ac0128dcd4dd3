/*
 * Carries one row of report figures: a vehicle count, MaxGrossWGT, and four decimal money amounts.
 * Each value sits in a private field that can be reached both through a property and through a
 * get/set method pair, so code written in either style sees the same value. Nothing here computes
 * or checks the figures; each starts at zero and holds whatever the caller stores.
 */
namespace Utility.Standard.Dto.IRP
{
    public class GVWReportDto
    {
        private int noOfVeh;
        private int maxGrossWGT;
        /// <summary>
        /// decimal keeps base-ten amounts such as 12.35 exact, which a double would not.
        /// </summary>
        private decimal amount;
        private decimal regFees;
        private decimal baseFees;
        private decimal highwayFees;

        public int NoOfVeh { get => noOfVeh; set => noOfVeh = value; }
        public int getNoOfVeh()
        {
            return noOfVeh;
        }
        /// <summary>
        /// The parameter has the same name as the field, so this. is needed to assign the field
        /// rather than the parameter itself; the other setters in this class follow the same
        /// pattern.
        /// </summary>
        public void setNoOfVeh(int noOfVeh)
        {
            this.noOfVeh = noOfVeh;
        }


        public int MaxGrossWGT { get => maxGrossWGT; set => maxGrossWGT = value; }
        public int getMaxGrossWGT()
        {
            return maxGrossWGT;
        }
        public void setMaxGrossWGT(int maxGrossWGT)
        {
            this.maxGrossWGT = maxGrossWGT;
        }


        public decimal Amount { get => amount; set => amount = value; }
        public decimal getAmount()
        {
            return amount;
        }
        public void setAmount(decimal amount)
        {
            this.amount = amount;
        }


        public decimal RegFees { get => regFees; set => regFees = value; }
        public decimal getRegFees()
        {
            return regFees;
        }
        public void setRegFees(decimal regFees)
        {
            this.regFees = regFees;
        }


        public decimal BaseFees { get => baseFees; set => baseFees = value; }
        public decimal getBaseFees()
        {
            return baseFees;
        }
        public void setBaseFees(decimal baseFees)
        {
            this.baseFees = baseFees;
        }


        public decimal HighwayFees { get => highwayFees; set => highwayFees = value; }
        public decimal getHighwayFees()
        {
            return highwayFees;
        }
        public void setHighwayFees(decimal highwayFees)
        {
            this.highwayFees = highwayFees;
        }
    }
}
