/*
 * Holds a load chart entry with vehicle details such as make, VIN and axle counts, plus allowed
 * dimensions and weight, and moves it as a single string. getString encrypts each field separately
 * in a fixed order with "##" after each, and setObject decrypts the string into an array and reads
 * it back by position. The nullable axle counts and rear overhang are written as empty fields when
 * they have no value, and setObject treats a blank position differently for each of these fields.
 * The order in both methods is the only link between them and must be changed in both together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Plain get/set properties with no validation; the int? and decimal? fields are the only ones
    /// that can hold no value, and every other number defaults to 0.
    /// </summary>
    public class McsPermitLoadChartValDto
    {
        private decimal allwdHeight;
        private decimal allwdLength;
        private decimal allwdWidthMultiLane;
        private decimal allwdWidthTwoLane;
        private string heightHtaOnly;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string lengthHtaOnly;
        private int loadChartUid;
        private int loadId;
        private string officeId;
        private string otherLdCat;
        private string weightHtaOnly;
        private string weightSpcOnly;
        private string weightStdOnly;
        private string widthHtaOnly;
        private string make;
        private string modelNbr;
        private string serialNbr;
        private string unitNbr;
        private string vin;
        /// <summary>
        /// Null means no value; getString writes null as an empty field, and setObject then leaves
        /// this property unchanged rather than setting it to null.
        /// </summary>
        private int? nbrOfAxle;
        private decimal? rearOverhang;
        private string loadType;
        private int loadTypeQuantity;
        private string vehicleType;
        private int axleUid;
        private string vceFileNbr;
        private string vceWeightType;
        private string authorizingLoadDescE;
        private string authorizingLoadDescF;
        /// <summary>
        /// Not nullable, unlike nbrOfAxle and nbrOfAxleBoomDly; a blank field is read back as 0.
        /// </summary>
        private int nbrOfAxlePwrUnit;
        private int? nbrOfAxleBoomDly;
        /// <summary>
        /// Written with decimal.ToString and read back through StringUtil.ConvertToDecimal rather
        /// than Convert.ToDecimal.
        /// </summary>
        private decimal allwWeight;
        private string workstationId;
        public McsPermitLoadChartValDto() { }
        /// <summary>
        /// Copies every field; authorizingLoadDescF is read straight from the other instance's
        /// private field, which C# allows within the same class. Nullable values keep null in the
        /// copy when the source has null. A null argument throws NullReferenceException.
        /// </summary>
        public McsPermitLoadChartValDto(McsPermitLoadChartValDto mcsPermitLoadChartVal)
        {
            this.allwdHeight = mcsPermitLoadChartVal.AllwdHeight;
            this.allwdLength = mcsPermitLoadChartVal.AllwdLength;
            this.allwdWidthMultiLane = mcsPermitLoadChartVal.AllwdWidthMultiLane;
            this.allwdWidthTwoLane = mcsPermitLoadChartVal.AllwdWidthTwoLane;
            this.heightHtaOnly = mcsPermitLoadChartVal.HeightHtaOnly;
            this.lastUpdTs = mcsPermitLoadChartVal.LastUpdTs;
            this.lastUpdUserid = mcsPermitLoadChartVal.LastUpdUserid;
            this.lengthHtaOnly = mcsPermitLoadChartVal.LengthHtaOnly;
            this.loadChartUid = mcsPermitLoadChartVal.LoadChartUid;
            this.loadId = mcsPermitLoadChartVal.LoadId;
            this.officeId = mcsPermitLoadChartVal.OfficeId;
            this.otherLdCat = mcsPermitLoadChartVal.OtherLdCat;
            this.weightHtaOnly = mcsPermitLoadChartVal.WeightHtaOnly;
            this.weightSpcOnly = mcsPermitLoadChartVal.WeightSpcOnly;
            this.weightStdOnly = mcsPermitLoadChartVal.WeightStdOnly;
            this.widthHtaOnly = mcsPermitLoadChartVal.WidthHtaOnly;
            this.Make = mcsPermitLoadChartVal.Make;
            this.ModelNbr = mcsPermitLoadChartVal.ModelNbr;
            this.SerialNbr = mcsPermitLoadChartVal.SerialNbr;
            this.UnitNbr = mcsPermitLoadChartVal.UnitNbr;
            this.Vin = mcsPermitLoadChartVal.Vin;
            this.NbrOfAxle = mcsPermitLoadChartVal.NbrOfAxle;
            this.RearOverhang = mcsPermitLoadChartVal.RearOverhang;
            this.LoadType = mcsPermitLoadChartVal.LoadType;
            this.LoadTypeQuantity = mcsPermitLoadChartVal.LoadTypeQuantity;
            this.VehicleType = mcsPermitLoadChartVal.VehicleType;
            this.AxleUid = mcsPermitLoadChartVal.AxleUid;
            this.VceFileNbr = mcsPermitLoadChartVal.VceFileNbr;
            this.VceWeightType = mcsPermitLoadChartVal.VceWeightType;
            this.AuthorizingLoadDescE = mcsPermitLoadChartVal.AuthorizingLoadDescE;
            this.AuthorizingLoadDescF = mcsPermitLoadChartVal.authorizingLoadDescF;
            this.NbrOfAxlePwrUnit = mcsPermitLoadChartVal.NbrOfAxlePwrUnit;
            this.NbrOfAxleBoomDly = mcsPermitLoadChartVal.NbrOfAxleBoomDly;
            this.AllwWeight = mcsPermitLoadChartVal.AllwWeight;
            this.WorkstationId = mcsPermitLoadChartVal.WorkstationId;
        }
        public decimal AllwdHeight { get => allwdHeight; set => allwdHeight = value; }
        public decimal AllwdLength { get => allwdLength; set => allwdLength = value; }
        public decimal AllwdWidthMultiLane { get => allwdWidthMultiLane; set => allwdWidthMultiLane = value; }
        public decimal AllwdWidthTwoLane { get => allwdWidthTwoLane; set => allwdWidthTwoLane = value; }
        public string HeightHtaOnly { get => heightHtaOnly; set => heightHtaOnly = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public string LengthHtaOnly { get => lengthHtaOnly; set => lengthHtaOnly = value; }
        public int LoadChartUid { get => loadChartUid; set => loadChartUid = value; }
        public int LoadId { get => loadId; set => loadId = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string OtherLdCat { get => otherLdCat; set => otherLdCat = value; }
        public string WeightHtaOnly { get => weightHtaOnly; set => weightHtaOnly = value; }
        public string WeightSpcOnly { get => weightSpcOnly; set => weightSpcOnly = value; }
        public string WeightStdOnly { get => weightStdOnly; set => weightStdOnly = value; }
        public string WidthHtaOnly { get => widthHtaOnly; set => widthHtaOnly = value; }
        public string Make { get => make; set => make = value; }
        public string ModelNbr { get => modelNbr; set => modelNbr = value; }
        public string SerialNbr { get => serialNbr; set => serialNbr = value; }
        public string UnitNbr { get => unitNbr; set => unitNbr = value; }
        public string Vin { get => vin; set => vin = value; }
        public int? NbrOfAxle { get => nbrOfAxle; set => nbrOfAxle = value; }
        public decimal? RearOverhang { get => rearOverhang; set => rearOverhang = value; }
        public string LoadType { get => loadType; set => loadType = value; }
        public int LoadTypeQuantity { get => loadTypeQuantity; set => loadTypeQuantity = value; }
        public string VehicleType { get => vehicleType; set => vehicleType = value; }
        public int AxleUid { get => axleUid; set => axleUid = value; }
        public string VceFileNbr { get => vceFileNbr; set => vceFileNbr = value; }
        public string VceWeightType { get => vceWeightType; set => vceWeightType = value; }
        public string AuthorizingLoadDescE { get => authorizingLoadDescE; set => authorizingLoadDescE = value; }
        public string AuthorizingLoadDescF { get => authorizingLoadDescF; set => authorizingLoadDescF = value; }
        public int NbrOfAxlePwrUnit { get => nbrOfAxlePwrUnit; set => nbrOfAxlePwrUnit = value; }
        public int? NbrOfAxleBoomDly { get => nbrOfAxleBoomDly; set => nbrOfAxleBoomDly = value; }
        public decimal AllwWeight { get => allwWeight; set => allwWeight = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }

        /// <summary>
        /// Produces the string setObject reads: thirty-five fields, each encrypted and followed by
        /// "##". Strings are trimmed and null is written as empty, numbers use ToString or
        /// Convert.ToString under the current culture, and DateTime.MinValue becomes an empty
        /// field.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {

                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdHeight)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdLength)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdWidthMultiLane)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(AllwdWidthTwoLane)) + "##";
                tempString += dtoEncDec.stringEncryption(HeightHtaOnly == null ? "" : HeightHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncDec.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LengthHtaOnly == null ? "" : LengthHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(LoadChartUid)) + "##";
                tempString += dtoEncDec.stringEncryption(Convert.ToString(LoadId)) + "##";
                tempString += dtoEncDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(OtherLdCat == null ? "" : OtherLdCat.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WeightHtaOnly == null ? "" : WeightHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WeightSpcOnly == null ? "" : WeightSpcOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WeightStdOnly == null ? "" : WeightStdOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(WidthHtaOnly == null ? "" : WidthHtaOnly.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(Make == null ? "" : Make.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(ModelNbr == null ? "" : ModelNbr.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(SerialNbr == null ? "" : SerialNbr.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(UnitNbr == null ? "" : UnitNbr.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(Vin == null ? "" : Vin.Trim()) + "##";
                // Nullable<int>.ToString returns an empty string when there is no value, so null
                // becomes an empty field; the same holds for RearOverhang and NbrOfAxleBoomDly
                // below.
                tempString += dtoEncDec.stringEncryption(NbrOfAxle.ToString()) + "##";
                tempString += dtoEncDec.stringEncryption(RearOverhang.ToString()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadType == null ? string.Empty : LoadType.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(LoadTypeQuantity.ToString()) + "##";
                tempString += dtoEncDec.stringEncryption(VehicleType == null ? string.Empty : VehicleType.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(AxleUid.ToString()) + "##";
                tempString += dtoEncDec.stringEncryption(VceFileNbr == null ? string.Empty : VceFileNbr.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(VceWeightType == null ? string.Empty : VceWeightType.Trim()) + "##";
                // The null check reads the property but Trim runs on the backing field; both hold
                // the same value because the property is a plain wrapper.
                tempString += dtoEncDec.stringEncryption(AuthorizingLoadDescE == null ? string.Empty : authorizingLoadDescE.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(AuthorizingLoadDescF == null ? string.Empty : authorizingLoadDescF.Trim()) + "##";
                tempString += dtoEncDec.stringEncryption(NbrOfAxlePwrUnit.ToString()) + "##";
                tempString += dtoEncDec.stringEncryption(NbrOfAxleBoomDly.ToString()) + "##";
                // Formatted under the current culture and parsed back by
                // StringUtil.ConvertToDecimal, so the two ends must agree on the number format.
                tempString += dtoEncDec.stringEncryption(AllwWeight.ToString()) + "##";
                // Goes through ToString instead of Trim, so unlike the other strings WorkstationId
                // keeps any surrounding spaces.
                tempString += dtoEncDec.stringEncryption(WorkstationId == null ? string.Empty : WorkstationId.ToString()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Reads a getString string back into this instance. stringDecryption gets the text and the
        /// count below, and the array is consumed position by position with p. Most positions are
        /// assigned without a check, but the nullable fields and the power unit axle count test for
        /// blank first, so an empty field does not throw for them. Fields are set in order, so an
        /// exception part-way leaves the earlier fields updated.
        /// </summary>
        public void setObject(string tempString)
        {
            int length = 36;
            string[] stringArray = new string[length];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                int p = 0;
                stringArray = dtoEncDec.stringDecryption(tempString, length);
                this.AllwdHeight = Convert.ToDecimal(stringArray[p++]);
                this.AllwdLength = Convert.ToDecimal(stringArray[p++]);
                this.AllwdWidthMultiLane = Convert.ToDecimal(stringArray[p++]);
                this.AllwdWidthTwoLane = Convert.ToDecimal(stringArray[p++]);
                this.HeightHtaOnly = stringArray[p++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(stringArray[p++]);
                this.LastUpdUserid = stringArray[p++];
                this.LengthHtaOnly = stringArray[p++];
                // Convert.ToInt32 throws FormatException on an empty field; getString always
                // writes digits for LoadChartUid and LoadId.
                this.LoadChartUid = Convert.ToInt32(stringArray[p++]);
                this.LoadId = Convert.ToInt32(stringArray[p++]);
                this.OfficeId = stringArray[p++];
                this.OtherLdCat = stringArray[p++];
                this.WeightHtaOnly = stringArray[p++];
                this.WeightSpcOnly = stringArray[p++];
                this.WeightStdOnly = stringArray[p++];
                this.WidthHtaOnly = stringArray[p++];
                this.Make = stringArray[p++];
                this.ModelNbr = stringArray[p++];
                this.SerialNbr = stringArray[p++];
                this.UnitNbr = stringArray[p++];
                this.Vin = stringArray[p++];
                // When the field is blank only p moves on, and NbrOfAxle keeps its previous value:
                // an instance holding 3 that reads a blank field still holds 3, not null.
                // RearOverhang on the next line behaves the same way. Each branch advances p
                // exactly once.
                if (!StringUtil.isBlank(stringArray[p])) { this.NbrOfAxle = Convert.ToInt32(stringArray[p++]); } else p++;
                if (!StringUtil.isBlank(stringArray[p])) { this.RearOverhang = Convert.ToDecimal(stringArray[p++]); } else p++;
                this.LoadType = stringArray[p++];
                // Trim is called before parsing, so this element must not be null; surrounding
                // spaces are tolerated, but an empty field still throws FormatException.
                this.LoadTypeQuantity = Convert.ToInt32(stringArray[p++].Trim());
                this.VehicleType = stringArray[p++];
                this.AxleUid = Convert.ToInt32(stringArray[p++]);
                this.VceFileNbr = stringArray[p++];
                this.VceWeightType = stringArray[p++];
                this.AuthorizingLoadDescE = stringArray[p++];
                this.AuthorizingLoadDescF = stringArray[p++];
                // A blank field gives 0, so a count of 0 and a missing one read back the same. p
                // is advanced on its own line because the expression reads stringArray[p] twice.
                this.NbrOfAxlePwrUnit = StringUtil.isNotBlank(stringArray[p]) ? Convert.ToInt32(stringArray[p]) : 0;
                p++;
                // NbrOfAxleBoomDly is nullable, so a blank field gives null. A
                // null sent by getString therefore comes back as null.
                this.NbrOfAxleBoomDly = StringUtil.isNotBlank(stringArray[p]) ? Convert.ToInt32(stringArray[p]) : (int?)null;
                p++;
                // Uses StringUtil.ConvertToDecimal rather than Convert.ToDecimal, so how an empty
                // or malformed field is handled here depends on that helper.
                this.AllwWeight = StringUtil.ConvertToDecimal(stringArray[p++]);
                // Last position read; it must correspond to the last field getString writes.
                this.WorkstationId = stringArray[p++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
