/*
 * Holds one permit activity log entry on top of the members inherited from ActivityLogDto. Each
 * field declared here is exposed both as a property and as a get/set method pair, and both read
 * and write the same private field. getString turns 22 values into one string, each passed through
 * DtoEncryptDecrypt.stringEncryption and followed by "##". setObject reads such a string back in
 * the same order, so the two methods must always be changed together. The four totals are not in
 * that string and are not copied by the copy constructor, so neither path carries them.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{
    [Serializable]
    public class PermitActivityLogDto : ActivityLogDto
    {
        AppLogger logger = new AppLogger(typeof(PermitActivityLogDto));
        private int can;
        private String activityCode;
        private String applicationType;
        private int flExpCcyy;
        private int flExpMm;
        private int flNbr;
        private String ipAddr;
        private String lastUpdUserid;
        private int pan = 0;
        private int permitCcyy;
        private String permitCd;
        private int seqNbr;
        private int supNbr;
        /// <summary>
        /// DateTime.MinValue, the default, marks an unset time: getString writes it as an empty
        /// entry and setObject turns an empty entry back into MinValue.
        /// </summary>
        private DateTime userTs;
        /// <summary>
        /// The totals from here down live only in memory; getString, setObject and the copy
        /// constructor all leave them out.
        /// </summary>
        private int totPermits;
        private int totVehicles;
        private int totSupplements;
        private decimal totAmounts;

        public PermitActivityLogDto()
        {
        }

        /// <summary>
        /// Copies the values that getString also writes, except OfficeId and WorkStationId, which
        /// stay as the base class initialises them. Values declared in the base class, such as
        /// FuelType, UserId and VehId, are read through their get methods and stored through the
        /// base properties. A null argument throws NullReferenceException at the first read.
        /// </summary>
        public PermitActivityLogDto(PermitActivityLogDto mcsUserActivity)
        {
            can = mcsUserActivity.getCan();
            activityCode = mcsUserActivity.getActivityCode();
            applicationType = mcsUserActivity.getApplicationType();
            flExpCcyy = mcsUserActivity.getFlExpCcyy();
            flExpMm = mcsUserActivity.getFlExpMm();
            flNbr = mcsUserActivity.getFlNbr();
            FuelType = mcsUserActivity.getFuelType();
            ipAddr = mcsUserActivity.getIpAddr();
            LastUpdTs = mcsUserActivity.getLastUpdTs();
            lastUpdUserid = mcsUserActivity.getLastUpdUserid();
            pan = mcsUserActivity.getPan();
            permitCcyy = mcsUserActivity.getPermitCcyy();
            permitCd = mcsUserActivity.getPermitCd();
            seqNbr = mcsUserActivity.getSeqNbr();
            supNbr = mcsUserActivity.getSupNbr();
            UserId = mcsUserActivity.getUserId();
            userTs = mcsUserActivity.getUserTs();
            VehId = mcsUserActivity.getVehId();
            WebUser = mcsUserActivity.getWebUser();
            PermitMm = mcsUserActivity.PermitMm;
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public int getCan()
        {
            return can;
        }

        public void setCan(int value)
        {
            can = value;
        }

        public String ActivityCode
        {
            get { return activityCode; }
            set { activityCode = value; }
        }

        public String getActivityCode()
        {
            return activityCode;
        }

        public void setActivityCode(String value)
        {
            activityCode = value;
        }

        public String ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public String getApplicationType()
        {
            return applicationType;
        }

        public void setApplicationType(String value)
        {
            applicationType = value;
        }

        public int FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        public int getFlExpCcyy()
        {
            return flExpCcyy;
        }

        public void setFlExpCcyy(int value)
        {
            flExpCcyy = value;
        }

        public int FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }


        public int getFlExpMm()
        {
            return flExpMm;
        }

        public void setFlExpMm(int value)
        {
            flExpMm = value;
        }

        public int FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public int getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(int value)
        {
            flNbr = value;
        }

        public String IpAddr
        {
            get { return ipAddr; }
            set { ipAddr = value; }
        }

        public String getIpAddr()
        {
            return ipAddr;
        }

        public void setIpAddr(String value)
        {
            ipAddr = value;
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            lastUpdUserid = value;
        }

        public int Pan
        {
            get { return pan; }
            set { pan = value; }
        }

        public int getPan()
        {
            return pan;
        }

        public void setPan(int value)
        {
            pan = value;
        }

        public int PermitCcyy
        {
            get { return permitCcyy; }
            set { permitCcyy = value; }
        }

        public int getPermitCcyy()
        {
            return permitCcyy;
        }

        public void setPermitCcyy(int value)
        {
            permitCcyy = value;
        }

        public String PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        public String getPermitCd()
        {
            return permitCd;
        }

        public void setPermitCd(String value)
        {
            permitCd = value;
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

        public int SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public int getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(int value)
        {
            supNbr = value;
        }

        public DateTime UserTs
        {
            get { return userTs; }
            set { userTs = value; }
        }

        public DateTime getUserTs()
        {
            return userTs;
        }

        public void setUserTs(DateTime value)
        {
            userTs = value;
        }

        /// <summary>
        /// Converts each value to text, encrypts it on its own and appends "##", so the result also
        /// ends with "##". Numbers go through Convert.ToString: Can 1234 becomes "1234" before
        /// encryption. Strings are trimmed and null becomes "". Times use DateTime.ToString, which
        /// follows the current culture and keeps only whole seconds, so 10:15:30.250 reads back as
        /// 10:15:30.
        /// </summary>
        public String getString()
        {
            String td = "";
            DtoEncryptDecrypt dtoEncrypterDecrypter = new DtoEncryptDecrypt();
            try
            {
                // These 22 appends set the order on the wire. setObject reads by position, so
                // inserting, removing or swapping a line here needs the same change there and in
                // its count of 22.
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getCan())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getActivityCode() == null ? "" : this.getActivityCode().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getApplicationType() == null ? "" : this.getApplicationType().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getFlExpCcyy())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getFlExpMm())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getFlNbr())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getFuelType() == null ? "" : this.getFuelType().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getIpAddr() == null ? "" : this.getIpAddr().ToString().Trim()) + "##";
                // MinValue is written as an empty entry rather than as its text, so setObject can
                // tell an unset time from a real one.
                td = td + dtoEncrypterDecrypter.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : this.getLastUpdTs().ToString()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getPan())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getPermitCcyy())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getPermitCd() == null ? "" : this.getPermitCd().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getSeqNbr())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getUserId() == null ? "" : this.getUserId().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption((this.getUserTs() == DateTime.MinValue) ? "" : this.getUserTs().ToString()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getVehId())) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getWebUser() == null ? "" : this.getWebUser().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getOfficeId() == null ? "" : this.getOfficeId().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(this.getWorkStationId() == null ? "" : this.getWorkStationId().ToString().Trim()) + "##";
                td = td + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.PermitMm)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return td;
        }
        /// <summary>
        /// Fills this object from a string made by getString, overwriting every serialized value
        /// and leaving the totals untouched. stringDecryption is given the expected count of 22,
        /// and its array is indexed 0 to 21 in getString's order. If the array has fewer entries,
        /// the read past its end throws IndexOutOfRangeException.
        /// </summary>
        public void setObject(String tempString)
        {
            int tempLenfth = 22;
            String[] templatestring = new String[tempLenfth];
            DtoEncryptDecrypt dtoEncrypterDecrypter = new DtoEncryptDecrypt();
            try
            {
                int cnt = 0;
                templatestring = dtoEncrypterDecrypter.stringDecryption(tempString, tempLenfth);
                // Numeric entries must hold integer text. Convert.ToInt32 throws FormatException
                // on an empty or non-numeric entry and OverflowException beyond the int range, and
                // the exception reaches the caller.
                this.setCan(Convert.ToInt32(templatestring[cnt++]));
                // String entries are stored as read, so a null that getString wrote as "" comes
                // back as "", not null.
                this.setActivityCode(templatestring[cnt++]);
                this.setApplicationType(templatestring[cnt++]);
                this.setFlExpCcyy(Convert.ToInt32(templatestring[cnt++]));
                this.setFlExpMm(Convert.ToInt32(templatestring[cnt++]));
                this.setFlNbr(Convert.ToInt32(templatestring[cnt++]));
                this.setFuelType(templatestring[cnt++]);
                this.setIpAddr(templatestring[cnt++]);
                // An empty entry becomes DateTime.MinValue; anything else is parsed by
                // Convert.ToDateTime under the current culture, so reading must run under the
                // culture that wrote the text. cnt is advanced on its own line because the
                // expression reads the entry twice.
                this.setLastUpdTs((templatestring[cnt] == "") ? DateTime.MinValue : Convert.ToDateTime(templatestring[cnt]));
                cnt++;
                this.setLastUpdUserid(templatestring[cnt++]);
                this.setPan(Convert.ToInt32(templatestring[cnt++]));
                this.setPermitCcyy(Convert.ToInt32(templatestring[cnt++]));
                this.setPermitCd(templatestring[cnt++]);
                this.setSeqNbr(Convert.ToInt32(templatestring[cnt++]));
                this.setSupNbr(Convert.ToInt32(templatestring[cnt++]));
                this.setUserId(templatestring[cnt++]);
                this.setUserTs((templatestring[cnt] == "") ? DateTime.MinValue : Convert.ToDateTime(templatestring[cnt]));
                cnt++;
                this.setVehId(Convert.ToInt32(templatestring[cnt++]));
                this.setWebUser(templatestring[cnt++]);
                this.setOfficeId(templatestring[cnt++]);
                this.setWorkStationId(templatestring[cnt++]);
                // Parsed as a 16-bit value, so an entry outside -32768 to 32767 throws
                // OverflowException.
                PermitMm = Convert.ToInt16(templatestring[cnt++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The method names for vehicles and supplements use Tot while the properties use Total;
        /// each name still reaches the same field as its property.
        /// </summary>
        public int TotalPermits
        {
            get { return totPermits; }
            set { totPermits = value; }
        }

        public int getTotalPermits()
        {
            return totPermits;
        }

        public void setTotalPermits(int value)
        {
            totPermits = value;
        }

        public int TotalVehicles
        {
            get { return totVehicles; }
            set { totVehicles = value; }
        }

        public int getTotVehicles()
        {
            return totVehicles;
        }

        public void setTotVehicles(int value)
        {
            totVehicles = value;
        }

        public int TotalSupplements
        {
            get { return totSupplements; }
            set { totSupplements = value; }
        }

        public int getTotSupplements()
        {
            return totSupplements;
        }

        public void setTotSupplements(int value)
        {
            totSupplements = value;
        }

        public decimal TotalAmounts
        {
            get { return totAmounts; }
            set { totAmounts = value; }
        }

        public decimal getTotalAmounts()
        {
            return totAmounts;
        }

        public void setTotalAmounts(decimal value)
        {
            totAmounts = value;
        }
    }
}
