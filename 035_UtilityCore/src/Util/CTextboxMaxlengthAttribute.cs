/*
 * Records a maximum length for a text-box property, given either directly or through a named
 * MaxLengthType. The typed constructor maps each supported kind to a fixed number through a
 * switch. PermitNo and FootOrMetre depend on the configured jurisdiction. An unmapped kind throws
 * ArgumentException when the attribute is constructed, which happens when code reads it through
 * reflection. The result is exposed read-only as TextboxMaxLength.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cTextBoxMaxlengthAttribute : Attribute
    {
        readonly int textboxMaxLength;

        /// <summary>
        /// The value is stored exactly as given, with no check for zero or negative numbers.
        /// </summary>
        public cTextBoxMaxlengthAttribute(int maxLength)
        {
            this.textboxMaxLength = maxLength;
        }

        /// <summary>
        /// The length is fixed once, when the attribute instance is created. For PermitNo and
        /// FootOrMetre the outcome therefore depends on the jurisdiction settings in effect at that
        /// moment.
        /// </summary>
        public cTextBoxMaxlengthAttribute(MaxLengthType maxLengthType)
        {
            switch (maxLengthType)
            {
                case MaxLengthType.AccountNo:
                    // AccountNo, InvoiceNo, UsdotNo, TIN, CVOR, ApplicationNo, BN and
                    // OldNewAccountNo all map to 9. Changing one does not change the others.
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.CHAccountNo:
                    this.textboxMaxLength = 7;
                    break;
                case MaxLengthType.FleetNo:
                    this.textboxMaxLength = 3;
                    break;
                case MaxLengthType.FleetExpirationYear:
                    this.textboxMaxLength = 4;
                    break;
                case MaxLengthType.FleetExpirationMonth:
                    this.textboxMaxLength = 2;
                    break;
                case MaxLengthType.SupplementNo:
                    this.textboxMaxLength = 3;
                    break;
                case MaxLengthType.LegalName:
                    this.textboxMaxLength = 55;
                    break;
                case MaxLengthType.DbaName:
                    this.textboxMaxLength = 55;
                    break;
                case MaxLengthType.UnitNo:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.PlateNo:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.VIN:
                    this.textboxMaxLength = 17; //changed max length for lookup by VIN to 17 as thats the standard length of vin
                    break;
                case MaxLengthType.InvoiceNo:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.Date:
                    // This matches the ten-character mask "00/00/0000" used for dates by
                    // cTextBoxMaskAttribute.
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.Amount:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.CMVFleetType:
                    this.textboxMaxLength = 3;
                    break;
                case MaxLengthType.Fax:
                    // This equals the length of the "000-000-0000" fax mask in
                    // cTextBoxMaskAttribute: ten digits plus two hyphens.
                    this.textboxMaxLength = 12;
                    break;
                case MaxLengthType.Email:
                    this.textboxMaxLength = 120;
                    break;
                case MaxLengthType.UsdotNo:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.TIN:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.WgtGroupNo:
                    this.textboxMaxLength = 4;
                    break;
                case MaxLengthType.ReturnQtr:
                    this.textboxMaxLength = 1;
                    break;
                case MaxLengthType.ExemptionCode:
                    this.textboxMaxLength = 14;
                    break;
                case MaxLengthType.CVOR:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.NscNumber:
                    this.textboxMaxLength = 20;
                    break;
                case MaxLengthType.Phone:
                    // This is the same 12 as the phone mask "000-000-0000".
                    this.textboxMaxLength = 12;
                    break;
                case MaxLengthType.Ext:
                    // Five digits, the same count as the extension group "(00000)" in the
                    // PhoneWithExt and FaxWithExt masks.
                    this.textboxMaxLength = 5;
                    break;
                case MaxLengthType.PreThreshold:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.PermitNo:
                    // The base jurisdiction is compared case-insensitively. TN gets 15, while ID
                    // and every other jurisdiction get 12.
                    if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "TN"))
                    {
                        this.textboxMaxLength = 15;
                    }
                    else if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        this.textboxMaxLength = 12;
                    }
                    else
                    {
                        this.textboxMaxLength = 12;
                    }

                    break;
                case MaxLengthType.ApplicationNo:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.Month:
                    this.textboxMaxLength = 2;
                    break;
                case MaxLengthType.Inch:
                    this.textboxMaxLength = 2;
                    break;
                case MaxLengthType.VCE_No:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.CertificateNo:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.CountyCredit:
                    this.textboxMaxLength = 10;
                    break;
				case MaxLengthType.GVWAplied:
                    this.textboxMaxLength = 6;
                    break;
                case MaxLengthType.LocationNo:
                    this.textboxMaxLength = 3;
                    break;
                case MaxLengthType.UserId:
                    this.textboxMaxLength = 100;
                    break;
                case MaxLengthType.TotalMiles:
                    this.textboxMaxLength = 5;
                    break;
                case MaxLengthType.CountyAmount:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.CommentTxt:
                    // This is the largest length produced by the switch.
                    this.textboxMaxLength = 1000;
                    break;
                case MaxLengthType.RequestedWeight:
                    this.textboxMaxLength = 10;
                    break;
                case MaxLengthType.FootOrMetre:
                    // A Canadian jurisdiction allows 6 characters, room for a decimal value, and
                    // otherwise 3. This matches cTextboxFilterAttribute, which maps FootOrMetre to
                    // DecimalNumbers or Numbers on the same flag.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        this.textboxMaxLength = 6;
                    }
                    else
                    {
                        this.textboxMaxLength = 3;
                    }
                    break;
                case MaxLengthType.MapName:
                    this.textboxMaxLength = 100;
                    break;
                case MaxLengthType.MapDescription:
                    this.textboxMaxLength = 255;
                    break;
                case MaxLengthType.CombineLiability:
                    this.textboxMaxLength = 12;
                    break;
                case MaxLengthType.LicenseNo:
                    this.textboxMaxLength = 20;
                    break;
                case MaxLengthType.BN:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.OldNewAccountNo:
                    this.textboxMaxLength = 9;
                    break;
                case MaxLengthType.RegistrationCode:
                    // RegistrationCode is also a filter type in cTextboxFilterAttribute, which
                    // takes its pattern from Constants.allowedCharacters.
                    this.textboxMaxLength = 8;
                    break;
                default:
                    // Any MaxLengthType member without a case above ends here, so adding an enum
                    // member also needs a case.
                    throw new ArgumentException("The MaxLengthType argument is not supported: MaxLengthType: " + maxLengthType.ToString());
            }
        }

        public int TextboxMaxLength
        {
            get { return textboxMaxLength; }
        }

        /// <summary>
        /// Members take implicit values in declaration order, and attribute arguments are stored as
        /// those numbers. Inserting or reordering members changes the meaning of usages that are
        /// already compiled.
        /// </summary>
        public enum MaxLengthType
        {
            AccountNo,
            CHAccountNo,
            FleetNo,
            FleetExpirationYear,
            FleetExpirationMonth,
            SupplementNo,
            LegalName,
            DbaName,
            UnitNo,
            PlateNo,
            VIN,
            InvoiceNo,
            Date,
            Amount,
            SignedAmount,
            CMVFleetType,
            Fax,
            Email,
            UsdotNo,
            TIN,
            WgtGroupNo,
            ReturnQtr,
            ExemptionCode,
            CVOR,
            NscNumber,
            Phone,
            Ext,
            PreThreshold,
            PermitNo,
            ApplicationNo,
            Month,
            Inch,
            VCE_No,
            CertificateNo,
            CountyCredit,
            GVWAplied,
            LocationNo,
            UserId,
            TotalMiles,
            CountyAmount,
            CommentTxt,
            RequestedWeight,
            FootOrMetre,
            MapName,
            MapDescription,
            CombineLiability,
            LicenseNo,
            BN,
            OldNewAccountNo,
            RegistrationCode
        }
    }
}
