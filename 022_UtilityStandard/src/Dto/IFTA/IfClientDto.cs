/*
 * Holds one client account record and turns it into a single string, and back, where each field is
 * passed through DtoEncryptDecrypt.stringEncryption and followed by "##". getString writes 21
 * fields in a fixed order, and setObject reads 21 entries back by position, so any field added,
 * removed or moved must change both methods in step. equals decides sameness from a subset of the
 * status, license, suspension, purge-flag and comment fields rather than from the whole record.
 * The linked EntClientDto is kept in one field that the property and the get/set methods all read
 * and write.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.IFTA
{
    public class IfClientDto : IftaBaseDto
    {
        private int accountNbr;
        private int accountSeq;
        private string acStatusInd;
        private int can;
        private string comment;
        private string carrierName;
        private DateTime acStatEffDt;
        private int drvLicNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string prvIfJurLic;
        private short prvIfJurLicYr;
        private string prvIfJurSus;
        private short prvIfJurSusYr;
        private string prvIfLic;
        private string prvIfSus;
        private string collectionFlag;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;
        private int oldAccountNbr;
        private string _noPurgeF;
        private string docketNbr;
        /// <summary>
        /// Shared by the EntClientDto property, getEntClientDto and setEntClientDto; it stays null
        /// until one of the setters assigns it.
        /// </summary>
        private EntClientDto entClientDto = null;

        /// <summary>
        /// Returns true only when o is exactly an IfClientDto, since a subclass instance fails the
        /// GetType check, and the status date, status indicator, license number, the six prior
        /// license and suspension fields, the no-purge flag and the comment all match. Account
        /// numbers, CAN, sequence, timestamps, user, office and carrier fields are not looked at,
        /// so records for different accounts can compare equal. A null o gives false.
        /// </summary>
        public bool equals(object o)
        {
            bool rtn = false;
            if (o != null)
            {
                if (o.GetType() == typeof(IfClientDto))
                {
                    IfClientDto clntDto = (IfClientDto)o;
                    // Comment is compared after trimming, with null treated as empty, so null, ""
                    // and "  " all match; the other fields go through StringUtil.isEqual instead.
                    if (this.AcStatEffDt.Equals(clntDto.AcStatEffDt) &&
                        StringUtil.isEqual(this.AcStatusInd, clntDto.AcStatusInd) &&
                        StringUtil.isEqual(this.DrvLicNbr, clntDto.DrvLicNbr) &&
                        StringUtil.isEqual(this.PrvIfLic, clntDto.PrvIfLic) &&
                        StringUtil.isEqual(this.PrvIfJurLic, clntDto.PrvIfJurLic) &&
                        StringUtil.isEqual(this.PrvIfJurLicYr, clntDto.PrvIfJurLicYr) &&
                        StringUtil.isEqual(this.PrvIfSus, clntDto.PrvIfSus) &&
                        StringUtil.isEqual(this.PrvIfJurSus, clntDto.PrvIfJurSus) &&
                        StringUtil.isEqual(this.PrvIfJurSusYr, clntDto.PrvIfJurSusYr) &&
                        StringUtil.isEqual(this.NoPurgeF, clntDto.NoPurgeF) &&
                        (this.Comment ?? "").Trim().Equals((clntDto.Comment ?? "").Trim()))
                    {
                        rtn = true;
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Not written by getString, assigned by setObject or compared by equals, so after
        /// setObject it keeps whatever value the object already had.
        /// </summary>
        public int AccountNbr { get { return this.accountNbr; } set { this.accountNbr = value; } }
        public int AccountSeq { get { return this.accountSeq; } set { this.accountSeq = value; } }
        public string AcStatusInd { get { return this.acStatusInd; } set { this.acStatusInd = value; } }
        public int Can { get { return this.can; } set { this.can = value; } }
        public string Comment { get { return this.comment; } set { this.comment = value; } }

        /// <summary>
        /// Builds the string field by field, each encrypted on its own and followed by "##", so the
        /// result also ends with "##". Null strings are written as "" and most strings are trimmed
        /// first; LastUpdUserId is not trimmed. Any exception from the encryptor reaches the
        /// caller.
        /// </summary>
        public string getString()
        {
            string clntDtls = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                clntDtls = clntDtls + dtoEncDec.stringEncryption(Can.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(AccountSeq.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(AcStatusInd == null ? "" : AcStatusInd.Trim()) + "##";
                // An unset status date (DateTime.MinValue) is written as "", which setObject maps
                // back to DateTime.MinValue; LastUpdTs and CreateTs below are written with
                // ToString even when unset.
                clntDtls = clntDtls + dtoEncDec.stringEncryption(AcStatEffDt == DateTime.MinValue ? "" : AcStatEffDt.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(DrvLicNbr.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(PrvIfLic == null ? "" : PrvIfLic.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(PrvIfJurLic == null ? "" : PrvIfJurLic.Trim()) + "##"; ;
                clntDtls = clntDtls + dtoEncDec.stringEncryption(PrvIfJurLicYr.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(PrvIfSus == null ? "" : PrvIfSus.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(PrvIfJurSus == null ? "" : PrvIfJurSus.Trim()) + "##"; ;
                clntDtls = clntDtls + dtoEncDec.stringEncryption(PrvIfJurSusYr.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(Comment == null ? "" : Comment.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(LastUpdTs.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(CreateTs.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(OldAccountNbr.ToString()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(NoPurgeF == null ? "" : NoPurgeF.Trim()) + "##";
                clntDtls = clntDtls + dtoEncDec.stringEncryption(DocketNbr == null ? "" : DocketNbr.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return clntDtls;
        }

        /// <summary>
        /// Decrypts accString into 21 entries and assigns them by index, in the order getString
        /// wrote them. int.Parse and short.Parse throw FormatException on empty or non-numeric text
        /// and OverflowException outside the type's range, for example a year text above 32767. The
        /// exception reaches the caller with the earlier properties already assigned.
        /// </summary>
        public void setObject(string accString)
        {
            var lenTotalDecrypt = 21;
            string[] accStringArr = new string[lenTotalDecrypt];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                accStringArr = dtoEncDec.stringDecryption(accString,lenTotalDecrypt);

                Can = int.Parse(accStringArr[0]);
                AccountSeq = int.Parse(accStringArr[1]);
                // Empty entries become null here, undoing getString's null-to-empty step;
                // WorkstationId, OfficeId and CreateUserid below are assigned as decoded, so a
                // null written out comes back as an empty string.
                AcStatusInd = accStringArr[2].Equals("") ? null : accStringArr[2];
                // Empty date text restores DateTime.MinValue; any other text is parsed by
                // StringUtil.ConvertToDateTime.
                AcStatEffDt = (accStringArr[3].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(accStringArr[3]);
                DrvLicNbr = int.Parse(accStringArr[4]);
                PrvIfLic = accStringArr[5].Equals("") ? null : accStringArr[5];
                PrvIfJurLic = accStringArr[6].Equals("") ? null : accStringArr[6];
                PrvIfJurLicYr = short.Parse(accStringArr[7]);
                PrvIfSus = accStringArr[8].Equals("") ? null : accStringArr[8];
                PrvIfJurSus = accStringArr[9].Equals("") ? null : accStringArr[9];
                PrvIfJurSusYr = short.Parse(accStringArr[10]);
                Comment = accStringArr[11].Equals("") ? null : accStringArr[11];
                LastUpdTs =  (accStringArr[12].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(accStringArr[12]);
                LastUpdUserId = accStringArr[13].Equals("") ? null : accStringArr[13];
                WorkstationId = accStringArr[14];
                OfficeId = accStringArr[15];
                CreateTs =  (accStringArr[16].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(accStringArr[16]);
                CreateUserid = accStringArr[17];
                OldAccountNbr = int.Parse(accStringArr[18]);
                NoPurgeF = accStringArr[19].Equals("") ? null : accStringArr[19];
                DocketNbr = accStringArr[20].Equals("") ? null : accStringArr[20];

            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Like CollectionFlag, it is neither part of the encoded string nor of the equality check.
        /// </summary>
        public string CarrierName { get { return this.carrierName; } set { this.carrierName = value; } }

        /// <summary>
        /// Reads and writes the same field as getEntClientDto and setEntClientDto.
        /// </summary>
        public EntClientDto EntClientDto { get { return this.entClientDto; } set { this.entClientDto = value; } }

        public EntClientDto getEntClientDto()
        {
            return this.entClientDto;
        }

        public IfClientDto getTINAccount(int tinNo)
        {
            return null;
        }

        public DateTime AcStatEffDt { get { return this.acStatEffDt; } set { this.acStatEffDt = value; } }

        public int DrvLicNbr { get { return this.drvLicNbr; } set { this.drvLicNbr = value; } }

        public DateTime LastUpdTs { get { return this.lastUpdTs; } set { this.lastUpdTs = value; } }

        public string LastUpdUserId { get { return this.lastUpdUserId; } set { this.lastUpdUserId = value; } }

        public string PrvIfJurLic { get { return this.prvIfJurLic; } set { this.prvIfJurLic = value; } }

        /// <summary>
        /// Held as a short and written with ToString, so an unset year is encoded as "0" and parsed
        /// back to 0.
        /// </summary>
        public short PrvIfJurLicYr { get { return this.prvIfJurLicYr; } set { this.prvIfJurLicYr = value; } }

        public string PrvIfJurSus { get { return this.prvIfJurSus; } set { this.prvIfJurSus = value; } }

        public short PrvIfJurSusYr { get { return this.prvIfJurSusYr; } set { this.prvIfJurSusYr = value; } }

        public string PrvIfLic { get { return this.prvIfLic; } set { this.prvIfLic = value; } }

        public string PrvIfSus { get { return this.prvIfSus; } set { this.prvIfSus = value; } }



        public void setEntClientDto(EntClientDto dto)
        {
            this.entClientDto = dto;
        }
        public string CollectionFlag { get { return this.collectionFlag; } set { this.collectionFlag = value; } }
        public string WorkstationId { get { return this.workstationId; } set { this.workstationId = value; } }
        public string OfficeId { get { return this.officeId; } set { this.officeId = value; } }
        public DateTime CreateTs { get { return this.createTs; } set { this.createTs = value; } }
        public string CreateUserid { get { return this.createUserid; } set { this.createUserid = value; } }
        public int OldAccountNbr { get { return this.oldAccountNbr; } set { this.oldAccountNbr = value; } }

        /// <summary>
        /// Included both in the encoded string, at position 19, and in the equality check.
        /// </summary>
        public string NoPurgeF { get { return this._noPurgeF; } set { this._noPurgeF = value; } }
        public string DocketNbr { get { return this.docketNbr; } set { this.docketNbr = value; } }

    }


}
