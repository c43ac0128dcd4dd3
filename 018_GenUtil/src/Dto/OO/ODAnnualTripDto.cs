/*
 * Holds the key and vehicle values of one trip record and turns them into a single string and
 * back. getString runs each value through DtoEncryptDecrypt.stringEncryption and joins the results
 * with "##" in a fixed order. setObject hands such a string to stringDecryption and reads the
 * returned array by position in that same order, so the two methods must always change together.
 * Each value is reachable both as a property and as a get/set pair over one shared field. equals
 * compares the key and vehicle values but leaves out the last-update timestamp and user.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODAnnualTripDto
    {
        /// <summary>
        /// Log entries from this class appear under the ODPermitDto type, and the messages below
        /// use the ODPermitVehDto name, so search logs by those names.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof (ODPermitDto));

        private int accountNbr;
        private short permitCCYY;
        private int seqNbr;
        private string permitNo;
        private int tripNbr;
        private string permitCD;
        private short supNbr;
        private string unitNbr;
        private int vehID;
        private int vehUID;
        /// <summary>
        /// A DateTime cannot be null, so this stays at DateTime.MinValue until set, and getString
        /// and setObject both treat MinValue as "no timestamp".
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        /// <summary>
        /// The property and the get/set methods read and write the same field, so a value written
        /// through one style is returned by the other.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public short PermitCCYY
        {
            get { return permitCCYY; }
            set { permitCCYY = value; }
        }

        public short getPermitCCYY()
        {
            return permitCCYY;
        }

        public void setPermitCCYY(short value)
        {
            permitCCYY = value;
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public int getSeqNbr()
        {
            return seqNbr;
        }

        public void setSeqNbr(int value)
        {
            seqNbr = value;
        }

        public string PermitNo
        {
            get { return permitNo; }
            set { permitNo = value; }
        }

        public string getPermitNo()
        {
            return permitNo;
        }

        public void setPermitNo(string value)
        {
            permitNo = value;
        }

        public int TripNbr
        {
            get { return tripNbr; }
            set { tripNbr = value; }
        }

        public int getTripNbr()
        {
            return tripNbr;
        }

        public void setTripNbr(int value)
        {
            tripNbr = value;
        }

        public string PermitCD
        {
            get { return permitCD; }
            set { permitCD = value; }
        }

        public string getPermitCD()
        {
            return permitCD;
        }

        public void setPermitCD(string value)
        {
            permitCD = value;
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public short getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(short value)
        {
            supNbr = value;
        }

        public string UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }

        public string getUnitNbr()
        {
            return unitNbr;
        }

        public void setUnitNbr(string value)
        {
            unitNbr = value;
        }

        public int VehID
        {
            get { return vehID; }
            set { vehID = value; }
        }

        public int getVehID()
        {
            return vehID;
        }

        public void setVehID(int value)
        {
            vehID = value;
        }

        public int VehUID
        {
            get { return vehUID; }
            set { vehUID = value; }
        }

        public int getVehUID()
        {
            return vehUID;
        }

        public void setVehUID(int value)
        {
            vehUID = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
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
        /// This API method used for fetching String values of DTO.
        /// </summary>
        /// <returns>Returns String values of values of DTO</returns>
        public string getString()
        {
            // Pieces are written in this order: AccountNbr, PermitNo, PermitCCYY, PermitCD,
            // SupNbr, SeqNbr, TripNbr, VehID, VehUID, UnitNbr, LastUpdTs, LastUpdUserId. Each
            // encrypted piece is followed by "##", so the string also ends with a separator.
            string addString = "";
            var dtoEncryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODPermitVehDto.getString()");
            try
            {
                addString = dtoEncryptDecrypt.stringEncryption(getAccountNbr().ToString()) + "##";
                // PermitNo, PermitCD and UnitNbr are called with ToString() directly. A null in
                // any of them throws NullReferenceException, which the catch logs as fatal and
                // rethrows.
                addString = addString + dtoEncryptDecrypt.stringEncryption(getPermitNo().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getPermitCCYY().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getPermitCD().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getSupNbr().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getSeqNbr().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getTripNbr().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getVehID().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getVehUID().ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getUnitNbr().ToString()) + "##";
                // MinValue is written as an empty piece so that setObject can map it back to
                // MinValue. Any other time goes through Convert.ToString, which formats with the
                // current culture, and setObject parses it the same way, so both ends need
                // matching culture settings.
                addString = addString + dtoEncryptDecrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : Convert.ToString(getLastUpdTs())) + "##";
                // A null user id is written as empty and any other id is trimmed first. After a
                // round trip, a null comes back as "" and " ab " comes back as "ab".
                addString = addString + dtoEncryptDecrypt.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any failure is logged as fatal and then passed to the caller; no partial string
                // is returned.
                logger.fatal("Exception - ODPermitVehDto.getString() : " + e.Message, e);
                throw(e);
            }

            logger.debug("end - ODPermitVehDto.getString()");
            return addString;
        }

        /// <summary>
        /// This API method used for setting DTO values.
        /// </summary>
        /// <param name="addString">Contains String with values seperated by '##' symbol</param>
        public void setObject(string addString)
        {
            // stringDecryption is asked for 13 values, while the code below reads indices 0
            // through 11, the 12 pieces getString writes.
            int listSize = 13;
            string[] values = new string[listSize];

            var dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitVehDto.setObject()");
            try
            {
                // The array allocated above is replaced by the one returned here. If that array
                // has fewer than 12 entries, the index that runs past its end throws
                // IndexOutOfRangeException.
                values = dtoEncryptDecrypt.stringDecryption(addString, listSize);

                // The setters run in wire order with no rollback. For example, if values[2] is
                // "40000", Convert.ToInt16 throws OverflowException after AccountNbr and PermitNo
                // have already changed.
                setAccountNbr(Convert.ToInt32(values[0]));
                setPermitNo(values[1]);
                setPermitCCYY(Convert.ToInt16(values[2]));
                setPermitCD(values[3]);
                setSupNbr(Convert.ToInt16(values[4]));
                setSeqNbr(Convert.ToInt32(values[5]));
                setTripNbr(Convert.ToInt32(values[6]));
                setVehID(Convert.ToInt32(values[7]));
                setVehUID(Convert.ToInt32(values[8]));
                setUnitNbr(values[9]);
                // An empty piece restores DateTime.MinValue, matching what getString writes for an
                // unset timestamp. Anything else is parsed by Convert.ToDateTime in the current
                // culture.
                setLastUpdTs((values[10]=="")? DateTime.MinValue : Convert.ToDateTime(values[10]));
                setLastUpdUserId(values[11]);
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODPermitVehDto.setObject() : " + e.Message, e);
                throw(e);
            }

            logger.debug("End - ODPermitVehDto.setObject()");
        }

        /// <summary>
        /// Because the name is lower-case, this method does not override Object.Equals, so
        /// collections and the == operator don't use it. It has to be called by name.
        /// </summary>
        public bool equals(Object o)
        {
            bool ret = false;
            // The exact-type check makes an instance of any subclass compare unequal.
            if (o != null && o.GetType() == typeof(ODAnnualTripDto))
            {
                ODAnnualTripDto vehDto = (ODAnnualTripDto)o;
                // Numbers go through static Object.Equals, which boxes them and compares by value.
                // Strings use String.Equals, which is ordinal and treats two nulls as equal.
                // LastUpdTs and LastUpdUserId are not compared, so records that differ only in
                // those two values count as equal.
                if (Equals(getAccountNbr(), vehDto.getAccountNbr()) &&
                    Equals(getSupNbr(), vehDto.getSupNbr()) &&
                    String.Equals(getPermitNo(), vehDto.getPermitNo()) &&
                    Equals(getPermitCCYY(), vehDto.getPermitCCYY()) &&
                    String.Equals(getPermitCD(), vehDto.getPermitCD()) &&
                    Equals(getTripNbr(), vehDto.getTripNbr()) &&
                    Equals(getSeqNbr(), vehDto.getSeqNbr()) &&
                    String.Equals(getUnitNbr(), vehDto.getUnitNbr()) &&
                    Equals(getVehID(), vehDto.getVehID()) &&
                    Equals(getVehUID(), vehDto.getVehUID()))
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
