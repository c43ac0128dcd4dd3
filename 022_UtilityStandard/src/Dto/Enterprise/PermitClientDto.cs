/*
 * Holds one permit-client status record and can flatten it into a string and rebuild it. getString
 * encrypts ten values with DtoEncryptDecrypt and appends "##" after each. setObject decrypts such
 * a string with a limit of 10 and assigns entries 0 to 9 back in the same order. Both methods log
 * start and end at debug level, and log at fatal level before throwing any exception on to the
 * caller. Most values have both a property and a get/set method pair over the same field;
 * WorkStationId has only the property.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class PermitClientDto
    {
        /// <summary>
        /// One logger per instance, created with this type and used by getString and setObject.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(PermitClientDto));

        private int can;
        private int acSeqNo;
        private String acStatusInd;
        private DateTime acStatEffDt;
        private String acType;
        private String comment;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String officeId;
        private String workStationId;
        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        /// <summary>
        /// Returns the same field as the Can property. getString calls these getters rather than
        /// the properties.
        /// </summary>
        public int getCan()
        {
            return can;
        }
        public void setCan(int value)
        {
            can = value;
        }
        public int AcSeqNo
        {
            get { return acSeqNo; }
            set { acSeqNo = value; }
        }
        public int getAcSeqNo()
        {
            return acSeqNo;
        }
        public void setAcSeqNo(int value)
        {
            acSeqNo = value;
        }
        public String AcStatusInd
        {
            get { return acStatusInd; }
            set { acStatusInd = value; }
        }

        //declare procedures
        public String getAcStatusInd()
        {
            return acStatusInd;
        }
        public void setAcStatusInd(String value)
        {
            acStatusInd = value;
        }
        //declare properties
        public DateTime AcStatEffDt
        {
            get { return acStatEffDt; }
            set { acStatEffDt = value; }
        }
        //declare procedures
        public DateTime getAcStatEffDt()
        {
            return acStatEffDt;
        }
        public void setAcStatEffDt(DateTime value)
        {
            acStatEffDt = value;
        }
        //declare properties
        public String AcType
        {
            get { return acType; }
            set { acType = value; }
        }
        //declare procedures
        public String getAcType()
        {
            return acType;
        }
        public void setAcType(String value)
        {
            acType = value;
        }
        //declare properties
        public String Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        //declare procedures
        public String getComment()
        {
            return comment;
        }
        public void setComment(String value)
        {
            comment = value;
        }
        //declare properties
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        //declare procedures
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }
        //declare properties
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            lastUpdUserId = value;

        }

        //declare properties
        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        //declare procedures
        public String getOfficeId()
        {
            return officeId;
        }
        public void setOfficeId(String value)
        {
            officeId = value;
        }
        //declare properties
        public String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }                   
        /// <summary>
        /// Writes the entries in the fixed order that setObject reads by index. Strings are trimmed
        /// and null becomes "", except LastUpdUserId and WorkStationId. A timestamp equal to
        /// DateTime.MinValue becomes "". Every entry is followed by "##", so ten entries give ten
        /// delimiters.
        /// </summary>
        public String getString()
        {
            String permitClientData = "";
            DtoEncryptDecrypt permitEncryptDto = new DtoEncryptDecrypt();

            logger.debug("start - PermitClientDto.getString()");

            try
            {
                //Create DTO String delimited by double ##
                permitClientData = permitClientData + permitEncryptDto.stringEncryption(Convert.ToString(getCan())) + "##";
                permitClientData = permitClientData + permitEncryptDto.stringEncryption(Convert.ToString(getAcSeqNo())) + "##";
                // getAcStatusInd() is called twice, once for the null test and once to trim. It
                // only returns the field, so both calls see the same value.
                permitClientData = permitClientData + permitEncryptDto.stringEncryption((getAcStatusInd() == null ? "" : getAcStatusInd().Trim())) + "##";
                permitClientData = permitClientData + permitEncryptDto.stringEncryption(getAcStatEffDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getAcStatEffDt())) + "##";
                permitClientData = permitClientData + permitEncryptDto.stringEncryption((getAcType() == null ? "" : getAcType().Trim())) + "##";
                permitClientData = permitClientData + permitEncryptDto.stringEncryption((getComment() == null ? "" : getComment().Trim())) + "##";
                permitClientData = permitClientData + permitEncryptDto.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                // Convert.ToString returns a string argument unchanged, so LastUpdUserId is not
                // trimmed, unlike the other strings.
                permitClientData = permitClientData + permitEncryptDto.stringEncryption((getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId()))) + "##";
                // Uses the officeId field directly instead of a getter; the value is the same.
                permitClientData = permitClientData + permitEncryptDto.stringEncryption(officeId == null ? "" : officeId.Trim()) + "##";
                // Convert.ToString returns a string argument unchanged, so a null WorkStationId
                // reaches stringEncryption as null rather than "".
                permitClientData = permitClientData + permitEncryptDto.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                
            }
            catch (Exception ex)
            {
                // Logs the innermost exception text together with the exception, then throws it on
                // to the caller.
                logger.fatal("Exception - PermitClientDto.getString() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            // Reached only when every entry was encrypted without an exception.
            logger.debug("end - PermitClientDto.getString()");
            return permitClientData;
        }

        /// <summary>
        /// Decrypts permitString through stringDecryption with limit 10 and assigns the entries by
        /// fixed index, from data[0] to Can through data[9] to WorkStationId. Numeric entries must
        /// parse as Int32: "123" gives Can 123, while "" makes Convert.ToInt32 throw. A failure
        /// partway through leaves the earlier fields already set.
        /// </summary>
        public void setObject(String permitString)
        {
            int limit = 10;
            String[] data = new String[limit];
            DtoEncryptDecrypt permitEncryptDto = new DtoEncryptDecrypt();

            logger.debug("start - PermitClientDto.setObject()");

            try
            {
                data = permitEncryptDto.stringDecryption(permitString, limit);

                setCan(Convert.ToInt32(data[0]));
                setAcSeqNo(Convert.ToInt32(data[1]));
                setAcStatusInd(data[2]);
                // An empty entry, which getString writes for DateTime.MinValue, becomes
                // DateTime.MinValue again instead of being passed to StringUtil.ConvertToDateTime,
                // so an unset date survives the round trip.
                setAcStatEffDt((data[3].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[3]));
                setAcType(data[4]);
                setComment(data[5]);
                setLastUpdTs((data[6].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[6]));
                setLastUpdUserId(data[7]);
                // These two are set through their properties; WorkStationId has no setter method.
                OfficeId = data[8];
                WorkStationId = data[9];
            }

            catch (Exception ex)
            {
                logger.fatal("Exception - PermitClientDto.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }

            // Reached only when all ten assignments succeeded.
            logger.debug("end - PermitClientDto.setObject()");

        }
    }
}
