/*
 * Holds the account, permit, trip, vehicle and unit values of one annual trip record. Every value
 * can be reached both through a property and through a get/set method pair on the same field, and
 * getString, setObject and equals use the method pairs. getString encrypts twelve values into a
 * "##"-separated string, and setObject reads them back from the same fixed indexes. equals
 * compares two records on every value except the last-update timestamp and user.
 */
using System;
using System.Data.SqlClient;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODAnnualTripDto
    {
        #region "class Variables"
        /// <summary>
        /// Fields are private and start at zero or null; permitCCYY and supNbr are short, so they
        /// only hold values from -32768 to 32767.
        /// </summary>
        int accountNbr;
        short permitCCYY;
        int seqNbr;
        String permitNo;
        int tripNbr;
        String permitCD;
        short supNbr;
        String unitNbr;
        int vehID;
        int vehUID;
        DateTime lastUpdTs;
        String lastUpdUserId;
       #region "Properties"
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }
        /// <summary>
        /// Each get/set pair reads and writes the same field as the property above it, so the two
        /// forms can be mixed freely.
        /// </summary>
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { this.accountNbr = value; }
        public short PermitCCYY
        {
            get { return permitCCYY; }
            set { this.permitCCYY = value; }
        }
        public short getPermitCCYY() { return permitCCYY; }
        public void setPermitCCYY(short value) { this.permitCCYY = value; }
        public int SeqNbr
        {
            get { return seqNbr; }
            set { this.seqNbr = value; }
        }
        public int getSeqNbr() { return seqNbr; }
        public void setSeqNbr(int value) { this.seqNbr = value; }
        public String PermitNo
        {
            get { return permitNo; }
            set { this.permitNo = value; }
        }
        public String getPermitNo() { return permitNo; }
        public void setPermitNo(String value) { this.permitNo = value; }
        public int TripNbr
        {
            get { return tripNbr; }
            set { this.tripNbr = value; }
        }
        public int getTripNbr() { return tripNbr; }
        public void setTripNbr(int value) { this.tripNbr = value; }
        public String PermitCD
        {
            get { return permitCD; }
            set { permitCD = value; }
        }
        public String getPermitCD() { return permitCD; }
        public void setPermitCD(String value) { this.permitCD = value; }
        public short SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }
        public short getSupNbr() { return supNbr; }
        public void setSupNbr(short value) { this.supNbr = value; }
        public String UnitNbr
        {
            get { return unitNbr; }
            set { this.unitNbr = value; }
        }
        public String getUnitNbr() { return unitNbr; }
        public void setUnitNbr(String value) { this.unitNbr = value; }
        public int VehID
        {
            get { return vehID; }
            set { this.vehID = value; }
        }
        public int getVehID() { return vehID; }
        public void setVehID(int value) { this.vehID = value; }
        public int VehUID
        {
            get { return vehUID; }
            set { this.vehUID = value; }
        }
        public int getVehUID() { return vehUID; }
        public void setVehUID(int value) { this.vehUID = value; }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { this.lastUpdTs = value; }
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public String getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(String value) { this.lastUpdUserId = value; }
       #endregion
        AppLogger logger = new AppLogger(typeof(ODPermitDto));
        #endregion
        #region "methods"
        /// <summary>
        /// The token order is not the field order: PermitNo comes before PermitCCYY, and SeqNbr
        /// comes after SupNbr, so setObject must read in this same order.
        /// </summary>
        public String getString()
        {
            string vehString = "";
            DtoEncryptDecrypt encr = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitVehDto.getString()");
            try
            {
                vehString = encr.stringEncryption(getAccountNbr().ToString()) + "##"; //0
                // ToString is called on PermitNo, PermitCD and UnitNbr without a null check, so
                // each must be set first; a null raises NullReferenceException, which the catch
                // logs and rethrows.
                vehString = vehString + encr.stringEncryption(getPermitNo().ToString()) + "##"; //1
                vehString = vehString + encr.stringEncryption(getPermitCCYY().ToString()) + "##"; //2
                vehString = vehString + encr.stringEncryption(getPermitCD().ToString()) + "##"; //3
                vehString = vehString + encr.stringEncryption(getSupNbr().ToString()) + "##"; //4
                vehString = vehString + encr.stringEncryption(getSeqNbr().ToString()) + "##"; //5
                vehString = vehString + encr.stringEncryption(getTripNbr().ToString()) + "##"; //6
                vehString = vehString + encr.stringEncryption(getVehID().ToString()) + "##"; //7
                vehString = vehString + encr.stringEncryption(getVehUID().ToString()) + "##"; //8
                vehString = vehString + encr.stringEncryption(getUnitNbr().ToString()) + "##"; //9
                // LastUpdTs is written with Convert.ToString in the current culture, and MinValue
                // as an empty token; setObject parses it back with Convert.ToDateTime.
                vehString = vehString + encr.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##"; //10
                vehString = vehString + encr.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##"; //11

            }
            catch (Exception e)
            {
                // Logs only the exception message, not the base exception, and then rethrows.
                logger.fatal("Exception - ODPermitVehDto.getString() : " + e.Message, e);
                throw (e);
            }
            logger.debug("end - ODPermitVehDto.getString()");
            return vehString;
        }

        /// <summary>
        /// This method populates all the  properties using addString
        /// </summary>
        /// <param name="addString"></param>
        public void setObject(String addString)
        {
            // Thirteen tokens are requested while indexes 0 to 11 are read; each index must match
            // the position getString wrote.
            int tokenLen = 13;
            String[] strVal = new String[tokenLen];
            DtoEncryptDecrypt encr = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitVehDto.setObject()");
            try
            {
                strVal = encr.stringDecryption(addString, tokenLen);
                setAccountNbr(Convert.ToInt32(strVal[0]));
                setPermitNo(strVal[1]);
                // PermitCCYY and SupNbr are parsed with Convert.ToInt16, which throws
                // OverflowException for a value outside the short range, for example 40000.
                setPermitCCYY(Convert.ToInt16(strVal[2]));
                setPermitCD(strVal[3]);
                setSupNbr(Convert.ToInt16(strVal[4]));
                // SeqNbr, VehID and VehUID are parsed with Convert.ToInt32 to match their int properties.
                setSeqNbr(Convert.ToInt32(strVal[5]));
                setTripNbr(Convert.ToInt32(strVal[6]));
                setVehID(Convert.ToInt32(strVal[7]));
                setVehUID(Convert.ToInt32(strVal[8]));
                setUnitNbr(strVal[9]);
                // An empty token restores DateTime.MinValue, mirroring the empty token getString
                // writes for an unset timestamp.
                setLastUpdTs(strVal[10] == "" ? DateTime.MinValue : Convert.ToDateTime(strVal[10]));
                setLastUpdUserId(strVal[11]);


            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODPermitVehDto.setObject() : " + e.Message, e);
                throw (e);
            }
            logger.debug("End - ODPermitVehDto.setObject()");
        }
        /// <summary>
        /// equals is a separate lowercase method, not an override of Object.Equals, so collections
        /// and == do not use it; it returns true only when o is exactly an ODAnnualTripDto and all
        /// ten compared values match.
        /// </summary>
        public bool equals(object o)
        {
            bool flag = false;
            // The runtime types are compared exactly, so an instance of a derived class is never
            // equal.
            if (o != null && o.GetType() == typeof(ODAnnualTripDto))
            {
                if (o != null)
                {
                    ODAnnualTripDto vehInDb = (ODAnnualTripDto)o;
                    // Object.Equals compares the numbers by value after boxing, and the static
                    // string.Equals treats two nulls as equal, so two records with null PermitNo
                    // still match; LastUpdTs and LastUpdUserId are not compared.
                    if (((Object.Equals(getAccountNbr(), vehInDb.getAccountNbr()))) &&
                        (Object.Equals(getSupNbr(), vehInDb.getSupNbr())) &&
                        (string.Equals(getPermitNo(), vehInDb.getPermitNo())) &&
                        (Object.Equals(getPermitCCYY(), vehInDb.getPermitCCYY())) &&
                        (String.Equals(getPermitCD(), vehInDb.getPermitCD())) &&
                        (Object.Equals(getTripNbr(), vehInDb.getTripNbr())) &&
                        (Object.Equals(getSeqNbr(), vehInDb.getSeqNbr())) &&
                        (String.Equals(getUnitNbr(), vehInDb.getUnitNbr())) &&
                        (Object.Equals(getVehID(), vehInDb.getVehID())) &&
                        (Object.Equals(getVehUID(), vehInDb.getVehUID()))
                        )
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }
        #endregion
    }
}
