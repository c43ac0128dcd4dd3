/*
 * Holds one daily permit record as auto-properties and can flatten it into one string and rebuild
 * it. getString encrypts 29 values with DtoEncryptDecrypt and appends "##" after each. setObject
 * decrypts with a limit of 47 and assigns entries 0 to 28 back by position, so both methods must
 * keep the same order. On the way out, null strings become "" and the rest are trimmed, and
 * DateTime.MinValue becomes "". On the way back, empty date entries become DateTime.MinValue
 * again, so unset dates survive the round trip.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class PermitDriverDailyDto
    {
        /// <summary>
        /// Created with typeof(PermitDto). It logs the start, end and fatal messages of getString
        /// and setObject.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(PermitDto));

        /// <summary>
        /// UID1, AccountNbr, UsdotNbr, TinNbr and ModelCCYY are ints, written with Convert.ToString
        /// and read back with Convert.ToInt32, so their entries are never empty.
        /// </summary>
        public int UID1 { get; set; }

        public String ApplicationType { get; set; }

        public int AccountNbr { get; set; }

        public string PermitNbr { get; set; }

        public String PermitType { get; set; }

        /// <summary>
        /// A date property that is never set holds DateTime.MinValue, which getString writes as an
        /// empty entry.
        /// </summary>
        public DateTime PermitStartDate { get; set; }

        public DateTime PermitEndDate { get; set; }

        public string PermitStatus { get; set; }

        public string PermitOrigin { get; set; }

        public string PermitDestination { get; set; }

        public int UsdotNbr { get; set; }

        public int TinNbr { get; set; }

        public String DBAName { get; set; }

        public string RegistrantName { get; set; }

        public string Vin { get; set; }

        public string PlateNbr { get; set; }

        public string PlateState { get; set; }

        public String VehicleType { get; set; }

        public string ModelMake { get; set; }

        public int ModelCCYY { get; set; }

        public string VehicleUnitNbr { get; set; }

        public string StreetAddress { get; set; }

        public string City { get; set; }

        public string ZipCode { get; set; }

        public string County { get; set; }

        public String State { get; set; }

        public String Comment { get; set; }

        public DateTime CreateTs { get; set; }

        public DateTime XmlGenerationTs { get; set; }

        /// <summary>
        /// Appends the 29 values, each as encrypted text plus "##", in the fixed order that
        /// setObject reads by index. For example, AccountNbr 4521 becomes the encrypted form of
        /// "4521" at entry 2, and a null Vin becomes the encrypted form of "" at entry 14. Null, ""
        /// and all-whitespace strings are therefore encoded the same way.
        /// </summary>
        public string getString()
        {
            String permitDailyData = "";
            DtoEncryptDecrypt permitDailyEncryptDto = new DtoEncryptDecrypt();

            logger.debug("start - PermitDriverDailyDto.getString()");

            try
            {
                //Create DTO String delimited by double ##

                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Convert.ToString(UID1)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitNbr == null ? "" : PermitNbr.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitType == null ? "" : PermitType.Trim()) + "##";
                // Dates use StringUtil.DateTimeToString; setObject reads them back with
                // StringUtil.ConvertToDateTime.
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitStartDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PermitStartDate)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitEndDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PermitEndDate)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitStatus == null ? "" : PermitStatus.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitOrigin == null ? "" : PermitOrigin.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PermitDestination == null ? "" : PermitDestination.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Convert.ToString(UsdotNbr)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Convert.ToString(TinNbr)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(DBAName == null ? "" : DBAName.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(RegistrantName == null ? "" : RegistrantName.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Vin == null ? "" : Vin.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(PlateState == null ? "" : PlateState.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(VehicleType == null ? "" : VehicleType.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(ModelMake == null ? "" : ModelMake.Trim()) + "##";
                // ModelCCYY is an int, so 2019 is written as "2019" and an unset value as "0",
                // never as "".
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Convert.ToString(ModelCCYY)) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(VehicleUnitNbr == null ? "" : VehicleUnitNbr.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(StreetAddress == null ? "" : StreetAddress.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(City == null ? "" : City.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(ZipCode == null ? "" : ZipCode.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(County == null ? "" : County.Trim()) + "##";
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(State == null ? "" : State.Trim()) + "##";
                // Comment is trimmed like the other text fields, so leading and trailing spaces in
                // it are not kept.
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(Comment == null ? "" : Comment.Trim()) + "##";                
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // XmlGenerationTs is the last entry (index 28), and setObject reads it last.
                permitDailyData = permitDailyData + permitDailyEncryptDto.stringEncryption(XmlGenerationTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(XmlGenerationTs)) + "##";

            }
            catch (Exception ex)
            {
                // Logs the base exception text together with the exception, then throws it on to
                // the caller.
                logger.fatal("Exception - PermitDriverDailyDto.getString() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("end - PermitDriverDailyDto.getString()");
            return permitDailyData;
        }

        /// <summary>
        /// Rebuilds the properties from a getString result. stringDecryption is called with limit
        /// 47, and only entries 0 to 28 of the returned array are read. An empty or non-numeric
        /// entry at an int position makes Convert.ToInt32 throw, and any properties assigned before
        /// that point keep their new values.
        /// </summary>
        public void setObject(String permitDailyString)
        {
            int limit = 47;
            String[] data = new String[limit];
            DtoEncryptDecrypt permitDailyEncryptDto = new DtoEncryptDecrypt();

            logger.debug("start - PermitDriverDailyDto.setObject()");

            try
            {
                data = permitDailyEncryptDto.stringDecryption(permitDailyString, limit);

                UID1 = Convert.ToInt32(data[0]);
                ApplicationType = data[1];
                AccountNbr = Convert.ToInt32(data[2]);
                PermitNbr = data[3];
                PermitType = data[4];
                // The empty check turns a "" written for DateTime.MinValue back into MinValue,
                // instead of passing "" to StringUtil.ConvertToDateTime.
                PermitStartDate = (data[5].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[5]);
                PermitEndDate = (data[6].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[6]);
                PermitStatus = data[7];
                PermitOrigin = data[8];
                PermitDestination = data[9];
                UsdotNbr = Convert.ToInt32(data[10]);
                TinNbr = Convert.ToInt32(data[11]);
                DBAName = data[12];
                RegistrantName = data[13];
                Vin = data[14];
                PlateNbr = data[15];
                PlateState = data[16];
                VehicleType = data[17];
                ModelMake = data[18];
                ModelCCYY = Convert.ToInt32(data[19]);
                // String entries are assigned exactly as stringDecryption returns them, with no
                // further trimming or null handling.
                VehicleUnitNbr = data[20];                               
                StreetAddress = data[21];
                City = data[22];
                ZipCode = data[23];
                County = data[24];
                State = data[25];
                Comment = data[26];
                CreateTs = (data[27].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[27]);
                XmlGenerationTs = (data[28].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[28]);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception - PermitDriverDailyDto.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            // Logged only when all 29 assignments succeeded.
            logger.debug("end - PermitDriverDailyDto.setObject()");
        }
    }
}
