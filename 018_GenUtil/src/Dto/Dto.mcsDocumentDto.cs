/*
 * Carries one document record and converts it into one string and back. The copy constructor
 * duplicates every field, including DocType and DocStatus. getString writes eleven values in a
 * fixed order, each encrypted with DtoEncryptDecrypt and followed by "##". setObject decrypts a
 * string into eleven parts and assigns them by position in that order. DocType is not among the
 * eleven, so it does not appear in the string, and setObject leaves it as it was. The count of 11,
 * the write order and the read order must change together.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto
{
public class McsDocumentDto  
				{
                    /// <summary>
                    /// Fields are reached only through properties. Until set, numbers are 0,
                    /// lastUpdTs is DateTime.MinValue and strings are null.
                    /// </summary>
                    private int accountNbr;
                    private string applicationType;
                    private int docNbr;
                    private int docRefNbr;
                    private string docStatInd;
                    private DateTime lastUpdTs;
                    private string lastUpdUserid;
                    private string officeId;
                    private string docType;					
                    private string workStationId;
                    /// <summary>
                    /// A 64-bit value, so setObject parses its part with
                    /// StringUtil.ConvertToLongInt instead of Convert.ToInt32.
                    /// </summary>
                    private Int64 queueId;
                    public McsDocumentDto()
					{
					}
					
					/// <summary>
					/// Copies all eleven private fields plus the DocStatus auto-property. A null
					/// argument throws NullReferenceException on the first read.
					/// </summary>
					public McsDocumentDto(McsDocumentDto mcsDocument)
					{
						this.accountNbr = mcsDocument.AccountNbr;
						this.applicationType = mcsDocument.ApplicationType;
						this.docNbr = mcsDocument.DocNbr;
						this.docRefNbr = mcsDocument.DocRefNbr;
						this.docStatInd = mcsDocument.DocStatInd;
						this.lastUpdTs = mcsDocument.LastUpdTs;
						this.lastUpdUserid = mcsDocument.LastUpdUserid;
						this.officeId = mcsDocument.OfficeId;
						this.docType = mcsDocument.DocType;
						this.queueId = mcsDocument.QueueId;
						this.workStationId = mcsDocument.WorkStationId;
                        // DocStatus has no named private field, so it is copied through its
                        // auto-property.
                        this.DocStatus = mcsDocument.DocStatus;
					}

                    public int AccountNbr
                    {
                        get
                        {
                            return this.accountNbr;
                        }
                        set
                        {
                            this.accountNbr = value;
                        }
                    }
               

                    public string ApplicationType
                    {
                        get
                        {
                            return this.applicationType;
                        }

                        set
                        {
                            this.applicationType = value;
                        }
                    }
                    public Int32 DocNbr
                    {
                        get
                        {
                            return this.docNbr;
                        }

                        set
                        {
                            this.docNbr = value;
                        }
                    }


                    public Int32 DocRefNbr
                    {
                        get
                        {
                            return this.docRefNbr;
                        }

                        set
                        {
                            this.docRefNbr = value;
                        }
                    }
                   
    
                    public string DocStatInd
                    {
                        get
                        {
                            return this.docStatInd;
                        }

                        set
                        {
                            this.docStatInd = value;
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
                    }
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
                    }
                   

                    public string DocType
                    {
                        get
                        {
                            return this.docType;
                        }

                        set
                        {
                            this.docType = value;
                        }
                    }
                   
                    public string WorkStationId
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
                    public Int64 QueueId
                    {
                        get
                        {
                            return this.queueId;
                        }

                        set
                        {
                            this.queueId = value;;
                        }
                    }
                    
                    /// <summary>
                    /// An auto-property with a hidden backing field. getString encodes it last and
                    /// setObject sets it last.
                    /// </summary>
                    public string DocStatus
                    {
                        get;set;
                    }

                    /// <summary>
                    /// Produces eleven encrypted parts, each followed by "##", in the order
                    /// AccountNbr, ApplicationType, DocNbr, DocRefNbr, DocStatInd, LastUpdTs,
                    /// LastUpdUserid, OfficeId, WorkStationId, QueueId, DocStatus. For example,
                    /// AccountNbr 42 and DocNbr 0 give stringEncryption("42") + "##" as the first
                    /// part and stringEncryption("0") + "##" as the third.
                    /// </summary>
                    public string getString()
                    {
                        string tempString = ""; 	
                        DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

                        try
                        {

                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.AccountNbr))  + "##";
                            // A null string becomes ""; any other string is trimmed before
                            // encryption.
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.ApplicationType == null ? "" : this.ApplicationType.Trim()) + "##";
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.DocNbr))  + "##";
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.DocRefNbr))  + "##";
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.DocStatInd == null ? "" : this.DocStatInd.Trim()) + "##";
                            // A LastUpdTs of DateTime.MinValue is written as an empty part; other
                            // dates go through StringUtil.DateTimeToString.
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                            // WorkStationId and DocStatus go through Convert.ToString, which
                            // returns a string unchanged, so these two are not trimmed, unlike
                            // ApplicationType, DocStatInd, LastUpdUserid and OfficeId.
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.WorkStationId))  + "##";
                            // QueueId is written as its decimal text. A value such as 9000000000
                            // is beyond the Int32 range and is held only because the field is
                            // Int64.
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.QueueId)) + "##";
                            tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.DocStatus)) + "##";
                        }

                        catch (Exception e)
                        {
                            throw e;
                        }
                        return tempString;
                    }

                    /// <summary>
                    /// Decrypts the string into 11 parts and assigns them by index i in getString's
                    /// order. Parsing runs field by field, so if a number part throws
                    /// FormatException or OverflowException, the earlier properties are already
                    /// changed when the exception is rethrown. DocType is not touched.
                    /// </summary>
                    public void setObject(string tempString)
                    {
                        // Must match the eleven parts getString writes.
                        int length = 11;
                        string[] tempStringArr = new string[length];
                        DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

                        try
                        {
                            int i = 0;

                            tempStringArr = dtoEncryptDecrypt.stringDecryption(tempString, length);

                            // Convert.ToInt32 throws FormatException for empty or non-numeric text
                            // and OverflowException for values beyond the Int32 range.
                            this.AccountNbr = System.Convert.ToInt32(tempStringArr[i++]);
                            this.ApplicationType = tempStringArr[i++];
                            this.DocNbr = System.Convert.ToInt32(tempStringArr[i++]);
                            this.DocRefNbr = System.Convert.ToInt32(tempStringArr[i++]);
                            this.DocStatInd = tempStringArr[i++];
                            // No empty-part check is made here, so the empty text that getString
                            // writes for DateTime.MinValue is passed to
                            // StringUtil.ConvertToDateTime unchanged.
                            this.LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[i++]);
                            this.LastUpdUserid = tempStringArr[i++];
                            this.OfficeId = tempStringArr[i++];
                            this.WorkStationId = tempStringArr[i++];
                            // Parsed with StringUtil.ConvertToLongInt to match the Int64 QueueId.
                            this.QueueId = StringUtil.ConvertToLongInt(tempStringArr[i++]);
                            this.DocStatus = tempStringArr[i++];
                        }
                        catch (Exception ue)
                        {
                            throw ue;
                        }

                    }
				}//end of class
}
