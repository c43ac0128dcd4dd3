/*
 * Carries one record of 41 fields (8 dates, 11 integers and 22 strings) and converts it to and
 * from a single string. getString formats each field as text, encrypts each piece separately with
 * DtoEncryptDecrypt and appends "##" after each, in declaration order. setObject passes such a
 * string to stringDecryption with a count of 41 and assigns the elements back in that same order.
 * The copy constructor copies all 41 fields through their getters. The field order shared by
 * getString and setObject is the only contract between them, so any field that is added, removed
 * or moved must change in both places, in the count and in the copy constructor.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    public class MvRegDto
    {
        #region Private Instance Variables  

    private String canReasonCd;
    private DateTime createTs;
    private String createUserid;
    private DateTime credDt;
    /// <summary>
    /// DecalCcyy is held as text, whereas PlateCcyy is an int. It is therefore written trimmed
    /// (null becomes empty) and read back without numeric parsing.
    /// </summary>
    private String decalCcyy;
    private String decalNbr;
    private String decalType;
    private String groupId;
    private int gvw;
    private String hvutNxtRegPrd;
    private int insCompanyCd;
    private DateTime lastUpdTs;
    private String lastUpdUserid;
    private String leaseF;
    private int messageId;
    private int noOfMonths;
    private DateTime oprDt;
    private String personPlateType;
    /// <summary>
    /// PlateCcyy is numeric. An unset value is written as "0", and setObject requires numeric text
    /// for it.
    /// </summary>
    private int plateCcyy;
    private String plateNbr;
    private String plateType;
    private String policyNbr;
    private int priCan;
    private DateTime regExpDt;
    private int regId;
    private DateTime regIssueDt;
    private String regStat;
    private DateTime regStatTs;
    private String regType;
    private String regUse;
    private int srvcTransId;
    private int stickerNbr;
    private int tempRegDays;
    private String tempRegF;
    private String tempRegNbr;
    private String turnInCd;
    private DateTime turnInDt;
    private String unitNbr;
    private int vehId;
    private String wgtGrp;
    private String workstationId;
  

        #endregion  

        #region Constructors
        /// <summary>
        /// Leaves strings null, integers 0 and dates at DateTime.MinValue. getString writes these
        /// as empty text, "0" and empty text respectively.
        /// </summary>
        public MvRegDto()
        {
        }

        /// <summary>
        /// Copies every field through the source's getters. All members are value types or
        /// immutable strings, so the two objects share nothing mutable afterwards.
        /// </summary>
        public MvRegDto(MvRegDto mvReg)
        {
        this.canReasonCd = mvReg.CanReasonCd;
        this.createTs = mvReg.CreateTs;
        this.createUserid = mvReg.CreateUserid;
        this.credDt = mvReg.CredDt;
        this.decalCcyy = mvReg.DecalCcyy;
        this.decalNbr = mvReg.DecalNbr;
        this.decalType = mvReg.DecalType;
        this.groupId = mvReg.GroupId;
        this.gvw = mvReg.Gvw;
        this.hvutNxtRegPrd = mvReg.HvutNxtRegPrd;
        this.insCompanyCd = mvReg.InsCompanyCd;
        this.lastUpdTs = mvReg.LastUpdTs;
        this.lastUpdUserid = mvReg.LastUpdUserid;
        this.leaseF = mvReg.LeaseF;
        this.messageId = mvReg.MessageId;
        this.noOfMonths = mvReg.NoOfMonths;
        this.oprDt = mvReg.OprDt;
        this.personPlateType = mvReg.PersonPlateType;
        this.plateCcyy = mvReg.PlateCcyy;
        this.plateNbr = mvReg.PlateNbr;
        this.plateType = mvReg.PlateType;
        this.policyNbr = mvReg.PolicyNbr;
        this.priCan = mvReg.PriCan;
        this.regExpDt = mvReg.RegExpDt;
        this.regId = mvReg.RegId;
        this.regIssueDt = mvReg.RegIssueDt;
        this.regStat = mvReg.RegStat;
        this.regStatTs = mvReg.RegStatTs;
        this.regType = mvReg.RegType;
        this.regUse = mvReg.RegUse;
        this.srvcTransId = mvReg.SrvcTransId;
        this.stickerNbr = mvReg.StickerNbr;
        this.tempRegDays = mvReg.TempRegDays;
        this.tempRegF = mvReg.TempRegF;
        this.tempRegNbr = mvReg.TempRegNbr;
        this.turnInCd = mvReg.TurnInCd;
        this.turnInDt = mvReg.TurnInDt;
        this.unitNbr = mvReg.UnitNbr;
        this.vehId = mvReg.VehId;
        this.wgtGrp = mvReg.WgtGrp;
        this.workstationId = mvReg.WorkstationId;
        }      
        #endregion  

        #region Properties  

        public String CanReasonCd
        {
            get { return canReasonCd; }
            set { canReasonCd = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        public DateTime CredDt
        {
            get { return credDt; }
            set { credDt = value; }
        }
        public String DecalCcyy
        {
            get { return decalCcyy; }
            set { decalCcyy = value; }
        }
        public String DecalNbr
        {
            get { return decalNbr; }
            set { decalNbr = value; }
        }
        public String DecalType
        {
            get { return decalType; }
            set { decalType = value; }
        }
        public String GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
        public int Gvw
        {
            get { return gvw; }
            set { gvw = value; }
        }
        public String HvutNxtRegPrd
        {
            get { return hvutNxtRegPrd; }
            set { hvutNxtRegPrd = value; }
        }
        public int InsCompanyCd
        {
            get { return insCompanyCd; }
            set { insCompanyCd = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public String LeaseF
        {
            get { return leaseF; }
            set { leaseF = value; }
        }
        public int MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }
        public int NoOfMonths
        {
            get { return noOfMonths; }
            set { noOfMonths = value; }
        }
        public DateTime OprDt
        {
            get { return oprDt; }
            set { oprDt = value; }
        }
        public String PersonPlateType
        {
            get { return personPlateType; }
            set { personPlateType = value; }
        }
        public int PlateCcyy
        {
            get { return plateCcyy; }
            set { plateCcyy = value; }
        }
        public String PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }
        public String PlateType
        {
            get { return plateType; }
            set { plateType = value; }
        }
        public String PolicyNbr
        {
            get { return policyNbr; }
            set { policyNbr = value; }
        }
        public int PriCan
        {
            get { return priCan; }
            set { priCan = value; }
        }
        public DateTime RegExpDt
        {
            get { return regExpDt; }
            set { regExpDt = value; }
        }
        public int RegId
        {
            get { return regId; }
            set { regId = value; }
        }
        public DateTime RegIssueDt
        {
            get { return regIssueDt; }
            set { regIssueDt = value; }
        }
        public String RegStat
        {
            get { return regStat; }
            set { regStat = value; }
        }
        public DateTime RegStatTs
        {
            get { return regStatTs; }
            set { regStatTs = value; }
        }
        public String RegType
        {
            get { return regType; }
            set { regType = value; }
        }
        public String RegUse
        {
            get { return regUse; }
            set { regUse = value; }
        }
        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }
        public int StickerNbr
        {
            get { return stickerNbr; }
            set { stickerNbr = value; }
        }
        public int TempRegDays
        {
            get { return tempRegDays; }
            set { tempRegDays = value; }
        }
        public String TempRegF
        {
            get { return tempRegF; }
            set { tempRegF = value; }
        }
        public String TempRegNbr
        {
            get { return tempRegNbr; }
            set { tempRegNbr = value; }
        }
        public String TurnInCd
        {
            get { return turnInCd; }
            set { turnInCd = value; }
        }
        public DateTime TurnInDt
        {
            get { return turnInDt; }
            set { turnInDt = value; }
        }
        public String UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }
        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }
        public String WgtGrp
        {
            get { return wgtGrp; }
            set { wgtGrp = value; }
        }
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        #endregion

        #region Serialization   

        /// <summary>
        /// Concatenates 41 encrypted pieces, each followed by "##". Because every field, including
        /// the last, gets a separator, the output ends with "##". The first pieces are, in order,
        /// CanReasonCd, CreateTs and CreateUserid, and setObject relies on this exact order.
        /// </summary>
        public String getString()
        {
        String strRecord = "";
        DtoEncryptDecrypt dtoEncryptDecryptObj = new DtoEncryptDecrypt();
        try
        {  
            // Strings are trimmed and null becomes empty text, so null, empty and all-blank values
            // produce the same output.
            strRecord += dtoEncryptDecryptObj.stringEncryption((CanReasonCd == null ? "" : CanReasonCd.Trim())) + "##";
            // Dates here are written with DateTime.ToString(), which uses the current culture's
            // general date/long time pattern rather than a fixed format.
            // StringUtil.ConvertToDateTime in setObject must be able to read that text, so reading
            // under a different culture can change or break the parsed value. DateTime.MinValue is
            // written as empty text instead.
            strRecord += dtoEncryptDecryptObj.stringEncryption((CreateTs == DateTime.MinValue ? "" : CreateTs.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((CredDt == DateTime.MinValue ? "" : CredDt.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((DecalCcyy == null ? "" : DecalCcyy.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((DecalNbr == null ? "" : DecalNbr.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((DecalType == null ? "" : DecalType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((GroupId == null ? "" : GroupId.Trim())) + "##";
            // Integers are written with Convert.ToString, so an unset integer is written as "0".
            // Unlike an unset date or string, it cannot be told apart from a real zero.
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(Gvw)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((HvutNxtRegPrd == null ? "" : HvutNxtRegPrd.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(InsCompanyCd)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LeaseF == null ? "" : LeaseF.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(MessageId)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(NoOfMonths)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((OprDt == DateTime.MinValue ? "" : OprDt.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((PersonPlateType == null ? "" : PersonPlateType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(PlateCcyy)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((PlateNbr == null ? "" : PlateNbr.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((PlateType == null ? "" : PlateType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((PolicyNbr == null ? "" : PolicyNbr.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(PriCan)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RegExpDt == DateTime.MinValue ? "" : RegExpDt.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(RegId)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RegIssueDt == DateTime.MinValue ? "" : RegIssueDt.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RegStat == null ? "" : RegStat.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RegStatTs == DateTime.MinValue ? "" : RegStatTs.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RegType == null ? "" : RegType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RegUse == null ? "" : RegUse.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(StickerNbr)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(TempRegDays)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((TempRegF == null ? "" : TempRegF.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((TempRegNbr == null ? "" : TempRegNbr.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((TurnInCd == null ? "" : TurnInCd.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((TurnInDt == DateTime.MinValue ? "" : TurnInDt.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((UnitNbr == null ? "" : UnitNbr.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(VehId)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((WgtGrp == null ? "" : WgtGrp.Trim())) + "##";
            // WorkstationId is the 41st and last piece, and it too gets a trailing "##".
            strRecord += dtoEncryptDecryptObj.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";  
        }
        catch(Exception e)
        {
            throw e;
        }

        // Returns the concatenated string. Any exception from stringEncryption or Trim reaches the
        // caller through the catch, and no partial record is returned.
        return strRecord;
        }

        /// <summary>
        /// Reverses getString. stringDecryption receives the whole string and fieldsCount, and the
        /// returned array is read in order through decFieldIndex, from index 0 up to index 40. If
        /// the array holds fewer elements, the read that passes its end throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void setObject(String tempString)
        {
        // Equals the 41 fields written by getString and read below.
        int fieldsCount = 41;
        String[] tempStringArr = new String[fieldsCount];
        DtoEncryptDecrypt dtoEncryptDecryptObj = new DtoEncryptDecrypt();

         try
        {  
            int decFieldIndex = 0;
            //Decrypting String Object into Array
            tempStringArr = dtoEncryptDecryptObj.stringDecryption(tempString, fieldsCount);

            // String fields are assigned exactly as decrypted, with no trimming and no null
            // handling.
            CanReasonCd = tempStringArr[decFieldIndex++];
            // Parses the date text written by getString. Whether an empty element comes back as
            // DateTime.MinValue is decided by StringUtil.ConvertToDateTime.
            CreateTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            CreateUserid = tempStringArr[decFieldIndex++];
            CredDt = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            DecalCcyy = tempStringArr[decFieldIndex++];
            DecalNbr = tempStringArr[decFieldIndex++];
            DecalType = tempStringArr[decFieldIndex++];
            GroupId = tempStringArr[decFieldIndex++];
            // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
            // non-numeric text. The catch rethrows, and properties assigned before the failing
            // element keep their new values.
            Gvw = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            HvutNxtRegPrd = tempStringArr[decFieldIndex++];
            InsCompanyCd = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            LastUpdUserid = tempStringArr[decFieldIndex++];
            LeaseF = tempStringArr[decFieldIndex++];
            MessageId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            NoOfMonths = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            OprDt = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            PersonPlateType = tempStringArr[decFieldIndex++];
            // PlateCcyy is parsed with Convert.ToInt32. DecalCcyy, read earlier, is kept as text.
            PlateCcyy = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            PlateNbr = tempStringArr[decFieldIndex++];
            PlateType = tempStringArr[decFieldIndex++];
            PolicyNbr = tempStringArr[decFieldIndex++];
            PriCan = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            RegExpDt = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            RegId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            RegIssueDt = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            RegStat = tempStringArr[decFieldIndex++];
            RegStatTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            RegType = tempStringArr[decFieldIndex++];
            RegUse = tempStringArr[decFieldIndex++];
            SrvcTransId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            StickerNbr = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            TempRegDays = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            TempRegF = tempStringArr[decFieldIndex++];
            TempRegNbr = tempStringArr[decFieldIndex++];
            TurnInCd = tempStringArr[decFieldIndex++];
            TurnInDt = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            UnitNbr = tempStringArr[decFieldIndex++];
            // VehId is read at index 38. Only WgtGrp and WorkstationId follow, at indexes 39 and
            // 40.
            VehId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            WgtGrp = tempStringArr[decFieldIndex++];
            WorkstationId = tempStringArr[decFieldIndex++]; 
        }
        catch(Exception e)
        {
            throw e;
        }
        }  
        #endregion
    }
}
