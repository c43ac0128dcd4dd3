/*
 * Holds a user id, PermitCD, an account number and two transaction counts as plain get/set
 * properties.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class UserStatVo
    {
        private string userId;
        private string permitCd;
        private int accountNbr = 0;
        /// <summary>
        /// Both counts start at 0 and are plain ints with no range check, so negative values are
        /// accepted.
        /// </summary>
        private int nonPaidTrans = 0;
        private int transCreatedToday = 0;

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
    }
}
