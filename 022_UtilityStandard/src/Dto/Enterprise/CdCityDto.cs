/*
 * Holds one city code record of twelve values, can copy another instance through a constructor,
 * and converts the record to a single text form and back. getString writes the fields in a fixed
 * order, encrypting each with DtoEncryptDecrypt and closing each with "##". setObject decrypts
 * with a count of 12 and assigns the pieces by position in that same order, so the two methods and
 * the count must change together.
 */
using System;
using Utility.Standard.Util;
using StringUtil = Utility.Standard.Util.StringUtil;

namespace Utility.Standard.Dto.Enterprise {
    public class CdCityDto {
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private string city = null;
        /// <summary>
        /// cityCdUid, lat and lon start at zero and are always written as numbers, so an unset
        /// value cannot be told apart from a real zero in the text.
        /// </summary>
        private int cityCdUid = 0;
        private DateTime createTs;
        private string createUserid = null;
        private string jur = null;
        private DateTime lastUpdTs;
        private string lastUpdUserid = null;
        private decimal lat = 0;
        private decimal lon = 0;
        private string workstationId = null;

        public CdCityDto() { }

        /// <summary>
        /// Copies all twelve values through the source's properties. A null argument makes the
        /// first read throw NullReferenceException.
        /// </summary>
        public CdCityDto(CdCityDto cdCity) {
            cdEffDt = cdCity.CdEffDt;
            cdExpDt = cdCity.CdExpDt;
            city = cdCity.City;
            cityCdUid = cdCity.CityCdUid;
            createTs = cdCity.CreateTs;
            createUserid = cdCity.CreateUserid;
            jur = cdCity.Jur;
            lastUpdTs = cdCity.LastUpdTs;
            lastUpdUserid = cdCity.LastUpdUserid;
            lat = cdCity.Lat;
            lon = cdCity.Lon;
            workstationId = cdCity.WorkstationId;
        }

        public DateTime CdEffDt {
            get { return cdEffDt; }
            set { cdEffDt = value; }
        }

        public DateTime CdExpDt {
            get { return cdExpDt; }
            set { cdExpDt = value; }
        }

        public string City {
            get { return city; }
            set { city = value; }
        }

        public int CityCdUid {
            get { return cityCdUid; }
            set { cityCdUid = value; }
        }

        public DateTime CreateTs {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string Jur {
            get { return jur; }
            set { jur = value; }
        }

        public DateTime LastUpdTs {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public decimal Lat {
            get { return lat; }
            set { lat = value; }
        }

        public decimal Lon {
            get { return lon; }
            set { lon = value; }
        }

        public string WorkstationId {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string getString() {
            string tempString = "";

            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {
                // DateTime.MinValue, the default for a date that was never set, is written as
                // empty text. Other dates use ToString, which follows the current culture's
                // format.
                tempString = tempString + ende.stringEncryption(cdEffDt == DateTime.MinValue ? "" : cdEffDt.ToString()) + "##";
                tempString = tempString + ende.stringEncryption(cdExpDt == DateTime.MinValue ? "" : cdExpDt.ToString()) + "##";
                tempString = tempString + ende.stringEncryption(City == null ? "" : City.Trim()) + "##";
                // No empty marker is used for this field: a CityCdUid of 0 is written as "0".
                tempString = tempString + ende.stringEncryption(Convert.ToString(CityCdUid)) + "##";
                tempString = tempString + ende.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + ende.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + ende.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                tempString = tempString + ende.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + ende.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                // Convert.ToString on a decimal uses the current culture's decimal separator, so
                // 39.5 becomes "39,5" under a culture that uses a comma. Convert.ToDecimal in
                // setObject reads the text under the culture current when it runs.
                tempString = tempString + ende.stringEncryption(Convert.ToString(Lat)) + "##";
                tempString = tempString + ende.stringEncryption(Convert.ToString(Lon)) + "##";
                tempString = tempString + ende.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            } catch (Exception ne) {
                throw ne;
            }
            return tempString;
        }

        /// <summary>
        /// Reads 12 fields and assigns all 12, starting at index 0 with the two date fields that
        /// lead in getString.
        /// </summary>
        public void setObject(string tempString) {
            int tokenSize = 12;
            string[] substrings = new string[tokenSize];
            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {
                int subStringCounter = 0;
                substrings = ende.stringDecryption(tempString, tokenSize);
                // Each read takes the current index and then advances subStringCounter, so these
                // statements must stay in getString's order. An empty date piece is passed to
                // StringUtil.ConvertToDateTime unchanged, with no DateTime.MinValue shortcut.
                CdEffDt = StringUtil.ConvertToDateTime(substrings[subStringCounter++]);
                CdExpDt = StringUtil.ConvertToDateTime(substrings[subStringCounter++]);
                // Empty string pieces are kept here as empty strings, not turned into null.
                City = substrings[subStringCounter++];
                // Convert.ToInt32 throws FormatException for text that is not a whole number and
                // OverflowException for values outside the int range.
                CityCdUid = Convert.ToInt32(substrings[subStringCounter++]);
                CreateTs = StringUtil.ConvertToDateTime(substrings[subStringCounter++]);
                CreateUserid = substrings[subStringCounter++];
                Jur = substrings[subStringCounter++];
                LastUpdTs = StringUtil.ConvertToDateTime(substrings[subStringCounter++]);
                LastUpdUserid = substrings[subStringCounter++];
                Lat = Convert.ToDecimal(substrings[subStringCounter++]);
                Lon = Convert.ToDecimal(substrings[subStringCounter++]);
                WorkstationId = substrings[subStringCounter++];

            } catch (Exception ne) {
                // Fields assigned before a failing conversion keep their new values, and the
                // exception goes to the caller.
                throw ne;
            }
        }
    }

}
