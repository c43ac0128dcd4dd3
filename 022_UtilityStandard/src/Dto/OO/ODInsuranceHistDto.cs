/*
 * Holds one insurance history row for an account: the same insurance, policy and audit values as
 * ODInsuranceDto plus a Uid, without the permit fields. Each value is exposed as a property and as
 * a getX/setX pair over a single backing field. The class holds no serialization or other logic.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO{

	#region ODInsuranceHistDto - start

	/// <summary>
	/// Unlike ODInsuranceDto it has no getString or setObject, so nothing here converts it to or
	/// from the encrypted "##" text.
	/// </summary>
	public class ODInsuranceHistDto
	{
		 private int accountNbr;
		 /// <summary>
		 /// Uid sits alongside AccountNbr. Nothing here assigns or checks it, so its value is
		 /// whatever the caller sets, 0 by default.
		 /// </summary>
		 private int uid;
		 private string insType;
		 /// <summary>
		 /// The money values are decimal, the same types as in ODInsuranceDto, so values can be
		 /// assigned between the two without conversion.
		 /// </summary>
		 private decimal insM;
		 private string insCompany;
		 private string agentTelNo;
		 private decimal certificateM;
		 private decimal premiumM;
		 /// <summary>
		 /// Dates default to DateTime.MinValue when never set, which is the value ODInsuranceDto
		 /// treats as an empty date.
		 /// </summary>
		 private DateTime insEffDate;
		 private DateTime insExpDate;
		 private string policyNo;
		 private DateTime insDueDate;
		 private string comment;
		 /// <summary>
		 /// The audit timestamps and user ids are plain fields; nothing in this class fills them
		 /// in, so the caller must set them.
		 /// </summary>
		 private DateTime lastUpdTs;
		 private DateTime createTs;
		 private string lastUpdUserId;
		 private string createUserId;

         private AppLogger logger = new AppLogger(typeof(ODAccountDto));
		 
		 /// <summary>
		 /// Each property and method pair reads and writes the same field, so they can be mixed:
		 /// setting AccountNbr = 7 makes getAccountNbr() return 7.
		 /// </summary>
		 public int AccountNbr{ get{return this.accountNbr;} set{this.accountNbr=value;}}
		 public int getAccountNbr() {return this.accountNbr;}
		 public void setAccountNbr(int value) {this.accountNbr=value;}	
		 
		 public int Uid{ get{return this.uid;} set{this.uid=value;}}
		 public int getUid() {return this.uid;}
		 public void setUid(int value) {this.uid=value;}	
		 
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
				 	
		 /// <summary>
		 /// User ids are stored as given, with no trimming; trimming happens only where
		 /// ODInsuranceDto writes text.
		 /// </summary>
		 public string LastUpdUserId{ get{return this.lastUpdUserId;} set{this.lastUpdUserId=value;}}
		 public string getLastUpdUserId() {return this.lastUpdUserId;}
		 public void setLastUpdUserId(string value) {this.lastUpdUserId=value;}	
				 	
		 public string CreateUserId{ get{return this.createUserId;} set{this.createUserId=value;}}
		 public string getCreateUserId() {return this.createUserId;}
		 public void setCreateUserId(string value) {this.createUserId=value;}	
	}

	#endregion ODInsuranceHistDto - end
}
