/*
 * Holds one deposit tracking record: audit and financial transaction numbers, deposit and
 * overpayment amounts in CAD and USD, adjustment amounts by payment kind, and currency, fund,
 * office, action and audit fields. Most fields are reachable both as a property and as a get/set
 * method pair, but the CAD, USD, currency, fund and office fields have only properties. getString
 * encrypts each field with DtoEncryptDecrypt and joins them with "##" in a fixed order. setObject
 * decrypts such text into an array and assigns the fields back by position with a running index.
 * Any field added or moved must change both methods and the slot count together.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Serialization covers every instance field not marked NonSerialized, the logger field
    /// included.
    /// </summary>
    [Serializable]
    public class DepositTrackDto
    {
        private GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(DepositTrackDto));
        private int audTrans;
        private int financialTrans;
        /// <summary>
        /// Amounts are decimal, so currency values keep exact decimal digits. The CAD pair also
        /// backs the DepositM and OverPayM aliases at the end of the class.
        /// </summary>
        private decimal overPayMCad;
        private decimal depositMCad;
        private decimal adjOverPayM;
        private decimal adjDepositM;
        private decimal adjCashM;
        private decimal adjWireTfrM;
        private decimal adjCheckM;
        private decimal adjCreditCardM;
        private string actionInd;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private int clientBalUid;
        private string transType;
        private string currencyType;
        private decimal depositMUsd;

        private string fundType;

        private string officeId;

        private decimal overPayMUsd;
        /// <summary>
        /// Slot 0 of the encrypted text; setObject parses it with int.Parse, so that slot must hold
        /// an integer.
        /// </summary>
        public int AudTrans
        {
            get
            {
                return audTrans;
            }

            set
            {
                audTrans = value;
            }
        }
        public int getAudTrans()
        {
            return audTrans;
        }

        public void setAudTrans(int value)
        {
            audTrans = value;
        }
        public int FinancialTrans
        {
            get
            {
                return financialTrans;
            }

            set
            {
                financialTrans = value;
            }
        }
        public int getFinancialTrans()
        {
            return financialTrans;
        }

        public void setFinancialTrans(int value)
        {
            financialTrans = value;
        }
        /// <summary>
        /// A property alone, with no get/set pair, like the other CAD, USD, currency, fund and
        /// office fields; getString and setObject use these properties rather than methods.
        /// </summary>
        public decimal OverPayMCad
        {
            get
            {
                return overPayMCad;
            }

            set
            {
                overPayMCad = value;
            }
        }

        /// <summary>
        /// Also read and written through DepositM, getDepositM and setDepositM, which share this
        /// storage.
        /// </summary>
        public decimal DepositMCad
        {
            get
            {
                return depositMCad;
            }

            set
            {
                depositMCad = value;
            }
        }
        public decimal AdjOverPayM
        {
            get
            {
                return adjOverPayM;
            }

            set
            {
                adjOverPayM = value;
            }
        }
        public decimal getAdjOverPayM()
        {
            return adjOverPayM;
        }

        public void setAdjOverPayM(decimal value)
        {
            adjOverPayM = value;
        }
        public decimal AdjDepositM
        {
            get
            {
                return adjDepositM;
            }

            set
            {
                adjDepositM = value;
            }
        }
        public decimal getAdjDepositM()
        {
            return adjDepositM;
        }

        public void setAdjDepositM(decimal value)
        {
            adjDepositM = value;
        }
        public decimal AdjCashM
        {
            get
            {
                return adjCashM;
            }

            set
            {
                adjCashM = value;
            }
        }
        public decimal getAdjCashM()
        {
            return adjCashM;
        }

        public void setAdjCashM(decimal value)
        {
            adjCashM = value;
        }
        public decimal AdjWireTfrM
        {
            get
            {
                return adjWireTfrM;
            }

            set
            {
                adjWireTfrM = value;
            }
        }
        public decimal getAdjWireTfrM()
        {
            return adjWireTfrM;
        }


        public void setAdjWireTfrM(decimal value)
        {
            adjWireTfrM = value;
        }
        public decimal AdjCheckM
        {
            get
            {
                return adjCheckM;
            }

            set
            {
                adjCheckM = value;
            }
        }
        public void setAdjCheckM(decimal value)
        {
            adjCheckM = value;
        }
        public decimal getAdjCheckM()
        {
            return adjCheckM;
        }
        public decimal AdjCreditCardM
        {
            get
            {
                return adjCreditCardM;
            }

            set
            {
                adjCreditCardM = value;
            }
        }
        public decimal getAdjCreditCardM()
        {
            return adjCreditCardM;
        }


        public void setAdjCreditCardM(decimal value)
        {
            adjCreditCardM = value;
        }
        /// <summary>
        /// Slot 8 of the encrypted text; an empty slot reads back as null.
        /// </summary>
        public string ActionInd
        {
            get
            {
                return actionInd;
            }

            set
            {
                actionInd = value;
            }
        }
        public string getActionInd()
        {
            return actionInd;
        }

        public void setActionInd(string value)
        {
            actionInd = value;
        }
        /// <summary>
        /// Defaults to DateTime.MinValue until set, and getString writes that default as text like
        /// any other time.
        /// </summary>
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }
        public string LastUpdUserId
        {
            get
            {
                return lastUpdUserId;
            }

            set
            {
                lastUpdUserId = value;
            }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }
        public int ClientBalUid
        {
            get
            {
                return clientBalUid;
            }

            set
            {
                clientBalUid = value;
            }
        }
        public int getClientBalUid()
        {
            return clientBalUid;
        }

        public void setClientBalUid(int value)
        {
            clientBalUid = value;
        }
        public string TransType
        {
            get
            {
                return transType;
            }

            set
            {
                transType = value;
            }
        }
        public string getTransType()
        {
            return transType;
        }

        public void setTransType(string value)
        {
            transType = value;
        }
        public string CurrencyType
        {
            get
            {
                return currencyType;
            }

            set
            {
                currencyType = value;
            }
        }
        public decimal DepositMUsd
        {
            get
            {
                return depositMUsd;
            }

            set
            {
                depositMUsd = value;
            }
        }
        public string FundType
        {
            get
            {
                return fundType;
            }

            set
            {
                fundType = value;
            }
        }
        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }
        public decimal OverPayMUsd
        {
            get
            {
                return overPayMUsd;
            }

            set
            {
                overPayMUsd = value;
            }
        }

        /// <summary>
        /// This method returns the DepositTrackDto in a string format.
        /// </summary>
        /// <returns>String format of DepositTrackDto.AllFields seperated with '##'.</returns>
        public string getString()
        {
            // Text is built one field at a time. Each value is encrypted on its own and followed
            // by "##", except the final TransType, so the result holds 20 encrypted parts
            // separated by 19 markers.
            string dsString = "";
            GenUtil.Util.DtoEncryptDecrypt objDecryptEncrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                // Slots 0 and 1 hold the transaction numbers as integers. Slots 2 to 7 hold the
                // six adjustment amounts in their ToString form under the current culture.
                dsString = objDecryptEncrypt.stringEncryption(System.Convert.ToString(getAudTrans())) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(System.Convert.ToString(getFinancialTrans())) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(getAdjOverPayM().ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(getAdjDepositM().ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(getAdjCashM().ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(getAdjWireTfrM().ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(getAdjCheckM().ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(getAdjCreditCardM().ToString()) + "##";
                // Null strings are written as empty, so the encrypter never receives null.
                // setObject turns empty back into null only for ActionInd, LastUpdUserId and TransType.
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    getActionInd() == null ? "" : getActionInd()) + "##";
                // Slot 9 holds LastUpdTs in DateTime.ToString() form, which follows the current
                // culture. An unset time is written as DateTime.MinValue's text rather than as
                // empty.
                dsString = dsString +
                           objDecryptEncrypt.stringEncryption(getLastUpdTs().ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                // Slots 11 to 18 follow an order that differs from the field declarations:
                // currency, CAD and USD deposit, fund, office, CAD and USD overpayment, then the
                // client balance id.
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    currencyType == null ? "" : currencyType) + "##";
                // DepositMCad is the same value that DepositM exposes, so it is written once here
                // and not again under the alias.
                dsString = dsString + objDecryptEncrypt.stringEncryption(DepositMCad.ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(DepositMUsd.ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    FundType == null ? "" : FundType) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    OfficeId == null ? "" : OfficeId) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(OverPayMCad.ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(OverPayMUsd.ToString()) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    System.Convert.ToString(getClientBalUid())) + "##";
                dsString = dsString + objDecryptEncrypt.stringEncryption(
                    getTransType() == null ? "" : getTransType());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }

            return dsString;
        }

        /// <summary>
        /// Setter value for DepositTrackDto. It has public visibility.
        /// </summary>
        public void setObject(string depositTrackString)
        {
            // The decrypted array is sized for 20 slots, one for each of the 20 fields
            // getString writes.
            int arrLen = 20;
            // Index of the next slot to read. Every field read below advances it by exactly one,
            // so it reaches 20 once all slots are read.
            int depositTrackStringIndex = 0;
            string[] depositTrackStringTemp = new String[arrLen];
            GenUtil.Util.DtoEncryptDecrypt objDecryptEncrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                // The decrypted slots come back in getString's order. Numeric slots are parsed at
                // once, so an empty or non-numeric amount or id throws and setObject stops
                // partway, with the earlier fields already set.
                depositTrackStringTemp = objDecryptEncrypt.stringDecryption(depositTrackString, arrLen);
                setAudTrans(int.Parse(depositTrackStringTemp[depositTrackStringIndex++]));
                setFinancialTrans(int.Parse(depositTrackStringTemp[depositTrackStringIndex++]));
                setAdjOverPayM(decimal.Parse(
                    depositTrackStringTemp[depositTrackStringIndex++]));
                setAdjDepositM(decimal.Parse(
                    depositTrackStringTemp[depositTrackStringIndex++]));
                setAdjCashM(decimal.Parse(depositTrackStringTemp[depositTrackStringIndex++]));
                setAdjWireTfrM(decimal.Parse(
                    depositTrackStringTemp[depositTrackStringIndex++]));
                setAdjCheckM(decimal.Parse(depositTrackStringTemp[depositTrackStringIndex++]));
                setAdjCreditCardM(decimal.Parse(
                    depositTrackStringTemp[depositTrackStringIndex++]));
                // The slot is read twice inside the conditional, so the index is advanced on the
                // next line instead of with ++ here. LastUpdTs, LastUpdUserId and TransType follow
                // the same pattern.
                setActionInd(!depositTrackStringTemp[depositTrackStringIndex].Equals(
                    "") ? depositTrackStringTemp[depositTrackStringIndex] : null);
                depositTrackStringIndex++;
                // Slot 9 is parsed by StringUtil.ConvertToDateTime from the DateTime.ToString()
                // text that getString wrote.
                setLastUpdTs(GenUtil.Util.StringUtil.ConvertToDateTime(
                    depositTrackStringTemp[depositTrackStringIndex]).Equals("") ?
                    DateTime.MinValue : GenUtil.Util.StringUtil.ConvertToDateTime(depositTrackStringTemp[depositTrackStringIndex]));
                depositTrackStringIndex++;
                setLastUpdUserId(
                    !depositTrackStringTemp[depositTrackStringIndex].Equals("") ?
                        depositTrackStringTemp[depositTrackStringIndex] : null);
                depositTrackStringIndex++;
                // CurrencyType, FundType and OfficeId are assigned as read, so a null written by
                // getString comes back as an empty string rather than null.
                CurrencyType = depositTrackStringTemp[depositTrackStringIndex++];
                // Convert.ToDecimal and decimal.Parse both read under the current culture, as
                // decimal.ToString wrote. A value therefore reads back unchanged when written and
                // read under the same culture. An empty slot throws here.
                DepositMCad = System.Convert.ToDecimal(depositTrackStringTemp[depositTrackStringIndex++]);
                DepositMUsd = System.Convert.ToDecimal(depositTrackStringTemp[depositTrackStringIndex++]);
                FundType = depositTrackStringTemp[depositTrackStringIndex++];
                OfficeId = depositTrackStringTemp[depositTrackStringIndex++];
                OverPayMCad = System.Convert.ToDecimal(depositTrackStringTemp[depositTrackStringIndex++]);
                OverPayMUsd = System.Convert.ToDecimal(depositTrackStringTemp[depositTrackStringIndex++]);
                // Slot 18 holds ClientBalUid, which is written last among the numbers though it is
                // declared earlier among the fields.
                setClientBalUid(int.Parse(
                    depositTrackStringTemp[depositTrackStringIndex++]));
                setTransType(!depositTrackStringTemp[depositTrackStringIndex].Equals(
                    "") ? depositTrackStringTemp[depositTrackStringIndex] : null);
                depositTrackStringIndex++;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        public bool equals(object o)
        {
            return false;
        }

        /// <summary>
        /// The permit side keeps one (Canadian) amount per column (DEPOSIT_M, OVERPAY_M); these
        /// are the CAD amounts under those names.
        /// </summary>
        public decimal DepositM
        {
            // Reads and writes go straight through DepositMCad. Setting DepositM to 250.00 makes
            // DepositMCad and getDepositM return 250.00 too, and getString writes that value once
            // at slot 12.
            get { return DepositMCad; }
            set { DepositMCad = value; }
        }

        public decimal OverPayM
        {
            // Shares OverPayMCad the same way; getString writes its value once at slot 16.
            get { return OverPayMCad; }
            set { OverPayMCad = value; }
        }

        /// <summary>
        /// Method forms of the two aliases, over the same CAD storage.
        /// </summary>
        public decimal getDepositM()
        {
            return DepositMCad;
        }

        public void setDepositM(decimal value)
        {
            DepositMCad = value;
        }

        public decimal getOverPayM()
        {
            return OverPayMCad;
        }

        public void setOverPayM(decimal value)
        {
            OverPayMCad = value;
        }
}
}
