/*
 * Holds one load-chart row for a permit as plain get/set properties over private fields: allowed
 * dimensions, paired ...E and ...F text fields, the ...Only weight and dimension strings, and
 * audit stamps. getString turns the object into one string. It trims each text value, encrypts
 * every value on its own with DtoEncryptDecrypt and joins the results with "##". setObject
 * reverses this: it decrypts the string into 33 slots and reads them back in exactly the same
 * order. The two methods share nothing but the properties, so the field order in both and the
 * count 33 must always change together.
 */
using System;
using GenUtil.Util;

/// <summary>
/// Summary description for McsPermitLoadChartDto
/// </summary>
namespace GenUtil.Dto.OO
{
    public class McsPermitLoadChartDto
    {
        #region Data Members

        /// <summary>
        /// Kept as free text rather than a flag; getString writes it trimmed, and writes an empty
        /// slot when it is null.
        /// </summary>
        private string allwAutoIssuance;
        /// <summary>
        /// The four Decimal limits default to 0. They are written with Convert.ToString, which uses
        /// the current culture, so 4.15 becomes "4,15" under a comma-decimal culture.
        /// </summary>
        private Decimal allwdHeight;
        private Decimal allwdLength;
        private Decimal allwdWidthMultiLane;
        private Decimal allwdWidthTwoLane;
        private String baseJur;
        private String equipTypeE;
        private String equipTypeF;
        private String heightHtaOnly;
        /// <summary>
        /// DateTime.MinValue, the default, is treated as unset: getString writes an empty slot for
        /// it instead of formatting the date.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String lengthHtaOnly;
        private String loadCategoryE;
        private String loadCategoryF;
        /// <summary>
        /// LoadId and PermitSeqNbr are plain ints, so they are always written as digits (0 when
        /// never set), and setObject parses them without a blank check.
        /// </summary>
        private int loadId;
        private String loadSubCategoryE;
        private String loadSubCategoryF;
        private String loadTypeE;
        private String loadTypeF;
        private String officeId;
        private String permitCd;
        private int permitSeqNbr;
        private String weightHtaOnly;
        /// <summary>
        /// WeightSpcOnly, WeightStdOnly and WeightEnhOnly get the same trim and null-to-empty
        /// handling as the other strings. In the encoded order WeightEnhOnly sits right after
        /// WeightStdOnly.
        /// </summary>
        private string weightSpcOnly;
        private string weightStdOnly;
        private string weightEnhOnly;
        private String widthHtaOnly;
        private string authorizingLoadDescE;
        private string authorizingLoadDescF;
        /// <summary>
        /// The three ...FillableF strings, followed by AllwAutoSelected, fill the last four of the
        /// 33 encoded slots.
        /// </summary>
        private string heightFillableF;
        private string widthFillableF;
        private string lengthFillableF;

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// Leaves every string null, every number 0 and LastUpdTs at DateTime.MinValue; getString
        /// maps the null strings and MinValue to empty slots instead of failing on them.
        /// </summary>
        public McsPermitLoadChartDto()
        {
        }

        /// <summary>
        /// This is a copy constructor.
        /// </summary>
        /// <param name="mcsPermitLoadChart">McsPermitLoadChartDto param</param>
        public McsPermitLoadChartDto(McsPermitLoadChartDto mcsPermitLoadChart)
        {
            // Copies all 33 members that getString encodes, including the auto-property
            // AllwAutoSelected. Some lines assign through properties and some through fields,
            // which is the same here because the accessors only store and return. Every member is
            // a value type or an immutable string, so the copy shares nothing mutable with the
            // source. A null argument throws NullReferenceException.
            this.allwAutoIssuance = mcsPermitLoadChart.AllwAutoIssuance;
            this.allwdHeight = mcsPermitLoadChart.AllwdHeight;
            this.allwdLength = mcsPermitLoadChart.AllwdLength;
            this.allwdWidthMultiLane = mcsPermitLoadChart.AllwdWidthMultiLane;
            this.allwdWidthTwoLane = mcsPermitLoadChart.AllwdWidthTwoLane;
            this.baseJur = mcsPermitLoadChart.BaseJur;
            this.equipTypeE = mcsPermitLoadChart.EquipTypeE;
            this.equipTypeF = mcsPermitLoadChart.EquipTypeF;
            this.heightHtaOnly = mcsPermitLoadChart.HeightHtaOnly;
            this.lastUpdTs = mcsPermitLoadChart.LastUpdTs;
            this.lastUpdUserid = mcsPermitLoadChart.LastUpdUserid;
            this.lengthHtaOnly = mcsPermitLoadChart.LengthHtaOnly;
            this.loadCategoryE = mcsPermitLoadChart.LoadCategoryE;
            this.loadCategoryF = mcsPermitLoadChart.LoadCategoryF;
            this.loadId = mcsPermitLoadChart.LoadId;
            this.loadSubCategoryE = mcsPermitLoadChart.LoadSubCategoryE;
            this.loadSubCategoryF = mcsPermitLoadChart.LoadSubCategoryF;
            this.loadTypeE = mcsPermitLoadChart.LoadTypeE;
            this.loadTypeF = mcsPermitLoadChart.LoadTypeF;
            this.officeId = mcsPermitLoadChart.OfficeId;
            this.permitCd = mcsPermitLoadChart.PermitCd;
            this.permitSeqNbr = mcsPermitLoadChart.PermitSeqNbr;
            this.weightHtaOnly = mcsPermitLoadChart.WeightHtaOnly;
            this.weightSpcOnly = mcsPermitLoadChart.WeightSpcOnly;
            this.weightStdOnly = mcsPermitLoadChart.WeightStdOnly;
            this.WeightEnhOnly = mcsPermitLoadChart.WeightEnhOnly;
            this.widthHtaOnly = mcsPermitLoadChart.WidthHtaOnly;
            this.authorizingLoadDescE = mcsPermitLoadChart.AuthorizingLoadDescE;
            this.authorizingLoadDescF = mcsPermitLoadChart.AuthorizingLoadDescF;
            this.HeightFillableF = mcsPermitLoadChart.HeightFillableF;
            this.WidthFillableF = mcsPermitLoadChart.WidthFillableF;
            this.LengthFillableF = mcsPermitLoadChart.LengthFillableF;
            this.AllwAutoSelected = mcsPermitLoadChart.AllwAutoSelected;
        }

        #endregion Constructors

        #region Properties

        public string AllwAutoIssuance
        {
            get { return allwAutoIssuance; }
            set { allwAutoIssuance = value; }
        }
        /// <summary>
        /// Auto-property with no field among the data members; it is copied in the copy
        /// constructor, encoded as the final slot and decoded last.
        /// </summary>
        public string AllwAutoSelected { get; set; }

        public Decimal AllwdHeight
        {
            get { return allwdHeight; }
            set { allwdHeight = value; }
        }

        public Decimal AllwdLength
        {
            get { return allwdLength; }
            set { allwdLength = value; }
        }

        public Decimal AllwdWidthMultiLane
        {
            get { return allwdWidthMultiLane; }
            set { allwdWidthMultiLane = value; }
        }

        public Decimal AllwdWidthTwoLane
        {
            get { return allwdWidthTwoLane; }
            set { allwdWidthTwoLane = value; }
        }

        public String BaseJur
        {
            get { return baseJur; }
            set { baseJur = value; }
        }

        public String EquipTypeE
        {
            get { return equipTypeE; }
            set { equipTypeE = value; }
        }

        public String EquipTypeF
        {
            get { return equipTypeF; }
            set { equipTypeF = value; }
        }

        public String HeightHtaOnly
        {
            get { return heightHtaOnly; }
            set { heightHtaOnly = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public String LengthHtaOnly
        {
            get { return lengthHtaOnly; }
            set { lengthHtaOnly = value; }
        }

        public String LoadCategoryE
        {
            get { return loadCategoryE; }
            set { loadCategoryE = value; }
        }

        public String LoadCategoryF
        {
            get { return loadCategoryF; }
            set { loadCategoryF = value; }
        }

        public int LoadId
        {
            get { return loadId; }
            set { loadId = value; }
        }

        public String LoadSubCategoryE
        {
            get { return loadSubCategoryE; }
            set { loadSubCategoryE = value; }
        }

        public String LoadSubCategoryF
        {
            get { return loadSubCategoryF; }
            set { loadSubCategoryF = value; }
        }

        public String LoadTypeE
        {
            get { return loadTypeE; }
            set { loadTypeE = value; }
        }

        public String LoadTypeF
        {
            get { return loadTypeF; }
            set { loadTypeF = value; }
        }

        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public String PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        public int PermitSeqNbr
        {
            get { return permitSeqNbr; }
            set { permitSeqNbr = value; }
        }

        public String WeightHtaOnly
        {
            get { return weightHtaOnly; }
            set { weightHtaOnly = value; }
        }

        public string WeightSpcOnly
        {
            get { return weightSpcOnly; }
            set { weightSpcOnly = value; }
        }

        public string WeightStdOnly
        {
            get { return weightStdOnly; }
            set { weightStdOnly = value; }
        }

        public string WeightEnhOnly
        {
            get { return weightEnhOnly; }
            set { weightEnhOnly = value; }
        }

        public String WidthHtaOnly
        {
            get { return widthHtaOnly; }
            set { widthHtaOnly = value; }
        }

        public string AuthorizingLoadDescE
        {
            get { return authorizingLoadDescE; }
            set { authorizingLoadDescE = value; }
        }

        public string AuthorizingLoadDescF
        {
            get { return authorizingLoadDescF; }
            set { authorizingLoadDescF = value; }
        }
        public string HeightFillableF
        {
            get { return heightFillableF; }
            set { heightFillableF = value; }
        }

        public string WidthFillableF
        {
            get { return widthFillableF; }
            set { widthFillableF = value; }
        }

        public string LengthFillableF
        {
            get { return lengthFillableF; }
            set { lengthFillableF = value; }
        }    

        #endregion Properties

        #region Methods
        /// <summary>
        /// This method encrypts data members individually and concatenates them and returns resulting string.
        /// </summary>
        /// <returns>string</returns>
        public string getString()
        {
            // Each value is encrypted separately and then followed by "##", so the result always
            // ends with "##". For example, two fields a and b would give enc(a)##enc(b)##; the
            // full result holds 33 such slots.
            string tempString = string.Empty;
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                // A null string becomes an empty slot instead of being skipped, so every later
                // field keeps its position. Non-null strings are trimmed, so leading and trailing
                // spaces are lost in a round trip.
                tempString = tempString + dtoEncDec.stringEncryption(this.AllwAutoIssuance == null ? string.Empty : this.AllwAutoIssuance.Trim()) + "##";
                // Decimals cannot be null and always produce text. setObject parses them with
                // Convert.ToDecimal, which is also culture-sensitive, so both ends must run under
                // the same culture for values such as 4.15 to survive.
                tempString = tempString + dtoEncDec.stringEncryption((Convert.ToString(this.AllwdHeight))) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdLength)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdWidthMultiLane)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdWidthTwoLane)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.BaseJur == null ? string.Empty : this.BaseJur.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.EquipTypeE == null ? string.Empty : this.EquipTypeE.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.EquipTypeF == null ? string.Empty : this.EquipTypeF.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.HeightHtaOnly == null ? string.Empty : this.HeightHtaOnly.Trim()) + "##";
                // StringUtil.DateTimeToString produces the text that setObject later passes to
                // StringUtil.ConvertToDateTime, so these two helpers must agree on the format.
                tempString = tempString + dtoEncDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LastUpdUserid == null ? string.Empty : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LengthHtaOnly == null ? string.Empty : this.LengthHtaOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadCategoryE == null ? string.Empty : this.LoadCategoryE.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadCategoryF == null ? string.Empty : this.LoadCategoryF.Trim()) + "##";
                // LoadId goes through Convert.ToString like the decimals and is read back with
                // Convert.ToInt32 at the same slot index, 14.
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.LoadId)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadSubCategoryE == null ? string.Empty : this.LoadSubCategoryE.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadSubCategoryF == null ? string.Empty : this.LoadSubCategoryF.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadTypeE == null ? string.Empty : this.LoadTypeE.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadTypeF == null ? string.Empty : this.LoadTypeF.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.OfficeId == null ? string.Empty : this.OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.PermitCd == null ? string.Empty : this.PermitCd.Trim()) + "##";
                // PermitSeqNbr is slot 21; its position must match the Convert.ToInt32 read in
                // setObject.
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.PermitSeqNbr)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightHtaOnly == null ? string.Empty : this.WeightHtaOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightSpcOnly == null ? string.Empty : this.WeightSpcOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightStdOnly == null ? string.Empty : this.WeightStdOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightEnhOnly == null ? string.Empty : this.WeightEnhOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WidthHtaOnly == null ? string.Empty : this.WidthHtaOnly.Trim()) + "##";
                // These later lines test the property without this. but read the same member, so
                // the null check and the Trim refer to one value.
                tempString = tempString + dtoEncDec.stringEncryption(AuthorizingLoadDescE == null ? string.Empty : this.AuthorizingLoadDescE.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(AuthorizingLoadDescF == null ? string.Empty : this.AuthorizingLoadDescF.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(HeightFillableF == null ? string.Empty : this.HeightFillableF.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(WidthFillableF == null ? string.Empty : this.WidthFillableF.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(LengthFillableF == null ? string.Empty : this.LengthFillableF.Trim()) + "##";
                // AllwAutoSelected is the 33rd and final slot. Adding a field means appending it
                // here, appending the matching read in setObject and raising the count there.
                tempString = tempString + dtoEncDec.stringEncryption(AllwAutoSelected == null ? string.Empty : this.AllwAutoSelected.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return tempString;
        }

        /// <summary>
        /// This method sets the data members by decrypting the input string individually.
        /// </summary>
        /// <param name="tempString">string</param>
        public void setObject(string tempString)
        {
            // 33 is the number of slots getString writes. It is passed to stringDecryption, and
            // indexes 0 to 32 are read below, so the count and the order must match getString
            // exactly.
            int arrLen = 5 + 28;
            string[] strArr = new string[arrLen];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                // i walks the decoded slots in the same order getString wrote them; each i++
                // consumes one slot.
                int i = 0;
                strArr = dtoEncDec.stringDecryption(tempString, arrLen);
                // String slots are assigned as decoded; because getString trimmed them,
                // surrounding spaces from the source object are already gone.
                this.AllwAutoIssuance = strArr[i++];
                // Numeric slots are parsed without a blank check. An empty slot makes
                // Convert.ToDecimal throw FormatException, which propagates to the caller.
                this.AllwdHeight = Convert.ToDecimal(strArr[i++]);
                this.AllwdLength = Convert.ToDecimal(strArr[i++]);
                this.AllwdWidthMultiLane = Convert.ToDecimal(strArr[i++]);
                this.AllwdWidthTwoLane = Convert.ToDecimal(strArr[i++]);
                this.BaseJur = strArr[i++];
                this.EquipTypeE = strArr[i++];
                this.EquipTypeF = strArr[i++];
                this.HeightHtaOnly = strArr[i++];
                // Reads back the DateTimeToString text; an empty slot here comes from a timestamp
                // that was DateTime.MinValue when written.
                this.LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
                this.LastUpdUserid = strArr[i++];
                this.LengthHtaOnly = strArr[i++];
                this.LoadCategoryE = strArr[i++];
                this.LoadCategoryF = strArr[i++];
                // Slot 14; Convert.ToInt32 uses the current culture and throws FormatException on
                // an empty or non-numeric slot.
                this.LoadId = Convert.ToInt32(strArr[i++]);
                this.LoadSubCategoryE = strArr[i++];
                this.LoadSubCategoryF = strArr[i++];
                this.LoadTypeE = strArr[i++];
                this.LoadTypeF = strArr[i++];
                this.OfficeId = strArr[i++];
                this.PermitCd = strArr[i++];
                // Slot 21, matching the position of PermitSeqNbr in getString.
                this.PermitSeqNbr = Convert.ToInt32(strArr[i++]);
                this.WeightHtaOnly = strArr[i++];
                this.WeightSpcOnly = strArr[i++];
                this.WeightStdOnly = strArr[i++];
                // Slot 25, right after WeightStdOnly, as in getString; moving either line alone
                // shifts every later field by one.
                this.WeightEnhOnly = strArr[i++];
                this.WidthHtaOnly = strArr[i++];
                this.AuthorizingLoadDescE = strArr[i++];
                this.AuthorizingLoadDescF = strArr[i++];
                this.HeightFillableF = strArr[i++];
                this.WidthFillableF = strArr[i++];
                this.LengthFillableF = strArr[i++];
                // Last slot, index 32; if the decoded array were shorter, the first missing index
                // would throw IndexOutOfRangeException.
                this.AllwAutoSelected = strArr[i++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        #endregion Methods
    }
}
