/*
 * Holds one routing record and can turn its first twelve fields into a single encrypted string and
 * back. getString passes each field through DtoEncryptDecrypt.stringEncryption in a fixed order
 * and ends every piece with "##". setObject hands the string to stringDecryption with a count of
 * twelve and assigns the returned array by index in that same order, so the two methods must be
 * changed together. The remaining fields, from AutomatedRoutingFlag through WarningMessages, never
 * enter the string and keep whatever value the object already had.
 */
using GenUtil.Util;
using System;


namespace GenUtil.Dto.OO
{
    public class ODRoutingDto
    {
        private int r_UID;
        private int seqNbr;
        private String r_Nbr;
        private String r_Seq;
        private String r_Dist_Seq;
        private String r_IdNbr_Seq;
        private String r_Dir_Seq;
        private String totalDistance;
        /// <summary>
        /// The two timestamps are DateTime structs, so an unset one holds DateTime.MinValue.
        /// getString and setObject use MinValue to stand for an empty value.
        /// </summary>
        private DateTime createTs;
        private String createUserId;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        /// <summary>
        /// Fields from here down are reachable only through their accessors: getString does not
        /// write them and setObject does not read them.
        /// </summary>
        private String automatedRoutingFlag;
        private int no;
        private int yes;
        private String viaLocation;
        private String county;
        private String zipCode;
        private String locationType;
        private double x;
        private double y;
        private String city;
        private String bridges;
        private String r_Status;
        private String r_Reason;
        private String warningMessages;

        /// <summary>
        /// Each instance gets its own logger, which only getString and setObject use for start/end
        /// debug lines and fatal error reports.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODRoutingDto));

        public ODRoutingDto()
        {

        }

        public int R_UId { get => r_UID; set => r_UID = value; }

        public int getR_UId()
        {
            return this.r_UID;
        }
        public void setR_UId(int value)
        {
            this.r_UID = value;
        }
        public int SeqNbr { get => seqNbr; set => seqNbr = value; }

        public int getSeqNbr()
        {
            return this.seqNbr;
        }
        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }
        public String R_Nbr { get => r_Nbr; set => r_Nbr = value; }

        public String getR_Nbr()
        {
            return this.r_Nbr;
        }
        public void setR_Nbr(String value)
        {
            this.r_Nbr = value;
        }
        public String R_Seq { get => r_Seq; set => r_Seq = value; }

        public String getR_Seq()
        {
            return this.r_Seq;
        }
        public void setR_Seq(String value)
        {
            this.r_Seq = value;
        }
        public String R_Dist_Seq { get => r_Dist_Seq; set => r_Dist_Seq = value; }

        public String getR_Dist_Seq()
        {
            return this.r_Dist_Seq;
        }
        public void setR_Dist_Seq(String value)
        {
            this.r_Dist_Seq = value;
        }
        public String R_IdNbr_Seq { get => r_IdNbr_Seq; set => r_IdNbr_Seq = value; }

        public String getR_IdNbr_Seq()
        {
            return this.r_IdNbr_Seq;
        }
        public void setR_IdNbr_Seq(String value)
        {
            this.r_IdNbr_Seq = value;
        }
        public String R_Dir_Seq { get => r_Dir_Seq; set => r_Dir_Seq = value; }

        public String getR_Dir_Seq()
        {
            return this.r_Dir_Seq;
        }
        public void setR_Dir_Seq(String value)
        {
            this.r_Dir_Seq = value;
        }
        public String TotalDistance { get => totalDistance; set => totalDistance = value; }

        public String getTotalDistance()
        {
            return this.totalDistance;
        }
        public void setTotalDistance(String value)
        {
            this.totalDistance = value;
        }
        public DateTime CreateTs { get => createTs; set => createTs = value; }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }
        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }
        public String CreateUserId { get => createUserId; set => createUserId = value; }

        public String getCreateUserId()
        {
            return this.createUserId;
        }
        public void setCreateUserId(String value)
        {
            this.createUserId = value;
        }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public String LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }

        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }

        public String AutomatedRoutingFlag { get => automatedRoutingFlag; set => automatedRoutingFlag = value; }
        public String getAutomatedRoutingFlag()
        {
            return this.automatedRoutingFlag;
        }
        public void setAutomatedRoutingFlag(String value)
        {
            this.automatedRoutingFlag = value;
        }
        public int No { get => no; set => no = value; }
        public int getNo()
        {
            return this.no;
        }
        public void setNo(int value)
        {
            this.no = value;
        }
        public int Yes { get => yes; set => yes = value; }
        public int getYes()
        {
            return this.yes;
        }
        public void setYes(int value)
        {
            this.yes = value;
        }
        public String ViaLocation { get => viaLocation; set => viaLocation = value; }
        public String getViaLocation()
        {
            return this.viaLocation;
        }
        public void setViaLocation(String value)
        {
            this.viaLocation = value;
        }
        public String County { get => county; set => county = value; }
        public String getCounty()
        {
            return this.county;
        }
        public void setCounty(String value)
        {
            this.county = value;
        }
        public String ZipCode { get => zipCode; set => zipCode = value; }
        public String getZipCode()
        {
            return this.zipCode;
        }
        public void setZipCode(String value)
        {
            this.zipCode = value;
        }
        public String LocationType { get => locationType; set => locationType = value; }
        public String getLocationType()
        {
            return this.locationType;
        }
        public void setLocationType(String value)
        {
            this.locationType = value;
        }
        public double X { get => x; set => x = value; }
        public double getX()
        {
            return this.x;
        }
        public void setX(double value)
        {
            this.x = value;
        }
        public double Y { get => y; set => y = value; }
        public double getY()
        {
            return this.y;
        }
        public void setY(double value)
        {
            this.y = value;
        }
        public String City { get => city; set => city = value; }
        public String getCity()
        {
            return this.city;
        }
        public void setCity(String value)
        {
            this.city = value;
        }
        public String Bridges { get => bridges; set => bridges = value; }
        public String getBridges()
        {
            return this.bridges;
        }
        public void setBridges(String value)
        {
            this.bridges = value;
        }
        /// <summary>
        /// Returns the encoded form that setObject reads. The order of the pieces below is the
        /// order setObject's indices expect.
        /// </summary>
        public String getString()
        {
            // The result is built up by repeated concatenation. Each of the twelve pieces is one
            // encrypted value followed by "##", so the result also ends with "##".
            String outputString = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODRoutingDto.getString()");

            try
            {
                // Ints go through Convert.ToString, so an unset R_UId or SeqNbr is encrypted from
                // "0" rather than from an empty string.
                outputString += dtoEncrypt.stringEncryption(Convert.ToString(getR_UId())) + "##";
                outputString += dtoEncrypt.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                // Null strings become empty and the others are trimmed before encryption. For
                // example, " A1 " is stored as "A1", and a null comes back from setObject as an
                // empty string, not null.
                outputString += dtoEncrypt.stringEncryption(getR_Nbr() == null ? "" : getR_Nbr().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getR_Seq() == null ? "" : getR_Seq().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getR_Dist_Seq() == null ? "" : getR_Dist_Seq().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getR_IdNbr_Seq() == null ? "" : getR_IdNbr_Seq().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getR_Dir_Seq() == null ? "" : getR_Dir_Seq().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getTotalDistance() == null ? "" : getTotalDistance().Trim()) + "##";
                // A MinValue timestamp is written as an empty piece. Any other value goes through
                // StringUtil.DateTimeToString and must later be parseable by Convert.ToDateTime in
                // setObject.
                outputString += dtoEncrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCreateTs())) + "##";
                // The user id fields are not trimmed, unlike the route strings above, so
                // surrounding spaces survive the round trip.
                outputString += dtoEncrypt.stringEncryption(getCreateUserId() == null ? "" : Convert.ToString(getCreateUserId())) + "##";
                outputString += dtoEncrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                outputString += dtoEncrypt.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId())) + "##";

            }
            catch (Exception e)
            {
                // Any failure is logged at fatal level and rethrown. The partly built string is
                // discarded, so callers get either the full string or an exception.
                logger.fatal("Exception - OdRoutingDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }

            logger.debug("end - OdRoutingDto.getString()");
            return outputString;
        }

        public void setObject(String routeString)
        {
            // This count must equal the number of pieces getString writes. stringDecryption is
            // given it, and the indices below run 0 to 11 in getString's order.
            int count = 12;
            String[] dtoItemsArray = new String[count];
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODRoutingDto.setObject()");

            try
            {
                dtoItemsArray = dtoEncrypt.stringDecryption(routeString, count);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric piece, so a
                // string whose first two pieces do not hold integers fails here before any later
                // field is set.
                setR_UId(Convert.ToInt32(dtoItemsArray[0]));
                setSeqNbr(Convert.ToInt32(dtoItemsArray[1]));
                setR_Nbr(dtoItemsArray[2]);
                setR_Seq(dtoItemsArray[3]);
                setR_Dist_Seq(dtoItemsArray[4]);
                setR_IdNbr_Seq(dtoItemsArray[5]);
                setR_Dir_Seq(dtoItemsArray[6]);
                setTotalDistance(dtoItemsArray[7]);
                // An empty piece maps back to DateTime.MinValue, mirroring getString. A non-empty
                // piece is parsed by Convert.ToDateTime under the current culture.
                setCreateTs(dtoItemsArray[8].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dtoItemsArray[8]));
                setCreateUserId(dtoItemsArray[9]);
                setLastUpdTs(dtoItemsArray[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dtoItemsArray[10]));
                setLastUpdUserId(dtoItemsArray[11]);
            }
            catch (Exception e)
            {
                // The setters run one at a time, so if a later piece fails, the fields already
                // assigned keep their new values. The exception is then logged and rethrown.
                logger.fatal("Exception - ODRoutingDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }

            logger.debug("end - ODRoutingDto.setObject()");
        }
        /// <summary>
        /// Lower-case equals is an ordinary method, not an override of Object.Equals, so ==,
        /// collections and LINQ do not call it, and GetHashCode is unchanged.
        /// </summary>
        public bool equals(object o)
        {
            bool retVal = false;
            if (o != null)
            {
                // The check requires the exact runtime type, so an instance of a subclass never
                // compares equal even when its fields match.
                if (o.GetType() == typeof(ODRoutingDto))
                {
                    ODRoutingDto tmpO = (ODRoutingDto)o;
                    // String.Equals here is ordinal and treats two nulls as equal. R_UId, SeqNbr,
                    // the timestamps, the user ids and the unencoded fields are ignored, so two
                    // records with different ids but the same six route strings count as equal.
                    if (String.Equals(this.getR_Nbr(), tmpO.getR_Nbr())
                        && String.Equals(this.getR_Seq(), tmpO.getR_Seq())
                            && String.Equals(this.getR_Dist_Seq(), tmpO.getR_Dist_Seq())
                                && String.Equals(this.getR_IdNbr_Seq(), tmpO.getR_IdNbr_Seq())
                                    && String.Equals(this.getR_Dir_Seq(), tmpO.getR_Dir_Seq())
                            && String.Equals(this.getTotalDistance(), tmpO.getTotalDistance())
                                    )
                    {
                        retVal = true;
                    }
                }

            }
            return retVal;
        }
        /// <summary>
        /// R_STATUS and R_REASON are plain strings outside the encoded set, and setObject never
        /// resets them.
        /// </summary>
        public String R_STATUS { get => r_Status; set => r_Status = value; }
        public String getR_STATUS()
        {
            return this.r_Status;
        }
        public void setR_STATUS(String value)
        {
            this.r_Status = value;
        }
        public String R_REASON { get => r_Reason; set => r_Reason = value; }
        public String getR_REASON()
        {
            return this.r_Reason;
        }
        public void setR_REASON(String value)
        {
            this.r_Reason = value;
        }
        /// <summary>
        /// The property is plural, WarningMessages, while its method pair is
        /// getWarningMessage/setWarningMessage; all three use the same field.
        /// </summary>
        public String WarningMessages { get => warningMessages; set => warningMessages = value; }
        public String getWarningMessage()
        {
            return this.warningMessages;
        }
        public void setWarningMessage(String value)
        {
            this.warningMessages = value;
        }
    }
}
