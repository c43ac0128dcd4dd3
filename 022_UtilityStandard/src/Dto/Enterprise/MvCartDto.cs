using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Represents the data for a Cart in the MV22 system.
    /// </summary>
    public class MvCartDto
    {
        /// <summary>
        /// The fields from here down to can hold the cart values. Only some of them are written by
        /// getString and read back by setObject.
        /// </summary>
        private DateTime cartExpDt;
        private int cartId;
        private int can;
        private string cartStatInd;
        private DateTime cartTs;
        private DateTime createTs;
        private string createUserid;
        private int? escrowLckNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private int payerCan;
        private string userId;
        private string workstationId;
        private string multipleInvAllowedF;
        /// <summary>
        /// _paymentNo, finPayDt, invoiceNbr, finTransId and programArea are not part of the
        /// delimited text form. They survive only while this instance is alive.
        /// </summary>
        private string _paymentNo;
        private string _officeId;
        private DateTime finPayDt;
        private int invoiceNbr;
        private int finTransId;
        private string programArea;

        /// <summary>
        /// Basic Constructor initializes attributes a default values
        /// </summary>
        public MvCartDto()
        {
            //initialize dto object with values
        }

        /// <summary>
        /// Constructor creates a new object based on another object
        /// </summary>
        /// <param name="mvCart">MvCartDto mvCart object</param>
        public MvCartDto(MvCartDto mvCart)
        {
            //get and set attribute values
            cartExpDt = mvCart.CartExpDt;
            // The copy constructor copies the listed fields one by one. Strings are shared by
            // reference, which is harmless because .NET strings are immutable.
            cartId = mvCart.CartId;
            cartStatInd = mvCart.CartStatInd;
            cartTs = mvCart.CartTs;
            createTs = mvCart.CreateTs;
            createUserid = mvCart.CreateUserid;
            // EscrowLckNbr is nullable. A copy keeps null as null rather than turning it into
            // zero.
            escrowLckNbr = mvCart.EscrowLckNbr;
            lastUpdTs = mvCart.LastUpdTs;
            lastUpdUserid = mvCart.LastUpdUserid;
            locId = mvCart.LocId;
            payerCan = mvCart.PayerCan;
            userId = mvCart.UserId;
            workstationId = mvCart.WorkstationId;
            multipleInvAllowedF = mvCart.MultipleInvAllowedF;
            // OfficeId and Can are assigned through their properties rather than their fields. The
            // result is the same because both setters only store the value.
            OfficeId = mvCart.OfficeId;
            Can = mvCart.Can;
        }

        /// <summary>
        /// Designated Public Contract used to get and set CartExpDt attribute value
        /// </summary>
        public DateTime CartExpDt
        {
            get
            {
                return this.cartExpDt;
            }
            set
            {
                this.cartExpDt = value;
            }
        }//end CartExpDt

        /// <summary>
        /// Designated Public Contract used to get and set CartId attribute value
        /// </summary>
        public int CartId
        {
            get
            {
                return this.cartId;
            }
            set
            {
                this.cartId = value;
            }
        }//end CartId

        /// <summary>
        /// Can is the last field written by getString, so it sits at the end of the delimited form.
        /// </summary>
        public int Can
        {
            get
            {
                return this.can;
            }
            set
            {
                this.can = value;
            }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CartStatInd attribute value
        /// </summary>
        public string CartStatInd
        {
            get
            {
                return this.cartStatInd;
            }
            set
            {
                this.cartStatInd = value;
            }
        }//end CartStatInd

        /// <summary>
        /// Designated Public Contract used to get and set CartTs attribute value
        /// </summary>
        public DateTime CartTs
        {
            get
            {
                return this.cartTs;
            }
            set
            {
                this.cartTs = value;
            }
        }//end CartTs
        /// <summary>
        /// Designated Public Contract used to get and set CreateTs attribute value
        /// </summary>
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
        }//end CreateTs

        /// <summary>
        /// Designated Public Contract used to get and set CreateUserid attribute value
        /// </summary>
        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }//end CreateUserid

        /// <summary>
        /// Designated Public Contract used to get and set EscrowLckNbr attribute value
        /// </summary>
        public int? EscrowLckNbr
        {
            get
            {
                return this.escrowLckNbr;
            }
            set
            {
                this.escrowLckNbr = value;
            }
        }//end EscrowLckNbr

        /// <summary>
        /// Designated Public Contract used to get and set LastUpdTs attribute value
        /// </summary>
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
        }//end LastUpdTs

        /// <summary>
        /// Designated Public Contract used to get and set LastUpdUserid attribute value
        /// </summary>
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }//end LastUpdUserid

        /// <summary>
        /// Designated Public Contract used to get and set LocId attribute value
        /// </summary>
        public string LocId
        {
            get
            {
                return this.locId;
            }
            set
            {
                this.locId = value;
            }
        }//end LocId

        /// <summary>
        /// Designated Public Contract used to get and set PayerCan attribute value
        /// </summary>
        public int PayerCan
        {
            get
            {
                return this.payerCan;
            }
            set
            {
                this.payerCan = value;
            }
        }//end PayerCan

        /// <summary>
        /// Designated Public Contract used to get and set UserId attribute value
        /// </summary>
        public string UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }//end UserId

        /// <summary>
        /// Designated Public Contract used to get and set WorkstationId attribute value
        /// </summary>
        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }//end WorkstationId

        /// <summary>
        /// Designated Public Contract used to get and set MultipleInvAllowedF attribute value
        /// </summary>
        public string MultipleInvAllowedF
        {
            get
            {
                return this.multipleInvAllowedF;
            }
            set
            {
                this.multipleInvAllowedF = value;
            }
        }//end MultipleInvAllowedF
        /// <summary>
        /// Designated Public Contract used to get and set PaymentNo
        /// </summary>
        public string PaymentNo
        {
            // PaymentNo is not in the delimited form, so a clone made through getString and
            // setObject comes back with null here.
            get { return _paymentNo; }
            set { _paymentNo = value; }
        }

        public string OfficeId
        {
            get
            {
                return this._officeId;
            }
            set
            {
                this._officeId = value;
            }
        }

        /// <summary>
        /// FinPayDt, InvoiceNbr, FinTransId and ProgramArea are also left out of the delimited
        /// form. After setObject they keep whatever value the instance already had.
        /// </summary>
        public DateTime FinPayDt
        {
            get
            {
                return finPayDt;
            }
            set
            {
                finPayDt = value;
            }
        }



        public int InvoiceNbr
        {
            get { return this.invoiceNbr; }
            set { this.invoiceNbr = value; }
        }


        public int FinTransId
        {
            get { return this.finTransId; }
            set { this.finTransId = value; }
        }

        public string ProgramArea
        {
            get { return this.programArea; }
            set { this.programArea = value; }
        }

        /// <summary>
        /// Implements the encryption and generate string for cloning object
        /// </summary>
        /// <returns>returns the concaneted string</returns>
        public string getString()
        {
            //declaration section
            string outString = "";
            // Each value is encrypted on its own and followed by "##", so the output always ends
            // with the delimiter. For example, two values give "enc1##enc2##".
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //encryption section for each attribute
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CartExpDt == DateTime.MinValue ? "" : this.CartExpDt.ToString()) + "##";
                // The order of the appends below is the wire format. setObject reads positions in
                // exactly this order, so inserting or reordering a line here needs the same change
                // there.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.CartId)) + "##";
                // String values are trimmed before encryption, so leading and trailing spaces
                // never survive a round trip. Null is written as empty and reads back as an empty
                // string, not null.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CartStatInd == null ? "" : this.CartStatInd.Trim()) + "##";
                // CartTs, CreateTs and CartExpDt use DateTime.ToString(), which follows the
                // current culture. LastUpdTs instead goes through StringUtil.DateTimeToString, so
                // the two kinds of date text are formatted differently.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CartTs == DateTime.MinValue ? "" : this.CartTs.ToString()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // Convert.ToString on a null int? yields an empty string, so an unset escrow lock
                // number becomes an empty slot.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.EscrowLckNbr)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                // LocId is not trimmed, unlike the other strings. Its surrounding spaces are kept
                // in the encrypted text.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.LocId)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.PayerCan)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.MultipleInvAllowedF == null ? "" : this.MultipleInvAllowedF.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // Because every value is followed by "##", a change in how the final value is
                // written still leaves a trailing delimiter for the decryptor to handle.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";

            }//end try block
            catch (Exception ex)
            {
                throw ex;
            }//end catch block
            //return statement will return concanated string for this object
            return outString;

        }//end of method getString

        /// <summary>
        /// Implements the encryption and generate string for cloning object
        /// </summary>
        /// <param name="tempString">a delimited String</param>
        public void setObject(string tempString)
        {
            //declaration section
            int numOfValues = 17;
            // This array is replaced by the result of stringDecryption on the next call. The count
            // passed in tells the decryptor how many slots to return.
            string[] values = new string[numOfValues];
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //variable declaration
                int position = 0;

                //split the string based on the delimiter
                values = methodScopeEncryptDecrypt.stringDecryption(tempString, numOfValues);
                //set the appropriate values to variables
                CartExpDt = StringUtil.ConvertToDateTime(values[position++]);
                // Convert.ToInt32 on a string returns 0 for null but throws FormatException for
                // empty or non-numeric text. In that case the exception surfaces through the catch
                // below and stops the rest of the fields from being set.
                CartId = Convert.ToInt32(values[position++]);
                CartStatInd = values[position++];
                CartTs = StringUtil.ConvertToDateTime(values[position++]);
                CreateTs = StringUtil.ConvertToDateTime(values[position++]);
                CreateUserid = values[position++];
                // EscrowLckNbr is read with Convert.ToInt32, and an empty slot restores null.
                string escrowLckText = values[position++];
                EscrowLckNbr = string.IsNullOrEmpty(escrowLckText) ? (int?)null : Convert.ToInt32(escrowLckText);
                LastUpdTs = StringUtil.ConvertToDateTime(values[position++]);
                LastUpdUserid = values[position++];
                LocId = values[position++];
                PayerCan = Convert.ToInt32(values[position++]);
                UserId = values[position++];
                WorkstationId = values[position++];
                MultipleInvAllowedF = values[position++];
                OfficeId = values[position++];
                // Can is read last, matching its place as the final value written by getString.
                Can = Convert.ToInt32(values[position++]);
            }//end try block
            catch (Exception ex)
            {
                throw ex;
            }//catch block
        }//end of method setObject
    }//end of class MvCartDto
}
