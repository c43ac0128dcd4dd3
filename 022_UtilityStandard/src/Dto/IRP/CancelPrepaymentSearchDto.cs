/*
 * Stores eight values for the prepayment cancel search. Each sits in a camel-case private field
 * exposed by an upper-case property with underscores, and there are no methods, checks or
 * initializers.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Class has fields required for search functionality in CancelPrePayment.
    /// </summary>
    public class CancelPrepaymentSearchDto
    {
        private int can;

        private short flNbr;

        private short flExpCcyy;

        private short flExpMm;

        private short supNbr;

        private decimal currentBal;

        /// <summary>
        /// The only reference field, so it is null until FUEL_TYPE is set; every other field
        /// defaults to zero.
        /// </summary>
        private string fuel_type;

        /// <summary>
        /// A long, wider than the int CAN, so ids above 2147483647 fit here.
        /// </summary>
        private long prepayID;
        public int CAN
        {
            get { return can; }
            set { this.can = value; }
        }
        public short FL_NBR
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }
        public short FL_EXP_CCYY
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }
        public short FL_EXP_MM
        {
            get { return flExpMm; }
            set { this.flExpMm = value; }
        }
        public short SUP_NBR
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }
        /// <summary>
        /// No sign check, so a negative balance is stored as given.
        /// </summary>
        public decimal CURRENT_BAL
        {
            get { return currentBal; }
            set { this.currentBal = value; }
        }
        public string FUEL_TYPE
        {
            get { return fuel_type; }
            set { this.fuel_type = value; }
        }
        public long PREPAY_ID
        {
            get { return prepayID; }
            set { this.prepayID = value; }
        }
    }
}
