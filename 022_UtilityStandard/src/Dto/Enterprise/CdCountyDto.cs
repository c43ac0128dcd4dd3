/*
 * Holds one county code record as plain fields, exposed both through properties and through
 * get/set method pairs; every property delegates to its methods except the VendorAccount setter,
 * which writes its field directly. getString turns the record into one string of fourteen
 * segments, each passed through DtoEncryptDecrypt.stringEncryption and followed by "##". setObject
 * decrypts a string of that shape back into the same fields. The two methods must agree on segment
 * order and count, so a field added to one must be added to the other at the same position.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise {

    public class CdCountyDto {
        /// <summary>
        /// The effective and expiry dates are always serialized with ToString, even when left at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private String cntyName;
        private String cntyAbbr;
        /// <summary>
        /// DateTime.MinValue here means "not set": getString writes it as an empty segment and
        /// setObject turns an empty segment back into MinValue.
        /// </summary>
        private DateTime createTs;
        private String createUserid;
        private int fipsCntyCd;
        private int vendorAccount;
        private int hutCntyCd;
        private int fipsJurCd;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String workstationId;
        private String address;
        private String city;
        private String postcode;
        private String jur;
        
        public CdCountyDto():base() {
        }
        /// <summary>
        /// Reads each value through the source's getters; DateTime and int values are copied, and
        /// strings share the same immutable instances. Address, city, postcode and jur are not
        /// assigned here, so they stay null in the new object.
        /// </summary>
        public CdCountyDto(CdCountyDto cdCounty) {
            this.cdEffDt=cdCounty.getCdEffDt();
            this.cdExpDt=cdCounty.getCdExpDt();
            this.cntyName=cdCounty.getCntyName();
            this.cntyAbbr=cdCounty.getCntyAbbr();
            this.createTs=cdCounty.getCreateTs();
            this.createUserid=cdCounty.getCreateUserid();
            this.fipsCntyCd=cdCounty.getFipsCntyCd();
            this.fipsJurCd=cdCounty.getFipsJurCd();
            // Goes through the HutCntyCd property, which calls setHutCntyCd, so the effect matches
            // a direct field assignment.
            this.HutCntyCd=cdCounty.getHutCntyCd();
            this.lastUpdTs=cdCounty.getLastUpdTs();
            this.lastUpdUserid=cdCounty.getLastUpdUserid();
            this.workstationId=cdCounty.getWorkstationId();
            this.vendorAccount=cdCounty.getVendorAccount();
        }
        public DateTime CdEffDt {
            get => getCdEffDt(); set => setCdEffDt(value);
        }

        public DateTime getCdEffDt() {
            return cdEffDt;
        }
        public void setCdEffDt(DateTime value) {
            this.cdEffDt = value;
        }
        public DateTime CdExpDt {
            get => getCdExpDt(); set => setCdExpDt(value);
        }

        public DateTime getCdExpDt() {
            return cdExpDt;
        }
        public void setCdExpDt(DateTime value) {
            this.cdExpDt = value;
        }
        public String CntyName {
            get => getCntyName(); set => setCntyName(value);
        }

        public String getCntyName() {
            return cntyName;
        }
        public void setCntyName(String value) {
            this.cntyName = value;
        }
        public String CntyAbbr {
            // The setter delegates to setv, the only method in this class that writes cntyAbbr.
            get => getCntyAbbr(); set => setv(value);
        }

        public String getCntyAbbr() {
            return cntyAbbr;
        }
        public void setv(String value) {
            this.cntyAbbr = value;
        }
        public DateTime CreateTs {
            get => getCreateTs(); set => setCreateTs(value);
        }

        public DateTime getCreateTs() {
            return createTs;
        }
        public void setCreateTs(DateTime value) {
            this.createTs = value;
        }
        public String CreateUserid {
            get => getCreateUserid(); set => setCreateUserid(value);
        }

        public String getCreateUserid() {
            return createUserid;
        }
        public void setCreateUserid(String value) {
            this.createUserid = value;
        }
        public int FipsCntyCd {
            get => getFipsCntyCd(); set => setFipsCntyCd(value);
        }

        public int getFipsCntyCd() {
            return fipsCntyCd;
        }

        public int VendorAccount {
            // No setVendorAccount method exists, so this property setter is the only way to change
            // vendorAccount after construction.
            get => getVendorAccount(); set => this.vendorAccount = value;
        }

        public int getVendorAccount() {
            return vendorAccount;
        }
        public void setFipsCntyCd(int value) {
            this.fipsCntyCd = value;
        }
        public int HutCntyCd {
            get => getHutCntyCd(); set => setHutCntyCd(value);
        }

        public int getHutCntyCd() {
            return hutCntyCd;
        }
        public void setHutCntyCd(int value) {
            this.hutCntyCd = value;
        }
        public int FipsJurCd {
            get => getFipsJurCd(); set => setFipsJurCd(value);
        }

        public int getFipsJurCd() {
            return fipsJurCd;
        }
        public void setFipsJurCd(int value) {
            this.fipsJurCd = value;
        }
        public DateTime LastUpdTs {
            get => getLastUpdTs(); set => setLastUpdTs(value);
        }

        public DateTime getLastUpdTs() {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value) {
            this.lastUpdTs = value;
        }
        public String LastUpdUserid {
            get => getLastUpdUserid(); set => setLastUpdUserid(value);
        }

        public String getLastUpdUserid() {
            return lastUpdUserid;
        }
        public void setLastUpdUserid(String value) {
            this.lastUpdUserid = value;
        }
        public String WorkstationId {
            get => getWorkstationId(); set => setWorkstationId(value);
        }

        public String getWorkstationId() {
            return workstationId;
        }
        public void setWorkstationId(String value) {
            this.workstationId = value;
        }
        public String Address {
            get => getAddress(); set => setAddress(value);
        }

        public String getAddress() {
            return address;
        }
        public void setAddress(String value) {
            this.address = value;
        }
        public String City {
            get => getCity(); set => setCity(value);
        }

        public String getCity() {
            return city;
        }
        public void setCity(String value) {
            this.city = value;
        }
        public String Postcode {
            get => getPostcode(); set => setPostcode(value);
        }

        public String getPostcode() {
            return postcode;
        }
        public void setPostcode(String value) {
            this.postcode = value;
        }
        public String Jur {
            get => getJur(); set => setJur(value);
        }

        public String getJur() {
            return jur;
        }
        public void setJur(String value) {
            this.jur = value;
        }
        #region getString

        /**
         * This method is used to get the string representation of this object which is used
         * to set the core system services.
         */

        public String getString() {
            // Segments are appended in a fixed order and each is followed by "##", so a non-empty
            // result always ends with that separator.
            String stringValue="";
            DtoEncryptDecrypt dtoEncryptDecrypt= new DtoEncryptDecrypt();
            try {
                // DateTime.ToString uses the current culture, and setObject parses with
                // Convert.ToDateTime, which also uses the current culture, so a round trip expects
                // the same culture on both sides.
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getCdEffDt().ToString())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getCdExpDt().ToString())+"##";
                // Null becomes an empty segment and other values are trimmed, so "  Adams " reads
                // back as "Adams" and null reads back as "", not null.
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getCntyName()==null?"":getCntyName().Trim())+"##";
                // Writes MinValue as an empty segment rather than as a formatted date, which lets
                // setObject tell an unset timestamp apart from a real one.
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getCreateTs()==DateTime.MinValue?"":getCreateTs().ToString())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getCreateUserid()==null?"":getCreateUserid().Trim())+"##";
                // Integers always produce digits, so an unset code is written as "0" rather than
                // left empty.
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFipsCntyCd()))+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFipsJurCd()))+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getLastUpdTs()==DateTime.MinValue?"":getLastUpdTs().ToString())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getLastUpdUserid()==null?"":getLastUpdUserid().Trim())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getWorkstationId()==null?"":getWorkstationId().Trim())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getAddress()==null?"":getAddress().Trim())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getCity()==null?"":getCity().Trim())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getPostcode()==null?"":getPostcode().Trim())+"##";
                stringValue=stringValue+dtoEncryptDecrypt.stringEncryption(getJur()==null?"":getJur().Trim())+"##";
            } catch(Exception e) {
                // Any failure inside the encryption calls reaches the caller, and no partial
                // string is returned.
                throw e;
            }
            return stringValue;
        }
        #endregion getString
        #region setDto

        /**
         * This method is used to set this object with the information received from the core 
         * service.
         */

        public void setObject(String tempString) {
            // Fourteen matches the number of segments getString writes. cntyAbbr, vendorAccount
            // and hutCntyCd are not among them, so setObject leaves those three fields unchanged.
            int fieldCount=14;
            String[] cdCounty =new String[fieldCount];
            DtoEncryptDecrypt dtoEncryptDecrypt= new DtoEncryptDecrypt();

            try {
                int index=0;

                // The array returned by stringDecryption replaces the one allocated above, and the
                // reads below index into it by position.
                cdCounty=dtoEncryptDecrypt.stringDecryption(tempString,fieldCount);

                // Convert.ToDateTime throws FormatException on an empty string, so the effective
                // and expiry segments must hold a date; getString always writes one for them.
                setCdEffDt(Convert.ToDateTime(cdCounty[index++]));
                setCdExpDt(Convert.ToDateTime(cdCounty[index++]));
                setCntyName(cdCounty[index++]);
                // The index++ in the test has already moved past this segment, so index-1 re-reads
                // the same element. For example, segment 3 is tested, index becomes 4, and
                // cdCounty[3] is then parsed.
                setCreateTs(cdCounty[index++]==""?DateTime.MinValue:Convert.ToDateTime(cdCounty[index-1]));
                setCreateUserid(cdCounty[index++]);
                // Convert.ToInt32 throws on an empty or non-numeric segment. getString writes "0"
                // for an unset code, so its own output always parses here.
                setFipsCntyCd(Convert.ToInt32(cdCounty[index++]));
                setFipsJurCd(Convert.ToInt32(cdCounty[index++]));
                setLastUpdTs(cdCounty[index++]==""?DateTime.MinValue:Convert.ToDateTime(cdCounty[index-1]));
                setLastUpdUserid(cdCounty[index++]);
                setWorkstationId(cdCounty[index++]);
                setAddress(cdCounty[index++]);
                setCity(cdCounty[index++]);
                setPostcode(cdCounty[index++]);
                // This reads the last segment, at position 13, so the string must decrypt to at
                // least fourteen elements.
                setJur(cdCounty[index++]);

            }catch(Exception e) {
                // Setters run one by one, so when a later segment fails to parse, the fields
                // assigned before it keep their new values and the object is left partly updated.
                throw e;
            }
        }
        #endregion setDto 
    }//end of DTO

}//end of namespace
