/*
 * Holds one inventory product record (prodCntlNbr, prodType, prodCcyy, userIdInv, flExpCcyy and
 * flExpMm, vehicle and account ids, flNbr, supNbr, three indicator strings, two dates and audit
 * data) and converts it to and from a delimited encrypted string. getString encrypts each of 17
 * fields separately with DtoEncryptDecrypt and appends "##" after each. setObject decrypts such a
 * string into 17 entries and assigns them by position, so the two methods must keep the same order
 * and count. Most fields have both a property and get/set methods on one backing field, but
 * ProdIssueDt exposes the issue date as text while getProdIssueDt returns the DateTime.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class InventryDto
    {
        private String prodCntlNbr;
        private String prodType;
        private String prodCcyy;
        private String userIdInv;
        /// <summary>
        /// flExpCcyy and flExpMm are Int16; setObject converts them back with Convert.ToInt16,
        /// which throws OverflowException for text above 32767.
        /// </summary>
        private Int16 flExpCcyy;
        private Int16 flExpMm;
        private int vehId;
        /// <summary>
        /// Exposed as the property accountNbr and the methods getCarrierAcNbr/setCarrierAcNbr; all
        /// three reach this one field.
        /// </summary>
        private int carrierAcNbr;
        private Int16 flNbr;
        private Int16 supNbr;
        private String prodStatusInd;
        private String plateIssueLocInd;
        private String unitNbrInd;
        /// <summary>
        /// prodIssueDt, statusEffDt and lastUpdTs use DateTime.MinValue as the unset marker when
        /// serialized.
        /// </summary>
        private DateTime prodIssueDt;
        private DateTime statusEffDt;
        private DateTime lastUpdTs;
        private String lastUpdUserid;

        /// <summary>
        /// Leaves strings null, numbers 0 and dates DateTime.MinValue; getString then writes empty
        /// entries for the strings and dates and "0" for the numbers.
        /// </summary>
        public InventryDto()
        {
        }


        public bool equals(Object o)
        {
            return false;
        }

        /// <summary>
        /// Serializes prodCntlNbr, prodType, prodCcyy, userIdInv, flExpCcyy, flExpMm, vehId,
        /// carrierAcNbr, flNbr, supNbr, the three indicators, the issue date, the status date,
        /// lastUpdTs and lastUpdUserid, in that order, each encrypted and followed by "##". Unlike
        /// IfReportingServiceDto, strings are not trimmed before encryption.
        /// </summary>
        public String getString()
        {
            String str = "";
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            try
            {

                // Uses = rather than +=, so the first entry replaces the initial empty string;
                // every later entry appends.
                str = enc.stringEncryption(getProdCntlNbr() == null ? "" : getProdCntlNbr()) + "##";
                str += enc.stringEncryption(getProdType() == null ? "" : getProdType()) + "##";
                str += enc.stringEncryption(getProdCcyy() == null ? "" : getProdCcyy()) + "##";
                str += enc.stringEncryption(getUserIdInv() == null ? "" : getUserIdInv()) + "##";


                // Numeric fields are always written as digits, including 0, so setObject can
                // convert them without an empty check.
                str += enc.stringEncryption(Convert.ToString(getFlExpCcyy())) + "##";
                str += enc.stringEncryption(Convert.ToString(getFlExpMm())) + "##";
                str += enc.stringEncryption(Convert.ToString(getVehId())) + "##";
                str += enc.stringEncryption(Convert.ToString(getCarrierAcNbr())) + "##";

                str += enc.stringEncryption(Convert.ToString(getFlNbr())) + "##";
                str += enc.stringEncryption(Convert.ToString(getSupNbr())) + "##";

                str += enc.stringEncryption(getProdStatusInd() == null ? "" : getProdStatusInd()) + "##";
                str += enc.stringEncryption(getPlateIssueLocInd() == null ? "" : getPlateIssueLocInd()) + "##";

                str += enc.stringEncryption(getUnitNbrInd() == null ? "" : getUnitNbrInd()) + "##";
                // The two dates go through StringUtil.DateToString, while the timestamp below uses
                // DateTimeToString; MinValue in any of them becomes an empty entry.
                str += enc.stringEncryption(getProdIssueDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getProdIssueDt())) + "##";
                str += enc.stringEncryption(getStatusEffDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getStatusEffDt())) + "##";
                str += enc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                str += enc.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            return str;
        }

        /// <summary>
        /// Loads fields from a string made by getString; the indices 0 to 16 below follow the same
        /// order as getString.
        /// </summary>
        public void setObject(String str)
        {

            // Must match the 17 entries getString writes.
            int length = 17;
            String[] tempArray = new String[length];
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            try
            {
                tempArray = enc.stringDecryption(str, length);

                // For the first three fields an empty entry becomes null; any other entry is
                // passed through StringUtil.trim before it is stored.
                this.setProdCntlNbr((tempArray[0].Equals("")) ? null : StringUtil.trim(tempArray[0]));
                this.setProdType((tempArray[1].Equals("")) ? null : StringUtil.trim(tempArray[1]));
                this.setProdCcyy((tempArray[2].Equals("")) ? null : StringUtil.trim(tempArray[2]));

                // userIdInv is stored exactly as decoded, so an empty entry stays "" here instead
                // of becoming null like the fields around it.
                this.setUserIdInv(tempArray[3]);

                // Convert.ToInt16 and Convert.ToInt32 throw on non-numeric text. Fields set before
                // the failing entry keep their new values, because the exception is rethrown
                // without undoing them.
                this.setFlExpCcyy(Convert.ToInt16(tempArray[4]));
                this.setFlExpMm(Convert.ToInt16(tempArray[5]));
                this.setVehId(Convert.ToInt32(tempArray[6]));
                this.setCarrierAcNbr(Convert.ToInt32(tempArray[7]));

                this.setFlNbr(Convert.ToInt16(tempArray[8]));
                this.setSupNbr(Convert.ToInt16(tempArray[9]));

                // The indicators map an empty entry to null but, unlike the first three strings,
                // are not trimmed.
                this.setProdStatusInd((tempArray[10].Equals("")) ? null : tempArray[10]);
                this.setPlateIssueLocInd((tempArray[11].Equals("")) ? null : tempArray[11]);

                this.setUnitNbrInd((tempArray[12].Equals("")) ? null : tempArray[12]);
                // Empty date entries map back to DateTime.MinValue, mirroring getString; other
                // text is parsed by StringUtil.ConvertToDateTime.
                this.setProdIssueDt((tempArray[13].Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[13]));
                this.setStatusEffDt((tempArray[14].Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[14]));
                this.setLastUpdTs((tempArray[15].Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[15]));
                this.setLastUpdUserid((tempArray[16].Equals("")) ? null : tempArray[16]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public String ProdCntlNbr
        {
            get
            {
                return prodCntlNbr;
            }
            set
            {
                this.prodCntlNbr = value;
            }
        }
        public String ProdType
        {
            get
            {
                return prodType;
            }
            set
            {
                this.prodType = value;
            }
        }

        public String ProdCcyy
        {
            get
            {
                return prodCcyy;
            }
            set
            {
                this.prodCcyy = value;
            }
        }

        public String UserIdInv
        {
            get
            {
                return userIdInv;
            }
            set
            {
                this.userIdInv = value;
            }
        }

        public Int16 FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }
            set
            {
                this.flExpCcyy = value;
            }
        }

        public Int16 FlExpMm
        {
            get
            {
                return flExpMm;
            }
            set
            {
                this.flExpMm = value;
            }
        }

        public int VehId
        {
            get
            {
                return vehId;
            }
            set
            {
                this.vehId = value;
            }
        }

        /// <summary>
        /// Lower-case property over carrierAcNbr; the copy constructor reads the account through
        /// it.
        /// </summary>
        public int accountNbr
        {
            get
            {
                return carrierAcNbr;
            }
            set
            {
                this.carrierAcNbr = value;
            }
        }

        public Int16 FlNbr
        {
            get
            {
                return flNbr;
            }
            set
            {
                this.flNbr = value;
            }
        }

        public Int16 SupNbr
        {
            get
            {
                return supNbr;
            }
            set
            {
                this.supNbr = value;
            }
        }

        public String ProdStatusInd
        {
            get
            {
                return prodStatusInd;
            }
            set
            {
                this.prodStatusInd = value;
            }
        }

        public String PlateIssueLocInd
        {
            get
            {
                return plateIssueLocInd;
            }
            set
            {
                this.plateIssueLocInd = value;
            }
        }

        public String UnitNbrInd
        {
            get
            {
                return unitNbrInd;
            }
            set
            {
                this.unitNbrInd = value;
            }
        }

        /// <summary>
        /// Exposes the issue date as text. The getter formats with ToShortDateString and the setter
        /// parses with Convert.ToDateTime, and both depend on the current culture. A round trip
        /// through this property drops the time of day, so code that needs the DateTime should use
        /// getProdIssueDt/setProdIssueDt. An unset date reads back as the short form of
        /// DateTime.MinValue, such as 1/1/0001 under en-US.
        /// </summary>
        public String ProdIssueDt
        {
            get
            {
                return prodIssueDt.ToShortDateString();
            }
            set
            {
                this.prodIssueDt = Convert.ToDateTime(value);
            }
        }

        /// <summary>
        /// Unlike ProdIssueDt, this property returns the DateTime itself.
        /// </summary>
        public DateTime StatusEffDt
        {
            get
            {
                return statusEffDt;
            }
            set
            {
                this.statusEffDt = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }
        // setters getters
        public int getCarrierAcNbr()
        {
            return carrierAcNbr;
        }

        public Int16 getFlExpCcyy()
        {
            return flExpCcyy;
        }

        public Int16 getFlExpMm()
        {
            return flExpMm;
        }

        public Int16 getFlNbr()
        {
            return flNbr;
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public String getPlateIssueLocInd()
        {
            return plateIssueLocInd;
        }

        public String getProdCcyy()
        {
            return prodCcyy;
        }

        public String getProdCntlNbr()
        {
            return prodCntlNbr;
        }

        /// <summary>
        /// Returns the raw DateTime, not the short-date text of the ProdIssueDt property.
        /// </summary>
        public DateTime getProdIssueDt()
        {
            return prodIssueDt;
        }

        public String getProdStatusInd()
        {
            return prodStatusInd;
        }

        public String getProdType()
        {
            return prodType;
        }

        public DateTime getStatusEffDt()
        {
            return statusEffDt;
        }

        public Int16 getSupNbr()
        {
            return supNbr;
        }

        public String getUnitNbrInd()
        {
            return unitNbrInd;
        }

        public String getUserIdInv()
        {
            return userIdInv;
        }

        public int getVehId()
        {
            return vehId;
        }

        /// <summary>
        /// Setter for the field behind accountNbr and getCarrierAcNbr.
        /// </summary>
        public void setCarrierAcNbr(int accNo)
        {
            this.carrierAcNbr = accNo;
        }

        public void setProdCntlNbr(String prodCtlNo)
        {
            this.prodCntlNbr = prodCtlNo;
        }

        /// <summary>
        /// Assigns through the ProdCcyy property instead of the field; the property setter only
        /// stores the value, so the result is the same.
        /// </summary>
        public void setProdCcyy(String prodCcyy)
        {
            this.ProdCcyy = prodCcyy;
        }

        public void setFlExpCcyy(Int16 fleetExpCcyy)
        {
            this.flExpCcyy = fleetExpCcyy;
        }

        public void setFlExpMm(Int16 fleetExpMon)
        {
            this.flExpMm = fleetExpMon;
        }

        public void setFlNbr(Int16 fleetNbr)
        {
            this.flNbr = fleetNbr;
        }

        public void setPlateIssueLocInd(String plateIssLocInd)
        {
            this.plateIssueLocInd = plateIssLocInd;
        }

        public void setProdIssueDt(DateTime prodIssDt)
        {
            this.prodIssueDt = prodIssDt;
        }

        public void setLastUpdTs(DateTime lstUpdTs)
        {
            this.lastUpdTs = lstUpdTs;
        }

        public void setLastUpdUserid(String lstUid)
        {
            this.lastUpdUserid = lstUid;
        }

        public void setProdStatusInd(String sstring)
        {
            this.prodStatusInd = sstring;
        }

        public void setProdType(String sstring)
        {
            this.prodType = sstring;
        }

        public void setStatusEffDt(DateTime date)
        {
            this.statusEffDt = date;
        }

        public void setSupNbr(Int16 s)
        {
            this.supNbr = s;
        }

        public void setUnitNbrInd(String sstring)
        {
            this.unitNbrInd = sstring;
        }

        public void setUserIdInv(String sstring)
        {
            this.userIdInv = sstring;
        }

        public void setVehId(int i)
        {
            this.vehId = i;
        }


        /// <summary>
        /// Copy constructor that copies field by field. The issue date is read with getProdIssueDt
        /// so that the DateTime is copied instead of the short-date text from the property.
        /// </summary>
        public InventryDto(InventryDto inventryDto)
        {
            // Reads the source through its properties, so passing null throws
            // NullReferenceException here, before any field is copied.
            this.prodCntlNbr = inventryDto.ProdCntlNbr;
            this.prodType = inventryDto.ProdType;
            this.prodCcyy = inventryDto.ProdCcyy;
            this.userIdInv = inventryDto.UserIdInv;
            this.flExpCcyy = inventryDto.FlExpCcyy;
            this.flExpMm = inventryDto.FlExpMm;
            this.vehId = inventryDto.VehId;
            // The account comes from the accountNbr property, which with getCarrierAcNbr is one of
            // the two public ways to read carrierAcNbr.
            this.carrierAcNbr = inventryDto.accountNbr;
            this.flNbr = inventryDto.FlNbr;
            this.supNbr = inventryDto.SupNbr;
            this.prodStatusInd = inventryDto.ProdStatusInd;
            this.plateIssueLocInd = inventryDto.PlateIssueLocInd;
            this.unitNbrInd = inventryDto.UnitNbrInd;
            this.prodIssueDt = inventryDto.getProdIssueDt();
            this.statusEffDt = inventryDto.StatusEffDt;
            this.lastUpdTs = inventryDto.LastUpdTs;
            this.lastUpdUserid = inventryDto.LastUpdUserid;
        }
    }

}
