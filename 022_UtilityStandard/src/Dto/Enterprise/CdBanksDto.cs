/*
 * Holds one bank code record and converts it to and from an encrypted "##"-joined string.
 * getString trims and encrypts nine values in a fixed order. setObject asks DtoEncryptDecrypt to
 * split the string into nine parts and assigns them back in that same order, so the two methods
 * must change together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdBanksDto
    {
        private String accountNbr;
        private String bankCd;
        private String bankName;
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String location;
        private String reconBy;

        public CdBanksDto()
        {
        }

        /// <summary>
        /// Copies all nine fields from cdBanks, and a null argument throws NullReferenceException.
        /// Strings are immutable and DateTime is a value type, so the copy and the source can
        /// change independently.
        /// </summary>
        public CdBanksDto(CdBanksDto cdBanks)
        {

            this.accountNbr = cdBanks.AccountNbr;
            this.bankCd = cdBanks.BankCd;
            this.bankName = cdBanks.BankName;
            this.createTs = cdBanks.CreateTs;
            this.createUserid = cdBanks.CreateUserid;
            this.lastUpdTs = cdBanks.LastUpdTs;
            this.lastUpdUserid = cdBanks.LastUpdUserid;
            this.location = cdBanks.Location;
            this.reconBy = cdBanks.ReconBy;
        }


        public String AccountNbr
        {
            set { accountNbr = value; }
            get { return accountNbr; }
        }

        public String BankCd
        {
            set { bankCd = value; }
            get { return bankCd; }
        }

        public String BankName
        {
            set { bankName = value; }
            get { return bankName; }
        }

        public DateTime CreateTs
        {
            set { createTs = value; }
            get { return createTs; }
        }

        public String CreateUserid
        {
            set { createUserid = value; }
            get { return createUserid; }
        }

        public DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }
        }

        public String LastUpdUserid
        {
            set { lastUpdUserid = value; }
            get { return lastUpdUserid; }
        }

        public String Location
        {
            set { location = value; }
            get { return location; }
        }

        public String ReconBy
        {
            set { reconBy = value; }
            get { return reconBy; }
        }

        /// <summary>
        /// Encrypts each value and appends "##", giving nine segments and a trailing "##". Strings
        /// are trimmed and null becomes empty, so surrounding spaces never reach the string. A
        /// DateTime.MinValue timestamp is written as empty.
        /// </summary>
        public String getString()
        {
            String sQuery = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                sQuery += dtoEncryptDecrypt.stringEncryption(AccountNbr == null ? "" : AccountNbr.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(BankCd == null ? "" : BankCd.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(BankName == null ? "" : BankName.Trim()) + "##";
                // DateTime.ToString uses the current culture, so whatever parses it later needs
                // the same culture.
                sQuery += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Location == null ? "" : Location.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(ReconBy == null ? "" : ReconBy.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sQuery;
        }

        /// <summary>
        /// Reads a string made by getString: stringDecryption returns nine parts and i assigns them
        /// in the written order, with dates parsed by StringUtil.ConvertToDateTime. A failure is
        /// rethrown after any earlier properties have already been set.
        /// </summary>
        public void setObject(String tempString)
        {
            int parts = 9;
            String[] tempArray = new String[parts];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, parts);
                AccountNbr = tempArray[i++];
                BankCd = tempArray[i++];
                BankName = tempArray[i++];
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                Location = tempArray[i++];
                ReconBy = tempArray[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
