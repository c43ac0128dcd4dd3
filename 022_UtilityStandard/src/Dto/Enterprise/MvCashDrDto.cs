using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    using System;

    /// <summary>
    /// Represents the data for the Cash DR in the MV22 system.
    /// </summary>
    public class MvCashDrDto
    {
        /// <summary>
        /// BusDt attribute
        /// </summary>
        private DateTime busDt;
        /// <summary>
        /// CashDrId attribute
        /// </summary>
        private int cashDrId;
        /// <summary>
        /// CreateTs attribute
        /// </summary>
        private DateTime createTs;
        /// <summary>
        /// CreateUserid attribute
        /// </summary>
        private string createUserid;
        /// <summary>
        /// DrStat attribute
        /// </summary>
        private string drStat;
        /// <summary>
        /// EndFlAmtCad attribute
        /// </summary>
        private decimal endFlAmtCad;
        /// <summary>
        /// LastUpdTs attribute
        /// </summary>
        private DateTime lastUpdTs;
        /// <summary>
        /// LastUpdUserid attribute
        /// </summary>
        private string lastUpdUserid;
        /// <summary>
        /// LocId attribute
        /// </summary>
        private string locId;
        /// <summary>
        /// StartFlAmtCad attribute
        /// </summary>
        private decimal startFlAmtCad;
        /// <summary>
        /// UserId attribute
        /// </summary>
        private string userId;
        /// <summary>
        /// WorkstationId attribute
        /// </summary>
        private string workstationId;
        /// <summary>
        /// OfficeId attribute
        /// </summary>
        private string officeId;
        /// <summary>
        /// EndFlAmtUsd attribute
        /// </summary>
        private decimal endFlAmtUsd;
        /// <summary>
        /// StartFlAmtUsd attribute
        /// </summary>
        private decimal startFlAmtUsd;
        /// <summary>
        /// BankCd attribute
        /// </summary>
        private string bankCd;

        /// <summary>
        /// Basic Constructor initializes attributes a default values
        /// </summary>
        public MvCashDrDto ()
        {
            //initialize dto object with values
        }
        
        /// <summary>
        /// Constructor creates a new object based on another object
        /// </summary>
        /// <param name="mvCashDr">MvCashDrDto mvCashDr object</param>
        public MvCashDrDto ( MvCashDrDto mvCashDr )
        {
            //get and set attribute values
            busDt = mvCashDr.BusDt;
            // The copy constructor copies every field, bankCd included.
            cashDrId = mvCashDr.CashDrId;
            createTs = mvCashDr.CreateTs;
            createUserid = mvCashDr.CreateUserid;
            drStat = mvCashDr.DrStat;
            endFlAmtCad = mvCashDr.EndFlAmtCad;
            lastUpdTs = mvCashDr.LastUpdTs;
            lastUpdUserid = mvCashDr.LastUpdUserid;
            locId = mvCashDr.LocId;
            startFlAmtCad = mvCashDr.StartFlAmtCad;
            userId = mvCashDr.UserId;
            workstationId = mvCashDr.WorkstationId;
            officeId = mvCashDr.OfficeId;
            endFlAmtUsd = mvCashDr.EndFlAmtUsd;
            startFlAmtUsd = mvCashDr.StartFlAmtUsd;
            bankCd = mvCashDr.BankCd;
        }//end of method MvCashDrDto


        /// <summary>
        /// Designated Public Contract used to get and set Busdt attribute value
        /// </summary>
        public DateTime BusDt
        {
            get
            {
                return this.busDt;
            }
            set
            {
                this.busDt = value;
            }
        }//end of property Busdt

        /// <summary>
        /// Designated Public Contract used to get and set CashDrId attribute value
        /// </summary>
        public int CashDrId
        {
            get
            {
                return this.cashDrId;
            }
            set
            {
                this.cashDrId = value;
            }
        }//end of property CashDrId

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
        }//end of property CreateTs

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
        }//end of property CreateUserid

        /// <summary>
        /// Designated Public Contract used to get and set DrStat attribute value
        /// </summary>
        public string DrStat
        {
            get
            {
                return this.drStat;
            }
            set
            {
                this.drStat = value;
            }
        }//end of property DrStat

        /// <summary>
        /// Designated Public Contract used to get and set EndFlAmtCad attribute value
        /// </summary>
        public decimal EndFlAmtCad
        {
            get
            {
                return this.endFlAmtCad;
            }
            set
            {
                this.endFlAmtCad = value;
            }
        }//end of property EndFlAmtCad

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
        }//end of property LastUpdTs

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
        }//end of property LastUpdUserid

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
        }//end of property LocId

        /// <summary>
        /// Designated Public Contract used to get and set StartFlAmtCad attribute value
        /// </summary>
        public decimal StartFlAmtCad
        {
            get
            {
                return this.startFlAmtCad;
            }
            set
            {
                this.startFlAmtCad = value;
            }
        }//end of property StartFlAmtCad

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
        }//end of property UserId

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
        }//end of property WorkstationId

        /// <summary>
        /// Designated Public Contract used to get and set OfficeId attribute value
        /// </summary>
        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }//end of property OfficeId

        /// <summary>
        /// Designated Public Contract used to get and set EndFlAmtUsd attribute value
        /// </summary>
        public decimal EndFlAmtUsd
        {
            get
            {
                return this.endFlAmtUsd;
            }
            set
            {
                this.endFlAmtUsd = value;
            }
        }//end of property EndFlAmtUsd
        /// <summary>
        /// Designated Public Contract used to get and set StartFlAmtUsd attribute value
        /// </summary>
        public decimal StartFlAmtUsd
        {
            get
            {
                return this.startFlAmtUsd;
            }
            set
            {
                this.startFlAmtUsd = value;
            }
        }//end of property StartFlAmtUsd

        /// <summary>
        /// BankCd is written last in getString and read last in setObject. A copy made through the
        /// delimited form keeps it, as does a copy made with the copy constructor.
        /// </summary>
        public string BankCd
        {
            get { return bankCd; }
            set { bankCd = value; }
        }

        /// <summary>
        /// Implements the encryption and generate string for cloning object
        /// </summary>
        /// <returns>returns the concaneted string</returns>
        public string getString ()
        {
            //declaration section
            string outString = "";
            // Each value is encrypted separately and followed by "##". The order below is the slot
            // order that setObject reads back.
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //encryption section for each attribute
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.BusDt == DateTime.MinValue ? "" : this.BusDt.ToString() ) + "##";
                // CashDrId is written with Convert.ToString, which never yields null for an int.
                // An unset id is sent as "0".
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( Convert.ToString ( this.CashDrId ) ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString() ) + "##";
                // Strings are trimmed and null becomes empty, so a round trip turns null into an
                // empty string.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.CreateUserid == null ? "" : this.CreateUserid.Trim() ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.DrStat == null ? "" : this.DrStat.Trim() ) + "##";
                // Amounts are written with the current culture's number format. The decimals on
                // the reading side are parsed with Convert.ToDecimal under the current culture.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( Convert.ToString ( this.EndFlAmtCad ) ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString( this.LastUpdTs ) ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim() ) + "##";
                // LocId and bankCd pass through Convert.ToString without Trim. A null becomes
                // empty, and surrounding spaces are kept.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( Convert.ToString ( this.LocId ) ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( Convert.ToString ( this.StartFlAmtCad ) ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.UserId == null ? "" : this.UserId.Trim() ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.WorkstationId == null ? "" : this.WorkstationId.Trim() ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( this.OfficeId == null ? "" : this.OfficeId.Trim() ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( Convert.ToString ( this.EndFlAmtUsd ) ) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption( Convert.ToString ( this.StartFlAmtUsd ) ) + "##";
                // bankCd is read from the field directly, which gives the same value as the BankCd
                // property.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.bankCd)) + "##";

            }//end try block
            catch ( Exception ex )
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
        public void setObject ( string tempString )
        {
            //declaration section
            int numOfValues = 17;
            // This array is replaced by the result of stringDecryption. The count passed in is the
            // number of slots requested from the decryptor.
            string[] values = new string[ numOfValues ];
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();
            
            try
            {
                //variable declaration
                int position = 0;

                //split the string based on the delimiter
                values = methodScopeEncryptDecrypt.stringDecryption ( tempString, numOfValues );
                //set the appropriate values to variables
                this.BusDt = StringUtil.ConvertToDateTime ( values[ position++ ] );
                // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
                // non-numeric text. The exception surfaces through the catch below, and fields
                // after the failing one keep their old values.
                this.CashDrId = Convert.ToInt32 ( values[ position++ ] );
                this.CreateTs = StringUtil.ConvertToDateTime ( values [ position++ ] );
                this.CreateUserid = values[ position++ ];
                this.DrStat = values[ position++ ];
                // Convert.ToDecimal parses under the current culture. An amount written as
                // "100,00" under one culture can read as a different value under another.
                this.EndFlAmtCad = Convert.ToDecimal ( values [ position++ ] );
                this.LastUpdTs = StringUtil.ConvertToDateTime( values[ position++ ] );
                this.LastUpdUserid = values [ position++ ];
                this.LocId = values [ position++ ];
                this.StartFlAmtCad = Convert.ToDecimal ( values [ position++ ] );
                this.UserId = values [ position++ ];
                this.WorkstationId = values [ position++ ];
                this.OfficeId = values[position++];
                this.EndFlAmtUsd = Convert.ToDecimal(values[position++]);
                this.StartFlAmtUsd = Convert.ToDecimal(values[position++]);
                // bankCd is assigned to the field directly, which has the same effect as setting
                // BankCd.
                this.bankCd = values[position++];
            }//end try block
            catch ( Exception ex )
            {
                throw ex;
            }//catch block
        }//end of method setObject
    }//end of class MvCashDrDto
}
