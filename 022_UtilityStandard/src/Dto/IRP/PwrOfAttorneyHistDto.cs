/*
 * Holds one power of attorney history entry with the same keys and attorney fields as
 * PwrOfAttorneyDto. Here the keys are int instead of short, there are no email, office or
 * workstation fields, and the service timestamp is stored last. getString encrypts the string form
 * of each of thirteen fields with DtoEncryptDecrypt and ends each piece with "##". setObject
 * decrypts into thirteen slots and parses them back by position, so the order in the two methods
 * must stay identical. Each field is exposed both as a property and as get and set methods over
 * the same storage.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class PwrOfAttorneyHistDto
    {
        /// <summary>
        /// The keys are ints here, so values beyond the short range of PwrOfAttorneyDto can be held
        /// and parsed without overflow.
        /// </summary>
        int can, fleetno, fleetyear, seqno;
        DateTime statusEffDate, lastUpdTs, pwrServiceTs;
        string clientAppType, attroneyName, attroneyPhone, attroneyExt, statusInd, lastUpdUserId;
        public DateTime PwrServiceTs { get => pwrServiceTs; set => pwrServiceTs = value; }
        public DateTime getPwrServiceTs()
        {
            return pwrServiceTs;
        }
        public void setPwrServiceTs(DateTime value)
        {
            pwrServiceTs = value;
        }
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }
        public DateTime StatusEffDate { get => statusEffDate; set => statusEffDate = value; }
        public DateTime getStatusEffDate()
        {
            return statusEffDate;
        }
        public void setStatusEffDate(DateTime value)
        {
            statusEffDate = value;
        }
        public string StatusInd { get => statusInd; set => statusInd = value; }
        public string getStatusInd()
        {
            return statusInd;
        }
        public void setStatusInd(string value)
        {
            statusInd = value;
        }
        public string AttroneyExt { get => attroneyExt; set => attroneyExt = value; }
        public string getAttroneyExt()
        {
            return attroneyExt;
        }
        public void setAttroneyExt(string value)
        {
            attroneyExt = value;
        }
        public string AttroneyPhone { get => attroneyPhone; set => attroneyPhone = value; }
        public string getAttroneyPhone()
        {
            return attroneyPhone;
        }
        public void setAttroneyPhone(string value)
        {
            attroneyPhone = value;
        }
        public string AttroneyName { get => attroneyName; set => attroneyName = value; }
        public string getAttroneyName()
        {
            return attroneyName;
        }
        public void setAttroneyName(string value)
        {
            attroneyName = value;
        }

        public int SeqNo { get => seqno; set => seqno = value; }
        public int getSeqNo()
        {
            return seqno;
        }
        public void setSeqNo(int value)
        {
            seqno = value;
        }

        public int FleetYear { get => fleetyear; set => fleetyear = value; }
        public int getFleetYear()
        {
            return fleetyear;
        }
        public void setFleetYear(int value)
        {
            fleetyear = value;
        }

        public int FleetNo { get => fleetno; set => fleetno = value; }
        public int getFleetNo()
        {
            return fleetno;
        }
        public void setFleetNo(int value)
        {
            fleetno = value;
        }

        public int Can { get => can; set => can = value; }
        public int getCan()
        {
            return can;
        }
        public void setCan(int value)
        {
            can = value;
        }
        public string ClientAppType { get => clientAppType; set => clientAppType = value; }
        public string getClientAppType()
        {
            return clientAppType;
        }
        public void setClientAppType(string value)
        {
            clientAppType = value;
        }

        /// <summary>
        /// The order written is account, fleet number, fleet year, sequence, client app type,
        /// attorney name, phone and extension, status, status date, update user, update time and
        /// service timestamp.
        /// </summary>
        public String getString()
        {
            string stringObject = "";
            DtoEncryptDecrypt spes = new DtoEncryptDecrypt();
            try
            {
                stringObject += spes.stringEncryption(Convert.ToString(getCan())) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(getFleetNo())) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(getFleetYear())) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(getSeqNo())) + "##";
                stringObject += spes.stringEncryption(getClientAppType()) + "##";
                stringObject += spes.stringEncryption(getAttroneyName()) + "##";
                stringObject += spes.stringEncryption(getAttroneyPhone()) + "##";
                stringObject += spes.stringEncryption(getAttroneyExt()) + "##";
                stringObject += spes.stringEncryption(getStatusInd()) + "##";
                // All three dates are written with Convert.ToString, which uses the current
                // culture's default date format, and are read back with
                // StringUtil.ConvertToDateTime. The text produced here must therefore be a form
                // that method accepts, and the writing and reading sides must run under compatible
                // cultures.
                stringObject += spes.stringEncryption(Convert.ToString(getStatusEffDate())) + "##";
                stringObject += spes.stringEncryption(getLastUpdUserId()) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                // The service timestamp is written as text here rather than with ToBinary; the
                // default date format shows whole seconds, so fractions of a second are not
                // carried.
                stringObject += spes.stringEncryption(Convert.ToString(getPwrServiceTs())) + "##";
            }
            catch (Exception e)
            {
                // Any exception from encryption or formatting reaches the caller, and no partial
                // string is returned.
                throw e;
            }
            return stringObject;
        }

        /// <summary>
        /// Rebuilds the object from a string made by getString. int.Parse on slots 0 to 3 throws
        /// FormatException or OverflowException on bad text, and any setters called before the
        /// failure keep their new values.
        /// </summary>
        public void setObject(String accString)
        {
            int size = 13;
            string[] EncryStringSplit = new string[size];
            DtoEncryptDecrypt com = new DtoEncryptDecrypt();
            try
            {
                EncryStringSplit = com.stringDecryption(accString, size);
                setCan(int.Parse(EncryStringSplit[0]));
                setFleetNo(int.Parse(EncryStringSplit[1]));
                setFleetYear(int.Parse(EncryStringSplit[2]));
                setSeqNo(int.Parse(EncryStringSplit[3]));
                setClientAppType(EncryStringSplit[4]);
                setAttroneyName(EncryStringSplit[5]);
                setAttroneyPhone(EncryStringSplit[6]);
                setAttroneyExt(EncryStringSplit[7]);
                setStatusInd(EncryStringSplit[8]);
                // An empty date slot becomes DateTime.MinValue, and any other text is parsed by
                // StringUtil.ConvertToDateTime; the same applies to the update time and the
                // service timestamp.
                setStatusEffDate(EncryStringSplit[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(EncryStringSplit[9]));
                setLastUpdUserId(EncryStringSplit[10]);
                setLastUpdTs(EncryStringSplit[11].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(EncryStringSplit[11]));
                // Unlike in PwrOfAttorneyDto, the service timestamp is neither restored from
                // binary nor rounded to a multiple of 10 ticks.
                setPwrServiceTs(EncryStringSplit[12].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(EncryStringSplit[12]));
            }
            catch (Exception f)
            {
                throw f;
            }
        }
    }
}
