/*
 * Carries a set of fee and credit amounts together with a user id, each a private string field
 * behind a plain property.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public class DhbtfVo
    {
        /// <summary>
        /// Amounts are stored as strings, so no parsing, rounding or range check happens here.
        /// Callers must convert them to decimal themselves, and a null or non-numeric value passes
        /// through untouched.
        /// </summary>
        private string regFee;
        private string cabCardFee;
        private string cleanAirFee;
        private string regCredit;
        private string cleanAirCrdt;
        private string mtaDieselCrdt;
        private string mtaCrdt;
        /// <summary>
        /// UserId sits alongside the amounts, and no link between them is enforced.
        /// </summary>
        private string userId;

        public string RegFee
        {
            get { return regFee; }
            set { regFee = value; }
        }
        public string CabCardFee
        {
            get { return cabCardFee; }
            set { cabCardFee = value; }
        }
        public string CleanAirFee
        {
            get { return cleanAirFee; }
            set { cleanAirFee = value; }
        }
        public string RegCredit
        {
            get { return regCredit; }
            set { regCredit = value; }
        }
        public string CleanAirCrdt
        {
            get { return cleanAirCrdt; }
            set { cleanAirCrdt = value; }
        }
        public string MtaDieselCrdt
        {
            get { return mtaDieselCrdt; }
            set { mtaDieselCrdt = value; }
        }
        public string MtaCrdt
        {
            get { return mtaCrdt; }
            set { mtaCrdt = value; }
        }
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
    }
}
