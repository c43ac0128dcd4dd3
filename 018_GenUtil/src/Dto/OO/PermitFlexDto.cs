/*
 * Holds nine permit values, from AccountNbr to PermitCategory, each kept in a private field. Each
 * value is exposed twice: through a property and through a get/set method pair. Both routes read
 * and write the same field, so a value set one way is seen the other way. No member checks or
 * converts the values.
 */
namespace GenUtil.Dto.OO
{
    public class PermitFlexDto
    {
        #region Data-fields

        /// <summary>
        /// Every field starts at its type default, which is zero for the numbers and null for the
        /// strings. An unset value therefore cannot be told apart from a stored zero.
        /// </summary>
        private int accountNbr;
        private string permitCD;
        /// <summary>
        /// permitCCYY is a short, so it holds values from -32768 to 32767. A four-digit value fits,
        /// and an int assigned to it needs an explicit cast.
        /// </summary>
        private short permitCCYY;
        private int seqNbr;
        private int permitNbr;
        private string lastUpdUserId;
        /// <summary>
        /// The effective and expiry values are kept as plain strings rather than DateTime. Their
        /// format is whatever the caller supplies, and no parsing or comparison happens here.
        /// </summary>
        private string permitEffDate;
        private string permitExpDate;
        private string permitCategory;
        #endregion

        #region get/set methods
        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }
        /// <summary>
        /// getAccountNbr and setAccountNbr duplicate the AccountNbr property, and the same pattern
        /// repeats for every field below. A change to a field's type has to be made in all three
        /// members.
        /// </summary>
        public int getAccountNbr()
        {
            return this.accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public string PermitCD
        { 
            get 
            { 
                return permitCD; 
            } 
            set 
            { 
                this.permitCD = value; 
            } 
        }
        public string getPermitCD()
        {
            return this.permitCD;
        }
        public void setPermitCD(string value)
        {
            this.permitCD = value;
        }
        public short PermitCCYY
        { 
            get 
            { 
                return permitCCYY; 
            } 
            set 
            { 
                this.permitCCYY = value;
            } 
        }
        public short getPermitCCYY()
        {
            return this.permitCCYY;
        }
        public void setPermitCCYY(short value)
        {
            this.permitCCYY = value;
        }
        public int SeqNbr
        {
            get
            {
                return seqNbr;
            }
            set
            {
                this.seqNbr = value;
            }
        }
        public int getSeqNbr()
        {
            return this.seqNbr;
        }
        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }
        public int PermitNbr
        { 
            get 
            { 
                return permitNbr; 
            } 
            set 
            { 
                this.permitNbr = value;
            } 
        }
        public int getPermitNbr()
        {
            return this.permitNbr;
        }
        public void setPermitNbr(int value)
        {
            this.permitNbr = value;
        }
        /// <summary>
        /// LastUpdUserId is stored exactly as given, with no trimming or null check.
        /// </summary>
        public string LastUpdUserId
        { 
            get 
            { 
                return lastUpdUserId; 
            } 
            set 
            { 
                this.lastUpdUserId = value;
            } 
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        public string PermitEffDate
        { 
            get 
            { 
                return permitEffDate; 
            } 
            set 
            { 
                this.permitEffDate = value;
            } 
        }
        public string getPermitEffDate()
        {
            return this.permitEffDate;
        }
        public void setPermitEffDate(string value)
        {
            this.permitEffDate = value;
        }
        public string PermitExpDate
        { 
            get 
            { 
                return permitExpDate; 
            } 
            set 
            { 
                this.permitExpDate = value;
            } 
        }
        public string getPermitExpDate()
        {
            return this.permitExpDate;
        }
        public void setPermitExpDate(string value)
        {
            this.permitExpDate = value;
        }
        public string PermitCategory
        { 
            get 
            { 
                return permitCategory; 
            } 
            set 
            { 
                this.permitCategory = value;
            } 
        }
        public string getPermitCategory()
        {
            return this.permitCategory;
        }
        public void setPermitCategory(string value)
        {
            this.permitCategory = value;
        }


        #endregion get/set methods


        private Util.AppLogger logger = new Util.AppLogger(typeof(ODPermitDto));
    }
}
