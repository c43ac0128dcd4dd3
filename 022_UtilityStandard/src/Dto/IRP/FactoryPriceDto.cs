/*
 * Holds eight values of one record, each reachable through a property and, for six of them, also
 * through get/set methods over the same backing field. getString turns the record into one string
 * by passing each value through DtoEncryptDecrypt.stringEncryption and appending "##" after each
 * one. setObject takes such a string, hands it to stringDecryption with a part count, and assigns
 * the returned parts back by position. The field order in the two methods must stay in step, or
 * values land in the wrong fields.
 */
namespace Utility.Standard.Dto.IRP
{
    using System;
    using Utility.Standard.Util;

    [Serializable]
    public class FactoryPriceDto
    {
        private AppLogger logger = new AppLogger(typeof(FactoryPriceDto));
        private string bodyStyle;
        private string vehCcYy;
        private Int16 axlesQ;
        private Int32 factoryM;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String officeId;
        private String workStationId;

        /// <summary>
        /// The property and the get/set pair below share bodyStyle, so a change through either form
        /// is seen by the other; the same holds for each pair that follows.
        /// </summary>
        public string BodyStyle { get => bodyStyle; set => bodyStyle = value; }

        public string getBodyStyle()
        {
            return bodyStyle;
        }
        public void setBodyStyle(string value)
        {
            this.bodyStyle = value;
        }

        public string VehCcYy { get => vehCcYy; set => vehCcYy = value; }
        public string getVehCcYy()
        {
            return vehCcYy;
        }
        public void setVehCcYy(string value)
        {
            this.vehCcYy = value;
        }

        public short AxlesQ { get => axlesQ; set => axlesQ = value; }
        public Int16 getAxlesQ()
        {
            return axlesQ;
        }
        public void setAxlesQ(Int16 value)
        {
            this.axlesQ = value;
        }
        public int FactoryM { get => factoryM; set => factoryM = value; }
        public int getFactoryM()
        {
            return factoryM;
        }
        public void setFactoryM(int value)
        {
            this.factoryM = value;
        }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        /// <summary>
        /// These two have only properties, so getString and setObject use them directly.
        /// </summary>
        public string OfficeId { get => officeId; set => officeId = value; }
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        public string getString()
        {
            string str = "";

            DtoEncryptDecrypt dcrypt = new DtoEncryptDecrypt();

            logger.debug("start - FactoryPriceDto.getString()");
            try
            {
                // Null strings become "" before encryption, and setObject turns "" back into null,
                // so null survives a round trip.
                str = dcrypt.stringEncryption(getBodyStyle() == null ? "" : getBodyStyle()) + "##";
                str = str + dcrypt.stringEncryption(getVehCcYy() == null ? "" : getVehCcYy()) + "##";
                str = str + dcrypt.stringEncryption(Convert.ToString(getAxlesQ())) + "##";
                str = str + dcrypt.stringEncryption(Convert.ToString(getFactoryM())) + "##";
                // Convert.ToString on a DateTime uses the current culture's format, so reading the
                // string back depends on the same culture.
                str = str + dcrypt.stringEncryption(Convert.ToString(Convert.ToString(getLastUpdTs()))) + "##";
                str = str + dcrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                str = str + dcrypt.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
                str = str + dcrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - FactoryPriceDto.getString() : " + e.Message, e);
                // Rethrowing means a caller never receives a half-built string.
                throw e;
            }

            logger.debug("end - FactoryPriceDto.getString()");
            return str;
        }
        public void setObject(string fleetVehicleString)
        {
            // The array is replaced by whatever stringDecryption returns; only indexes 0 through 7
            // are read.
            int n = 9;
            string[] strArr = new string[n];
            DtoEncryptDecrypt dcrypt = new DtoEncryptDecrypt();
            logger.debug("start - FactoryPriceDto.setObject()");
            try
            {
                strArr = dcrypt.stringDecryption(fleetVehicleString, n);
                this.setBodyStyle(strArr[0].Equals("") ? null : strArr[0]);
                this.setVehCcYy(strArr[1].Equals("") ? null : strArr[1]);
                // Convert.ToInt16 throws on non-numeric text or values outside -32768 to 32767,
                // which ends in the catch below.
                this.setAxlesQ(Convert.ToInt16(strArr[2]));
                this.setFactoryM(Convert.ToInt32(strArr[3]));
                this.setLastUpdTs(StringUtil.ConvertToDateTime(strArr[4]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[4]));
                this.setLastUpdUserId(strArr[5].Equals("") ? null : strArr[5]);
                this.OfficeId = strArr[6].Equals("") ? null : strArr[6];
                // Unlike the other strings, an empty part stays "" here rather than becoming null.
                this.WorkStationId = strArr[7];
            }
            catch (Exception e)
            {
                logger.fatal("Exception -  FactoryPriceDto.setObject() : " + e.Message, e);
                // Fields assigned before the failing part keep their new values. If parsing index
                // 3 fails, BodyStyle, VehCcYy and AxlesQ are already changed.
                throw e;
            }

            logger.debug("End - FactoryPriceDto.setObject()");
        }

    }

}
