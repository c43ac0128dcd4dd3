/*
 * Carries one vehicle record as auto-properties and converts all seventeen of them to and from a
 * single "##"-delimited string whose pieces are each encrypted with DtoEncryptDecrypt. getString
 * writes the fields in declaration order and setObject reads them back in that same order, so
 * adding or moving a property means changing both methods together. Both methods log a debug line
 * at start and end; on any exception they log it as fatal with its message and rethrow it.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitVehDto
    {
        AppLogger logger = new AppLogger(typeof(ODPermitDto));

        public int VehId { set; get; }
        public int UID { set; get; }
        public String Vin { set; get; }
        public int AccountNbr { set; get; }
        public string VehicleType { set; get; }
        public String ModelMakeInd { set; get; }
        public String ModelCcYy { set; get; }
        public String VinOverrideF { set; get; }
        public String Jurisdiction { set; get; }
        public String PlateNbr { set; get; }
        public DateTime EndDt { set; get; }
        public String UnitNbr { set; get; }
        public String VehStatusInd { set; get; }
        public String WorkstationId { set; get; }
        public DateTime LastUpdTs { set; get; }
        public String LastUpdUserId { set; get; }
        public String OfficeId { set; get; }

        /// <summary>
        /// The result looks like E(VehId)##E(UID)##…##E(OfficeId)##, seventeen encrypted pieces
        /// each followed by "##". The first step uses = rather than +=, so the buffer always starts
        /// with VehId.
        /// </summary>
        public String getString()
        {
            String strBuffer = "";
            DtoEncryptDecrypt vEncDec = new DtoEncryptDecrypt();
            logger.debug("start - McsPermitVehicleDto.getString()");

            try
            {
                strBuffer = vEncDec.stringEncryption(VehId.ToString()) + "##";
                strBuffer += vEncDec.stringEncryption(UID.ToString()) + "##";
                // String properties go through StringUtil.trimToEmpty before encryption, while the
                // int properties are written with ToString and so are never empty.
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(Vin)) + "##";
                strBuffer += vEncDec.stringEncryption(AccountNbr.ToString()) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(VehicleType)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(ModelMakeInd)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(ModelCcYy)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(VinOverrideF)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(Jurisdiction)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(PlateNbr)) + "##";

                // Unset dates at DateTime.MinValue are written as empty. Other dates use
                // Convert.ToString, which formats with the current culture, so the text depends on
                // the culture of the thread calling getString.
                strBuffer += vEncDec.stringEncryption(EndDt == DateTime.MinValue ? "" : Convert.ToString(EndDt)) + "##";

                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(UnitNbr)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(VehStatusInd)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(WorkstationId)) + "##";
                strBuffer += vEncDec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : Convert.ToString(LastUpdTs)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(LastUpdUserId)) + "##";
                strBuffer += vEncDec.stringEncryption(StringUtil.trimToEmpty(OfficeId)) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - McsPermitVehicleDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - McsPermitVehicleDto.getString()");

            return strBuffer;
        }

        /// <summary>
        /// Decrypts addString through stringDecryption and assigns the pieces with a running index
        /// in the order getString wrote them. Numeric pieces go through Convert.ToInt32, which
        /// throws on empty or non-numeric text, and properties assigned before a failure keep their
        /// new values.
        /// </summary>
        public void setObject(String addString)
        {
            int recCount = 19;
            String[] stringData = new String[recCount];
            DtoEncryptDecrypt vEncDec = new DtoEncryptDecrypt();
            logger.debug("start - McsPermitVehicleDto.setObject()");
            int count = 0;
            try
            {
                stringData = vEncDec.stringDecryption(addString, recCount);
                VehId = Convert.ToInt32(stringData[count++]);
                UID = Convert.ToInt32(stringData[count++]);
                Vin = stringData[count++];
                AccountNbr = Convert.ToInt32(stringData[count++]);
                VehicleType = stringData[count++];
                ModelMakeInd = stringData[count++];
                ModelCcYy = stringData[count++];
                VinOverrideF = stringData[count++];
                Jurisdiction = stringData[count++];
                PlateNbr = stringData[count++];
                EndDt = stringData[count++].ConvertToDateTime();                
                UnitNbr = stringData[count++];
                VehStatusInd = stringData[count++];
                WorkstationId = stringData[count++];

                LastUpdTs = stringData[count++].ConvertToDateTime();

                LastUpdUserId = stringData[count++];
                OfficeId = stringData[count++];
            }
            catch (Exception e)
            {
                logger.fatal("Exception - McsPermitVehicleDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("End - McsPermitVehicleDto.setObject()");
        }
    }
}
