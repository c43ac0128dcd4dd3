/*
 * Holds one permit load chart row and carries it as a single text string. getString turns each
 * field into text in a fixed order, passes it through DtoEncryptDecrypt.stringEncryption and
 * appends "##" after it. setObject hands such a string to stringDecryption and assigns the
 * returned array back to the fields in that same order. The copy constructor gives a second
 * instance with the same field values. The field order in getString and setObject is the only link
 * between the two, so adding, removing or moving a field means changing both methods together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Plain mutable holder: every property is a direct get/set over its backing field with no
    /// validation, so null strings, zero decimals and DateTime.MinValue are all accepted and only
    /// get special handling in getString.
    /// </summary>
    public class McsPermitLoadChartDto
    {
        private string allwAutoIssuance;
        /// <summary>
        /// The decimal dimensions default to 0 and getString writes them even when never set, so a
        /// zero and a value that was never assigned look the same after a round trip.
        /// </summary>
        private decimal allwdHeight;
        private decimal allwdLength;
        private decimal allwdWidthMultiLane;
        private decimal allwdWidthTwoLane;
        private string baseJur;
        private string equipTypeE;
        private string equipTypeF;
        private string heightHtaOnly;
        /// <summary>
        /// DateTime.MinValue, the default, is treated by getString as not set and written as an
        /// empty field.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string lengthHtaOnly;
        private string loadCategoryE;
        private string loadCategoryF;
        /// <summary>
        /// Like permitSeqNbr, this is read back with Convert.ToInt32, which throws FormatException
        /// on an empty or non-numeric field, so it is always written as digits.
        /// </summary>
        private int loadId;
        private string loadSubCategoryE;
        private string loadSubCategoryF;
        private string loadTypeE;
        private string loadTypeF;
        private string officeId;
        private string permitCd;
        private int permitSeqNbr;
        private string weightHtaOnly;
        private string weightSpcOnly;
        private string weightStdOnly;
        private string widthHtaOnly;
        private string authorizingLoadDescE;
        private string authorizingLoadDescF;
        private string heightFillableF;
        private string widthFillableF;
        private string lengthFillableF;
        private string allwdWeight;
        private string allwOther;
        private string workstationId;
        public McsPermitLoadChartDto() { }
        /// <summary>
        /// Copies every field from the given instance; strings are shared by reference, which is
        /// harmless because strings are immutable. A null argument throws NullReferenceException on
        /// the first assignment. The later lines assign through the properties rather than the
        /// fields, which has the same effect because the properties are plain wrappers.
        /// </summary>
        public McsPermitLoadChartDto(McsPermitLoadChartDto mcsPermitLoadChart)
        {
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
            this.widthHtaOnly = mcsPermitLoadChart.WidthHtaOnly;
            this.authorizingLoadDescE = mcsPermitLoadChart.AuthorizingLoadDescE;
            this.authorizingLoadDescF = mcsPermitLoadChart.AuthorizingLoadDescF;
            this.HeightFillableF = mcsPermitLoadChart.HeightFillableF;
            this.WidthFillableF = mcsPermitLoadChart.WidthFillableF;
            this.LengthFillableF = mcsPermitLoadChart.LengthFillableF;
            this.AllwdWeight = mcsPermitLoadChart.AllwdWeight;
            this.AllwOther = mcsPermitLoadChart.AllwOther;
            this.WorkstationId = mcsPermitLoadChart.WorkstationId;
        }
        public string AllwAutoIssuance { get => allwAutoIssuance; set => allwAutoIssuance = value; }
        public decimal AllwdHeight { get => allwdHeight; set => allwdHeight = value; }
        public decimal AllwdLength { get => allwdLength; set => allwdLength = value; }
        public decimal AllwdWidthMultiLane { get => allwdWidthMultiLane; set => allwdWidthMultiLane = value; }
        public decimal AllwdWidthTwoLane { get => allwdWidthTwoLane; set => allwdWidthTwoLane = value; }
        public string BaseJur { get => baseJur; set => baseJur = value; }
        public string EquipTypeE { get => equipTypeE; set => equipTypeE = value; }
        public string EquipTypeF { get => equipTypeF; set => equipTypeF = value; }
        public string HeightHtaOnly { get => heightHtaOnly; set => heightHtaOnly = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public string LengthHtaOnly { get => lengthHtaOnly; set => lengthHtaOnly = value; }
        public string LoadCategoryE { get => loadCategoryE; set => loadCategoryE = value; }
        public string LoadCategoryF { get => loadCategoryF; set => loadCategoryF = value; }
        public int LoadId { get => loadId; set => loadId = value; }
        public string LoadSubCategoryE { get => loadSubCategoryE; set => loadSubCategoryE = value; }
        public string LoadSubCategoryF { get => loadSubCategoryF; set => loadSubCategoryF = value; }
        public string LoadTypeE { get => loadTypeE; set => loadTypeE = value; }
        public string LoadTypeF { get => loadTypeF; set => loadTypeF = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string PermitCd { get => permitCd; set => permitCd = value; }
        public int PermitSeqNbr { get => permitSeqNbr; set => permitSeqNbr = value; }
        public string WeightHtaOnly { get => weightHtaOnly; set => weightHtaOnly = value; }
        public string WeightSpcOnly { get => weightSpcOnly; set => weightSpcOnly = value; }
        public string WeightStdOnly { get => weightStdOnly; set => weightStdOnly = value; }
        public string WidthHtaOnly { get => widthHtaOnly; set => widthHtaOnly = value; }
        public string AuthorizingLoadDescE { get => authorizingLoadDescE; set => authorizingLoadDescE = value; }
        public string AuthorizingLoadDescF { get => authorizingLoadDescF; set => authorizingLoadDescF = value; }
        public string HeightFillableF { get => heightFillableF; set => heightFillableF = value; }
        public string WidthFillableF { get => widthFillableF; set => widthFillableF = value; }
        public string LengthFillableF { get => lengthFillableF; set => lengthFillableF = value; }
        public string AllwdWeight { get => allwdWeight; set => allwdWeight = value; }
        public string AllwOther { get => allwOther; set => allwOther = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }

        /// <summary>
        /// Builds the transport string one field at a time: each value becomes text, is encrypted
        /// on its own and is followed by "##", so the result ends with a trailing "##". For
        /// example, with AllwAutoIssuance set to " Y " the string starts with the encrypted form of
        /// "Y", then "##", then the encrypted form of "0" for an unset AllwdHeight.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            // One DtoEncryptDecrypt instance serves every field of this call.
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                // Null strings are written as empty and all strings are trimmed, so null, empty
                // and whitespace-only values can't be told apart by setObject, and surrounding
                // spaces are lost.
                tempString += dtoEncDec.stringEncryption(AllwAutoIssuance == null ? "" : AllwAutoIssuance.Trim()) + "##";
                // Convert.ToString on a decimal uses the current culture, and setObject parses
                // with Convert.ToDecimal under the current culture too, so both ends must share
                // the same culture or a value such as 12.5 can be misread or rejected.
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdHeight)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdLength)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdWidthMultiLane)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdWidthTwoLane)) + "##";
                tempString += dtoEncDec.stringEncryption(BaseJur == null ? "" : BaseJur.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(EquipTypeE == null ? "" : EquipTypeE.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(EquipTypeF == null ? "" : EquipTypeF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(HeightHtaOnly == null ? "" : HeightHtaOnly.Trim()) + "##";
                // MinValue is the unset marker; any other timestamp is formatted by
                // StringUtil.DateTimeToString, and setObject reverses it with
                // StringUtil.ConvertToDateTime, so those two helpers must agree on the format.
                tempString += dtoEncDec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncDec.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LengthHtaOnly == null ? "" : LengthHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadCategoryE == null ? "" : LoadCategoryE.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadCategoryF == null ? "" : LoadCategoryF.Trim()) + "##";
                // Integers are always written as digits, including 0, which keeps the
                // Convert.ToInt32 calls in setObject from meeting an empty field.
                tempString += dtoEncDec.stringEncryption(Convert.ToString(LoadId)) + "##";
                tempString += dtoEncDec.stringEncryption(LoadSubCategoryE == null ? "" : LoadSubCategoryE.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadSubCategoryF == null ? "" : LoadSubCategoryF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadTypeE == null ? "" : LoadTypeE.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadTypeF == null ? "" : LoadTypeF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
                tempString += dtoEncDec.stringEncryption(WeightHtaOnly == null ? "" : WeightHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WeightSpcOnly == null ? "" : WeightSpcOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WeightStdOnly == null ? "" : WeightStdOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WidthHtaOnly == null ? "" : WidthHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(AuthorizingLoadDescE == null ? "" : AuthorizingLoadDescE.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(AuthorizingLoadDescF == null ? "" : AuthorizingLoadDescF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(HeightFillableF == null ? "" : HeightFillableF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WidthFillableF == null ? "" : WidthFillableF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LengthFillableF == null ? "" : LengthFillableF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(AllwdWeight == null ? "" : AllwdWeight.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(AllwOther == null ? "" : AllwOther.Trim()) + "##";
                // Last field written; setObject reads WorkstationId from the last position it
                // consumes, so the order here and there must stay identical.
                tempString += dtoEncDec.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Overwrites this instance from a string made by getString. stringDecryption gets the
        /// whole string and the count below, and the returned array is read with a running index p,
        /// so each assignment consumes the next position in getString's order. Fields are assigned
        /// one by one, so if a conversion throws part-way, the fields before it already hold the
        /// new values and the rest keep their old ones.
        /// </summary>
        public void setObject(string tempString)
        {
            // This count is passed to stringDecryption with the text; the array allocated from it
            // on the next line is replaced by the array stringDecryption returns.
            int length = 35;
            string[] stringArray = new string[length];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                // p advances with every read, so each field's position depends on every read above
                // it; removing one assignment shifts all later fields.
                int p = 0;
                stringArray = dtoEncDec.stringDecryption(tempString, length);
                this.AllwAutoIssuance = stringArray[p++];
                // Convert.ToDecimal throws FormatException on an empty field, so these four
                // positions must hold numbers; getString always writes one for them.
                this.AllwdHeight = Convert.ToDecimal(stringArray[p++]);
                this.AllwdLength = Convert.ToDecimal(stringArray[p++]);
                this.AllwdWidthMultiLane = Convert.ToDecimal(stringArray[p++]);
                this.AllwdWidthTwoLane = Convert.ToDecimal(stringArray[p++]);
                this.BaseJur = stringArray[p++];
                this.EquipTypeE = stringArray[p++];
                this.EquipTypeF = stringArray[p++];
                this.HeightHtaOnly = stringArray[p++];
                // An empty field at this position comes from a DateTime.MinValue on the sending
                // side and is handed to StringUtil.ConvertToDateTime like any other.
                this.LastUpdTs = StringUtil.ConvertToDateTime(stringArray[p++]);
                this.LastUpdUserid = stringArray[p++];
                this.LengthHtaOnly = stringArray[p++];
                this.LoadCategoryE = stringArray[p++];
                this.LoadCategoryF = stringArray[p++];
                // Convert.ToInt32 throws FormatException for empty or non-numeric text and
                // OverflowException for values outside the int range.
                this.LoadId = Convert.ToInt32(stringArray[p++]);
                this.LoadSubCategoryE = stringArray[p++];
                this.LoadSubCategoryF = stringArray[p++];
                this.LoadTypeE = stringArray[p++];
                this.LoadTypeF = stringArray[p++];
                this.OfficeId = stringArray[p++];
                this.PermitCd = stringArray[p++];
                this.PermitSeqNbr = Convert.ToInt32(stringArray[p++]);
                this.WeightHtaOnly = stringArray[p++];
                this.WeightSpcOnly = stringArray[p++];
                this.WeightStdOnly = stringArray[p++];
                this.WidthHtaOnly = stringArray[p++];
                this.AuthorizingLoadDescE = stringArray[p++];
                this.AuthorizingLoadDescF = stringArray[p++];
                this.HeightFillableF = stringArray[p++];
                this.WidthFillableF = stringArray[p++];
                this.LengthFillableF = stringArray[p++];
                this.AllwdWeight = stringArray[p++];
                this.AllwOther = stringArray[p++];
                // If the array from stringDecryption has fewer elements than the positions read,
                // IndexOutOfRangeException is thrown here or earlier, and the object is left
                // partly updated.
                this.WorkstationId = stringArray[p++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
