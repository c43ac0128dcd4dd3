/*
 * Holds a reporting service provider's id, CompName, ContactName, InternetAddr, the Rsp phone, fax
 * and address values, and a last-update stamp and user. getString runs each of the sixteen values
 * through DtoEncryptDecrypt and joins the pieces with "##" in a fixed order. setObject passes such
 * a string to the same helper's decryption with a count of sixteen and assigns the returned items
 * by index, so the two methods must keep the same order. ProviderDet builds a display label from
 * the id and company name, and equals checks two instances for matching content.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class ReportingServiceDto
    {
        /// <summary>
        /// Reads the same field as ServProviderId. getString, ProviderDet and the argument side of
        /// equals all read the id through this method.
        /// </summary>
        public int getSrvcProvId()
        {
            return srvcProviderId;
        }

        public void setSrvcProvId(int srvcProviderId)
        {
            this.srvcProviderId = srvcProviderId;
        }

        /// <summary>
        /// Reads as the id, a hyphen and the company name: id 42 with company "ABC" gives "42-ABC".
        /// A null company gives "42-" because string concatenation treats null as empty. The setter
        /// discards its value, so assigning this property changes nothing.
        /// </summary>
        public string ProviderDet
        {
            get
            {
                return getSrvcProvId() + "-" + getCompName();
            }
            set
            {
            }
        }

        public int ServProviderId
        {
            get
            {
                return srvcProviderId;
            }

            set
            {
                srvcProviderId = value;
            }
        }

        /// <summary>
        /// ProviderDet also reads this value, so changing the company name changes that label.
        /// </summary>
        public string CompName
        {
            get
            {
                return compName;
            }

            set
            {
                compName = value;
            }
        }

        public string getCompName()
        {
            return compName;
        }

        public void setCompName(string compName)
        {
            this.compName = compName;
        }

        public string ContactName
        {
            get
            {
                return contactName;
            }

            set
            {
                contactName = value;
            }
        }

        public string getContactName()
        {
            return contactName;
        }

        public void setContactName(string contactName)
        {
            this.contactName = contactName;
        }

        public string InternetAddr
        {
            get
            {
                return internetAddr;
            }

            set
            {
                internetAddr = value;
            }
        }

        public string getInternetAddr()
        {
            return internetAddr;
        }

        public void setInternetAddr(string internetAddr)
        {
            this.internetAddr = internetAddr;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
            }
        }

        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string lastUpdUserid)
        {
            this.lastUpdUserid = lastUpdUserid;
        }

        public string RspFax
        {
            get
            {
                return rspFax;
            }

            set
            {
                rspFax = value;
            }
        }

        public string getRspFax()
        {
            return rspFax;
        }

        public void setRspFax(string rspFax)
        {
            this.rspFax = rspFax;
        }

        public string RspPhone
        {
            get
            {
                return rspPhone;
            }

            set
            {
                rspPhone = value;
            }
        }

        public string getRspPhone()
        {
            return rspPhone;
        }

        public void setRspPhone(string rspPhone)
        {
            this.rspPhone = rspPhone;
        }

        public string RspPhoneExt
        {
            get
            {
                return rspPhoneExt;
            }

            set
            {
                rspPhoneExt = value;
            }
        }

        public string getRspPhoneExt()
        {
            return rspPhoneExt;
        }

        public void setRspPhoneExt(string rspPhoneExt)
        {
            this.rspPhoneExt = rspPhoneExt;
        }

        public string RspAddrLine1
        {
            get
            {
                return rspAddrLine1;
            }

            set
            {
                rspAddrLine1 = value;
            }
        }

        public string getRspAddrLine1()
        {
            return rspAddrLine1;
        }

        public void setRspAddrLine1(string rspAddrLine1)
        {
            this.rspAddrLine1 = rspAddrLine1;
        }

        public string RspAddrLine2
        {
            get
            {
                return rspAddrLine2;
            }

            set
            {
                rspAddrLine2 = value;
            }
        }

        public string getRspAddrLine2()
        {
            return rspAddrLine2;
        }

        public void setRspAddrLine2(string rspAddrLine2)
        {
            this.rspAddrLine2 = rspAddrLine2;
        }

        public string RspCity
        {
            get
            {
                return rspCity;
            }

            set
            {
                rspCity = value;
            }
        }

        public string getRspCity()
        {
            return rspCity;
        }

        public void setRspCity(string rspCity)
        {
            this.rspCity = rspCity;
        }

        public string RspJur
        {
            get
            {
                return rspJur;
            }

            set
            {
                rspJur = value;
            }
        }

        public string getRspJur()
        {
            return rspJur;
        }

        public void setRspJur(string rspJur)
        {
            this.rspJur = rspJur;
        }

        public string RspZip
        {
            get
            {
                return rspZip;
            }

            set
            {
                rspZip = value;
            }
        }

        public string getRspZip()
        {
            return rspZip;
        }

        public void setRspZip(string rspZip)
        {
            this.rspZip = rspZip;
        }

        public string RspCounty
        {
            get
            {
                return rspCounty;
            }

            set
            {
                rspCounty = value;
            }
        }

        public string getRspCounty()
        {
            return rspCounty;
        }

        public void setRspCounty(string rspCounty)
        {
            this.rspCounty = rspCounty;
        }

        public string RspCountry
        {
            get
            {
                return rspCountry;
            }

            set
            {
                rspCountry = value;
            }
        }

        public string getRspCountry()
        {
            return rspCountry;
        }

        public void setRspCountry(string rspCountry)
        {
            this.rspCountry = rspCountry;
        }

        /// <summary>
        /// Each field is encrypted on its own and followed by "##", including the last one, so
        /// sixteen values give sixteen separators. Null strings become "" and other strings are
        /// trimmed first, so " ABC " and "ABC" are passed to the helper as the same text.
        /// </summary>
        public string getString()
        {
            String reportSoup = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Convert.ToString turns the int id into its digit string, and setObject reads
                // that string back with int.Parse.
                reportSoup += encryptDecrypt.stringEncryption(Convert.ToString(getSrvcProvId())) + "##";//0
                reportSoup += encryptDecrypt.stringEncryption(getCompName() == null ? "" : getCompName().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getContactName() == null ? "" : getContactName().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getInternetAddr() == null ? "" : getInternetAddr().Trim()) + "##";
                // Fax is written at index 4, phone at index 5 and extension at index 6, and setObject
                // reads them from the same positions; changing either order changes which value
                // lands in which field.
                reportSoup += encryptDecrypt.stringEncryption(getRspFax() == null ? "" : getRspFax().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspPhone() == null ? "" : getRspPhone().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspPhoneExt() == null ? "" : getRspPhoneExt().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspAddrLine1() == null ? "" : getRspAddrLine1().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspAddrLine2() == null ? "" : getRspAddrLine2().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspCity() == null ? "" : getRspCity().Trim()) + "##";
                // RspZip is written at index 10, RspCountry at 11, RspJur at 12 and RspCounty at
                // 13, which is not the order the fields are declared in. setObject uses the same
                // indexes.
                reportSoup += encryptDecrypt.stringEncryption(getRspZip() == null ? "" : getRspZip().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspCountry() == null ? "" : getRspCountry().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspJur() == null ? "" : getRspJur().Trim()) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getRspCounty() == null ? "" : getRspCounty().Trim()) + "##";
                // Convert.ToString formats the DateTime using the current culture's settings.
                // setObject turns it back with StringUtil.ConvertToDateTime, so the round trip
                // relies on that method reading this format.
                reportSoup += encryptDecrypt.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                reportSoup += encryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any failure from the helper or a getter reaches the caller as an exception, and
                // no partial string is returned.
                throw e;
            }
            return reportSoup;
        }

        /// <summary>
        /// Expects a string produced by getString. The helper is asked for sixteen items, and each
        /// index is assigned to the field that getString wrote there.
        /// </summary>
        public void setObject(String accString)
        {
            int elementsToFill = 16;
            // The next step replaces this array with the helper's result, so this length does not
            // limit what is read. An index past the returned length throws
            // IndexOutOfRangeException.
            String[] retReportingSrvc = new String[elementsToFill];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                retReportingSrvc = encryptDecrypt.stringDecryption(accString, elementsToFill);
                // int.Parse throws FormatException on an empty or non-numeric first item, so the
                // load stops before any field is set.
                setSrvcProvId(int.Parse(retReportingSrvc[0]));
                setCompName(retReportingSrvc[1]);
                setContactName(retReportingSrvc[2]);
                setInternetAddr(retReportingSrvc[3]);
                setRspFax(retReportingSrvc[4]);
                setRspPhone(retReportingSrvc[5]);
                setRspPhoneExt(retReportingSrvc[6]);
                setRspAddrLine1(retReportingSrvc[7]);
                setRspAddrLine2(retReportingSrvc[8]);
                setRspCity(retReportingSrvc[9]);
                setRspZip(retReportingSrvc[10]);
                setRspCountry(retReportingSrvc[11]);
                setRspJur(retReportingSrvc[12]);
                setRspCounty(retReportingSrvc[13]);
                // An empty timestamp item becomes DateTime.MinValue, the same value an unset field
                // holds. Any other text goes to StringUtil.ConvertToDateTime.
                setLastUpdTs(retReportingSrvc[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime((retReportingSrvc[14])));
                // Text items are stored exactly as the helper returns them, with no further trim
                // or null check.
                setLastUpdUserid((retReportingSrvc[15]));
            }
            catch (Exception e)
            {
                // Assignments run in index order and are not undone on failure. If item 14 fails
                // to parse, items 0 to 13 are already stored when the exception is rethrown.
                throw e;
            }
        }

        /// <summary>
        /// Compares the id and all trimmed text fields; the timestamp and user id are left out.
        /// A null field is compared as an empty string.
        /// </summary>
        public bool equals(ReportingServiceDto reportSerDto)
        {
            // reportSerDto must not be null, because its getters are called without a check. This
            // lowercase method does not override Object.Equals, so ==, Equals and hash-based
            // collections still compare by reference.
            bool returnType = false;
            // The && chain stops at the first differing value, starting with the id. Fax is
            // compared after phone and extension here; the order does not change the result.
            if ((this.srvcProviderId == reportSerDto.getSrvcProvId())
                && (StringUtil.equals((this.compName ?? "").Trim(), (reportSerDto.getCompName() ?? "").Trim()))
                && (StringUtil.equals((this.contactName ?? "").Trim(), (reportSerDto.getContactName() ?? "").Trim()))
                && (StringUtil.equals((this.internetAddr ?? "").Trim(), (reportSerDto.getInternetAddr() ?? "").Trim()))
                && (StringUtil.equals((this.rspPhone ?? "").Trim(), (reportSerDto.getRspPhone() ?? "").Trim()))
                && (StringUtil.equals((this.rspPhoneExt ?? "").Trim(), (reportSerDto.getRspPhoneExt() ?? "").Trim()))
                && (StringUtil.equals((this.rspFax ?? "").Trim(), (reportSerDto.getRspFax() ?? "").Trim()))
                && (StringUtil.equals((this.rspAddrLine1 ?? "").Trim(), (reportSerDto.getRspAddrLine1() ?? "").Trim()))
                && (StringUtil.equals((this.rspAddrLine2 ?? "").Trim(), (reportSerDto.getRspAddrLine2() ?? "").Trim()))
                && (StringUtil.equals((this.rspCity ?? "").Trim(), (reportSerDto.getRspCity() ?? "").Trim()))
                && (StringUtil.equals((this.rspZip ?? "").Trim(), (reportSerDto.getRspZip() ?? "").Trim()))
                && (StringUtil.equals((this.rspCountry ?? "").Trim(), (reportSerDto.getRspCountry() ?? "").Trim()))
                && (StringUtil.equals((this.rspJur ?? "").Trim(), (reportSerDto.getRspJur() ?? "").Trim()))
                && (StringUtil.equals((this.rspCounty ?? "").Trim(), (reportSerDto.getRspCounty() ?? "").Trim())))
            {
                returnType = true;
            }
            return returnType;
        }

        /// <summary>
        /// These fields back the properties and method pairs above. The strings default to null,
        /// which getString and equals treat as "". The timestamp defaults to DateTime.MinValue.
        /// </summary>
        private int srvcProviderId;

        private string compName;

        private string contactName;

        private string internetAddr;

        private string rspPhone;

        private string rspPhoneExt;

        private string rspFax;

        private string rspAddrLine1;

        private string rspAddrLine2;

        private string rspCity;

        private string rspZip;

        private string rspJur;

        private string rspCounty;

        private string rspCountry;

        private DateTime lastUpdTs;

        private string lastUpdUserid;
    }
}
