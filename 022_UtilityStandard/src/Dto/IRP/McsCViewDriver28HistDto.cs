/*
 * Adds a history timestamp to the inherited driver record and turns the whole record into one text
 * and back. The copy constructor copies all forty values from another history record. getString
 * encrypts each value separately through DtoEncryptDecrypt and writes "##" after every piece.
 * setObject asks DtoEncryptDecrypt to split and decrypt such a text into forty pieces, then
 * assigns them by position. Both methods use the same alphabetical field order, so any added,
 * removed or moved field must change in both places at once, together with the count of forty.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
public class McsCviewDriver28HistDto : McsCviewDriver28Dto
{
    /// <summary>
    /// Left unset, this stays DateTime.MinValue, which getString writes as an empty piece just like
    /// an absent date.
    /// </summary>
    private DateTime histTs;

    /// <summary>
    /// Leaves every value at its type default, so setObject or the property setters must fill the
    /// record.
    /// </summary>
    public McsCviewDriver28HistDto()
    {
    }

    /// <summary>
    /// Copies field by field from another history record, so a null argument throws
    /// NullReferenceException on the first read. Reference values such as strings are shared, not
    /// cloned.
    /// </summary>
    public McsCviewDriver28HistDto(McsCviewDriver28HistDto mcsCviewDriver28Hist)
    {
        // HistTs is the only value declared in this class; the other thirty-nine assignments set
        // inherited properties.
        HistTs = mcsCviewDriver28Hist.HistTs;
        CreateTs = mcsCviewDriver28Hist.CreateTs;
        FleetExpireDate = mcsCviewDriver28Hist.FleetExpireDate;
        FleetNumber = mcsCviewDriver28Hist.FleetNumber;
        Fuel = mcsCviewDriver28Hist.Fuel;
        Gvw = mcsCviewDriver28Hist.Gvw;
        GvwExpireDate = mcsCviewDriver28Hist.GvwExpireDate;
        IftaLicenseNumber = mcsCviewDriver28Hist.IftaLicenseNumber;
        InterstateFlag = mcsCviewDriver28Hist.InterstateFlag;
        InvoiceDate = mcsCviewDriver28Hist.InvoiceDate;
        IrpAccountNumber = mcsCviewDriver28Hist.IrpAccountNumber;
        IrpCarrierIdNumber = mcsCviewDriver28Hist.IrpCarrierIdNumber;
        IrpStatusCode = mcsCviewDriver28Hist.IrpStatusCode;
        IrpStatusDate = mcsCviewDriver28Hist.IrpStatusDate;
        LastUpdateDate = mcsCviewDriver28Hist.LastUpdateDate;
        LicensePlateNumber = mcsCviewDriver28Hist.LicensePlateNumber;
        Make = mcsCviewDriver28Hist.Make;
        Model = mcsCviewDriver28Hist.Model;
        ModelYear = mcsCviewDriver28Hist.ModelYear;
        NumberOfAxles = mcsCviewDriver28Hist.NumberOfAxles;
        OperatorName = mcsCviewDriver28Hist.OperatorName;
        OwnerName = mcsCviewDriver28Hist.OwnerName;
        PaymentDate = mcsCviewDriver28Hist.PaymentDate;
        RegistrationExpireDate = mcsCviewDriver28Hist.RegistrationExpireDate;
        RegistrationStartDate = mcsCviewDriver28Hist.RegistrationStartDate;
        SafetyCarrier = mcsCviewDriver28Hist.SafetyCarrier;
        SupCreateTs = mcsCviewDriver28Hist.SupCreateTs;
        SupEffectiveDate = mcsCviewDriver28Hist.SupEffectiveDate;
        SupNbr = mcsCviewDriver28Hist.SupNbr;
        SupType = mcsCviewDriver28Hist.SupType;
        TitleJurisdiction = mcsCviewDriver28Hist.TitleJurisdiction;
        TitleNumber = mcsCviewDriver28Hist.TitleNumber;
        Type = mcsCviewDriver28Hist.Type;
        Uid1 = mcsCviewDriver28Hist.Uid1;
        UnitNumber = mcsCviewDriver28Hist.UnitNumber;
        UnladenWeight = mcsCviewDriver28Hist.UnladenWeight;
        VehSrvcType = mcsCviewDriver28Hist.VehSrvcType;
        Vin = mcsCviewDriver28Hist.Vin;
        WgtGroupNbr = mcsCviewDriver28Hist.WgtGroupNbr;
        XmlGenTs = mcsCviewDriver28Hist.XmlGenTs;
    }

    public DateTime HistTs
    {
        get
        {
            return histTs;
        }
        set
        {
            histTs = value;
        }
    }

    /// <summary>
    /// Builds the text read by setObject: forty encrypted pieces in fixed alphabetical order, each
    /// followed by "##". For example, a record with only CreateTs and Fuel set gives an encrypted
    /// date, then the encrypted trimmed fuel text, with empty strings encrypted for the date and
    /// text fields that are unset.
    /// </summary>
    public string getString()
    {
        string tempString = "";
        DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
        try
        {
            // DateTime.MinValue counts as "no date" and becomes an empty piece. Other dates use
            // DateTime.ToString() with the current culture, so setObject must run under a culture
            // that parses the same format.
            tempString = tempString + encObj.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((FleetExpireDate == DateTime.MinValue) ? "" : FleetExpireDate.ToString()) + "##";
            // Numeric values are written with Convert.ToString, so a zero is written as "0" and
            // not left empty.
            tempString = tempString + encObj.stringEncryption(Convert.ToString(FleetNumber)) + "##";
            // A null string and an empty one both become "", so the text cannot tell them apart.
            // Trimming here means padding is lost in the round trip.
            tempString = tempString + encObj.stringEncryption((Fuel == null) ? "" : Fuel.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(Gvw)) + "##";
            tempString = tempString + encObj.stringEncryption((GvwExpireDate == DateTime.MinValue) ? "" : GvwExpireDate.ToString()) + "##";
            // HistTs sits between GvwExpireDate and IftaLicenseNumber in alphabetical order;
            // setObject reads it at the same seventh position.
            tempString = tempString + encObj.stringEncryption((HistTs == DateTime.MinValue) ? "" : HistTs.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((IftaLicenseNumber == null) ? "" : IftaLicenseNumber.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((InterstateFlag == null) ? "" : InterstateFlag.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((InvoiceDate == DateTime.MinValue) ? "" : InvoiceDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(IrpAccountNumber)) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(IrpCarrierIdNumber)) + "##";
            tempString = tempString + encObj.stringEncryption((IrpStatusCode == null) ? "" : IrpStatusCode.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((IrpStatusDate == DateTime.MinValue) ? "" : IrpStatusDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((LastUpdateDate == DateTime.MinValue) ? "" : LastUpdateDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((LicensePlateNumber == null) ? "" : LicensePlateNumber.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((Make == null) ? "" : Make.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((Model == null) ? "" : Model.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((ModelYear == null) ? "" : ModelYear.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(NumberOfAxles)) + "##";
            tempString = tempString + encObj.stringEncryption((OperatorName == null) ? "" : OperatorName.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((OwnerName == null) ? "" : OwnerName.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((PaymentDate == DateTime.MinValue) ? "" : PaymentDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((RegistrationExpireDate == DateTime.MinValue) ? "" : RegistrationExpireDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((RegistrationStartDate == DateTime.MinValue) ? "" : RegistrationStartDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(SafetyCarrier)) + "##";
            tempString = tempString + encObj.stringEncryption((SupCreateTs == DateTime.MinValue) ? "" : SupCreateTs.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption((SupEffectiveDate == DateTime.MinValue) ? "" : SupEffectiveDate.ToString()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(SupNbr)) + "##";
            tempString = tempString + encObj.stringEncryption((SupType == null) ? "" : SupType.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((TitleJurisdiction == null) ? "" : TitleJurisdiction.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((TitleNumber == null) ? "" : TitleNumber.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((Type == null) ? "" : Type.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(Uid1)) + "##";
            tempString = tempString + encObj.stringEncryption((UnitNumber == null) ? "" : UnitNumber.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(UnladenWeight)) + "##";
            tempString = tempString + encObj.stringEncryption((VehSrvcType == null) ? "" : VehSrvcType.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption((Vin == null) ? "" : Vin.Trim()) + "##";
            tempString = tempString + encObj.stringEncryption(Convert.ToString(WgtGroupNbr)) + "##";
            // The last piece also gets "##", so the text always ends with the separator.
            tempString = tempString + encObj.stringEncryption((XmlGenTs == DateTime.MinValue) ? "" : XmlGenTs.ToString()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return tempString;
    }
    /// <summary>
    /// Fills this record from text produced by getString. The index j moves forward once per field,
    /// so each assignment's place in the list decides which piece it gets. Moving one line would
    /// shift every field after it.
    /// </summary>
    public void setObject(string tempString)
    {
        // Forty is the number of pieces getString writes and the number of assignments below; all
        // three must stay equal.
        int i = 40;
        // This array is replaced at once by the result of stringDecryption, so its size here has
        // no effect.
        string[] stringArr = new string[i];
        DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
        try
        {
            int j = 0;
            // Pieces are decrypted and split in one call; indexing below assumes at least forty
            // pieces come back.
            stringArr = encObj.stringDecryption(tempString, i);
            // Dates go through StringUtil.ConvertToDateTime, which must accept the empty piece
            // getString writes for DateTime.MinValue.
            CreateTs = StringUtil.ConvertToDateTime(stringArr[j++]);
            FleetExpireDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767 and
            // FormatException for text that is not a whole number. The same holds for
            // NumberOfAxles, SupNbr and WgtGroupNbr.
            FleetNumber = Convert.ToInt16(stringArr[j++]);
            // String pieces are stored as decrypted, with no trimming or null restoring; a value
            // that was null before getString comes back as whatever the empty piece decrypts to.
            Fuel = stringArr[j++];
            // Convert.ToInt32 applies to Gvw, the IRP numbers, SafetyCarrier, Uid1 and
            // UnladenWeight, and throws FormatException on text that is not a whole number.
            Gvw = Convert.ToInt32(stringArr[j++]);
            GvwExpireDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            HistTs = StringUtil.ConvertToDateTime(stringArr[j++]);
            IftaLicenseNumber = stringArr[j++];
            InterstateFlag = stringArr[j++];
            InvoiceDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            IrpAccountNumber = Convert.ToInt32(stringArr[j++]);
            IrpCarrierIdNumber = Convert.ToInt32(stringArr[j++]);
            IrpStatusCode = stringArr[j++];
            IrpStatusDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            LastUpdateDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            LicensePlateNumber = stringArr[j++];
            Make = stringArr[j++];
            Model = stringArr[j++];
            ModelYear = stringArr[j++];
            NumberOfAxles = Convert.ToInt16(stringArr[j++]);
            OperatorName = stringArr[j++];
            OwnerName = stringArr[j++];
            PaymentDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            RegistrationExpireDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            RegistrationStartDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            SafetyCarrier = Convert.ToInt32(stringArr[j++]);
            SupCreateTs = StringUtil.ConvertToDateTime(stringArr[j++]);
            SupEffectiveDate = StringUtil.ConvertToDateTime(stringArr[j++]);
            SupNbr = Convert.ToInt16(stringArr[j++]);
            SupType = stringArr[j++];
            TitleJurisdiction = stringArr[j++];
            TitleNumber = stringArr[j++];
            Type = stringArr[j++];
            Uid1 = Convert.ToInt32(stringArr[j++]);
            UnitNumber = stringArr[j++];
            UnladenWeight = Convert.ToInt32(stringArr[j++]);
            VehSrvcType = stringArr[j++];
            Vin = stringArr[j++];
            WgtGroupNbr = Convert.ToInt16(stringArr[j++]);
            // XmlGenTs is the fortieth and last piece, matching the last field written by
            // getString.
            XmlGenTs = StringUtil.ConvertToDateTime(stringArr[j++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
}
