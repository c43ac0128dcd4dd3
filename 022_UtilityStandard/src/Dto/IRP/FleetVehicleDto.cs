/*
 * Holds one fleet vehicle record as plain fields, each reachable both through a property and
 * through a matching get/set method pair that read and write the same field. Properties marked
 * DataMember are written by the data contract serializer. getString turns thirteen of the fields
 * into one text, encrypting each value separately with DtoEncryptDecrypt and following each with
 * "##". setObject reverses this by asking DtoEncryptDecrypt to split and decrypt the text, then
 * assigning the pieces back by position. Both methods must keep the same field order, and the
 * status, user id and office id fields are written as empty text when null and read back as null.
 */
using Utility.Standard.Util;
using System;

using System.Runtime.Serialization;
namespace Utility.Standard.Dto.IRP
{

    /// <summary>
    /// Dto for the FleetVehicle data
    /// </summary>
    [DataContract]
    [Serializable]
    public class FleetVehicleDto
    {
        /// <summary>
        /// Instance logger used only for the start, end and fatal error lines in getString and
        /// setObject; it has no DataMember attribute, so data contract serialization does not write
        /// it.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(FleetVehicleDto));

        /// <summary>
        /// Account, vehicle, sequence and registration ids start at 0; the other fields start at
        /// their type defaults, so an unset DateTime is DateTime.MinValue and an unset string is
        /// null.
        /// </summary>
        private int accountNo = 0;
        private short fltNbr;
        private short fltExpCcYy;
        private short fltExpMm;
        private int vehId = 0;
        private string vehStsInd;
        private DateTime vehSrvcTs;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private int seqNo = 0;
        private int regId = 0;
        private String plateNbr;
        private String titleNbr;
        private String unitNo;
        private String officeId;
        private string workStationId;


        /// <summary>
        /// Each property below and its get/set pair share one backing field, so a value set through
        /// either form is seen by the other.
        /// </summary>
        [DataMember]
        public int AccountNo { get => accountNo; set => accountNo = value; }
        public int getAccountNo()
        {
            return accountNo;
        }
        public void setAccountNo(int value)
        {
            accountNo = value;
        }


        [DataMember]
        public short FltNbr { get => fltNbr; set => fltNbr = value; }
        public short getFltNbr()
        {
            return fltNbr;
        }
        public void setFltNbr(short value)
        {
            fltNbr = value;
        }


        [DataMember]
        public short FltExpCcYy { get => fltExpCcYy; set => fltExpCcYy = value; }
        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }
        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }


        [DataMember]
        public short FltExpMm { get => fltExpMm; set => fltExpMm = value; }
        public short getFltExpMm()
        {
            return fltExpMm;
        }
        public void setFltExpMm(short value)
        {
            fltExpMm = value;
        }


        [DataMember]
        public int VehId { get => vehId; set => vehId = value; }
        public int getVehId()
        {
            return vehId;
        }
        public void setVehId(int value)
        {
            vehId = value;
        }


        [DataMember]
        public string VehStsInd { get => vehStsInd; set => vehStsInd = value; }
        public string getVehStsInd()
        {
            return vehStsInd;
        }
        public void setVehStsInd(string value)
        {
            vehStsInd = value;
        }

        [DataMember]
        public DateTime VehSrvcTs { get => vehSrvcTs; set => vehSrvcTs = value; }
        public DateTime getVehSrvcTs()
        {
            return vehSrvcTs;
        }
        public void setVehSrvcTs(DateTime value)
        {
            vehSrvcTs = value;
        }


        [DataMember]
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }


        [DataMember]
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }


        [DataMember]
        public int SeqNo { get => seqNo; set => seqNo = value; }
        public int getSeqNo()
        {
            return seqNo;
        }
        public void setSeqNo(int value)
        {
            seqNo = value;
        }


        [DataMember]
        public int RegId { get => regId; set => regId = value; }
        public int getRegId()
        {
            return regId;
        }
        public void setRegId(int value)
        {
            regId = value;
        }


        /// <summary>
        /// Plate, title and unit numbers are neither written by getString nor read by setObject, so
        /// setObject leaves whatever values the object already holds in them.
        /// </summary>
        [DataMember]
        public string PlateNbr { get => plateNbr; set => plateNbr = value; }
        public string getPlateNbr()
        {
            return plateNbr;
        }
        public void setPlateNbr(String value)
        {
            plateNbr = value;
        }


        [DataMember]
        public string TitleNbr { get => titleNbr; set => titleNbr = value; }
        public string getTitleNbr()
        {
            return titleNbr;
        }
        public void setTitleNbr(String value)
        {
            titleNbr = value;
        }


        /// <summary>
        /// The property is named UnitNo while its method pair is getUnitNbr/setUnitNbr; all three
        /// read or write unitNo.
        /// </summary>
        [DataMember]
        public string UnitNo { get => unitNo; set => unitNo = value; }
        public string getUnitNbr()
        {
            return unitNo;
        }
        public void setUnitNbr(String value)
        {
            unitNo = value;
        }


        [DataMember]
        public string OfficeId { get => officeId; set => officeId = value; }
        /// <summary>
        /// WorkStationId has no DataMember attribute, so data contract serialization skips it; it
        /// travels only through getString and setObject.
        /// </summary>
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        /// <summary>
        /// Builds the text in the order read back by setObject: numbers go through
        /// Convert.ToString, timestamps through StringUtil.DateTimeToString, and strings as they
        /// are. Each piece is encrypted on its own and followed by "##", so the text also ends with
        /// "##". For example, an AccountNo of 1234 adds the encryption of "1234" and then "##". An
        /// exception is logged as fatal and rethrown, so no partial text is returned.
        /// </summary>
        public string getString()
        {
            String strMsg = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            logger.debug("start - FleetVehicleDto.getString()");
            try
            {
                strMsg = dtoEncDec.stringEncryption(Convert.ToString(this.getAccountNo())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.getFltExpCcYy())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.getFltExpMm())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.getVehId())) + "##";
                // A null status is sent as empty text; setObject turns empty text back into null
                // for this field, LastUpdUserId and OfficeId.
                strMsg = strMsg + dtoEncDec.stringEncryption(this.getVehStsInd() == null ? "" : this.getVehStsInd()) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(StringUtil.DateTimeToString(this.getVehSrvcTs())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.getSeqNo())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.getRegId())) + "##";
                strMsg = strMsg + dtoEncDec.stringEncryption(this.officeId == null ? "" : this.officeId) + "##";
                // Unlike the fields above, workStationId has no null-to-empty substitution, and
                // setObject stores its piece as it is, so empty text comes back as empty text
                // rather than null.
                strMsg = strMsg + dtoEncDec.stringEncryption(Convert.ToString(this.workStationId)) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - FleetVehicleDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - FleetVehicleDto.getString()");
            return strMsg;
        }
        /// <summary>
        /// Fields are changed in place one at a time, so if a conversion fails partway, earlier
        /// fields keep their new values and later ones keep their old values, and the exception is
        /// logged and rethrown.
        /// </summary>
        public void setObject(String fleetVehicleString)
        {
            // The number of pieces asked of stringDecryption; indexes 0 to 12 are read from its
            // result.
            int noFieldValues = 14;
            // This array is replaced by the result of stringDecryption before any piece is read.
            String[] strPiece = new String[noFieldValues];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            logger.debug("start - FleetVehicleDto.setObject()");
            try
            {
                strPiece = dtoEncDec.stringDecryption(fleetVehicleString, noFieldValues);
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException on empty or
                // non-numeric text and OverflowException when the value is out of range; for
                // example, a piece of "40000" for FltNbr fails because a short stops at 32767.
                this.setAccountNo(Convert.ToInt32(strPiece[0]));
                this.setFltNbr(Convert.ToInt16(strPiece[1]));
                this.setFltExpCcYy(Convert.ToInt16(strPiece[2]));
                this.setFltExpMm(Convert.ToInt16(strPiece[3]));
                this.setVehId(Convert.ToInt32(strPiece[4]));
                this.setVehStsInd(strPiece[5].Equals("") ? null : strPiece[5]);
                // Pieces 6 and 7 hold the timestamps written by StringUtil.DateTimeToString and
                // are read back through StringUtil.ConvertToDateTime.
                this.setVehSrvcTs(StringUtil.ConvertToDateTime(strPiece[6]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strPiece[6]));
                this.setLastUpdTs(StringUtil.ConvertToDateTime(strPiece[7]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strPiece[7]));
                this.setLastUpdUserId(strPiece[8].Equals("") ? null : strPiece[8]);
                this.setSeqNo(Convert.ToInt32(strPiece[9]));
                this.setRegId(Convert.ToInt32(strPiece[10]));
                // The workstation id is taken from piece 12.
                this.officeId = strPiece[11].Equals("") ? null : strPiece[11];
                this.workStationId = strPiece[12];
            }
            catch (Exception e)
            {
                logger.fatal("Exception - FleetVehicleDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("End - FleetVehicleDto.setObject()");
        }
    }
}
