/*
 * Holds one response record: access id and password, card holder, number and type, an amount,
 * several code and result texts, provider and terminal details, timestamps with their user ids,
 * and a numeric Uid. It converts the values listed in getString to and from one delimited string.
 * getString passes each value, as text, through DtoEncryptDecrypt.stringEncryption and appends
 * "##". setObject gives such a string to stringDecryption and assigns the tokens in the order
 * getString wrote them. Dates here are formatted with DateTime.ToString(), which follows the
 * current culture, and are read back with StringUtil.ConvertToDateTime. RefNbr is reachable both
 * as a property and through getRefNbr/setRefNbr, which all share one field.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using System;
    using Utility.Standard.Dto;
    using Utility.Standard.Util;

    public class McsOnMpgResponseDto
    {
        private String accessid;

        private String accesspassword;

        /// <summary>
        /// Formatted with decimal.ToString() and parsed with Convert.ToDecimal, both
        /// culture-sensitive, so 25.00m becomes "25.00" or "25,00" depending on the thread culture.
        /// </summary>
        private decimal amount;

        private String authCd;

        private String cardHoldername;

        private String cardNbr;

        private String cardType;

        private String code1;

        private String code2;

        private String code3;

        private String confirmationNbr;

        /// <summary>
        /// This field and the other DateTime fields stay at DateTime.MinValue until set, and
        /// getString writes that value as an empty piece.
        /// </summary>
        private DateTime createTs;

        private String createUserid;

        private DateTime effDt;

        private String encodedMessage;

        private DateTime lastUpdTs;

        private String lastUpdUserid;

        private String message2;

        private String opertationNametype;

        private String provider;

        private String providerUrl;

        private String refNbr;

        private String result1;

        private String result2;

        private String result3;

        private String terminalId;

        /// <summary>
        /// Backing field of the TransactionId property, which is text, not a number; getString
        /// trims it and treats null as empty.
        /// </summary>
        private String trasactionId;

        private DateTime txndatetime;

        /// <summary>
        /// The only integer field; it is formatted with Convert.ToString and parsed with
        /// Convert.ToInt32.
        /// </summary>
        private int uid;

        /// <summary>
        /// supportUserId and workStationId are written through Convert.ToString, which returns a
        /// string unchanged, so unlike the other text fields they get no trim and no null-to-empty
        /// mapping before stringEncryption.
        /// </summary>
        private String supportUserId;

        private String workStationId;
        /// <summary>
        /// Leaves the strings null, Amount and Uid at zero and the dates at DateTime.MinValue.
        /// </summary>
        public McsOnMpgResponseDto()
        {
        }

        /// <summary>
        /// Copies values from another instance one field at a time. Each field type is a value type
        /// or an immutable string, so the new object shares nothing mutable with the source; a null
        /// argument throws NullReferenceException.
        /// </summary>
        public McsOnMpgResponseDto(McsOnMpgResponseDto mcsOnMpgResponse)
        {
            this.accessid = mcsOnMpgResponse.Accessid;
            this.accesspassword = mcsOnMpgResponse.Accesspassword;
            this.amount = mcsOnMpgResponse.Amount;
            this.authCd = mcsOnMpgResponse.AuthCd;
            this.cardHoldername = mcsOnMpgResponse.CardHoldername;
            this.cardNbr = mcsOnMpgResponse.CardNbr;
            this.cardType = mcsOnMpgResponse.CardType;
            this.code1 = mcsOnMpgResponse.Code1;
            this.code2 = mcsOnMpgResponse.Code2;
            this.code3 = mcsOnMpgResponse.Code3;
            this.confirmationNbr = mcsOnMpgResponse.ConfirmationNbr;
            this.createTs = mcsOnMpgResponse.CreateTs;
            this.createUserid = mcsOnMpgResponse.CreateUserid;
            this.effDt = mcsOnMpgResponse.EffDt;
            this.encodedMessage = mcsOnMpgResponse.EncodedMessage;
            this.lastUpdTs = mcsOnMpgResponse.LastUpdTs;
            this.lastUpdUserid = mcsOnMpgResponse.LastUpdUserid;
            this.message2 = mcsOnMpgResponse.Message2;
            this.opertationNametype = mcsOnMpgResponse.OpertationNametype;
            this.provider = mcsOnMpgResponse.Provider;
            this.providerUrl = mcsOnMpgResponse.ProviderUrl;
            this.refNbr = mcsOnMpgResponse.RefNbr;
            this.result1 = mcsOnMpgResponse.Result1;
            this.result2 = mcsOnMpgResponse.Result2;
            this.result3 = mcsOnMpgResponse.Result3;
            this.terminalId = mcsOnMpgResponse.TerminalId;
            this.trasactionId = mcsOnMpgResponse.TransactionId;
            this.txndatetime = mcsOnMpgResponse.Txndatetime;
            this.uid = mcsOnMpgResponse.Uid;
        }

        public String Accessid
        {
            get
            {
                return this.accessid;
            }

            set
            {
                this.accessid = value;
            }
        }

        public String Accesspassword
        {
            get
            {
                return this.accesspassword;
            }

            set
            {
                this.accesspassword = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return this.amount;
            }

            set
            {
                this.amount = value;
            }
        }

        public String AuthCd
        {
            get
            {
                return this.authCd;
            }

            set
            {
                this.authCd = value;
            }
        }

        public String CardHoldername
        {
            get
            {
                return this.cardHoldername;
            }

            set
            {
                this.cardHoldername = value;
            }
        }

        public String CardNbr
        {
            get
            {
                return this.cardNbr;
            }

            set
            {
                this.cardNbr = value;
            }
        }

        public String CardType
        {
            get
            {
                return this.cardType;
            }

            set
            {
                this.cardType = value;
            }
        }

        public String Code1
        {
            get
            {
                return this.code1;
            }

            set
            {
                this.code1 = value;
            }
        }

        public String Code2
        {
            get
            {
                return this.code2;
            }

            set
            {
                this.code2 = value;
            }
        }

        public String Code3
        {
            get
            {
                return this.code3;
            }

            set
            {
                this.code3 = value;
            }
        }

        public String ConfirmationNbr
        {
            get
            {
                return this.confirmationNbr;
            }

            set
            {
                this.confirmationNbr = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }

            set
            {
                this.createTs = value;
            }
        }

        public String CreateUserid
        {
            get
            {
                return this.createUserid;
            }

            set
            {
                this.createUserid = value;
            }
        }

        public DateTime EffDt
        {
            get
            {
                return this.effDt;
            }

            set
            {
                this.effDt = value;
            }
        }

        public String EncodedMessage
        {
            get
            {
                return this.encodedMessage;
            }

            set
            {
                this.encodedMessage = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }

            set
            {
                this.lastUpdTs = value;
            }
        }

        public String LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }

            set
            {
                this.lastUpdUserid = value;
            }
        }

        public String Message2
        {
            get
            {
                return this.message2;
            }

            set
            {
                this.message2 = value;
            }
        }

        public String OpertationNametype
        {
            get
            {
                return this.opertationNametype;
            }

            set
            {
                this.opertationNametype = value;
            }
        }

        public String Provider
        {
            get
            {
                return this.provider;
            }

            set
            {
                this.provider = value;
            }
        }

        public String ProviderUrl
        {
            get
            {
                return this.providerUrl;
            }

            set
            {
                this.providerUrl = value;
            }
        }

        public String RefNbr
        {
            get
            {
                return this.refNbr;
            }

            set
            {
                this.refNbr = value;
            }
        }

        /// <summary>
        /// Method form of the RefNbr getter. It reads the same refNbr field, so a value set through
        /// the property or through setRefNbr is seen by both.
        /// </summary>
        public String getRefNbr()
        {
            return this.refNbr;
        }

        /// <summary>
        /// Writes the same field as the RefNbr setter, with no trimming or checks; trimming happens
        /// only when getString serializes the value.
        /// </summary>
        public void setRefNbr(String value)
        {
            this.refNbr = value;
        }

        public String Result1
        {
            get
            {
                return this.result1;
            }

            set
            {
                this.result1 = value;
            }
        }

        public String Result2
        {
            get
            {
                return this.result2;
            }

            set
            {
                this.result2 = value;
            }
        }

        public String Result3
        {
            get
            {
                return this.result3;
            }

            set
            {
                this.result3 = value;
            }
        }

        public String TerminalId
        {
            get
            {
                return this.terminalId;
            }

            set
            {
                this.terminalId = value;
            }
        }

        /// <summary>
        /// Exposes the field trasactionId under the name TransactionId, which is also the name the
        /// copy constructor and both serialization methods use.
        /// </summary>
        public String TransactionId
        {
            get
            {
                return this.trasactionId;
            }

            set
            {
                this.trasactionId = value;
            }
        }

        public DateTime Txndatetime
        {
            get
            {
                return this.txndatetime;
            }

            set
            {
                this.txndatetime = value;
            }
        }

        /// <summary>
        /// setObject fills this with Convert.ToInt32, which throws FormatException if its token is
        /// empty or not numeric.
        /// </summary>
        public int Uid
        {
            get
            {
                return this.uid;
            }

            set
            {
                this.uid = value;
            }
        }

        public String SupportUserId
        {
            get
            {
                return this.supportUserId;
            }

            set
            {
                this.supportUserId = value;
            }
        }

        public String WorkStationId
        {
            get
            {
                return this.workStationId;
            }

            set
            {
                this.workStationId = value;
            }
        }

        /// <summary>
        /// Builds the string by appending one piece per listed property, each run through
        /// stringEncryption and followed by "##", so a successful result ends with the separator.
        /// Example: Uid 7 contributes stringEncryption("7") + "##" near the end, after the
        /// Txndatetime piece.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                // Null text becomes "" and other text is trimmed, so surrounding spaces and null
                // do not survive a round trip.
                tempString = tempString + encDec.stringEncryption(this.Accessid == null ? "" : this.Accessid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Accesspassword == null ? "" : this.Accesspassword.Trim()) + "##";
                // Uses the current culture's decimal separator; setObject must run under a culture
                // that parses the same text.
                tempString = tempString + encDec.stringEncryption(this.Amount.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(this.AuthCd == null ? "" : this.AuthCd.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.CardHoldername == null ? "" : this.CardHoldername.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.CardNbr == null ? "" : this.CardNbr.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.CardType == null ? "" : this.CardType.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Code1 == null ? "" : this.Code1.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Code2 == null ? "" : this.Code2.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.ConfirmationNbr == null ? "" : this.ConfirmationNbr.Trim()) + "##";
                // A set date is written with DateTime.ToString(), the current culture's general
                // format with date and time; a MinValue date is written as an empty piece.
                tempString = tempString + encDec.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.EffDt == DateTime.MinValue ? "" : this.EffDt.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(this.EncodedMessage == null ? "" : this.EncodedMessage.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Message2 == null ? "" : this.Message2.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.OpertationNametype == null ? "" : this.OpertationNametype.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Provider == null ? "" : this.Provider.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.ProviderUrl == null ? "" : this.ProviderUrl.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.RefNbr == null ? "" : this.RefNbr.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Result1 == null ? "" : this.Result1.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Result2 == null ? "" : this.Result2.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.TerminalId == null ? "" : this.TerminalId.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.TransactionId == null ? "" : this.TransactionId.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.Txndatetime == DateTime.MinValue ? "" : this.Txndatetime.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Uid)) + "##";
                // Convert.ToString on a string returns its argument, so these last two values
                // reach stringEncryption without the null check and trim applied above.
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.SupportUserId)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                // Rethrows any failure from stringEncryption or a conversion, so the caller gets
                // no partial string.
                throw ex;
            }

            return tempString;
        }

        /// <summary>
        /// Assigns properties from the decrypted tokens in the same order getString wrote them.
        /// Each assignment happens on its own, so an exception leaves the properties before the
        /// failing token updated and the rest as they were.
        /// </summary>
        public void setObject(String tempString)
        {
            // Passed to stringDecryption together with the input string.
            int length = 31;
            String[] token1 = new String[length];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Each post-increment moves i to the next token, so every property's position is
                // fixed by the order of the lines below, which must stay in step with getString.
                token1 = encDec.stringDecryption(tempString, length);
                this.Accessid = token1[i++];
                this.Accesspassword = token1[i++];
                // Convert.ToDecimal parses in the current culture; a non-numeric or empty token
                // throws FormatException and stops the remaining assignments.
                this.Amount = Convert.ToDecimal(token1[i++]);
                this.AuthCd = token1[i++];
                this.CardHoldername = token1[i++];
                this.CardNbr = token1[i++];
                this.CardType = token1[i++];
                this.Code1 = token1[i++];
                this.Code2 = token1[i++];
                this.ConfirmationNbr = token1[i++];
                // ConvertToDateTime receives either the culture-formatted text from
                // DateTime.ToString() or the empty piece written for a MinValue date.
                this.CreateTs = StringUtil.ConvertToDateTime(token1[i++]);
                this.CreateUserid = token1[i++];
                this.EffDt = StringUtil.ConvertToDateTime(token1[i++]);
                this.EncodedMessage = token1[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(token1[i++]);
                this.LastUpdUserid = token1[i++];
                this.Message2 = token1[i++];
                this.OpertationNametype = token1[i++];
                this.Provider = token1[i++];
                this.ProviderUrl = token1[i++];
                // Goes through the RefNbr property, so getRefNbr returns the same value
                // afterwards.
                this.RefNbr = token1[i++];
                this.Result1 = token1[i++];
                this.Result2 = token1[i++];
                this.TerminalId = token1[i++];
                this.TransactionId = token1[i++];
                this.Txndatetime = StringUtil.ConvertToDateTime(token1[i++]);
                // Uid is the only integer token; a null token gives 0 and a non-numeric one throws
                // FormatException.
                this.Uid = Convert.ToInt32(token1[i++]);
                // The last two tokens are assigned exactly as stringDecryption returns them, with
                // no trimming.
                this.SupportUserId = token1[i++];
                this.WorkStationId = token1[i++];
            }
            catch (Exception ex)
            {
                // Rethrows the exception after the properties before the failure point have
                // already been replaced.
                throw ex;
            }
        }
    }
}
