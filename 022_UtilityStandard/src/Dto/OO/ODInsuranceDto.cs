/*
 * Holds one insurance record tied to an account and a permit, and turns it into a single text
 * record and back. getString passes each of the nineteen values through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each, in a fixed order. setObject asks
 * stringDecryption for nineteen pieces and assigns them by the same positions. Null text and
 * DateTime.MinValue dates go out as empty pieces, and empty date pieces come back as
 * DateTime.MinValue. Any change to the field list must be made in both methods, at the same
 * position.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO{

	#region ODInsuranceDto - start

	/// <summary>
	/// Each value can be reached three ways (property, getX and setX), all over one backing field,
	/// so a value set through one is read back through the others.
	/// </summary>
	public class ODInsuranceDto
	{
		 private int accountNbr;
		 private string insType;
		 /// <summary>
		 /// The amounts InsM, CertificateM and PremiumM are decimal and are written with
		 /// IrpDto.numberFormat, so their text form follows that shared format rather than the
		 /// default decimal ToString.
		 /// </summary>
		 private decimal insM;
		 private string insCompany;
		 private string agentTelNo;
		 private decimal certificateM;
		 private decimal premiumM;
		 /// <summary>
		 /// The date fields are value types and start at DateTime.MinValue, which getString treats
		 /// as no date and writes as an empty piece.
		 /// </summary>
		 private DateTime insEffDate;
		 private DateTime insExpDate;
		 private string policyNo;
		 private DateTime insDueDate;
		 private string comment;
		 private DateTime lastUpdTs;
		 private DateTime createTs;
		 private string lastUpdUserId;
		 private string createUserId;
		 /// <summary>
		 /// PermitCd, PermitCcyy and SeqNbr are declared last, but getString writes them second to
		 /// fourth, right after AccountNbr.
		 /// </summary>
		 private string permitCd;
		 private short permitCcyy;
		 private int seqNbr;

         private AppLogger logger = new AppLogger(typeof(ODAccountDto));

		 public int AccountNbr{ get{return this.accountNbr;} set{this.accountNbr=value;}}
		 public int getAccountNbr() {return this.accountNbr;}
		 public void setAccountNbr(int value) {this.accountNbr=value;}	
		 
		 public string InsType{ get{return this.insType;} set{this.insType=value;}}
		 public string getInsType() {return this.insType;}
		 public void setInsType(string value) {this.insType=value;}	
		 
		 public decimal InsM{ get{return this.insM;} set{this.insM=value;}}
		 public decimal getInsM() {return this.insM;}
		 public void setInsM(decimal value) {this.insM=value;}	
		 
		 public string InsCompany{ get{return this.insCompany;} set{this.insCompany=value;}}
		 public string getInsCompany() {return this.insCompany;}
		 public void setInsCompany(string value) {this.insCompany=value;}	
		 
		 public string AgentTelNo{ get{return this.agentTelNo;} set{this.agentTelNo=value;}}
		 public string getAgentTelNo() {return this.agentTelNo;}
		 public void setAgentTelNo(string value) {this.agentTelNo=value;}	
		 
		 public decimal CertificateM{ get{return this.certificateM;} set{this.certificateM=value;}}
		 public decimal getCertificateM() {return this.certificateM;}
		 public void setCertificateM(decimal value) {this.certificateM=value;}	
		 
		 public decimal PremiumM{ get{return this.premiumM;} set{this.premiumM=value;}}
		 public decimal getPremiumM() {return this.premiumM;}
		 public void setPremiumM(decimal value) {this.premiumM=value;}	
		 
		 public DateTime InsEffDate{ get{return this.insEffDate;} set{this.insEffDate=value;}}
		 public DateTime getInsEffDate() {return this.insEffDate;}
		 public void setInsEffDate(DateTime value) {this.insEffDate=value;}	
		 
		 public DateTime InsExpDate{ get{return this.insExpDate;} set{this.insExpDate=value;}}
		 public DateTime getInsExpDate() {return this.insExpDate;}
		 public void setInsExpDate(DateTime value) {this.insExpDate=value;}	
		 
		 public string PolicyNo{ get{return this.policyNo;} set{this.policyNo=value;}}
		 public string getPolicyNo() {return this.policyNo;}
		 public void setPolicyNo(string value) {this.policyNo=value;}	
		 
		 public DateTime InsDueDate{ get{return this.insDueDate;} set{this.insDueDate=value;}}
		 public DateTime getInsDueDate() {return this.insDueDate;}
		 public void setInsDueDate(DateTime value) {this.insDueDate=value;}	
		 
		 public string Comment{ get{return this.comment;} set{this.comment=value;}}
		 public string getComment() {return this.comment;}
		 public void setComment(string value) {this.comment=value;}	
		 
		 public DateTime LastUpdTs{ get{return this.lastUpdTs;} set{this.lastUpdTs=value;}}
		 public DateTime getLastUpdTs() {return this.lastUpdTs;}
		 public void setLastUpdTs(DateTime value) {this.lastUpdTs=value;}	
		 
		 public DateTime CreateTs{ get{return this.createTs;} set{this.createTs=value;}}
		 public DateTime getCreateTs() {return this.createTs;}
		 public void setCreateTs(DateTime value) {this.createTs=value;}	
				 	
		 public string LastUpdUserId{ get{return this.lastUpdUserId;} set{this.lastUpdUserId=value;}}
		 public string getLastUpdUserId() {return this.lastUpdUserId;}
		 public void setLastUpdUserId(string value) {this.lastUpdUserId=value;}	
				 	
		 public string CreateUserId{ get{return this.createUserId;} set{this.createUserId=value;}}
		 public string getCreateUserId() {return this.createUserId;}
		 public void setCreateUserId(string value) {this.createUserId=value;}	

		 public string PermitCd{ get{return this.permitCd;} set{this.permitCd=value;}}
		 public string getPermitCd() {return this.permitCd;}
		 public void setPermitCd(string value) {this.permitCd=value;}	
				 	

		 public short PermitCcyy{ get{return this.permitCcyy;} set{this.permitCcyy=value;}}
		 public short getPermitCcyy() {return this.permitCcyy;}
		 public void setPermitCcyy(short value) {this.permitCcyy=value;}	
		 
		 public int SeqNbr{ get{return this.seqNbr;} set{this.seqNbr=value;}}
		 public int getSeqNbr() {return this.seqNbr;}
		 public void setSeqNbr(int value) {this.seqNbr=value;}	

        public string getString()
        {
            // Built by repeated concatenation; each piece ends with "##", so the result also ends
            // with a trailing separator.
            string tempString = "";
            DtoEncryptDecrypt encryption = new DtoEncryptDecrypt();
            try
            {
                // The order here is the record layout: index 0 AccountNbr, 1 PermitCd, 2
                // PermitCcyy, 3 SeqNbr, then the insurance values, with the audit fields last at
                // 15 to 18. setObject reads the same indexes.
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                // Text fields are trimmed and null becomes an empty piece, so a value of "  ABC "
                // goes out as "ABC".
                tempString = tempString + encryption.stringEncryption(getPermitCd() == null ? "" : getPermitCd().Trim()) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getPermitCcyy())) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                tempString = tempString + encryption.stringEncryption(getInsType() == null ? "" : getInsType().Trim()) + "##";
                tempString = tempString + encryption.stringEncryption(getInsM().ToString(IrpDto.numberFormat)) + "##";
                tempString = tempString + encryption.stringEncryption(getInsCompany() == null ? "" : getInsCompany().Trim()) + "##";
                tempString = tempString + encryption.stringEncryption(getAgentTelNo() == null ? "" : getAgentTelNo().Trim()) + "##";
                tempString = tempString + encryption.stringEncryption(getCertificateM().ToString(IrpDto.numberFormat)) + "##";
                tempString = tempString + encryption.stringEncryption(getPremiumM().ToString(IrpDto.numberFormat)) + "##";
                // These three insurance dates use DateTime.ToString() in the current culture's
                // general format, which drops fractional seconds; the create and update stamps
                // below go through StringUtil.DateToString instead.
                tempString = tempString + encryption.stringEncryption(getInsEffDate() == DateTime.MinValue ? "" : getInsEffDate().ToString()) + "##";
                tempString = tempString + encryption.stringEncryption(getInsExpDate() == DateTime.MinValue ? "" : getInsExpDate().ToString()) + "##";
                tempString = tempString + encryption.stringEncryption(getPolicyNo() == null ? "" : getPolicyNo().Trim()) + "##";
                tempString = tempString + encryption.stringEncryption(getInsDueDate() == DateTime.MinValue ? "" : getInsDueDate().ToString()) + "##";
                tempString = tempString + encryption.stringEncryption(getComment() == null ? "" : getComment().Trim()) + "##";
                tempString = tempString + encryption.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : StringUtil.DateToString(getCreateTs())) + "##";
                // CreateUserId is not trimmed, unlike the other text fields.
                tempString = tempString + encryption.stringEncryption(getCreateUserId() == null ? "" : Convert.ToString(getCreateUserId())) + "##";
                tempString = tempString + encryption.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateToString(getLastUpdTs())) + "##";
                tempString = tempString + encryption.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";                
            }
            catch (Exception e)
            {
                // Any failure stops the build and reaches the caller; no partial string is
                // returned.
                throw e;
            }
            return tempString;
        }


        /// <summary>
        /// Fills this object from a string produced by getString and overwrites every field. The
        /// nineteen pieces are read by position, so a string in a different layout assigns values
        /// to the wrong fields or fails conversion.
        /// </summary>
        public void setObject(string tempString)
        {
            string[] strArr = new String[19];
            DtoEncryptDecrypt encryption = new DtoEncryptDecrypt();
            try
            {
                // Asks stringDecryption for exactly nineteen pieces, matching the count getString
                // writes.
                strArr = encryption.stringDecryption(tempString, 19);
                // Numeric pieces are converted without a blank check, so an empty piece here makes
                // Convert throw a FormatException.
                setAccountNbr(Convert.ToInt32(strArr[0]));
                setPermitCd(strArr[1]);
                // Convert.ToInt16 throws an OverflowException for text outside the short range,
                // for example 40000.
                setPermitCcyy(Convert.ToInt16(strArr[2]));
                // The value is read as Int32, matching the int type of SeqNbr.
                setSeqNbr(Convert.ToInt32(strArr[3]));
                setInsType(strArr[4]);
                // Decimals are parsed with the current culture, not with IrpDto.numberFormat.
                setInsM(Convert.ToDecimal(strArr[5]));
                setInsCompany(strArr[6]);
                setAgentTelNo(strArr[7]);
                setCertificateM(Convert.ToDecimal(strArr[8]));
                setPremiumM(Convert.ToDecimal(strArr[9]));
                // An empty date piece maps back to DateTime.MinValue, the inverse of the empty
                // piece getString writes; any other text goes through Convert.ToDateTime under the
                // current culture.
                setInsEffDate(strArr[10] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[10]));
                setInsExpDate(strArr[11] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[11]));
                setPolicyNo(strArr[12]);
                setInsDueDate(strArr[13] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[13]));
                setComment(strArr[14]);
                setCreateTs(strArr[15] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[15]));
                setCreateUserId(strArr[16]);
                setLastUpdTs(strArr[17] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[17]));
                setLastUpdUserId(strArr[18]);
            }
            catch (Exception exception)
            {
                // Errors in decryption or conversion propagate, and fields assigned before the
                // failure keep their new values.
                throw exception;
            }
        }
    }

	#endregion ODInsuranceDto - end
}
