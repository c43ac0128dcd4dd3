/*
 * Holds one MCS_PERMIT_ADDR record as twenty get/set properties, converts it to and from a
 * delimited string, and compares addresses. getString writes each property, converted to text,
 * through DtoEncryptDecrypt.stringEncryption and follows it with "##". setObject passes a string
 * and the count 20 to stringDecryption and assigns the returned entries back in the same order, so
 * both methods must keep the same field order. equals decides whether two instances describe the
 * same address by six text fields only. It ignores the dates, codes, identifiers and audit fields.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Description: DTO for table MCS_PERMIT_ADDR
    /// </summary>
    public class McsPermitAddrDto
    {
        /// <summary>
        /// Until set, accountNbr and addrUid hold 0 and every string field holds null; getString
        /// writes a null string as an empty field.
        /// </summary>
        private int accountNbr;
        /// <summary>
        /// addrEffDt, addrExpDt and lastUpdTs start at DateTime.MinValue, which getString writes as
        /// an empty field instead of a formatted date.
        /// </summary>
        private DateTime addrEffDt;
        private DateTime addrExpDt;
        private string addrLine1;
        private string addrLine2;
        private string addrTypeInd;
        private int addrUid;
        private string city;
        private string cityCd;
        private string cnty;
        private string cntyCd;

        private string country;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string permitTypeInd;
        private string validAddressInd;
        private string zip;
        private string zipDelPoint;

        /// <summary>
        /// Default Constructor for DTO
        /// </summary>
        public McsPermitAddrDto()
        {
        }

        /// <summary>
        /// Constructor for DTO which copies the Dto Object
        /// </summary>
        /// <param name="mcsPermitAddr">  MCS Permit Addr Dto Object
        /// </param>
        public McsPermitAddrDto(McsPermitAddrDto mcsPermitAddr)
        {
            // Copies all twenty properties one at a time; every field is a value type or an
            // immutable string, so the copy shares nothing that can change. A null argument throws
            // NullReferenceException on the first read.
            this.accountNbr = mcsPermitAddr.AccountNbr;
            this.addrEffDt = mcsPermitAddr.AddrEffDt;
            this.addrExpDt = mcsPermitAddr.AddrExpDt;
            this.addrLine1 = mcsPermitAddr.AddrLine1;
            this.addrLine2 = mcsPermitAddr.AddrLine2;
            this.addrTypeInd = mcsPermitAddr.AddrTypeInd;
            this.addrUid = mcsPermitAddr.AddrUid;
            this.city = mcsPermitAddr.City;
            this.cityCd = mcsPermitAddr.CityCd;
            this.cnty = mcsPermitAddr.Cnty;
            this.cntyCd = mcsPermitAddr.CntyCd;
            this.country = mcsPermitAddr.Country;
            this.jur = mcsPermitAddr.Jur;
            this.lastUpdTs = mcsPermitAddr.LastUpdTs;
            this.lastUpdUserid = mcsPermitAddr.LastUpdUserid;
            this.officeId = mcsPermitAddr.OfficeId;
            this.permitTypeInd = mcsPermitAddr.PermitTypeInd;
            this.validAddressInd = mcsPermitAddr.ValidAddressInd;
            this.zip = mcsPermitAddr.Zip;
            this.zipDelPoint = mcsPermitAddr.ZipDelPoint;
        }

        /*
        * SETTERS & GETTERS FOR DTO
        */

        public int AccountNbr
        {
            get { return accountNbr; }

            set { this.accountNbr = value; }
        }

        /// <summary>
        /// addrEffDt.
        /// </summary>
        public DateTime AddrEffDt
        {
            get { return addrEffDt; }

            set
            {
                this.addrEffDt = value;
            } // End of setter
        }

        /// <summary>
        /// addrExpDt.
        /// </summary>
        public DateTime AddrExpDt
        {
            get { return addrExpDt; }

            set
            {
                this.addrExpDt = value;
            } // End of setter
        }

        public string AddrLine1
        {
            get { return addrLine1; }

            set
            {
                this.addrLine1 = value;
            } // End of setter
        }

        public string AddrLine2
        {
            get { return addrLine2; }

            set
            {
                this.addrLine2 = value;
            } // End of setter
        }

        public string AddrTypeInd
        {
            get { return addrTypeInd; }

            set
            {
                this.addrTypeInd = value;
            } // End of setter
        }

        public int AddrUid
        {
            get { return addrUid; }

            set { this.addrUid = value; }
        }

        public string City
        {
            get { return city; }

            set
            {
                this.city = value;
            } // End of setter
        }

        public string CityCd
        {
            get { return cityCd; }

            set
            {
                this.cityCd = value;
            } // End of setter
        }

        public string Cnty
        {
            get { return cnty; }

            set
            {
                this.cnty = value;
            } // End of setter
        }

        /// <summary>
        /// Dto for cntyCd
        /// </summary>
        public string CntyCd
        {
            get { return cntyCd; }

            set { this.cntyCd = value; }
        }

        public string Country
        {
            get { return country; }

            set
            {
                this.country = value;
            } // End of setter
        }

        public string Jur
        {
            get { return jur; }

            set
            {
                this.jur = value;
            } // End of setter
        }

        /// <summary>
        /// lastUpdTs.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }

            set
            {
                this.lastUpdTs = value;
            } // End of setter
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }

            set
            {
                this.lastUpdUserid = value;
            } // End of setter
        }

        public string OfficeId
        {
            get { return officeId; }

            set
            {
                this.officeId = value;
            } // End of setter
        }

        public string PermitTypeInd
        {
            get { return permitTypeInd; }

            set
            {
                this.permitTypeInd = value;
            } // End of setter
        }

        public string ValidAddressInd
        {
            get { return validAddressInd; }

            set
            {
                this.validAddressInd = value;
            } // End of setter
        }

        public string Zip
        {
            get { return zip; }

            set
            {
                this.zip = value;
            } // End of setter
        }

        /// <summary>
        /// Dto for Zip Del Point attribute.
        /// </summary>
        public string ZipDelPoint
        {
            get { return zipDelPoint; }

            set { this.zipDelPoint = value; }
        }

        public string getString()
        {
            // One segment per property is appended, encrypted text then "##", so the finished
            // string ends with "##" and contains twenty of them.
            String strReturn = "";
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Numeric fields go through Convert.ToString and are never empty; an AddrUid that
                // was never set is written as "0", not as an empty field.
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                AccountNbr)) + "##";
                // The MinValue test is what marks an unset date; any other value, including one
                // just after MinValue, is formatted by StringUtil.DateTimeToString.
                strReturn += incrptObj.stringEncryption((AddrEffDt ==
                DateTime.MinValue) ? "" : StringUtil.DateTimeToString(AddrEffDt)) +
                "##";
                strReturn += incrptObj.stringEncryption((AddrExpDt ==
                DateTime.MinValue) ? "" : StringUtil.DateTimeToString(AddrExpDt)) +
                "##";
                // Null becomes empty and other strings are trimmed before encryption, so "Main St
                // " and "Main St" produce the same segment, and null cannot be told apart from "".
                strReturn += incrptObj.stringEncryption((AddrLine1
                == null) ? "" : AddrLine1.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((AddrLine2
                == null) ? "" : AddrLine2.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((AddrTypeInd
                == null) ? "" : AddrTypeInd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                AddrUid)) + "##";
                strReturn += incrptObj.stringEncryption((City
                == null) ? "" : City.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((CityCd
                == null) ? "" : CityCd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((Cnty
                == null) ? "" : Cnty.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((CntyCd
                == null) ? "" : CntyCd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((Country
                == null) ? "" : Country.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((Jur
                == null) ? "" : Jur.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((LastUpdTs ==
                DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) +
                "##";
                strReturn += incrptObj.stringEncryption((LastUpdUserid
                == null) ? "" : LastUpdUserid.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((OfficeId
                == null) ? "" : OfficeId.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((PermitTypeInd
                == null) ? "" : PermitTypeInd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((ValidAddressInd
                == null) ? "" : ValidAddressInd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((Zip
                == null) ? "" : Zip.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((ZipDelPoint
                == null) ? "" : ZipDelPoint.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return strReturn;
        }

        public void setObject(string tempString)
        {
            // Must match the twenty fields getString writes; it is passed to stringDecryption
            // together with the string.
            int field_count = 20;
            string[] tempArray = new string[field_count];
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // k is a post-incremented cursor: AccountNbr reads index 0, AddrUid index 6 and
                // ZipDelPoint the last, index 19, so the assignments below must keep getString's
                // order.
                var k = 0;
                tempArray = incrptObj.stringDecryption(tempString,
                field_count);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry.
                AccountNbr = Convert.ToInt32(tempArray[k++]);
                AddrEffDt = GenUtil.Util.StringUtil.ConvertToDateTime
                (tempArray[k++]);
                AddrExpDt = GenUtil.Util.StringUtil.ConvertToDateTime
                (tempArray[k++]);
                AddrLine1 = tempArray[k++];
                AddrLine2 = tempArray[k++];
                AddrTypeInd = tempArray[k++];
                AddrUid = Convert.ToInt32(tempArray[k++]);
                City = tempArray[k++];
                CityCd = tempArray[k++];
                Cnty = tempArray[k++];
                CntyCd = tempArray[k++];
                Country = tempArray[k++];
                Jur = tempArray[k++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime
                (tempArray[k++]);
                LastUpdUserid = tempArray[k++];
                OfficeId = tempArray[k++];
                PermitTypeInd = tempArray[k++];
                ValidAddressInd = tempArray[k++];
                Zip = tempArray[k++];
                // If the returned array has fewer than twenty entries, the first missing index
                // throws IndexOutOfRangeException.
                ZipDelPoint = tempArray[k++];
            }
            catch (Exception e)
            {
                // Failures are passed to the caller, and properties set before the failing entry
                // keep their new values, so the object may be left partly overwritten.
                throw e;
            }
        }

        /// <summary>
        /// Returns true only when o is exactly a McsPermitAddrDto and AddrLine1, AddrLine2, City,
        /// Country, Jur and Zip all match. The GetType test fails for a subclass instance. Because
        /// its name is lowercase, it is a separate method from Object.Equals, so == and hash-based
        /// collections do not use it, and GetHashCode is left as inherited.
        /// </summary>
        public bool equals(object o)
        {
            bool result = false;
            // A null o returns false before any cast is tried.
            if (o != null)
            {
                if ((o.GetType() == typeof(McsPermitAddrDto)))
                {
                    McsPermitAddrDto mcsPermitAddrDto =
                    (McsPermitAddrDto)o;
                    // Each field is trimmed on both sides and then compared with string.Equals,
                    // which is case-sensitive. For example, "Main St " matches "Main St", but
                    // "main st" does not. A null field counts as empty, as in getString.
                    if (trimOrEmpty(AddrLine1).Equals(trimOrEmpty(mcsPermitAddrDto.AddrLine1))
                    &&
                    trimOrEmpty(AddrLine2).Equals(trimOrEmpty(mcsPermitAddrDto.AddrLine2))
                    && trimOrEmpty(City).Equals(trimOrEmpty(mcsPermitAddrDto.City)) &&
                    trimOrEmpty(Country).Equals(trimOrEmpty(mcsPermitAddrDto.Country)) &&
                    trimOrEmpty(Jur).Equals(trimOrEmpty(mcsPermitAddrDto.Jur)) &&
                    trimOrEmpty(Zip).Equals(trimOrEmpty(mcsPermitAddrDto.Zip)))
                    {
                        // For example, two instances that differ only in AccountNbr, CityCd, Cnty,
                        // AddrEffDt or ZipDelPoint still reach this line and compare equal.
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Used by equals; it applies the same null-to-empty and trim handling that getString uses
        /// before encrypting each string field.
        /// </summary>
        private static string trimOrEmpty(string s)
        {
            return (s == null) ? "" : s.Trim();
        }
    }
}
