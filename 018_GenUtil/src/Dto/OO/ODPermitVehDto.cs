/*
 * Carries thirteen values describing a vehicle on a permit and converts them to and from one
 * encrypted string. Each value sits in one private field, reachable both through a property and
 * through a get/set method pair, so the two routes always see the same data. getString encrypts
 * the fields one by one in a fixed order, each followed by the DtoMediator.DOUBLE_HASH separator.
 * setObject passes such a string to DtoEncryptDecrypt.stringDecryption and assigns the thirteen
 * results back by position. equals compares two instances by field values rather than by
 * reference.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODPermitVehDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger. getString and setObject use it for start and
        /// end debug lines, and to log any exception as fatal before rethrowing it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODPermitVehDto));

        private int accountNbr;
        private String permitCD;
        /// <summary>
        /// A short, so setObject accepts only values from -32768 to 32767 here; anything larger
        /// fails in Convert.ToInt16.
        /// </summary>
        private short permitCCYY;
        private int seqNbr;
        private short amendNbr;
        private String unitNbr;
        private int vehID;
        private int vehUID;
        private String vehStatusInd;
        /// <summary>
        /// DateTime.MinValue, the default for an unset field, stands for no date. getString writes
        /// it as an empty string, and setObject turns an empty string back into MinValue.
        /// </summary>
        private DateTime vehStatusEffDt;
        private String vehComment;
        private DateTime lastUpdTs;
        /// <summary>
        /// This is the only string field that getString accepts as null, which it writes as an
        /// empty string. Any other value is trimmed first, so leading or trailing spaces do not
        /// come back through setObject.
        /// </summary>
        private String lastUpdUserId;

        /// <summary>
        /// This property and the getAccountNbr/setAccountNbr pair below read and write the same
        /// field. The same pairing repeats for every other field, and the serialization methods go
        /// through the get/set methods.
        /// </summary>
        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        public String PermitCD
        {
            get
            {
                return this.permitCD;
            }
            set
            {
                this.permitCD = value;
            }
        }

        public String getPermitCD()
        {
            return this.permitCD;
        }
        public void setPermitCD(String value)
        {
            this.permitCD = value;
        }

        public short PermitCCYY
        {
            get
            {
                return this.permitCCYY;
            }
            set
            {
                this.permitCCYY = value;
            }
        }

        public short getPermitCCYY()
        {
            return this.permitCCYY;
        }
        public void setPermitCCYY(short value)
        {
            this.permitCCYY = value;
        }

        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }
            set
            {
                this.seqNbr = value;
            }
        }

        public int getSeqNbr()
        {
            return this.seqNbr;
        }
        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }

        public short AmendNbr
        {
            get
            {
                return this.amendNbr;
            }
            set
            {
                this.amendNbr = value;
            }
        }

        public short getAmendNbr()
        {
            return this.amendNbr;
        }
        public void setAmendNbr(short value)
        {
            this.amendNbr = value;
        }

        public String UnitNbr
        {
            get
            {
                return this.unitNbr;
            }
            set
            {
                this.unitNbr = value;
            }
        }

        public String getUnitNbr()
        {
            return this.unitNbr;
        }
        public void setUnitNbr(String value)
        {
            this.unitNbr = value;
        }

        public int VehID
        {
            get
            {
                return this.vehID;
            }
            set
            {
                this.vehID = value;
            }
        }

        public int getVehID()
        {
            return this.vehID;
        }
        public void setVehID(int value)
        {
            this.vehID = value;
        }

        public int VehUID
        {
            get
            {
                return this.vehUID;
            }
            set
            {
                this.vehUID = value;
            }
        }

        public int getVehUID()
        {
            return this.vehUID;
        }
        public void setVehUID(int value)
        {
            this.vehUID = value;
        }

        public String VehStatusInd
        {
            get
            {
                return this.vehStatusInd;
            }
            set
            {
                this.vehStatusInd = value;
            }
        }

        public String getVehStatusInd()
        {
            return this.vehStatusInd;
        }
        public void setVehStatusInd(String value)
        {
            this.vehStatusInd = value;
        }

        public DateTime VehStatusEffDt
        {
            get
            {
                return this.vehStatusEffDt;
            }
            set
            {
                this.vehStatusEffDt = value;
            }
        }

        public DateTime getVehStatusEffDt()
        {
            return this.vehStatusEffDt;
        }
        public void setVehStatusEffDt(DateTime value)
        {
            this.vehStatusEffDt = value;
        }

        public String VehComment
        {
            get
            {
                return this.vehComment;
            }
            set
            {
                this.vehComment = value;
            }
        }

        public String getVehComment()
        {
            return this.vehComment;
        }
        public void setVehComment(String value)
        {
            this.vehComment = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public String LastUpdUserId
        {
            get
            {
                return this.lastUpdUserId;
            }
            set
            {
                this.lastUpdUserId = value;
            }
        }

        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }
        /// <summary>
        /// Builds the encrypted form by appending, for each field, stringEncryption of its text
        /// plus the separator. The result therefore ends with a separator, and each field is
        /// identified by its position rather than its content. The order here must match the
        /// indexes setObject reads.
        /// </summary>
        public String getString()
        {
            String rtnString = "";
            DtoEncryptDecrypt encryp = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitVehDto.getString()");

            try
            {
                rtnString = encryp.stringEncryption(getAccountNbr().ToString()) + DtoMediator.DOUBLE_HASH;
                // permitCD, unitNbr, vehStatusInd and vehComment are called with .ToString(), so
                // each must be non-null. A null one throws NullReferenceException, which the catch
                // logs as fatal and rethrows, and no partial string is returned.
                rtnString = rtnString + encryp.stringEncryption(getPermitCD().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getPermitCCYY().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getSeqNbr().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getAmendNbr().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getUnitNbr().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getVehID().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getVehUID().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getVehStatusInd().ToString()) + DtoMediator.DOUBLE_HASH;
                // Convert.ToString formats the date with the current culture's general pattern,
                // which keeps whole seconds only. setObject parses the text with
                // Convert.ToDateTime in the current culture, so both ends need the same culture,
                // and fractional seconds are lost.
                rtnString = rtnString + encryp.stringEncryption(getVehStatusEffDt() == DateTime.MinValue ? "" : Convert.ToString(getVehStatusEffDt())) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getVehComment().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + DtoMediator.DOUBLE_HASH;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - ODPermitVehDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("end - ODPermitVehDto.getString()");
            return rtnString;
        }

        /// <summary>
        /// Restores all thirteen fields from a string produced by getString. parameters tells
        /// stringDecryption how many values to return, and info[0] through info[12] are then
        /// assigned in the order getString wrote them.
        /// </summary>
        public void setObject(String addString)
        {
            int parameters = 13;
            String[] info = new String[parameters];
            DtoEncryptDecrypt encryp = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitVehDto.setObject()");
            try
            {
                info = encryp.stringDecryption(addString, parameters);
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException on an empty or
                // non-numeric entry, and OverflowException when the number does not fit, for
                // example 40000 for the short permitCCYY. Setters that ran before the failure keep
                // their new values, so the object can be left partly updated.
                setAccountNbr(Convert.ToInt32(info[0]));
                setPermitCD(info[1]);
                setPermitCCYY(Convert.ToInt16(info[2]));
                setSeqNbr(Convert.ToInt32(info[3]));
                setAmendNbr(Convert.ToInt16(info[4]));
                setUnitNbr(info[5]);
                setVehID(Convert.ToInt32(info[6]));
                setVehUID(Convert.ToInt32(info[7]));
                setVehStatusInd(info[8]);
                // An empty entry maps back to DateTime.MinValue, which undoes getString's encoding
                // of an unset date. Any other text must parse as a date in the current culture.
                setVehStatusEffDt(info[9] == "" ? DateTime.MinValue : Convert.ToDateTime(info[9]));
                setVehComment(info[10]);
                setLastUpdTs(info[11] == "" ? DateTime.MinValue : Convert.ToDateTime(info[11]));
                // Stored exactly as decoded, without trimming, because getString already trimmed
                // the value or replaced null with an empty string.
                setLastUpdUserId(info[12]);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - ODPermitVehDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("End - ODPermitVehDto.setObject()");
        }

        /// <summary>
        /// Returns true only when o is exactly an ODPermitVehDto (a subclass instance gives false)
        /// and eleven of the thirteen fields match. lastUpdTs and lastUpdUserId are not compared,
        /// so two copies that differ only in update stamp count as equal. This is a new method
        /// named equals, not an override of Object.Equals, so ==, Dictionary and HashSet do not use
        /// it, and GetHashCode is unchanged.
        /// </summary>
        public Boolean equals(Object o)
        {
            Boolean equalObjects = false;

            if ((o != null) && (o.GetType() == typeof(ODPermitVehDto)))
            {
                ODPermitVehDto params1 = (ODPermitVehDto)o;
                // Object.Equals boxes the numeric and date values and compares them by value.
                // String.Equals is ordinal and case-sensitive, and treats two nulls as equal.
                if (Object.Equals(getAccountNbr(), params1.getAccountNbr()) && Object.Equals(getAmendNbr(), params1.getAmendNbr()) && Object.Equals(getPermitCCYY(), params1.getPermitCCYY()) && String.Equals(getPermitCD(), params1.getPermitCD()) && Object.Equals(getSeqNbr(), params1.getSeqNbr()) && String.Equals(getUnitNbr(), params1.getUnitNbr()) && String.Equals(getVehComment(), params1.getVehComment()) && Object.Equals(getVehID(), params1.getVehID()) && Object.Equals(getVehStatusEffDt(), params1.getVehStatusEffDt()) && String.Equals(getVehStatusInd(), params1.getVehStatusInd()) && Object.Equals(getVehUID(), params1.getVehUID()))
                {
                    equalObjects = true;
                }
            }
            return equalObjects;
        }
    }
}
