/*
 * Holds one record of 55 values, mostly strings, and converts it to and from a single line of
 * encrypted text. getString turns each value into text, encrypts it with DtoEncryptDecrypt and
 * appends "##" after it, always in the same fixed order. setObject gives such a line back to
 * DtoEncryptDecrypt, receives an array of pieces, and assigns them to the properties by position
 * in that same order. The two methods share nothing but the properties, so the field order in
 * getString and setObject must stay identical. The copy constructor duplicates every value from
 * another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// The properties store whatever they are given, including null or padded text, without
    /// validation; values are only normalized when getString runs.
    /// </summary>
    public class McsIrEmmisionTestDto
    {
        /// <summary>
        /// Integer fields start at 0 and DateTime fields at DateTime.MinValue. getString writes
        /// MinValue as an empty piece but writes 0 as "0", so an unset date and an unset number are
        /// written differently.
        /// </summary>
        private int controlUid;
        private DateTime createTs;
        private string createUserid;
        private string f400Form;
        private string f401RegCcyy;
        /// <summary>
        /// Only this field and the F4 block fields start as a single space; the other strings start
        /// as null. getString trims both to an empty string, so on output the two defaults cannot
        /// be told apart.
        /// </summary>
        private string f402CarrierName = " ";
        private int f403AccountNbr;
        private int f404SupNbr;
        private string f405FlRin;
        private int f406FlNbr;
        private string f407ContactName;
        private string f408Phone;
        private string f409Fax;
        private string f410EffDt;
        /// <summary>
        /// Groups A through E each hold the same six items. In the written order, F4CurPage comes
        /// between group C and group D, and F4TotPage comes after group E. Field order in this list
        /// has no effect, but moving an entry in getString or setObject shifts every value after
        /// it.
        /// </summary>
        private string f4A11Line = " ";
        private string f4A12TransCd = " ";
        private string f4A13UnitNbr = " ";
        private string f4A14WgtGroupNbr = " ";
        private string f4A15Vin = " ";
        private string f4A15VinDriveClean = " ";
        private string f4B11Line = " ";
        private string f4B12TransCd = " ";
        private string f4B13UnitNbr = " ";
        private string f4B14WgtGroupNbr = " ";
        private string f4B15Vin = " ";
        private string f4B15VinDriveClean = " ";
        private string f4C11Line = " ";
        private string f4C12TransCd = " ";
        private string f4C13UnitNbr = " ";
        private string f4C14WgtGroupNbr = " ";
        private string f4C15Vin = " ";
        private string f4C15VinDriveClean = " ";
        private string f4CurPage = " ";
        private string f4D11Line = " ";
        private string f4D12TransCd = " ";
        private string f4D13UnitNbr = " ";
        private string f4D14WgtGroupNbr = " ";
        private string f4D15Vin = " ";
        private string f4D15VinDriveClean = " ";
        private string f4E11Line = " ";
        private string f4E12TransCd = " ";
        private string f4E13UnitNbr = " ";
        private string f4E14WgtGroupNbr = " ";
        private string f4E15Vin = " ";
        private string f4E15VinDriveClean = " ";
        private string f4TotPage;
        private string flExpCcyy;
        private string flExpMm;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string status;
        private int uid;
        private string supportUserId;
        private string workStationId;

        /// <summary>
        /// Leaves every field at its initializer: a single space for F402CarrierName and the F4
        /// block, null for the other strings, 0 for integers and DateTime.MinValue for timestamps.
        /// </summary>
        public McsIrEmmisionTestDto() { }

        /// <summary>
        /// Copies all 55 values by reading the source's properties, so passing null throws a
        /// NullReferenceException on the first read. A field added to the class must also be copied
        /// here, or the copy keeps that field's default.
        /// </summary>
        public McsIrEmmisionTestDto(McsIrEmmisionTestDto mcsIrEmmisionTest)
        {
            controlUid = mcsIrEmmisionTest.ControlUid;
            createTs = mcsIrEmmisionTest.CreateTs;
            createUserid = mcsIrEmmisionTest.CreateUserid;
            f400Form = mcsIrEmmisionTest.F400Form;
            f401RegCcyy = mcsIrEmmisionTest.F401RegCcyy;
            f402CarrierName = mcsIrEmmisionTest.F402CarrierName;
            f403AccountNbr = mcsIrEmmisionTest.F403AccountNbr;
            f404SupNbr = mcsIrEmmisionTest.F404SupNbr;
            f405FlRin = mcsIrEmmisionTest.F405FlRin;
            f406FlNbr = mcsIrEmmisionTest.F406FlNbr;
            f407ContactName = mcsIrEmmisionTest.F407ContactName;
            f408Phone = mcsIrEmmisionTest.F408Phone;
            f409Fax = mcsIrEmmisionTest.F409Fax;
            f410EffDt = mcsIrEmmisionTest.F410EffDt;
            f4A11Line = mcsIrEmmisionTest.F4A11Line;
            f4A12TransCd = mcsIrEmmisionTest.F4A12TransCd;
            f4A13UnitNbr = mcsIrEmmisionTest.F4A13UnitNbr;
            f4A14WgtGroupNbr = mcsIrEmmisionTest.F4A14WgtGroupNbr;
            f4A15Vin = mcsIrEmmisionTest.F4A15Vin;
            f4A15VinDriveClean = mcsIrEmmisionTest.F4A15VinDriveClean;
            f4B11Line = mcsIrEmmisionTest.F4B11Line;
            f4B12TransCd = mcsIrEmmisionTest.F4B12TransCd;
            f4B13UnitNbr = mcsIrEmmisionTest.F4B13UnitNbr;
            f4B14WgtGroupNbr = mcsIrEmmisionTest.F4B14WgtGroupNbr;
            f4B15Vin = mcsIrEmmisionTest.F4B15Vin;
            f4B15VinDriveClean = mcsIrEmmisionTest.F4B15VinDriveClean;
            f4C11Line = mcsIrEmmisionTest.F4C11Line;
            f4C12TransCd = mcsIrEmmisionTest.F4C12TransCd;
            f4C13UnitNbr = mcsIrEmmisionTest.F4C13UnitNbr;
            f4C14WgtGroupNbr = mcsIrEmmisionTest.F4C14WgtGroupNbr;
            f4C15Vin = mcsIrEmmisionTest.F4C15Vin;
            f4C15VinDriveClean = mcsIrEmmisionTest.F4C15VinDriveClean;
            f4CurPage = mcsIrEmmisionTest.F4CurPage;
            f4D11Line = mcsIrEmmisionTest.F4D11Line;
            f4D12TransCd = mcsIrEmmisionTest.F4D12TransCd;
            f4D13UnitNbr = mcsIrEmmisionTest.F4D13UnitNbr;
            f4D14WgtGroupNbr = mcsIrEmmisionTest.F4D14WgtGroupNbr;
            f4D15Vin = mcsIrEmmisionTest.F4D15Vin;
            f4D15VinDriveClean = mcsIrEmmisionTest.F4D15VinDriveClean;
            f4E11Line = mcsIrEmmisionTest.F4E11Line;
            f4E12TransCd = mcsIrEmmisionTest.F4E12TransCd;
            f4E13UnitNbr = mcsIrEmmisionTest.F4E13UnitNbr;
            f4E14WgtGroupNbr = mcsIrEmmisionTest.F4E14WgtGroupNbr;
            f4E15Vin = mcsIrEmmisionTest.F4E15Vin;
            f4E15VinDriveClean = mcsIrEmmisionTest.F4E15VinDriveClean;
            f4TotPage = mcsIrEmmisionTest.F4TotPage;
            flExpCcyy = mcsIrEmmisionTest.FlExpCcyy;
            flExpMm = mcsIrEmmisionTest.FlExpMm;
            lastUpdTs = mcsIrEmmisionTest.LastUpdTs;
            lastUpdUserid = mcsIrEmmisionTest.LastUpdUserid;
            officeId = mcsIrEmmisionTest.OfficeId;
            status = mcsIrEmmisionTest.Status;
            uid = mcsIrEmmisionTest.Uid;
            supportUserId = mcsIrEmmisionTest.SupportUserId;
            workStationId = mcsIrEmmisionTest.WorkStationId;
        }

        /// <summary>
        /// Each property reads and writes its backing field directly with no checks. This is why a
        /// null or padded value can sit here until getString trims it.
        /// </summary>
        public int ControlUid { get => controlUid; set => controlUid = value; }
        public DateTime CreateTs { get => createTs; set => createTs = value; }
        public string CreateUserid { get => createUserid; set => createUserid = value; }
        public string F400Form { get => f400Form; set => f400Form = value; }
        public string F401RegCcyy { get => f401RegCcyy; set => f401RegCcyy = value; }
        public string F402CarrierName { get => f402CarrierName; set => f402CarrierName = value; }
        public int F403AccountNbr { get => f403AccountNbr; set => f403AccountNbr = value; }
        public int F404SupNbr { get => f404SupNbr; set => f404SupNbr = value; }
        public string F405FlRin { get => f405FlRin; set => f405FlRin = value; }
        public int F406FlNbr { get => f406FlNbr; set => f406FlNbr = value; }
        public string F407ContactName { get => f407ContactName; set => f407ContactName = value; }
        public string F408Phone { get => f408Phone; set => f408Phone = value; }
        public string F409Fax { get => f409Fax; set => f409Fax = value; }
        public string F410EffDt { get => f410EffDt; set => f410EffDt = value; }
        public string F4A11Line { get => f4A11Line; set => f4A11Line = value; }
        public string F4A12TransCd { get => f4A12TransCd; set => f4A12TransCd = value; }
        public string F4A13UnitNbr { get => f4A13UnitNbr; set => f4A13UnitNbr = value; }
        public string F4A14WgtGroupNbr { get => f4A14WgtGroupNbr; set => f4A14WgtGroupNbr = value; }
        public string F4A15Vin { get => f4A15Vin; set => f4A15Vin = value; }
        public string F4A15VinDriveClean { get => f4A15VinDriveClean; set => f4A15VinDriveClean = value; }
        public string F4B11Line { get => f4B11Line; set => f4B11Line = value; }
        public string F4B12TransCd { get => f4B12TransCd; set => f4B12TransCd = value; }
        public string F4B13UnitNbr { get => f4B13UnitNbr; set => f4B13UnitNbr = value; }
        public string F4B14WgtGroupNbr { get => f4B14WgtGroupNbr; set => f4B14WgtGroupNbr = value; }
        public string F4B15Vin { get => f4B15Vin; set => f4B15Vin = value; }
        public string F4B15VinDriveClean { get => f4B15VinDriveClean; set => f4B15VinDriveClean = value; }
        public string F4C11Line { get => f4C11Line; set => f4C11Line = value; }
        public string F4C12TransCd { get => f4C12TransCd; set => f4C12TransCd = value; }
        public string F4C13UnitNbr { get => f4C13UnitNbr; set => f4C13UnitNbr = value; }
        public string F4C14WgtGroupNbr { get => f4C14WgtGroupNbr; set => f4C14WgtGroupNbr = value; }
        public string F4C15Vin { get => f4C15Vin; set => f4C15Vin = value; }
        public string F4C15VinDriveClean { get => f4C15VinDriveClean; set => f4C15VinDriveClean = value; }
        public string F4CurPage { get => f4CurPage; set => f4CurPage = value; }
        public string F4D11Line { get => f4D11Line; set => f4D11Line = value; }
        public string F4D12TransCd { get => f4D12TransCd; set => f4D12TransCd = value; }
        public string F4D13UnitNbr { get => f4D13UnitNbr; set => f4D13UnitNbr = value; }
        public string F4D14WgtGroupNbr { get => f4D14WgtGroupNbr; set => f4D14WgtGroupNbr = value; }
        public string F4D15Vin { get => f4D15Vin; set => f4D15Vin = value; }
        public string F4D15VinDriveClean { get => f4D15VinDriveClean; set => f4D15VinDriveClean = value; }
        public string F4E11Line { get => f4E11Line; set => f4E11Line = value; }
        public string F4E12TransCd { get => f4E12TransCd; set => f4E12TransCd = value; }
        public string F4E13UnitNbr { get => f4E13UnitNbr; set => f4E13UnitNbr = value; }
        public string F4E14WgtGroupNbr { get => f4E14WgtGroupNbr; set => f4E14WgtGroupNbr = value; }
        public string F4E15Vin { get => f4E15Vin; set => f4E15Vin = value; }
        public string F4E15VinDriveClean { get => f4E15VinDriveClean; set => f4E15VinDriveClean = value; }
        public string F4TotPage { get => f4TotPage; set => f4TotPage = value; }
        public string FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }
        public string FlExpMm { get => flExpMm; set => flExpMm = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string Status { get => status; set => status = value; }
        public int Uid { get => uid; set => uid = value; }
        public string SupportUserId { get => supportUserId; set => supportUserId = value; }
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        /// <summary>
        /// Builds the line one value at a time. Each value is turned into text, encrypted
        /// separately, and followed by "##", so the result ends with a separator and holds 55
        /// encrypted pieces. For example, ControlUid 42 becomes stringEncryption("42") + "##". A
        /// default F4A11Line of " " is trimmed to "" and becomes stringEncryption("") + "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt EDO = new DtoEncryptDecrypt();

            // If any conversion or encryption throws, the exception goes to the caller and no
            // partly built string is returned.
            try
            {
                // Integers go through Convert.ToString, so 0 is written as "0" and never as an
                // empty piece.
                tempString = tempString + EDO.stringEncryption(Convert.ToString(ControlUid)) + "##";
                // DateTime.MinValue, the unset default, is written as empty. Any other value uses
                // DateTime.ToString(), whose format follows the current culture when getString
                // runs.
                tempString = tempString + EDO.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                // Each string field uses this pattern: null becomes "" and other values are
                // trimmed. As a result, null, "" and whitespace-only values all produce the same
                // piece.
                tempString = tempString + EDO.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F400Form == null ? "" : F400Form.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F401RegCcyy == null ? "" : F401RegCcyy.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F402CarrierName == null ? "" : F402CarrierName.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(Convert.ToString(F403AccountNbr)) + "##";
                tempString = tempString + EDO.stringEncryption(Convert.ToString(F404SupNbr)) + "##";
                tempString = tempString + EDO.stringEncryption(F405FlRin == null ? "" : F405FlRin.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(Convert.ToString(F406FlNbr)) + "##";
                tempString = tempString + EDO.stringEncryption(F407ContactName == null ? "" : F407ContactName.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F408Phone == null ? "" : F408Phone.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F409Fax == null ? "" : F409Fax.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F410EffDt == null ? "" : F410EffDt.Trim()) + "##";
                // The six items of group A are written in order Line, TransCd, UnitNbr,
                // WgtGroupNbr, Vin, VinDriveClean. Groups B to E repeat that order, and setObject
                // reads them back the same way.
                tempString = tempString + EDO.stringEncryption(F4A11Line == null ? "" : F4A11Line.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4A12TransCd == null ? "" : F4A12TransCd.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4A13UnitNbr == null ? "" : F4A13UnitNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4A14WgtGroupNbr == null ? "" : F4A14WgtGroupNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4A15Vin == null ? "" : F4A15Vin.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4A15VinDriveClean == null ? "" : F4A15VinDriveClean.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4B11Line == null ? "" : F4B11Line.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4B12TransCd == null ? "" : F4B12TransCd.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4B13UnitNbr == null ? "" : F4B13UnitNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4B14WgtGroupNbr == null ? "" : F4B14WgtGroupNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4B15Vin == null ? "" : F4B15Vin.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4B15VinDriveClean == null ? "" : F4B15VinDriveClean.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4C11Line == null ? "" : F4C11Line.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4C12TransCd == null ? "" : F4C12TransCd.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4C13UnitNbr == null ? "" : F4C13UnitNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4C14WgtGroupNbr == null ? "" : F4C14WgtGroupNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4C15Vin == null ? "" : F4C15Vin.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4C15VinDriveClean == null ? "" : F4C15VinDriveClean.Trim()) + "##";
                // F4CurPage is written between group C and group D, matching where setObject reads
                // it.
                tempString = tempString + EDO.stringEncryption(F4CurPage == null ? "" : F4CurPage.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4D11Line == null ? "" : F4D11Line.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4D12TransCd == null ? "" : F4D12TransCd.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4D13UnitNbr == null ? "" : F4D13UnitNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4D14WgtGroupNbr == null ? "" : F4D14WgtGroupNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4D15Vin == null ? "" : F4D15Vin.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4D15VinDriveClean == null ? "" : F4D15VinDriveClean.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4E11Line == null ? "" : F4E11Line.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4E12TransCd == null ? "" : F4E12TransCd.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4E13UnitNbr == null ? "" : F4E13UnitNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4E14WgtGroupNbr == null ? "" : F4E14WgtGroupNbr.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4E15Vin == null ? "" : F4E15Vin.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(F4E15VinDriveClean == null ? "" : F4E15VinDriveClean.Trim()) + "##";
                // F4TotPage follows group E and comes before the two FlExp values.
                tempString = tempString + EDO.stringEncryption(F4TotPage == null ? "" : F4TotPage.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(FlExpCcyy == null ? "" : FlExpCcyy.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(FlExpMm == null ? "" : FlExpMm.Trim()) + "##";
                // Same rule as CreateTs: MinValue becomes empty, and any other value uses
                // culture-dependent ToString().
                tempString = tempString + EDO.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + EDO.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + EDO.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
                // Uid is written like the other integers, so its piece is never empty.
                tempString = tempString + EDO.stringEncryption(Convert.ToString(Uid)) + "##";
                // Unlike the string fields above, SupportUserId and WorkStationId are passed
                // through Convert.ToString without the null check or Trim. Any surrounding spaces
                // are therefore kept in the encrypted piece.
                tempString = tempString + EDO.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                tempString = tempString + EDO.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The string is returned only after all 55 pieces have been appended.
            return tempString;
        }

        /// <summary>
        /// Reverses getString. The whole line goes to stringDecryption along with an expected
        /// count, and the returned array is read front to back with a running index, so position
        /// alone decides which property gets which piece. Values are assigned exactly as decrypted,
        /// with no trimming or padding, so a single-space default that getString trimmed does not
        /// come back as a space.
        /// </summary>
        public void setObject(string tempString)
        {
            // The count passed to stringDecryption is 56, while the assignments below read indexes
            // 0 through 54. Adding or removing a field means changing this count, getString and
            // the assignment list together.
            int noOfFields = 56;
            // This array is replaced by the one stringDecryption returns, so its initial contents
            // are never read.
            string[] stringData = new string[noOfFields];
            DtoEncryptDecrypt EDO = new DtoEncryptDecrypt();

            try
            {
                // index goes up by one after each read, so each line below uses exactly one piece.
                // Reordering two lines swaps the values those properties receive.
                int index = 0;
                stringData = EDO.stringDecryption(tempString, noOfFields);
                // Convert.ToInt32 turns a null piece into 0 but throws FormatException for an
                // empty or non-numeric piece. getString writes integers with Convert.ToString, so
                // those pieces hold digits when they come back unchanged.
                ControlUid = Convert.ToInt32(stringData[index++]);
                // An empty piece here matches a DateTime.MinValue written by getString.
                // StringUtil.ConvertToDateTime decides how it is read back.
                CreateTs = StringUtil.ConvertToDateTime(stringData[index++]);
                CreateUserid = stringData[index++];
                F400Form = stringData[index++];
                F401RegCcyy = stringData[index++];
                // F402CarrierName receives the decrypted piece as is; its single-space default is
                // not restored when the piece is empty.
                F402CarrierName = stringData[index++];
                F403AccountNbr = Convert.ToInt32(stringData[index++]);
                F404SupNbr = Convert.ToInt32(stringData[index++]);
                F405FlRin = stringData[index++];
                F406FlNbr = Convert.ToInt32(stringData[index++]);
                F407ContactName = stringData[index++];
                F408Phone = stringData[index++];
                F409Fax = stringData[index++];
                F410EffDt = stringData[index++];
                // Group A is read in the same six-item order that getString writes, and groups B
                // to E follow the same pattern.
                F4A11Line = stringData[index++];
                F4A12TransCd = stringData[index++];
                F4A13UnitNbr = stringData[index++];
                F4A14WgtGroupNbr = stringData[index++];
                F4A15Vin = stringData[index++];
                F4A15VinDriveClean = stringData[index++];
                F4B11Line = stringData[index++];
                F4B12TransCd = stringData[index++];
                F4B13UnitNbr = stringData[index++];
                F4B14WgtGroupNbr = stringData[index++];
                F4B15Vin = stringData[index++];
                F4B15VinDriveClean = stringData[index++];
                F4C11Line = stringData[index++];
                F4C12TransCd = stringData[index++];
                F4C13UnitNbr = stringData[index++];
                F4C14WgtGroupNbr = stringData[index++];
                F4C15Vin = stringData[index++];
                F4C15VinDriveClean = stringData[index++];
                // F4CurPage is read between group C and group D, matching its position in
                // getString.
                F4CurPage = stringData[index++];
                F4D11Line = stringData[index++];
                F4D12TransCd = stringData[index++];
                F4D13UnitNbr = stringData[index++];
                F4D14WgtGroupNbr = stringData[index++];
                F4D15Vin = stringData[index++];
                F4D15VinDriveClean = stringData[index++];
                F4E11Line = stringData[index++];
                F4E12TransCd = stringData[index++];
                F4E13UnitNbr = stringData[index++];
                F4E14WgtGroupNbr = stringData[index++];
                F4E15Vin = stringData[index++];
                F4E15VinDriveClean = stringData[index++];
                // F4TotPage is read right after group E, in the same place getString writes it.
                F4TotPage = stringData[index++];
                FlExpCcyy = stringData[index++];
                FlExpMm = stringData[index++];
                // Same as CreateTs: the piece is converted with StringUtil.ConvertToDateTime.
                LastUpdTs = StringUtil.ConvertToDateTime(stringData[index++]);
                LastUpdUserid = stringData[index++];
                OfficeId = stringData[index++];
                Status = stringData[index++];
                // Uid is the last integer read. After it come only the two strings that getString
                // writes untrimmed.
                Uid = Convert.ToInt32(stringData[index++]);
                SupportUserId = stringData[index++];
                // WorkStationId takes index 54, the last piece read; the array entry at index 55
                // is not used.
                WorkStationId = stringData[index++];
            }
            catch (Exception Ex)
            {
                // If a conversion throws partway through, properties assigned before the failing
                // line keep their new values and the rest keep their old ones. The object can
                // therefore be partly updated when the exception reaches the caller.
                throw Ex;
            }
        }
    }

}
