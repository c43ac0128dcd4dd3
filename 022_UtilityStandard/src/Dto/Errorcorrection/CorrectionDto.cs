/*
 * Holds one correction header as private fields reached three ways: Java-style get/set method
 * pairs, PascalCase properties over some of those same fields under other names, and
 * auto-properties with no private field of their own. getString turns the 26 private fields into
 * one text, each value encrypted on its own with DtoEncryptDecrypt and closed by "##". setObject
 * takes such a text apart by position. Both methods must list the fields in the same order and
 * count, because nothing in the text names a field and setObject relies on position alone.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The header of one error correction or audit of a fleet (MCS_IR_COR): the fleet and
    /// supplement it corrects, its type, who made it and when, the audit flags and the mileage
    /// period it covers. getString/setObject carry it as one encrypted text, field by field.
    /// </summary>
    [Serializable]
    public class CorrectionDto
    {
        /// <summary>
        /// Key of the correction; getCorUid/setCorUid and the CorUid property all read and write
        /// this one field.
        /// </summary>
        private int corUid;
        private int accountNbr;
        private short fltNbr;
        private short fltExpCcYy;
        private short fltExpMm;
        private short suppNbr;
        private short corSuppNbr;
        private string corTypeInd;
        /// <summary>
        /// Left at DateTime.MinValue when never set; getString writes this date, and each other
        /// DateTime field at MinValue, as an empty segment rather than a formatted date.
        /// </summary>
        private DateTime corDt;
        private string corPerson;
        private DateTime corResultEntryDt;
        private string caseNbr;
        private string comment;
        private string auditRefundF;
        private string recommendRefundF;
        private string fullFeeF;
        private string simpleAuditF;
        private string auditorPhnNbr;
        private string auditorPhnExt;
        private DateTime mlgFromDt;
        private DateTime mlgToDt;
        private string operationType;
        private DateTime createTS;
        private string createUserId;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        /// <summary>
        /// This and the six auto-properties below it have no private field and are not written by
        /// getString, so they do not survive a getString/setObject round trip.
        /// </summary>
        public DateTime AuditAdminApprovalDt { get; set; }

        public DateTime AuditApprovalDt { get; set; }

        public string AuditApprovalF { get; set; }

        public string OfficeId { get; set; }

        public string WorkStationId { get; set; }

        public string CashDrawID { get; set; }

        public string SuppTypeInd { get; set; }

        /// <summary>
        /// Setter only, with no matching getSuppTypeInd; callers read the value through the
        /// SuppTypeInd property, which this method writes.
        /// </summary>
        public void setSuppTypeInd(string value)
        {
            SuppTypeInd = value;
        }

        public int getCorUid()
        {
            return corUid;
        }

        public void setCorUid(int value)
        {
            corUid = value;
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public short getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(short value)
        {
            fltNbr = value;
        }

        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }

        public short getFltExpMm()
        {
            return fltExpMm;
        }

        public void setFltExpMm(short value)
        {
            fltExpMm = value;
        }

        public short getSuppNbr()
        {
            return suppNbr;
        }

        public void setSuppNbr(short value)
        {
            suppNbr = value;
        }

        public short getCorSuppNbr()
        {
            return corSuppNbr;
        }

        public void setCorSuppNbr(short value)
        {
            corSuppNbr = value;
        }

        public string getCorTypeInd()
        {
            return corTypeInd;
        }

        public void setCorTypeInd(string value)
        {
            corTypeInd = value;
        }

        public DateTime getCorDt()
        {
            return corDt;
        }

        public void setCorDt(DateTime value)
        {
            corDt = value;
        }

        public string getCorPerson()
        {
            return corPerson;
        }

        public void setCorPerson(string value)
        {
            corPerson = value;
        }

        public DateTime getCorResultEntryDt()
        {
            return corResultEntryDt;
        }

        public void setCorResultEntryDt(DateTime value)
        {
            corResultEntryDt = value;
        }

        public string getCaseNbr()
        {
            return caseNbr;
        }

        public void setCaseNbr(string value)
        {
            caseNbr = value;
        }

        public string getComment()
        {
            return comment;
        }

        public void setComment(string value)
        {
            comment = value;
        }

        public string getAuditRefundF()
        {
            return auditRefundF;
        }

        public void setAuditRefundF(string value)
        {
            auditRefundF = value;
        }

        public string getRecommendRefundF()
        {
            return recommendRefundF;
        }

        public void setRecommendRefundF(string value)
        {
            recommendRefundF = value;
        }

        public string getFullFeeF()
        {
            return fullFeeF;
        }

        public void setFullFeeF(string value)
        {
            fullFeeF = value;
        }

        public string getSimpleAuditF()
        {
            return simpleAuditF;
        }

        public void setSimpleAuditF(string value)
        {
            simpleAuditF = value;
        }

        public string getAuditorPhnNbr()
        {
            return auditorPhnNbr;
        }

        public void setAuditorPhnNbr(string value)
        {
            auditorPhnNbr = value;
        }

        public string getAuditorPhnExt()
        {
            return auditorPhnExt;
        }

        public void setAuditorPhnExt(string value)
        {
            auditorPhnExt = value;
        }

        public DateTime getMlgFromDt()
        {
            return mlgFromDt;
        }

        public void setMlgFromDt(DateTime value)
        {
            mlgFromDt = value;
        }

        public DateTime getMlgToDt()
        {
            return mlgToDt;
        }

        public void setMlgToDt(DateTime value)
        {
            mlgToDt = value;
        }

        public string getOperationType()
        {
            return operationType;
        }

        public void setOperationType(string value)
        {
            operationType = value;
        }

        public DateTime getCreateTS()
        {
            return createTS;
        }

        public void setCreateTS(DateTime value)
        {
            createTS = value;
        }

        public string getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(string value)
        {
            createUserId = value;
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        /// <summary>
        /// The properties from here on are second names for fields that already have get/set
        /// methods; a change made one way is seen the other way because both use the same private
        /// field.
        /// </summary>
        public int CorUid
        {
            get { return corUid; }
            set { corUid = value; }
        }

        public string CorPerson
        {
            get { return corPerson; }
            set { corPerson = value; }
        }

        public DateTime MlgFromDt
        {
            get { return mlgFromDt; }
            set { mlgFromDt = value; }
        }

        public DateTime MlgToDt
        {
            get { return mlgToDt; }
            set { mlgToDt = value; }
        }

        public string OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }

        /// <summary>
        /// AccountNo, FleetNo, FltExpYear, FltExpMonth and SuppNo rename accountNbr, fltNbr,
        /// fltExpCcYy, fltExpMm and suppNbr; corSuppNbr has no property and is reached only through
        /// its methods.
        /// </summary>
        public int AccountNo
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public short FleetNo
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }

        public short FltExpYear
        {
            get { return fltExpCcYy; }
            set { fltExpCcYy = value; }
        }

        public short FltExpMonth
        {
            get { return fltExpMm; }
            set { fltExpMm = value; }
        }

        public short SuppNo
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        /// <summary>The fields in declaration order, each encrypted and followed by "##".</summary>
        public string getString()
        {
            // Built by appending one segment per field, so a header with corUid 5 starts with the
            // encrypted text of "5" followed by "##", and the finished text always ends in "##".
            string tempString = "";
            // One encryptor serves every field; each value is encrypted separately, so the "##"
            // separators stay outside the encrypted pieces.
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            // Numeric fields go through Convert.ToString, so a zero key is written as "0", not as
            // an empty segment.
            tempString += encryptor.stringEncryption(Convert.ToString(corUid)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(accountNbr)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(fltNbr)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(fltExpCcYy)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(fltExpMm)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(suppNbr)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(corSuppNbr)) + "##";
            // A null string is encrypted the same as "", so null and empty cannot be told apart
            // once setObject reads the text back.
            tempString += encryptor.stringEncryption(corTypeInd ?? "") + "##";
            // StringUtil.DateTimeToString sets the text form of dates, and setObject reads them
            // back with StringUtil.ConvertToDateTime, so the two must stay in step.
            tempString += encryptor.stringEncryption((corDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(corDt)) + "##";
            tempString += encryptor.stringEncryption(corPerson ?? "") + "##";
            tempString += encryptor.stringEncryption((corResultEntryDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(corResultEntryDt)) + "##";
            tempString += encryptor.stringEncryption(caseNbr ?? "") + "##";
            tempString += encryptor.stringEncryption(comment ?? "") + "##";
            tempString += encryptor.stringEncryption(auditRefundF ?? "") + "##";
            tempString += encryptor.stringEncryption(recommendRefundF ?? "") + "##";
            tempString += encryptor.stringEncryption(fullFeeF ?? "") + "##";
            tempString += encryptor.stringEncryption(simpleAuditF ?? "") + "##";
            tempString += encryptor.stringEncryption(auditorPhnNbr ?? "") + "##";
            tempString += encryptor.stringEncryption(auditorPhnExt ?? "") + "##";
            tempString += encryptor.stringEncryption((mlgFromDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(mlgFromDt)) + "##";
            tempString += encryptor.stringEncryption((mlgToDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(mlgToDt)) + "##";
            tempString += encryptor.stringEncryption(operationType ?? "") + "##";
            tempString += encryptor.stringEncryption((createTS == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(createTS)) + "##";
            tempString += encryptor.stringEncryption(createUserId ?? "") + "##";
            tempString += encryptor.stringEncryption((lastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(lastUpdTs)) + "##";
            // This is the last of the 26 segments. Adding a field here means adding it at the same
            // position in setObject and raising the count passed to stringDecryption.
            tempString += encryptor.stringEncryption(lastUpdUserId ?? "") + "##";
            return tempString;
        }

        /// <summary>Reads the text getString wrote, field by field in the same order.</summary>
        public void setObject(string tempString)
        {
            DtoEncryptDecrypt decryptor = new DtoEncryptDecrypt();
            // 26 is the number of segments getString writes. The array is then read strictly by
            // position, so a text with another order or count puts values into the wrong fields.
            string[] values = decryptor.stringDecryption(tempString, 26);
            // i advances once per field, so each assignment below takes the next segment, in
            // exactly the order getString wrote them.
            int i = 0;
            // Number fields are parsed back with StringUtil.ConvertToInt and ConvertToShort,
            // matching the int and short types they were written from.
            corUid = StringUtil.ConvertToInt(values[i++]);
            accountNbr = StringUtil.ConvertToInt(values[i++]);
            fltNbr = StringUtil.ConvertToShort(values[i++]);
            fltExpCcYy = StringUtil.ConvertToShort(values[i++]);
            fltExpMm = StringUtil.ConvertToShort(values[i++]);
            suppNbr = StringUtil.ConvertToShort(values[i++]);
            corSuppNbr = StringUtil.ConvertToShort(values[i++]);
            // String fields take the decrypted segment as it stands, so a field written from null
            // comes back as whatever stringDecryption returns for an empty segment.
            corTypeInd = values[i++];
            // Dates written as an empty segment also go through ConvertToDateTime; StringUtil
            // decides which DateTime that yields.
            corDt = StringUtil.ConvertToDateTime(values[i++]);
            corPerson = values[i++];
            corResultEntryDt = StringUtil.ConvertToDateTime(values[i++]);
            caseNbr = values[i++];
            comment = values[i++];
            auditRefundF = values[i++];
            recommendRefundF = values[i++];
            fullFeeF = values[i++];
            simpleAuditF = values[i++];
            auditorPhnNbr = values[i++];
            auditorPhnExt = values[i++];
            mlgFromDt = StringUtil.ConvertToDateTime(values[i++]);
            mlgToDt = StringUtil.ConvertToDateTime(values[i++]);
            operationType = values[i++];
            createTS = StringUtil.ConvertToDateTime(values[i++]);
            createUserId = values[i++];
            lastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
            // The auto-properties, such as OfficeId and SuppTypeInd, are not touched here and keep
            // whatever they held before the call.
            lastUpdUserId = values[i++];
        }
    }
}
