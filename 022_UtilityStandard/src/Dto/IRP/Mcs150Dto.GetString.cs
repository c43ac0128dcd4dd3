/*
 * Builds one delimited string from a record's values. For each of 254 fields, in a fixed order,
 * the getter's value becomes an empty string when null and is trimmed otherwise. That text goes
 * through stringEncryption on one shared DtoEncryptDecrypt instance, and "##" is appended after
 * the result. The output carries no field names, so position alone identifies each value, and the
 * order of the statements is the format. Any exception raised inside the try block is logged
 * through the logger field and thrown again, so a caller gets either the complete string or an
 * exception, never part of the string.
 */
using System;
using Utility.Standard.Util;
using Serilog;

namespace Utility.Standard.Dto.IRP
{
    public partial class Mcs150Dto
    {
        /// <summary>
        /// Encrypts every field of the mcs150 record and joins the encrypted values
        /// into one string, each value followed by "##".
        /// <return>encrypted data string</return>
        /// </summary>
        public String getString()
        {
            String ecryptedString = "";
            // One instance serves every stringEncryption call in the method. It is created outside
            // the try block, so an exception from its constructor leaves the method without the
            // fatal log entry written by the catch below.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            // Written before the try block, so the start entry appears even when the very first
            // getter throws; the matching end entry near the bottom is written only on success.
            logger.debug("start - Mcs150Dto.getString()");
            // The block covers everything from the first getter to the last append, so a failure
            // at any field abandons the whole string rather than returning the fields gathered so
            // far.
            try
            {
                // Field index 0 when the result is split on "##". The null check maps a missing
                // value to "" and Trim strips outer whitespace, so stringEncryption always
                // receives a non-null string: " 123 " becomes "123", and null, "" and "   " all
                // become "". For a non-null value the getter runs twice, once for the check and
                // once for Trim, so it must return the same value both times. This statement
                // assigns instead of appending, so it must stay first.
                ecryptedString = dtoEncryptDecrypt.stringEncryption((getMcs150UsdotNO() == null ? "" : getMcs150UsdotNO().Trim()).ToString())
                        + "##";
                // Index 1. From here on every statement appends, and each encrypted value is
                // followed, not preceded, by "##". The text therefore starts with the first
                // encrypted value and ends with a separator. If two fields encrypted to X and Y,
                // the result would be "X##Y##", and String.Split on "##" would give X, Y and a
                // trailing empty entry.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150Status() == null ? "" : getMcs150Status().Trim()).ToString())
                        + "##";
                // Index 2. Only the order identifies a field, so inserting, removing or swapping
                // any statement shifts the index of every later field by one.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150EntityType() == null ? "" : getMcs150EntityType().Trim()).ToString())
                        + "##";
                // Index 3. A field's character offset cannot be known in advance because it
                // depends on the lengths of all earlier encrypted values; only its index is
                // stable.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CarLegalName() == null ? "" : getMcs150CarLegalName().Trim()).ToString())
                        + "##";
                // Index 4. The two NameFiler values sit at 4 and 6, with DbaName at 5 between
                // them, so they are not adjacent in the output.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150NameFiler01() == null ? "" : getMcs150NameFiler01().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DbaName() == null ? "" : getMcs150DbaName().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150NameFiler02() == null ? "" : getMcs150NameFiler02().Trim()).ToString())
                        + "##";
                // Indices 7 and 8 hold TaxType and TaxIdNo. The identifier is trimmed like every
                // other value, so inner characters and leading zeros are kept and only surrounding
                // whitespace is lost.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TaxType() == null ? "" : getMcs150TaxType().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TaxIdNo() == null ? "" : getMcs150TaxIdNo().Trim()).ToString())
                        + "##";
                // Index 9, the last of the leading values before the Phys block.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DBNo() == null ? "" : getMcs150DBNo().Trim()).ToString())
                        + "##";
                // Indices 10 to 17 are the eight Phys values, in the order OmcReg, Street, City,
                // CntyCode, CntyName, StateCode, ZipCode, ExpZip. The Mail block at 22 to 29
                // repeats that order, so each Mail field's index is its Phys counterpart's plus
                // 12.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysOmcReg() == null ? "" : getMcs150PhysOmcReg().Trim()).ToString())
                        + "##";
                // Index 11. Trim removes only leading and trailing whitespace, so " 12  Main St "
                // becomes "12  Main St" with its inner double space intact.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysStreet() == null ? "" : getMcs150PhysStreet().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysCity() == null ? "" : getMcs150PhysCity().Trim()).ToString())
                        + "##";
                // Indices 13 and 14 hold PhysCntyCode and PhysCntyName as two independent values;
                // neither is derived from or checked against the other here.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysCntyCode() == null ? "" : getMcs150PhysCntyCode().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysCntyName() == null ? "" : getMcs150PhysCntyName().Trim()).ToString())
                        + "##";
                // Index 15, PhysStateCode, copied as stored with no change of case.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysStateCode() == null ? "" : getMcs150PhysStateCode().Trim()).ToString())
                        + "##";
                // Indices 16 and 17: ZipCode and ExpZip stay separate fields, and nothing here
                // joins them or checks their lengths.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysZipCode() == null ? "" : getMcs150PhysZipCode().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PhysExpZip() == null ? "" : getMcs150PhysExpZip().Trim()).ToString())
                        + "##";
                // Indices 18 to 21 sit between the two address blocks: OfficePhone, OfficeFax,
                // UndeliCode and ContactType.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OfficePhone() == null ? "" : getMcs150OfficePhone().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OfficeFax() == null ? "" : getMcs150OfficeFax().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150UndeliCode() == null ? "" : getMcs150UndeliCode().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ContactType() == null ? "" : getMcs150ContactType().Trim()).ToString())
                        + "##";
                // Index 22, the first Mail value. For example, MailCity at index 24 lines up with
                // PhysCity at index 12.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailOmcReg() == null ? "" : getMcs150MailOmcReg().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailStreet() == null ? "" : getMcs150MailStreet().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailCity() == null ? "" : getMcs150MailCity().Trim()).ToString())
                        + "##";
                // Indices 25 and 26, MailCntyCode and MailCntyName, matching the Phys pair at 13
                // and 14.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailCntyCode() == null ? "" : getMcs150MailCntyCode().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailCntyName() == null ? "" : getMcs150MailCntyName().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailStateCode() == null ? "" : getMcs150MailStateCode().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailZipCode() == null ? "" : getMcs150MailZipCode().Trim()).ToString())
                        + "##";
                // Index 29, the last Mail value, matching PhysExpZip at 17.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MailExpZip() == null ? "" : getMcs150MailExpZip().Trim()).ToString())
                        + "##";
                // Indices 30 and 31, OffInCharge and SafTerritory.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OffInCharge() == null ? "" : getMcs150OffInCharge().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SafTerritory() == null ? "" : getMcs150SafTerritory().Trim()).ToString())
                        + "##";
                // Indices 32, 33 and 34 hold the three IccDocketNo values in suffix order. A
                // missing docket still fills its slot with the result of encrypting an empty
                // string, so later indices do not move.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150IccDocketNo1() == null ? "" : getMcs150IccDocketNo1().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150IccDocketNo2() == null ? "" : getMcs150IccDocketNo2().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150IccDocketNo3() == null ? "" : getMcs150IccDocketNo3().Trim()).ToString())
                        + "##";
                // Indices 35 to 47 are the thirteen Cl values, from ClAuthorized through
                // ClOtherDef.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClAuthorized() == null ? "" : getMcs150ClAuthorized().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClExepmt() == null ? "" : getMcs150ClExepmt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClPrivate() == null ? "" : getMcs150ClPrivate().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClPvtPbusns() == null ? "" : getMcs150ClPvtPbusns().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClPvtPnonbus() == null ? "" : getMcs150ClPvtPnonbus().Trim()).ToString())
                        + "##";
                // Index 40, ClMigrant.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClMigrant() == null ? "" : getMcs150ClMigrant().Trim()).ToString())
                        + "##";
                // Index 41. ClMail is one of the Cl values and has no positional link to the Mail
                // address block at 22 to 29.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClMail() == null ? "" : getMcs150ClMail().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClFedGovt() == null ? "" : getMcs150ClFedGovt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClStateGovt() == null ? "" : getMcs150ClStateGovt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClLocalGovt() == null ? "" : getMcs150ClLocalGovt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClIndianTribe() == null ? "" : getMcs150ClIndianTribe().Trim()).ToString())
                        + "##";
                // Indices 46 and 47: ClOther is followed directly by ClOtherDef, the same
                // Other-then-OtherDef pairing that ends the Crg block at 83 and 84.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClOther() == null ? "" : getMcs150ClOther().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ClOtherDef() == null ? "" : getMcs150ClOtherDef().Trim()).ToString())
                        + "##";
                // Indices 48 to 52 are the five Op values: three OpCar values, then two OpShp
                // values. No OpShp value follows the pattern of OpCarInonhaz, so the OpShp pair
                // starts at 51.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OpCarInt() == null ? "" : getMcs150OpCarInt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OpCarIhaz() == null ? "" : getMcs150OpCarIhaz().Trim()).ToString())
                        + "##";
                // Index 50, OpCarInonhaz, the last of the OpCar values.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OpCarInonhaz() == null ? "" : getMcs150OpCarInonhaz().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OpShpInt() == null ? "" : getMcs150OpShpInt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OpShpIhaz() == null ? "" : getMcs150OpShpIhaz().Trim()).ToString())
                        + "##";
                // Index 53, a single value between the Op and Crg blocks.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150BusOrgCode() == null ? "" : getMcs150BusOrgCode().Trim()).ToString())
                        + "##";
                // Indices 54 to 84 are the 31 Crg values, from CrgGenFrght to CrgOtherDef.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgGenFrght() == null ? "" : getMcs150CrgGenFrght().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgHousehold() == null ? "" : getMcs150CrgHousehold().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgMetal() == null ? "" : getMcs150CrgMetal().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgMotorVeh() == null ? "" : getMcs150CrgMotorVeh().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgDriveAway() == null ? "" : getMcs150CrgDriveAway().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgLogs() == null ? "" : getMcs150CrgLogs().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgBldMaterials() == null ? "" : getMcs150CrgBldMaterials().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgMobHomes() == null ? "" : getMcs150CrgMobHomes().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgMachinery() == null ? "" : getMcs150CrgMachinery().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgProduce() == null ? "" : getMcs150CrgProduce().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgLiquids() == null ? "" : getMcs150CrgLiquids().Trim()).ToString())
                        + "##";
                // Index 65, CrgIModalCnt.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgIModalCnt() == null ? "" : getMcs150CrgIModalCnt().Trim()).ToString())
                        + "##";
                // Index 66, CrgPassengers.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgPassengers() == null ? "" : getMcs150CrgPassengers().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgOilField() == null ? "" : getMcs150CrgOilField().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgLiveStock() == null ? "" : getMcs150CrgLiveStock().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgGrain() == null ? "" : getMcs150CrgGrain().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgCoal() == null ? "" : getMcs150CrgCoal().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgMeat() == null ? "" : getMcs150CrgMeat().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgGarbage() == null ? "" : getMcs150CrgGarbage().Trim()).ToString())
                        + "##";
                // Index 73, CrgUsMail.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgUsMail() == null ? "" : getMcs150CrgUsMail().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgChemicals() == null ? "" : getMcs150CrgChemicals().Trim()).ToString())
                        + "##";
                // Index 75, CrgCommoditi, read through the getter exactly as it is named.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgCommoditi() == null ? "" : getMcs150CrgCommoditi().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgRefrigFood() == null ? "" : getMcs150CrgRefrigFood().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgBeverages() == null ? "" : getMcs150CrgBeverages().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgPaperPrd() == null ? "" : getMcs150CrgPaperPrd().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgUtility() == null ? "" : getMcs150CrgUtility().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgFarmSup() == null ? "" : getMcs150CrgFarmSup().Trim()).ToString())
                        + "##";
                // Index 81, CrgConst.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgConst() == null ? "" : getMcs150CrgConst().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgWtrWell() == null ? "" : getMcs150CrgWtrWell().Trim()).ToString())
                        + "##";
                // Indices 83 and 84 close the Crg block with CrgOther and then CrgOtherDef.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgOther() == null ? "" : getMcs150CrgOther().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150CrgOtherDef() == null ? "" : getMcs150CrgOtherDef().Trim()).ToString())
                        + "##";
                // Indices 85 to 88 hold the three Hmop values and then Placard, between the Crg
                // block and the two Haz blocks.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HmopSafPer() == null ? "" : getMcs150HmopSafPer().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HmopCarrier() == null ? "" : getMcs150HmopCarrier().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HmopShipper() == null ? "" : getMcs150HmopShipper().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150Placard() == null ? "" : getMcs150Placard().Trim()).ToString())
                        + "##";
                // Indices 89 to 129 are the 41 HazCard values. The HazShp block at 130 to 170
                // repeats the same sequence, so each HazShp field's index is its HazCard
                // counterpart's plus 41. For example, HazCardDv3 at 104 pairs with HazShpDv3 at
                // 145.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv11() == null ? "" : getMcs150HazCardDv11().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv12() == null ? "" : getMcs150HazCardDv12().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv13() == null ? "" : getMcs150HazCardDv13().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv14() == null ? "" : getMcs150HazCardDv14().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv15() == null ? "" : getMcs150HazCardDv15().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv16() == null ? "" : getMcs150HazCardDv16().Trim()).ToString())
                        + "##";
                // Indices 95 to 97 hold Dv21, Dv21L and Dv21M; the lettered variants come right
                // after the plain one.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv21() == null ? "" : getMcs150HazCardDv21().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv21L() == null ? "" : getMcs150HazCardDv21L().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv21M() == null ? "" : getMcs150HazCardDv21M().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv22() == null ? "" : getMcs150HazCardDv22().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv22A() == null ? "" : getMcs150HazCardDv22A().Trim()).ToString())
                        + "##";
                // Indices 100 to 103 hold Dv23A through Dv23D, with no plain Dv23 before them.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv23A() == null ? "" : getMcs150HazCardDv23A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv23B() == null ? "" : getMcs150HazCardDv23B().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv23C() == null ? "" : getMcs150HazCardDv23C().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv23D() == null ? "" : getMcs150HazCardDv23D().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv3() == null ? "" : getMcs150HazCardDv3().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv3A() == null ? "" : getMcs150HazCardDv3A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv3B() == null ? "" : getMcs150HazCardDv3B().Trim()).ToString())
                        + "##";
                // Index 107, HazCardCliq, placed between Dv3B and Dv41; its HazShp counterpart is
                // at 148.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardCliq() == null ? "" : getMcs150HazCardCliq().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv41() == null ? "" : getMcs150HazCardDv41().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv42() == null ? "" : getMcs150HazCardDv42().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv43() == null ? "" : getMcs150HazCardDv43().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv51() == null ? "" : getMcs150HazCardDv51().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv52() == null ? "" : getMcs150HazCardDv52().Trim()).ToString())
                        + "##";
                // Index 113. Dv62 is written before the Dv61 variants at 114 to 117, not after
                // them. The HazShp block keeps that order, with Dv62 at 154 and the Dv61 variants
                // at 155 to 158.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv62() == null ? "" : getMcs150HazCardDv62().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv61A() == null ? "" : getMcs150HazCardDv61A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv61B() == null ? "" : getMcs150HazCardDv61B().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv61P() == null ? "" : getMcs150HazCardDv61P().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv61S() == null ? "" : getMcs150HazCardDv61S().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv7() == null ? "" : getMcs150HazCardDv7().Trim()).ToString())
                        + "##";
                // Index 119. Its HazShp counterpart at 160 is read through getMcs150HazShpHrtct,
                // which has no Dv, so the two blocks pair up by position, not by identical getter
                // names.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDvHrtct() == null ? "" : getMcs150HazCardDvHrtct().Trim()).ToString())
                        + "##";
                // Index 120, HazCardDv8, paired with HazShpDv8 at 161.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv8() == null ? "" : getMcs150HazCardDv8().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv8A() == null ? "" : getMcs150HazCardDv8A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv8B() == null ? "" : getMcs150HazCardDv8B().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardDv9() == null ? "" : getMcs150HazCardDv9().Trim()).ToString())
                        + "##";
                // Index 124, HazCardEtemp.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardEtemp() == null ? "" : getMcs150HazCardEtemp().Trim()).ToString())
                        + "##";
                // Indices 125 and 126 hold HazCardIwste and HazCardMrine. Their HazShp partners at
                // 166 and 167 are spelled HazShpIwaste and HazShpMarine, which again shows the
                // pairing is positional.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardIwste() == null ? "" : getMcs150HazCardIwste().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardMrine() == null ? "" : getMcs150HazCardMrine().Trim()).ToString())
                        + "##";
                // Indices 127 and 128, HazCardHsrq and HazCardHwste.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardHsrq() == null ? "" : getMcs150HazCardHsrq().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardHwste() == null ? "" : getMcs150HazCardHwste().Trim()).ToString())
                        + "##";
                // Index 129, HazCardOrm, the last HazCard value; the next statement starts the
                // HazShp block.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazCardOrm() == null ? "" : getMcs150HazCardOrm().Trim()).ToString())
                        + "##";
                // Index 130, HazShpDv11, first of the 41 HazShp values.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv11() == null ? "" : getMcs150HazShpDv11().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv12() == null ? "" : getMcs150HazShpDv12().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv13() == null ? "" : getMcs150HazShpDv13().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv14() == null ? "" : getMcs150HazShpDv14().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv15() == null ? "" : getMcs150HazShpDv15().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv16() == null ? "" : getMcs150HazShpDv16().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv21() == null ? "" : getMcs150HazShpDv21().Trim()).ToString())
                        + "##";
                // Index 137, HazShpDv21L, matching HazCardDv21L at 96.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv21L() == null ? "" : getMcs150HazShpDv21L().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv21M() == null ? "" : getMcs150HazShpDv21M().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv22() == null ? "" : getMcs150HazShpDv22().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv22A() == null ? "" : getMcs150HazShpDv22A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv23A() == null ? "" : getMcs150HazShpDv23A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv23B() == null ? "" : getMcs150HazShpDv23B().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv23C() == null ? "" : getMcs150HazShpDv23C().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv23D() == null ? "" : getMcs150HazShpDv23D().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv3() == null ? "" : getMcs150HazShpDv3().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv3A() == null ? "" : getMcs150HazShpDv3A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv3B() == null ? "" : getMcs150HazShpDv3B().Trim()).ToString())
                        + "##";
                // Index 148, HazShpCliq.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpCliq() == null ? "" : getMcs150HazShpCliq().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv41() == null ? "" : getMcs150HazShpDv41().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv42() == null ? "" : getMcs150HazShpDv42().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv43() == null ? "" : getMcs150HazShpDv43().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv51() == null ? "" : getMcs150HazShpDv51().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv52() == null ? "" : getMcs150HazShpDv52().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv62() == null ? "" : getMcs150HazShpDv62().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv61A() == null ? "" : getMcs150HazShpDv61A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv61B() == null ? "" : getMcs150HazShpDv61B().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv61P() == null ? "" : getMcs150HazShpDv61P().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv61S() == null ? "" : getMcs150HazShpDv61S().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv7() == null ? "" : getMcs150HazShpDv7().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpHrtct() == null ? "" : getMcs150HazShpHrtct().Trim()).ToString())
                        + "##";
                // Index 161, HazShpDv8.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv8() == null ? "" : getMcs150HazShpDv8().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv8A() == null ? "" : getMcs150HazShpDv8A().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv8B() == null ? "" : getMcs150HazShpDv8B().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpDv9() == null ? "" : getMcs150HazShpDv9().Trim()).ToString())
                        + "##";
                // Index 165, HazShpEtemp, matching HazCardEtemp at 124.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpEtemp() == null ? "" : getMcs150HazShpEtemp().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpIwaste() == null ? "" : getMcs150HazShpIwaste().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpMarine() == null ? "" : getMcs150HazShpMarine().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpHsrq() == null ? "" : getMcs150HazShpHsrq().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpHwste() == null ? "" : getMcs150HazShpHwste().Trim()).ToString())
                        + "##";
                // Index 170, HazShpOrm, the last HazShp value.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazShpOrm() == null ? "" : getMcs150HazShpOrm().Trim()).ToString())
                        + "##";
                // Indices 171 and 172, MxCarZone and DvRecAuth, sit between the Haz blocks and the
                // vehicle counts.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MxCarZone() == null ? "" : getMcs150MxCarZone().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DvRecAuth() == null ? "" : getMcs150DvRecAuth().Trim()).ToString())
                        + "##";
                // Indices 173 to 181 are the nine Own values in the order Trucks, Tractors,
                // Trailers, HtankTrlr, HtankTrck, MotorCoch, SchoolBus, MbusVan, Limo. The Trm
                // block from 182 and the Trip block from 191 repeat that order, so the same kind
                // sits 9 apart: OwnLimo 181, TrmLimo 190, TripLimo 199.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnTrucks() == null ? "" : getMcs150OwnTrucks().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnTractors() == null ? "" : getMcs150OwnTractors().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnTrailers() == null ? "" : getMcs150OwnTrailers().Trim()).ToString())
                        + "##";
                // Indices 176 and 177, OwnHtankTrlr and then OwnHtankTrck; the Trlr value always
                // comes first in all three blocks.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnHtankTrlr() == null ? "" : getMcs150OwnHtankTrlr().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnHtankTrck() == null ? "" : getMcs150OwnHtankTrck().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnMotorCoch() == null ? "" : getMcs150OwnMotorCoch().Trim()).ToString())
                        + "##";
                // Index 179, OwnSchoolBus, with TrmSchoolBus at 188 and TripSchoolBus at 197.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnSchoolBus() == null ? "" : getMcs150OwnSchoolBus().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnMbusVan() == null ? "" : getMcs150OwnMbusVan().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150OwnLimo() == null ? "" : getMcs150OwnLimo().Trim()).ToString())
                        + "##";
                // Index 182, TrmTrucks, start of the second nine-value block.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmTrucks() == null ? "" : getMcs150TrmTrucks().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmTractors() == null ? "" : getMcs150TrmTractors().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmTrailers() == null ? "" : getMcs150TrmTrailers().Trim()).ToString())
                        + "##";
                // Index 185, TrmHtankTrlr.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmHtankTrlr() == null ? "" : getMcs150TrmHtankTrlr().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmHtankTrck() == null ? "" : getMcs150TrmHtankTrck().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmMotorCoch() == null ? "" : getMcs150TrmMotorCoch().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmSchoolBus() == null ? "" : getMcs150TrmSchoolBus().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmMbusVan() == null ? "" : getMcs150TrmMbusVan().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TrmLimo() == null ? "" : getMcs150TrmLimo().Trim()).ToString())
                        + "##";
                // Index 191, TripTrucks, start of the third nine-value block.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripTrucks() == null ? "" : getMcs150TripTrucks().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripTractors() == null ? "" : getMcs150TripTractors().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripTrailers() == null ? "" : getMcs150TripTrailers().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripHtankTrlr() == null ? "" : getMcs150TripHtankTrlr().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripHtankTrck() == null ? "" : getMcs150TripHtankTrck().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripMotorCoch() == null ? "" : getMcs150TripMotorCoch().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripSchoolBus() == null ? "" : getMcs150TripSchoolBus().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripMbusVan() == null ? "" : getMcs150TripMbusVan().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TripLimo() == null ? "" : getMcs150TripLimo().Trim()).ToString())
                        + "##";
                // Indices 200 to 202 hold TotalTrucks, TotalBuses and TotalPunits exactly as
                // stored. Nothing here adds up the Own, Trm or Trip counts or checks these totals
                // against them, and a count held as text such as "007" stays "007".
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TotalTrucks() == null ? "" : getMcs150TotalTrucks().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TotalBuses() == null ? "" : getMcs150TotalBuses().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TotalPunits() == null ? "" : getMcs150TotalPunits().Trim()).ToString())
                        + "##";
                // Index 203, FleetSizeCode, copied rather than derived from the totals above.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150FleetSizeCode() == null ? "" : getMcs150FleetSizeCode().Trim()).ToString())
                        + "##";
                // Indices 204 to 212 are the nine Drv values: three Inter values, three Intra
                // values, then DrvAtripMnth, DrvGrandTotal and DrvCdlTotal. As with the vehicle
                // totals, DrvInterTotal, DrvIntraTotal and DrvGrandTotal are copied, not computed.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvInterWthn() == null ? "" : getMcs150DrvInterWthn().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvInterBynd() == null ? "" : getMcs150DrvInterBynd().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvInterTotal() == null ? "" : getMcs150DrvInterTotal().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvIntraWthn() == null ? "" : getMcs150DrvIntraWthn().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvIntraBynd() == null ? "" : getMcs150DrvIntraBynd().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvIntraTotal() == null ? "" : getMcs150DrvIntraTotal().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvAtripMnth() == null ? "" : getMcs150DrvAtripMnth().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvGrandTotal() == null ? "" : getMcs150DrvGrandTotal().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DrvCdlTotal() == null ? "" : getMcs150DrvCdlTotal().Trim()).ToString())
                        + "##";
                // Indices 213 to 219 run from ReviewType to SafetyRtypeCd.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ReviewType() == null ? "" : getMcs150ReviewType().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ReviewDocNo() == null ? "" : getMcs150ReviewDocNo().Trim()).ToString())
                        + "##";
                // Indices 215 and 216 hold the two rate values as text, so "0.50" is passed on as
                // "0.50" with no numeric reformatting.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150RecAccRate() == null ? "" : getMcs150RecAccRate().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PrvntAccRate() == null ? "" : getMcs150PrvntAccRate().Trim()).ToString())
                        + "##";
                // Indices 217 and 218, MlgClnderYr and ReviewMilage, both trimmed text.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MlgClnderYr() == null ? "" : getMcs150MlgClnderYr().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ReviewMilage() == null ? "" : getMcs150ReviewMilage().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SafetyRtypeCd() == null ? "" : getMcs150SafetyRtypeCd().Trim()).ToString())
                        + "##";
                // Indices 220 and 221. MxNghborPhys and MxNghborMail are adjacent here, far from
                // the Phys and Mail blocks at 10 and 22.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MxNghborPhys() == null ? "" : getMcs150MxNghborPhys().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150MxNghborMail() == null ? "" : getMcs150MxNghborMail().Trim()).ToString())
                        + "##";
                // Indices 222 and 223, McsIpStep and SafeStateScore.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150McsIpStep() == null ? "" : getMcs150McsIpStep().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SafeStateScore() == null ? "" : getMcs150SafeStateScore().Trim()).ToString())
                        + "##";
                // Index 224 is UserId. UserId2 is at 238, and AddUserId and DelUserId are at 240
                // and 241, each in its own slot.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150UserId() == null ? "" : getMcs150UserId().Trim()).ToString())
                        + "##";
                // Index 225, PnbrPrmRec.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150PnbrPrmRec() == null ? "" : getMcs150PnbrPrmRec().Trim()).ToString())
                        + "##";
                // Indices 226 to 228 hold RcodeAdd, RcodeChange and RcodeDel. DtAdded, DtLChanged
                // and DtDeleted follow at 229 to 231 in the same add, change, delete order.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150RcodeAdd() == null ? "" : getMcs150RcodeAdd().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150RcodeChange() == null ? "" : getMcs150RcodeChange().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150RcodeDel() == null ? "" : getMcs150RcodeDel().Trim()).ToString())
                        + "##";
                // Date values are strings here as well. Each is trimmed and passed on as whatever
                // text the getter returns, with no parsing or format change.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DtAdded() == null ? "" : getMcs150DtAdded().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DtLChanged() == null ? "" : getMcs150DtLChanged().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DtDeleted() == null ? "" : getMcs150DtDeleted().Trim()).ToString())
                        + "##";
                // Index 232. TotalCars sits apart from the other Total values at 200 to 202.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150TotalCars() == null ? "" : getMcs150TotalCars().Trim()).ToString())
                        + "##";
                // Indices 233 to 237 are the five SStat values, ending with SStatCat.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SStatAccSval() == null ? "" : getMcs150SStatAccSval().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SStatDrvSval() == null ? "" : getMcs150SStatDrvSval().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SStatVehSval() == null ? "" : getMcs150SStatVehSval().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SStatMgtSval() == null ? "" : getMcs150SStatMgtSval().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SStatCat() == null ? "" : getMcs150SStatCat().Trim()).ToString())
                        + "##";
                // Index 238, UserId2.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150UserId2() == null ? "" : getMcs150UserId2().Trim()).ToString())
                        + "##";
                // Index 239. The Version value is written as data like any other field; this
                // method never reads it to choose a layout.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150Version() == null ? "" : getMcs150Version().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150AddUserId() == null ? "" : getMcs150AddUserId().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DelUserId() == null ? "" : getMcs150DelUserId().Trim()).ToString())
                        + "##";
                // Index 242. DocketPrefix is a separate field from the three IccDocketNo values at
                // 32 to 34, and nothing here joins a prefix to a number.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150DocketPrefix() == null ? "" : getMcs150DocketPrefix().Trim()).ToString())
                        + "##";
                // Index 243, RecUpdFlag.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150RecUpdFlag() == null ? "" : getMcs150RecUpdFlag().Trim()).ToString())
                        + "##";
                // Index 244, EmailAddr; it is trimmed and its case is left unchanged.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150EmailAddr() == null ? "" : getMcs150EmailAddr().Trim()).ToString())
                        + "##";
                // Index 245. HazmatInd does not decide whether the HazCard and HazShp values at 89
                // to 170 are written, because every statement runs for every record.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150HazmatInd() == null ? "" : getMcs150HazmatInd().Trim()).ToString())
                        + "##";
                // Index 246, SStateRunInd.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SStateRunInd() == null ? "" : getMcs150SStateRunInd().Trim()).ToString())
                        + "##";
                // Indices 247 to 253 are seven date values, from ContactDt through Dt.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ContactDt() == null ? "" : getMcs150ContactDt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150ReviewDt() == null ? "" : getMcs150ReviewDt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SafeRefDt() == null ? "" : getMcs150SafeRefDt().Trim()).ToString())
                        + "##";
                // Index 250, McsipDt.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150McsipDt() == null ? "" : getMcs150McsipDt().Trim()).ToString())
                        + "##";
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150SafeStateDt() == null ? "" : getMcs150SafeStateDt().Trim()).ToString())
                        + "##";
                // Index 252, FileGenDt.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150FileGenDt() == null ? "" : getMcs150FileGenDt().Trim()).ToString())
                        + "##";
                // Index 253, the last field. Its "##" is appended as well, so the result always
                // ends with the separator. A field added after this statement would get index 254
                // and leave every earlier index unchanged; this is the only place where an
                // addition does not shift existing fields.
                ecryptedString = ecryptedString
                        + dtoEncryptDecrypt.stringEncryption((getMcs150Dt() == null ? "" : getMcs150Dt().Trim()).ToString())
                        + "##";
            }
            catch (Exception e)
            {
                // The entry holds the exception's message in its text and the exception itself as
                // the second argument; the part of the string built so far is not logged.
                logger.fatal("Exception - Mcs150Dto.getString() : " + e.Message, e);
                // Thrown again after logging, so the caller receives the exception and must handle
                // it; the partly built ecryptedString is discarded.
                throw e;
            }
            // Reached only after every append has completed without an exception.
            logger.debug("end - Mcs150Dto.getString()");
            // Even when every getter returns null, the result is not empty: it still holds 254
            // encrypted empty values, each followed by "##", so it is at least the 508 characters
            // of the separators.
            return ecryptedString;
        }
    }
}
