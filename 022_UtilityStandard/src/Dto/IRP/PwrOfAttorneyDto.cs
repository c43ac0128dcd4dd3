/*
 * Holds one power of attorney entry with attorney contact details, status, a service timestamp and
 * audit fields, keyed by account, fleet, fleet year and sequence number. getString turns the
 * object into text by encrypting each field's string form with DtoEncryptDecrypt and ending every
 * piece with "##". setObject reverses this by decrypting into an array and parsing each slot back,
 * so both methods must keep the same field order and count. equals compares only the key,
 * attorney, status and service fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class PwrOfAttorneyDto
    {
        int can;
        short fleetno, fleetyear, seqno;
        DateTime pwrSrvcTs, statusEffDate, lastUpdTs;
        string clientAppType, attroneyName, attroneyPhone, attroneyExt, statusInd, lastUpdUserId, attorneyEmail, officeId, workStationId;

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

        public short SeqNo { get => seqno; set => seqno = value; }
        public short getSeqNo()
        {
            return seqno;
        }
        public void setSeqNo(short value)
        {
            seqno = value;
        }

        public short FleetYear { get => fleetyear; set => fleetyear = value; }
        public short getFleetYear()
        {
            return fleetyear;
        }
        public void setFleetYear(short value)
        {
            fleetyear = value;
        }

        public short FleetNo { get => fleetno; set => fleetno = value; }
        public short getFleetNo()
        {
            return fleetno;
        }
        public void setFleetNo(short value)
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
        public DateTime PwrSrvcTS { get => pwrSrvcTs; set => pwrSrvcTs = value; }
        public DateTime getPwrSrvcTs()
        {
            return pwrSrvcTs;
        }
        public void setPwrSrvcTs(DateTime pwrSrvcTs)
        {
            this.pwrSrvcTs = pwrSrvcTs;
        }
        public string AttorneyEmail { get => attorneyEmail; set => attorneyEmail = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        /// <summary>
        /// Writes sixteen pieces in this order: account, fleet number, fleet year, sequence,
        /// service timestamp, client app type, attorney name, phone and extension, status, status
        /// date, update user, update time, email, office and workstation. setObject reads them back
        /// by these positions, so adding or moving a field needs the same change in both methods.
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
                // ToBinary packs the ticks and the DateTime Kind into one long, so FromBinary in
                // setObject can restore both.
                stringObject += spes.stringEncryption(getPwrSrvcTs().ToBinary().ToString()) + "##";
                stringObject += spes.stringEncryption(getClientAppType()) + "##";
                stringObject += spes.stringEncryption(getAttroneyName()) + "##";
                stringObject += spes.stringEncryption(getAttroneyPhone()) + "##";
                stringObject += spes.stringEncryption(getAttroneyExt()) + "##";
                stringObject += spes.stringEncryption(getStatusInd()) + "##";
                // The status date and the update time go through StringUtil text formatting rather
                // than ToBinary, and setObject parses them back with StringUtil.ConvertToDateTime.
                stringObject += spes.stringEncryption(StringUtil.DateTimeToString(getStatusEffDate())) + "##";
                stringObject += spes.stringEncryption(getLastUpdUserId()) + "##";
                stringObject += spes.stringEncryption(StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(AttorneyEmail)) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(OfficeId)) + "##";
                stringObject += spes.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Any exception from encryption or formatting goes to the caller, and no partial
                // string is returned.
                throw e;
            }
            return stringObject;
        }
        /// <summary>
        /// This is a lowercase method, not an override of Object.Equals, so collections and
        /// dictionaries do not use it and GetHashCode is unaffected. It returns true only for an
        /// object of exactly this runtime type, so a subclass instance never matches. It ignores
        /// LastUpdUserId, LastUpdTs, AttorneyEmail, OfficeId and WorkStationId.
        /// </summary>
        public bool equals(Object o)
        {
            Boolean equal = false;
            if (o != null && o.GetType() == typeof(PwrOfAttorneyDto))
            {
                if (o != null)
                {
                    PwrOfAttorneyDto pow = (PwrOfAttorneyDto)o;
                    // The DateTime comparisons, by == and by Object.Equals, look at ticks only, so
                    // values with a different Kind but equal ticks count as equal; strings compare
                    // by ordinal value, and null matches null.
                    if (Object.Equals(getCan(), pow.getCan())
                        && Object.Equals(getFleetNo(), pow.getFleetNo())
                        && Object.Equals(getFleetYear(), pow.getFleetYear())
                        && string.Equals(getAttroneyName(), pow.getAttroneyName())
                        && string.Equals(getAttroneyPhone(), pow.getAttroneyPhone())
                        && string.Equals(getAttroneyExt(), pow.getAttroneyExt())
                        && Object.Equals(getSeqNo(), pow.getSeqNo())
                        && getPwrSrvcTs() == pow.getPwrSrvcTs()
                        && Object.Equals(getStatusEffDate(), pow.getStatusEffDate())
                        && getStatusInd() == pow.getStatusInd()
                        && getClientAppType() == pow.getClientAppType()
                        )
                    {
                        equal = true;
                    }
                }
            }
            return equal;
        }

        public void setObject(String accString)
        {
            // The decryption call is asked for 17 slots, and indexes 0 to 15 are read, in the
            // order getString writes them.
            int size = 17;
            string[] EncryStringSplit = new string[size];
            DtoEncryptDecrypt com = new DtoEncryptDecrypt();
            try
            {
                EncryStringSplit = com.stringDecryption(accString, size);
                setCan(int.Parse(EncryStringSplit[0]));
                // short.Parse throws OverflowException for values outside -32,768 to 32,767 and
                // FormatException for non-numeric text, and setCan has already been applied when
                // that happens.
                setFleetNo(short.Parse(EncryStringSplit[1]));
                setFleetYear(short.Parse(EncryStringSplit[2]));
                setSeqNo(short.Parse(EncryStringSplit[3]));
                DateTime pwrSrvcTs = DateTime.FromBinary(Convert.ToInt64(EncryStringSplit[4]));
                long temp = pwrSrvcTs.Ticks;
                // Rounds the restored ticks to the nearest multiple of 10, that is, to whole
                // microseconds. For example, 123457 ticks gives 12345.7, which rounds to 12346 and
                // becomes 123460. Math.Round on a decimal rounds halves to even, so 123455 and
                // 123465 both become 123460. Because equals compares this timestamp exactly, a
                // rebuilt object matches its source only when the source ticks were already a
                // multiple of 10.
                temp = ((long)Math.Round((decimal)temp / 10, 0)) * 10;
                // The Kind restored by FromBinary is passed to new DateTime, so it is kept.
                pwrSrvcTs = new DateTime(temp, pwrSrvcTs.Kind);

                setPwrSrvcTs(pwrSrvcTs);
                setClientAppType(EncryStringSplit[5]);
                setAttroneyName(EncryStringSplit[6]);
                setAttroneyPhone(EncryStringSplit[7]);
                setAttroneyExt(EncryStringSplit[8]);
                setStatusInd(EncryStringSplit[9]);
                // An empty slot becomes DateTime.MinValue instead of being parsed; the same rule
                // applies to the update time below.
                setStatusEffDate(EncryStringSplit[10].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(EncryStringSplit[10]));
                setLastUpdUserId(EncryStringSplit[11]);
                setLastUpdTs(EncryStringSplit[12].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(EncryStringSplit[12]));
                // Writing the field directly here has the same effect as writing through the
                // property, since the property has no extra logic.
                attorneyEmail = EncryStringSplit[13];
                OfficeId = EncryStringSplit[14];
                WorkStationId = EncryStringSplit[15];
            }
            catch (Exception f)
            {
                throw f;
            }
        }
    }
}
