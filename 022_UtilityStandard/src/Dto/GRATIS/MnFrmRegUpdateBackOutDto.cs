/*
 * Extends MnFrmRegistrationUpdate with four values and flattens the combined object into one
 * encrypted string. getString writes 26 slots that mix this class's properties with inherited
 * ones, each encrypted and followed by "##". setObject decrypts the string and assigns the slots
 * back by index. Slot order is the only contract between the two methods, so a new field needs the
 * same index in both and a matching change to len. Both methods wrap any failure in a new
 * Exception that names the method.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.GRATIS
{
    public class MnFrmRegUpdateBackOutDto : MnFrmRegistrationUpdate
    {
        public int SrvcTrnsctnId { get; set; }
        public int VehID { get; set; }
        public string VendorId { get; set; }
        public string VIN { get; set; }

        /// <summary>
        /// A null reference value is replaced by empty before StringUtil.trimToEmpty and
        /// encryption, so a missing value still takes its slot and later positions stay aligned.
        /// Values without a null check, such as EmptyLbsWt, are converted with ToString() directly.
        /// </summary>
        public string getString()
        {
            string objectString = "";
            DtoEncryptDecrypt edCrypt = new DtoEncryptDecrypt();
            try
            {
                objectString = edCrypt.stringEncryption((System.Convert.ToString(SrvcTrnsctnId))) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(SrvcType)) + "##";
                objectString = objectString + edCrypt.stringEncryption((System.Convert.ToString(VehID))) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(RequestTs)) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(SystemName == null ? string.Empty : SystemName.ToString())) + "##";
                // VendorId from this class (slot 5) and the inherited VndrId (slot 23) are
                // separate slots, and setObject fills each one from its own position.
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(VendorId == null ? string.Empty : VendorId.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(VIN == null ? string.Empty : VIN.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(CarrierCustId == null ? string.Empty : CarrierCustId.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(EmptyLbsWt.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(EquipNbr.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(LicWt.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(NbrOfAxles.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(newDecalInd == null ? string.Empty : newDecalInd.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(NewpltInd == null ? string.Empty : NewpltInd.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(OwnrCustId == null ? string.Empty : OwnrCustId.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(PhysiclPltInd == null ? string.Empty : PhysiclPltInd.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(PlateNbr == null ? string.Empty : PlateNbr.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(PlateCtgryCode == null ? string.Empty : PlateCtgryCode.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(PlateYear == null ? string.Empty : PlateYear.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(RegExprtnDate == null ? string.Empty : RegExprtnDate.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(RegStatusCode == null ? string.Empty : RegStatusCode.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(RegVehicleId.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(TAGSrvc == null ? string.Empty : TAGSrvc.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(VndrId == null ? string.Empty : VndrId.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(XFRFromVehicleId.ToString())) + "##";
                objectString = objectString + edCrypt.stringEncryption(StringUtil.trimToEmpty(UserId == null ? string.Empty : UserId.ToString())) + "##";
            }
            catch (System.Exception e)
            {
                // The original exception is kept only as text in the message and is not attached
                // as InnerException. Callers catch a plain Exception whose message carries the
                // original's text.
                throw new System.Exception("Exception in MnFrmRegUpdateBackOutDto.getString(). Exception : " + e);
            }
            return objectString;
        }

        /// <summary>
        /// Unlike the FTAX DTOs, len here equals the number of fields written (26), and every index
        /// from 0 to 25 is read. The index order must match getString exactly.
        /// </summary>
        public void setObject(string objectString)
        {
            int len = 26;
            string[] s = new string[len];
            DtoEncryptDecrypt dtClCrypt = new DtoEncryptDecrypt();
            try
            {
                s = dtClCrypt.stringDecryption(objectString, len);
                // Integer slots go through StringUtil.ConvertToInt, and NbrOfAxles goes through
                // ConvertToShort. Text slots are assigned exactly as decrypted.
                SrvcTrnsctnId = StringUtil.ConvertToInt(s[0]);
                SrvcType = s[1];
                VehID = StringUtil.ConvertToInt(s[2]);
                RequestTs = s[3];
                SystemName = s[4];
                VendorId = s[5];
                VIN = s[6];
                CarrierCustId = s[7];
                EmptyLbsWt = StringUtil.ConvertToInt(s[8]);
                EquipNbr = StringUtil.ConvertToInt(s[9]);
                LicWt = StringUtil.ConvertToInt(s[10]);
                NbrOfAxles = StringUtil.ConvertToShort(s[11]);
                newDecalInd = s[12];
                NewpltInd = s[13];
                OwnrCustId = s[14];
                PhysiclPltInd = s[15];
                PlateNbr = s[16];
                PlateCtgryCode = s[17];
                PlateYear = s[18];
                RegExprtnDate = s[19];
                RegStatusCode = s[20];
                // RegVehicleId (slot 21) and XFRFromVehicleId (slot 24) are separate from VehID
                // (slot 2), and each is restored only from its own slot.
                RegVehicleId = StringUtil.ConvertToInt(s[21]);
                TAGSrvc = s[22];
                VndrId = s[23];
                XFRFromVehicleId = StringUtil.ConvertToInt(s[24]);
                UserId = s[25];
            }
            catch (System.Exception e)
            {
                // Any exception from decryption or conversion surfaces as this wrapped Exception,
                // which names setObject.
                throw new System.Exception("Exception in MnFrmRegUpdateBackOutDto.setObject(). Exception : " + e);
            }
        }
    }
}
