/*
 * Holds one service-provider record of ten scalar values plus an attached EntClientDto, and turns
 * the scalar values into one delimited string and back. getString encrypts each value on its own
 * with DtoEncryptDecrypt and joins the pieces with "##" in a fixed order. setObject passes such a
 * string to stringDecryption and assigns the decoded pieces back in that same order, so the two
 * methods must change together. The copy constructor and the properties read and write the same
 * private fields, and neither conversion method touches the EntClientDto.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitSrvcProviderDto
    {
        private int accountNbr;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private String pwrOfAttorneyF;
        private DateTime sproviderEffDt;
        private DateTime sproviderExpDt;
        private int srvcPrvdrId;
        private int uid;
        /// <summary>
        /// Starts as a new EntClientDto, so EntServiceProvider returns an object before any setter
        /// runs; it is null only if null is assigned to it.
        /// </summary>
        private EntClientDto entClientDto=new EntClientDto();
        private String workStationId;

        public McsPermitSrvcProviderDto() { }

        /// <summary>
        /// Copies the ten scalar fields, writing WorkStationId through its property. The
        /// EntClientDto is not copied, so the new object keeps its own fresh instance rather than
        /// sharing the source's.
        /// </summary>
        public McsPermitSrvcProviderDto(McsPermitSrvcProviderDto mcsPermitSrvcProvider) {
		    this.accountNbr = mcsPermitSrvcProvider.AccountNbr;
		    this.lastUpdTs = mcsPermitSrvcProvider.LastUpdTs;
		    this.lastUpdUserid = mcsPermitSrvcProvider.LastUpdUserid;
		    this.officeId = mcsPermitSrvcProvider.OfficeId;
		    this.pwrOfAttorneyF = mcsPermitSrvcProvider.PwrOfAttorneyF;
		    this.sproviderEffDt = mcsPermitSrvcProvider.SproviderEffDt;
		    this.sproviderExpDt = mcsPermitSrvcProvider.SproviderExpDt;
		    this.srvcPrvdrId = mcsPermitSrvcProvider.SrvcPrvdrId;
		    this.uid = mcsPermitSrvcProvider.Uid;
		    this.WorkStationId=mcsPermitSrvcProvider.WorkStationId;
	    }

        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                accountNbr = value;
            }
        }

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

        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                lastUpdUserid = value;
            }
        }

        public String OfficeId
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

        public String PwrOfAttorneyF
        {
            get
            {
                return pwrOfAttorneyF;
            }
            set
            {
                pwrOfAttorneyF = value;
            }
        }

        public DateTime SproviderEffDt
        {
            get
            {
                return sproviderEffDt;
            }
            set
            {
                sproviderEffDt = value;
            }
        }

        public DateTime SproviderExpDt
        {
            get
            {
                return sproviderExpDt;
            }
            set
            {
                sproviderExpDt = value;
            }
        }

        public int SrvcPrvdrId
        {
            get
            {
                return srvcPrvdrId;
            }
            set
            {
                srvcPrvdrId = value;
            }
        }

        public int Uid
        {
            get
            {
                return uid;
            }
            set
            {
                uid = value;
            }
        }

        public EntClientDto EntServiceProvider {
            get
            {
                return entClientDto;
            }
            set { 
                entClientDto = value;
            }
        }
		
        public String WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        /// <summary>
        /// Builds the string field by field: each value is turned to text, encrypted on its own and
        /// followed by "##". The result is E(AccountNbr)##E(LastUpdTs)##…##E(WorkStationId)##, with
        /// a separator after the last field as well. For AccountNbr 42 the first piece is the
        /// encryption of "42".
        /// </summary>
        public String getString()
	    {
		    String tempString = "";
		    DtoEncryptDecrypt encyptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
		    try {           
			    tempString+=encyptDecrypt.stringEncryption(Convert.ToString(AccountNbr))+ "##";
			    // A DateTime left at MinValue counts as unset and is written as an empty string
			    // instead of a formatted date; both provider dates follow the same rule.
			    tempString+=encyptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))+ "##";
			    // Null strings become empty and other strings are trimmed, so surrounding spaces
			    // do not survive a round trip through setObject.
			    tempString+=encyptDecrypt.stringEncryption(LastUpdUserid==null ? "" : LastUpdUserid.Trim())+ "##";
			    tempString+=encyptDecrypt.stringEncryption(OfficeId==null ? "" : OfficeId.Trim())+ "##";
			    tempString+=encyptDecrypt.stringEncryption(PwrOfAttorneyF==null ? "" : PwrOfAttorneyF.Trim())+ "##";
			    tempString+=encyptDecrypt.stringEncryption(SproviderEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SproviderEffDt))+ "##";
			    tempString+=encyptDecrypt.stringEncryption(SproviderExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SproviderExpDt))+ "##";
			    tempString+=encyptDecrypt.stringEncryption(Convert.ToString(SrvcPrvdrId))+ "##";
			    tempString+=encyptDecrypt.stringEncryption(Convert.ToString(Uid))+ "##";
			    tempString+=encyptDecrypt.stringEncryption(WorkStationId==null ? "" : WorkStationId.Trim())+ "##";
		    } catch(Exception e) {
			    throw e;
		    }
		    return tempString;
	    }

	    /// <summary>
	    /// Reverses getString: the string and a field count go to stringDecryption, and the
	    /// returned array is read with a running index, so the assignments must stay in the exact
	    /// order getString writes them.
	    /// </summary>
	    public void setObject(String tempString)
	    {
		    int recCount = 11;
            String[] stringData = new String[recCount];
            DtoEncryptDecrypt aa = new DtoEncryptDecrypt();
		    try {			           
			    int count = 0;
			    stringData = aa.stringDecryption(tempString,recCount);
			    // Convert.ToInt32 throws FormatException on an empty or non-numeric piece. That
			    // exception, like any other here, reaches the caller with the fields assigned
			    // before it already changed.
			    AccountNbr = Convert.ToInt32(stringData[count++]);
			    LastUpdTs =stringData[count++].ConvertToDateTime();
			    LastUpdUserid = stringData[count++];
			    OfficeId = stringData[count++];
			    PwrOfAttorneyF = stringData[count++];
			    SproviderEffDt = stringData[count++].ConvertToDateTime();
			    SproviderExpDt =stringData[count++].ConvertToDateTime();
			    SrvcPrvdrId = Convert.ToInt32(stringData[count++]);
			    Uid = Convert.ToInt32(stringData[count++]);
			    WorkStationId = stringData[count++];
		    } catch (Exception e) {
			    throw e;
		    }
        }
    }
}
