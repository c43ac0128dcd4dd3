/*
 * Holds per-user counts tied to a user id, permit code and account number: non-paid transactions
 * and transactions created today.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class UserStatVo
    {
        #region Property Members
        private string userId;
        private string permitCd;
        private int accountNbr;
        /// <summary>
        /// The counts are stored as given; nothing here computes, resets or checks them, and they
        /// read 0 until set.
        /// </summary>
        private int nonPaidTrans;
        private int transCreatedToday;
        
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        public string PermitCD
        {
            get { return permitCd; }
            set { permitCd = value; }
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int NonPaidTrans
        {
            get { return nonPaidTrans; }
            set { nonPaidTrans = value; }
        }
        public int TransCreatedToday
        {
            get { return transCreatedToday; }
            set { transCreatedToday = value; }
        }

        #endregion
    }
}
