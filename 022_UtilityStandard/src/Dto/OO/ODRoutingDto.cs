/*
 * Holds one routing row in fields, each with a property and Java-style get/set methods over the
 * same backing field. It turns its first twelve values into a string of separately encrypted
 * pieces joined by "##", and setObject turns that string back into values. setObject reads the
 * decrypted pieces by index 0 to 11, so getString and setObject must keep the same field order.
 * Fields from automatedRoutingFlag onward, and the status, reason and warning fields, are reached
 * only through their accessors and are left out of that string. equals compares six route strings
 * and ignores the id, the sequence number and the audit values.
 */
using System;
using System.Runtime.CompilerServices;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODRoutingDto
    {
        /// <summary>
        /// Fields r_UID through lastUpdUserId are the twelve values in the encoded string, in this
        /// declaration order.
        /// </summary>
        private int r_UID;
        private int seqNbr;
        private string r_Nbr;
        private string r_Seq;
        private string r_Dist_Seq;
        private string r_IdNbr_Seq;
        private string r_Dir_Seq;
        private string totalDistance;
        private DateTime createTs;
        private string createUserId;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string automatedRoutingFlag;
        private int no;
        private int yes;
        private string viaLocation;
        private string county;
        private string zipCode;
        private string locationType;
        private double x;
        private double y;
        private string city;
        private string bridges;
        private string r_Status;
        private string r_Reason;
        private string warningMessages;

        /// <summary>
        /// Each instance makes its own logger for this type, which getString and setObject use for
        /// start and end debug lines and for a fatal line on failure.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODRoutingDto));
        public ODRoutingDto()
        {
        }

        /// <summary>
        /// The property and getR_UId/setR_UId share r_UID, so a value set through one form is seen
        /// by the other; each property below is paired with get/set methods over its field in the
        /// same way.
        /// </summary>
        public int R_UId
        {
            get { return r_UID; }
            set { r_UID = value; }
        }
        public int getR_UId() { return r_UID; }
        public void setR_UId(int value) { r_UID = value; }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }
        public int getSeqNbr() { return seqNbr; }
        public void setSeqNbr(int value) { seqNbr = value; }

        public string R_Nbr
        {
            get { return r_Nbr; }
            set { r_Nbr = value; }
        }
        public string getR_Nbr() { return r_Nbr; }
        public void setR_Nbr(string value) { r_Nbr = value; }

        public string R_Seq
        {
            get { return r_Seq; }
            set { r_Seq = value; }
        }
        public string getR_Seq() { return r_Seq; }
        public void setR_Seq(string value) { r_Seq = value; }

        public string R_Dist_Seq
        {
            get { return r_Dist_Seq; }
            set { r_Dist_Seq = value; }
        }
        public string getR_Dist_Seq() { return r_Dist_Seq; }
        public void setR_Dist_Seq(string value) { r_Dist_Seq = value; }

        public string R_IdNbr_Seq
        {
            get { return r_IdNbr_Seq; }
            set { r_IdNbr_Seq = value; }
        }
        public string getR_IdNbr_Seq() { return r_IdNbr_Seq; }
        public void setR_IdNbr_Seq(string value) { r_IdNbr_Seq = value; }

        public string R_Dir_Seq
        {
            get { return r_Dir_Seq; }
            set { r_Dir_Seq = value; }
        }

        public string getR_Dir_Seq() { return r_Dir_Seq; }
        public void setR_Dir_Seq(string value) { r_Dir_Seq = value; }

        public string TotalDistance
        {
            get { return totalDistance; }
            set { totalDistance = value; }
        }
        public string getTotalDistance() { return totalDistance; }
        public void setTotalDistance(string value) { totalDistance = value; }

        /// <summary>
        /// CreateTs defaults to DateTime.MinValue, which getString writes as an empty piece rather
        /// than a formatted time.
        /// </summary>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public DateTime getCreateTs() { return createTs; }
        public void setCreateTs(DateTime value) { createTs = value; }

        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        public string getCreateUserId() { return createUserId; }
        public void setCreateUserId(string value) { createUserId = value; }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }

        /// <summary>
        /// AutomatedRoutingFlag through Bridges are not written by getString or read by setObject,
        /// so they do not survive a trip through the encoded string.
        /// </summary>
        public string AutomatedRoutingFlag
        {
            get { return automatedRoutingFlag; }
            set { automatedRoutingFlag = value; }
        }
        public string getAutomatedRoutingFlag() { return automatedRoutingFlag; }
        public void setAutomatedRoutingFlag(string value) { automatedRoutingFlag = value; }

        public int No
        {
            get { return no; }
            set { no = value; }
        }
        public int getNo() { return no; }
        public void setNo(int value) { no = value; }

        public int Yes
        {
            get { return yes; }
            set { yes = value; }
        }
        public int getYes() { return yes; }
        public void setYes(int value) { yes = value; }

        public string ViaLocation
        {
            get { return viaLocation; }
            set { viaLocation = value; }
        }
        public string getViaLocation() { return viaLocation; }
        public void setViaLocation(string value) { viaLocation = value; }

        public string County
        {
            get { return county; }
            set { county = value; }
        }
        public string getCounty() { return county; }
        public void setCounty(string value) { county = value; }

        public string ZipCode
        {
            get { return zipCode; }
            set { zipCode = value; }
        }
        public string getZipCode() { return zipCode; }
        public void setZipCode(string value) { zipCode = value; }
        public string LocationType
        {
            get { return locationType; }
            set { locationType = value; }
        }
        public string getLocationType() { return locationType; }
        public void setLocationType(string value) { locationType = value; }


        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double getX() { return x; }
        public void setX(double value) { x = value; }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double getY() { return y; }
        public void setY(double value) { y = value; }

        public string City
        {
            get { return city; }
            set { city = value; }
        }
        public string getCity() { return city; }
        public void setCity(string value) { city = value; }

        public string Bridges
        {
            get { return bridges; }
            set { bridges = value; }
        }
        public string getBridges() { return bridges; }
        public void setBridges(string value) { bridges = value; }


        /// <summary>
        /// Builds the string in the order R_UId, SeqNbr, R_Nbr, R_Seq, R_Dist_Seq, R_IdNbr_Seq,
        /// R_Dir_Seq, TotalDistance, CreateTs, CreateUserId, LastUpdTs, LastUpdUserId. It encrypts
        /// each value on its own and appends "##" after it, so the result also ends in "##".
        /// </summary>
        public string getString()
        {
            string returnValue = "";

            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();

            logger.debug("start - ODRoutingDto.getString()");
            try
            {
                // Integers are always written, so an unset R_UId goes out as "0" rather than as an
                // empty piece.
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getR_UId())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                // A null string becomes empty and any other is trimmed, so " 10A " and "10A"
                // encode alike; setObject stores pieces as given, with no conversion of empty back
                // to null.
                returnValue += DtoEnDe.stringEncryption(getR_Nbr() == null ? "" : getR_Nbr().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getR_Seq() == null ? "" : getR_Seq().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getR_Dist_Seq() == null ? "" : getR_Dist_Seq().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getR_IdNbr_Seq() == null ? "" : getR_IdNbr_Seq().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getR_Dir_Seq() == null ? "" : getR_Dir_Seq().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getTotalDistance() == null ? "" : getTotalDistance().Trim()) + "##";
                // DateTime.MinValue, the default for an unset timestamp, is written as an empty
                // piece, and setObject maps an empty piece back to MinValue, so an unset time
                // stays unset across the round trip.
                returnValue += DtoEnDe.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCreateTs())) + "##";
                // User ids are converted but not trimmed, so their surrounding spaces are kept,
                // unlike the route strings above.
                returnValue += DtoEnDe.stringEncryption(getCreateUserId() == null ? "" : Convert.ToString(getCreateUserId())) + "##";
                returnValue += DtoEnDe.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                returnValue += DtoEnDe.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId())) + "##";
            }
            catch (Exception e)
            {
                // The failure is logged at fatal level with the base exception and then rethrown,
                // so callers get no partial string.
                logger.fatal("Exception - OdRoutingDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - OdRoutingDto.getString()");

            return returnValue;
        }

        /// <summary>
        /// Reverses getString. The decryption call receives the column count and returns pieces
        /// that are read by index, so any change to getString's order or count must be matched here
        /// and in numColumns.
        /// </summary>
        public void setObject(string routeString)
        {
            int numColumns = 12;
            string[] values = new string[numColumns];
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();

            logger.debug("start - ODRoutingDto.setObject()");

            try
            {
                // The array made above is replaced by the decryption result, which must have at
                // least twelve entries or the index reads below throw.
                values = DtoEnDe.stringDecryption(routeString, numColumns);
                // Setters run in piece order. If a piece fails to parse, such as a non-numeric
                // SeqNbr, the fields set before it keep their new values and the rest keep their
                // old ones, and the exception is logged and rethrown.
                setR_UId(Convert.ToInt32(values[0]));
                setSeqNbr(Convert.ToInt32(values[1]));
                setR_Nbr(values[2]);
                setR_Seq(values[3]);
                setR_Dist_Seq(values[4]);
                setR_IdNbr_Seq(values[5]);
                setR_Dir_Seq(values[6]);
                setTotalDistance(values[7]);
                // An empty piece means no timestamp and becomes DateTime.MinValue; any other text
                // is parsed by Convert.ToDateTime under the current culture.
                setCreateTs(values[8].Equals("") ? DateTime.MinValue : Convert.ToDateTime(values[8]));
                setCreateUserId(values[9]);
                setLastUpdTs(values[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(values[10]));
                setLastUpdUserId(values[11]);
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODRoutingDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODRoutingDto.setObject()");
        }

        /// <summary>
        /// This is not an override of Object.Equals, so ==, Dictionary and HashSet do not use it;
        /// it has to be called directly. It returns true only for another object of exactly this
        /// type whose six route strings match, with null matching null. For example, two rows with
        /// the same R_Nbr, R_Seq, R_Dist_Seq, R_IdNbr_Seq, R_Dir_Seq and TotalDistance but R_UId 5
        /// and 9 count as equal.
        /// </summary>
        public bool equals(object o)
        {
            bool returnValue = false;


            // GetType is compared exactly, so a subclass instance never matches; for a null o the
            // left side is null and the method returns false.
            if (o?.GetType() == typeof(ODRoutingDto))
            {
                if (o != null)
                {
                    ODRoutingDto tempObj = (ODRoutingDto)o;

                    // The static String.Equals compares ordinally, so "10a" and "10A" differ, and
                    // nothing is trimmed here, unlike in getString.
                    if (String.Equals(getR_Nbr(), tempObj.getR_Nbr())
                        && String.Equals(getR_Seq(), tempObj.getR_Seq())
                        && String.Equals(getR_Dist_Seq(), tempObj.getR_Dist_Seq())
                        && String.Equals(getR_IdNbr_Seq(), tempObj.getR_IdNbr_Seq())
                        && String.Equals(getR_Dir_Seq(), tempObj.getR_Dir_Seq())
                        && String.Equals(getTotalDistance(), tempObj.getTotalDistance()))
                    {
                        returnValue = true;
                    }
                }
            }
            return returnValue;
        }

        //Property for fetch OD_Route_Stops,OD_Permit_Bridges,OD_Route_Details AUTOMATED_RESULT
        public string R_STATUS
        {
            get { return r_Status; }
            set { r_Status = value; }
        }
        public string getR_STATUS() { return r_Status; }
        public void setR_STATUS(string value) { r_Status = value; }

        /// <summary>
        /// Like R_STATUS, R_REASON and WarningMessages are filled only through their accessors and
        /// are not part of the encoded string.
        /// </summary>
        public string R_REASON
        {
            get { return r_Reason; }
            set { r_Reason = value; }
        }
        public string getR_REASON() { return r_Reason; }
        public void setR_REASON(string value) { r_Reason = value; }
        public string WarningMessages
        {
            get { return warningMessages; }
            set { warningMessages = value; }
        }
        /// <summary>
        /// The method names are singular while the property is WarningMessages; both reach the same
        /// field.
        /// </summary>
        public string getWarningMessage() { return warningMessages; }
        public void setWarningMessage(string value) { warningMessages = value; }
    }
}
