/*
 * Turns the current row of an IDataReader into enterprise client, address and business client
 * DTOs, and inserts one enterprise client row. Each mapper reads named columns through the shared
 * _daoImpl helpers and returns null when handed a null reader. Sibling mappers differ in which
 * columns they read and in how they trim or default missing text, so each needs a result set
 * shaped for it. saveAccount numbers the DTO from getAccNoSeq when it has no account number, binds
 * 36 parameters to SQL_INSERT_ENT_CLIENT and runs it on a connection it closes itself.
 * DateTime.MinValue marks a missing date in both directions: the client mapper writes it for
 * DBNull, and saveAccount sends it back as DBNull.
 */
using System;
using System.Data;
using Utility.Standard.Dto;
using EntDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Maps the reader's current row to an EntClientDto. It never calls Read, so the caller
        /// must already have moved the reader onto a row. A null reader gives null rather than an
        /// exception.
        /// </summary>
        public EntClientDto rsToEntClientDto(IDataReader rs)
        {
            EntClientDto entDto = null;

            if (rs != null)
            {
                entDto = new EntClientDto();
                entDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                entDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                // Text columns read through the indexer turn DBNull into a single space, not an
                // empty string. For example, a null TIN_TYPE arrives as " ", so callers testing
                // for a blank value must trim first. These direct indexer reads also need each
                // named column to be present in the result set.
                entDto.setTinType((rs["TIN_TYPE"] == System.DBNull.Value) ? " " : Convert.ToString(rs["TIN_TYPE"]));
                entDto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                entDto.setClientAppType((rs["CLIENT_APP_TYPE"] == System.DBNull.Value) ? " " : Convert.ToString(rs["CLIENT_APP_TYPE"]));
                entDto.setClientStatus((rs["CLIENT_STATUS"] == System.DBNull.Value) ? " " : Convert.ToString(rs["CLIENT_STATUS"]));
                entDto.setDupCan(_daoImpl.getIntValue(rs, "DUP_CAN"));
                entDto.setClientType((rs["CLIENT_TYPE"] == System.DBNull.Value) ? " " : Convert.ToString(rs["CLIENT_TYPE"]));
                entDto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                // carrierType and regType go through getStringValue, so their null handling
                // follows that helper rather than the single-space rule used for the indexer
                // reads.
                entDto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                entDto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                entDto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                entDto.setLegacyIRPNo(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                entDto.BankRPTCY_F = _daoImpl.getStringValue(rs, "BANKRPTCY_F");
                entDto.setCash_Only_F(_daoImpl.getStringValue(rs, "CASH_ONLY_F"));
                // Nullable dates are tested for DBNull before the helper is called, and a null
                // becomes DateTime.MinValue. saveAccount turns MinValue into DBNull for the same
                // date columns, so the two sides agree on how a missing date is represented.
                entDto.setBadCheckLastDate((rs["BAD_CHECK_LAST_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT"));
                entDto.setPenalty_YR_QTR(_daoImpl.getStringValue(rs, "IF_PENALTY_WAIVED_YR_QTR"));
                entDto.setIR_Last_Date((rs["IR_LAST_WAIVED_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "IR_LAST_WAIVED_DT"));
                entDto.setRefundToEscrow_F(_daoImpl.getStringValue(rs, "REFUND_TO_ESCROW_F"));
                entDto.setESCROW_ALLOWED_F(_daoImpl.getStringValue(rs, "ESCROW_ALLOWED_F"));
                entDto.BankRPCT_StartDate = (rs["BANKRPTCY_START_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_START_DT");
                entDto.setBankRPCT_EndDate((rs["BANKRPTCY_END_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_END_DT"));

                entDto.setContactSupervisorF((rs["CONTACT_SUPERVISOR_F"] == System.DBNull.Value) ? " " : Convert.ToString(rs["CONTACT_SUPERVISOR_F"]));
                entDto.setRecordRetentionF((rs["RECORD_RETENTION_F"] == System.DBNull.Value) ? " " : Convert.ToString(rs["RECORD_RETENTION_F"]));
                entDto.setRetentionDate((rs["RETENTION_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                entDto.setNSFFlag(_daoImpl.getStringValue(rs, "NSF_F"));
                entDto.setparentRin(_daoImpl.getIntValue(rs, "PARENT_RIN"));
                entDto.setRinCoveInd(_daoImpl.getStringValue(rs, "PARENT_RIN_IND"));

                // LEGACY_CUST_ID is the only column this mapper reads as a long; the other numeric
                // identifiers go through getIntValue.
                entDto.setGratisCustomerId(_daoImpl.getLongValue(rs, "LEGACY_CUST_ID"));
                entDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                entDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                entDto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                entDto.NscNo = _daoImpl.getStringValue(rs, "NSC");
                entDto.NscExempCode = _daoImpl.getStringValue(rs, "NSC_EXMPT_NBR");
                entDto.PrePaidF = _daoImpl.getStringValue(rs, "PRE_PAID_F");
                entDto.comment = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                entDto.lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                entDto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                // LAST_UPD_TS is fetched as text and parsed with Convert.ToDateTime, which uses
                // the current culture. A null string gives DateTime.MinValue, but text that the
                // culture cannot parse throws FormatException out of the mapper.
                entDto.lastUpdTs = Convert.ToDateTime(_daoImpl.getStringValue(rs, "LAST_UPD_TS"));
                entDto.setINFO_FRM_GRATIS_F(_daoImpl.getStringValue(rs, "INFO_FRM_LEGACY_F"));
                entDto.BondF = _daoImpl.getStringValue(rs, "INFO_FRM_LEGACY_F");
                entDto.Bond_M = _daoImpl.getDecimalValue(rs, "BOND_M");
                entDto.ContactTitle = _daoImpl.getStringValue(rs, "CONTACT_TITLE");
                entDto.Bond_Nbr = _daoImpl.getStringValue(rs, "BOND_NBR");
                // Unlike the dates above, BOND_EXP_DT has no DBNull test here, so its null
                // handling is whatever getDateTimeValue does.
                entDto.BondExp_Dt = _daoImpl.getDateTimeValue(rs, "BOND_EXP_DT");
                entDto.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                entDto.MinEscrowBalM = _daoImpl.getDecimalValue(rs, "MIN_ESCROW_BAL_M");
            }
            return entDto;
        }

        /// <summary>
        /// Maps the current row to an EntClientAddressDto, trimming each null-checked text column
        /// and turning null into an empty string. Besides the columns rsToAddressDto reads, it also
        /// reads CNTY_CD, VALID_ADDRESS_IND and ATTENTION, so its query must return those three.
        /// </summary>
        public EntClientAddressDto rsToAddrDto(IDataReader rs)
        {
            EntClientAddressDto entDtoAddress = null;

            if (rs != null)
            {
                entDtoAddress = new EntClientAddressDto();
                entDtoAddress.setCan(_daoImpl.getIntValue(rs, "CAN"));
                entDtoAddress.setUid(_daoImpl.getIntValue(rs, "UID1"));

                // The value is held as object only so it can be tested for null; for a string,
                // ToString returns the same text. The net effect is that null becomes empty and
                // anything else is trimmed, so "  MAIN ST " becomes "MAIN ST".
                object aIO_L = _daoImpl.getStringValue(rs, "APP_TYPE_IND");
                entDtoAddress.setAppTypeInd((aIO_L == null) ? "" : aIO_L.ToString().Trim());

                object aBN_M = _daoImpl.getStringValue(rs, "ADDR_TYPE");
                entDtoAddress.setAddrType((aBN_M == null) ? "" : aBN_M.ToString().Trim());

                object rI_C = _daoImpl.getStringValue(rs, "ADDR_LINE1");
                entDtoAddress.setAddrlineOne((rI_C == null) ? "" : rI_C.ToString().Trim());

                object dD_F = _daoImpl.getStringValue(rs, "ADDR_LINE2");
                entDtoAddress.setAddrlineTwo((dD_F == null) ? "" : dD_F.ToString().Trim());

                object cTY = _daoImpl.getStringValue(rs, "CITY");
                entDtoAddress.setCity((cTY == null) ? "" : cTY.ToString().Trim());

                object jUR = _daoImpl.getStringValue(rs, "JUR");
                entDtoAddress.setJuris((jUR == null) ? "" : jUR.ToString().Trim());

                object zIP = _daoImpl.getStringValue(rs, "ZIP");
                entDtoAddress.setZip((zIP == null) ? "" : zIP.ToString().Trim());

                object cITY_CD = _daoImpl.getStringValue(rs, "CITY_CD");
                entDtoAddress.setCityCd((cITY_CD == null) ? "" : cITY_CD.ToString().Trim());

                object zIP_DEL_POINT = _daoImpl.getStringValue(rs, "ZIP_DEL_POINT");
                entDtoAddress.setZipDelPoint((zIP_DEL_POINT == null) ? "" : zIP_DEL_POINT.ToString().Trim());

                object cOUNTRY = _daoImpl.getStringValue(rs, "COUNTRY");
                entDtoAddress.setCountry((cOUNTRY == null) ? "" : cOUNTRY.ToString().Trim());

                // Dates are passed straight from getDateTimeValue with no DBNull test, unlike the
                // text columns around them.
                DateTime lAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                entDtoAddress.setLastUpdTs(lAST_UPD_TS);

                object lAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                entDtoAddress.setLastUpdUserId((lAST_UPD_USERID == null) ? "" : lAST_UPD_USERID.ToString().Trim());

                object cNTY = _daoImpl.getStringValue(rs, "CNTY");
                entDtoAddress.setCounty((cNTY == null) ? "" : cNTY.ToString().Trim());

                DateTime aDDR_EFF_DT = _daoImpl.getDateTimeValue(rs, "ADDR_EFF_DT");
                entDtoAddress.setAddEffDate(aDDR_EFF_DT);

                DateTime aDDR_EXP_DT = _daoImpl.getDateTimeValue(rs, "ADDR_EXP_DT");
                entDtoAddress.setAddExpDate(aDDR_EXP_DT);

                // These last values skip the null-to-empty and trim step, so they keep exactly
                // what getStringValue returns.
                string countyCd = _daoImpl.getStringValue(rs,"CNTY_CD");
                entDtoAddress.countyCd= countyCd;

                entDtoAddress.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                string ValidAddressInd = _daoImpl.getStringValue(rs, "VALID_ADDRESS_IND");
                entDtoAddress.ValidAddressInd = ValidAddressInd;
                string AttnTo = _daoImpl.getStringValue(rs, "ATTENTION");
                entDtoAddress.AttnTo = AttnTo;
            }
            return entDtoAddress;
        }
        /// <summary>
        /// Maps the current row to a BusinessClientDto with every value passed straight from the
        /// helpers, untrimmed and with no null defaults. It takes the e-mail from EMAIL_ADDR, while
        /// the other two business mappers read EMAIL_ID. It is the only one of the three that reads
        /// GENDER, DOB, CELL_PHONE, NAME_CHNG_COND_F, DOCS_COLLECTED and MOBILE_IND.
        /// </summary>
        public BusinessClientDto rstoBusDto(IDataReader rs)
        {
            BusinessClientDto busClientDto = null;
            if (rs != null)
            {
                busClientDto = new BusinessClientDto();
                busClientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                busClientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                busClientDto.gender = _daoImpl.getStringValue(rs, "GENDER");
                busClientDto.Dob = _daoImpl.getDateTimeValue(rs, "DOB");
                busClientDto.setBusName(_daoImpl.getStringValue(rs, "BUS_NAME"));
                busClientDto.setBusShortName(_daoImpl.getStringValue(rs, "BUS_SHORT_NAME"));
                busClientDto.setBusType(_daoImpl.getStringValue(rs, "BUS_TYPE"));
                busClientDto.setContactName(_daoImpl.getStringValue(rs, "CONTACT_NAME"));
                busClientDto.setEmailId(_daoImpl.getStringValue(rs, "EMAIL_ADDR"));
                busClientDto.setBusPhone(_daoImpl.getStringValue(rs, "BUS_PHONE"));
                busClientDto.setBusPhoneExt(_daoImpl.getStringValue(rs, "BUS_PHONE_EXT"));
                busClientDto.setBusFax(_daoImpl.getStringValue(rs, "BUS_FAX"));
                busClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                busClientDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // Here the provider id comes through getIntValue; the other two business mappers
                // read it as text and convert it themselves.
                busClientDto.setSrvcProviderId(_daoImpl.getIntValue(rs, "SRVC_PRVDR_ID"));
                busClientDto.setEfiler(_daoImpl.getStringValue(rs, "E_FILER_F"));
                busClientDto.dbaName = _daoImpl.getStringValue(rs, "DBA_NAME");
                busClientDto.cellNo = _daoImpl.getStringValue(rs, "CELL_PHONE");
                busClientDto.CellPhoneCarrier = _daoImpl.getStringValue(rs, "CELL_PHONE_CARRIER");
                busClientDto.Ncc = _daoImpl.getStringValue(rs, "NAME_CHNG_COND_F");
                busClientDto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                busClientDto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                busClientDto.DocsCollected = _daoImpl.getStringValue(rs, "DOCS_COLLECTED");
                busClientDto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                busClientDto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                busClientDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                busClientDto.ApVendorId = _daoImpl.getStringValue(rs, "AP_VENDOR_ID");
                busClientDto.ApVendorAddr = _daoImpl.getIntValue(rs, "AP_VENDOR_ADDR_SEQ");
                busClientDto.IrpJur = _daoImpl.getStringValue(rs, "IRP_JUR");
                busClientDto.IftaJur = _daoImpl.getStringValue(rs, "IFTA_JUR");
                busClientDto.MobileIND = _daoImpl.getStringValue(rs, "MOBILE_IND");
            }
            return busClientDto;
        }

        /// <summary>
        /// Same mapping as rsToAddrDto but for a narrower result set: it does not read CNTY_CD,
        /// VALID_ADDRESS_IND or ATTENTION. It also passes ADDR_TYPE through untrimmed, without the
        /// null-to-empty step.
        /// </summary>
        public EntClientAddressDto rsToAddressDto(IDataReader rs)
        {
            EntClientAddressDto entDtoAddress = null;
            if (rs != null)
            {
                entDtoAddress = new EntClientAddressDto();
                entDtoAddress.setCan(_daoImpl.getIntValue(rs, "CAN"));
                entDtoAddress.setUid(_daoImpl.getIntValue(rs, "UID1"));

                object aIO_L = _daoImpl.getStringValue(rs, "APP_TYPE_IND");
                entDtoAddress.setAppTypeInd((aIO_L == null) ? "" : aIO_L.ToString().Trim());

                entDtoAddress.setAddrType(_daoImpl.getStringValue(rs, "ADDR_TYPE"));

                object rI_C = _daoImpl.getStringValue(rs, "ADDR_LINE1");
                entDtoAddress.setAddrlineOne((rI_C == null) ? "" : rI_C.ToString().Trim());

                object dD_F = _daoImpl.getStringValue(rs, "ADDR_LINE2");
                entDtoAddress.setAddrlineTwo((dD_F == null) ? "" : dD_F.ToString().Trim());

                object cTY = _daoImpl.getStringValue(rs, "CITY");
                entDtoAddress.setCity((cTY == null) ? "" : cTY.ToString().Trim());

                object jUR = _daoImpl.getStringValue(rs, "JUR");
                entDtoAddress.setJuris((jUR == null) ? "" : jUR.ToString().Trim());

                object zIP = _daoImpl.getStringValue(rs, "ZIP");
                entDtoAddress.setZip((zIP == null) ? "" : zIP.ToString().Trim());

                object cITY_CD = _daoImpl.getStringValue(rs, "CITY_CD");
                entDtoAddress.setCityCd((cITY_CD == null) ? "" : cITY_CD.ToString().Trim());

                object zIP_DEL_POINT = _daoImpl.getStringValue(rs, "ZIP_DEL_POINT");
                entDtoAddress.setZipDelPoint((zIP_DEL_POINT == null) ? "" : zIP_DEL_POINT.ToString().Trim());

                object cOUNTRY = _daoImpl.getStringValue(rs, "COUNTRY");
                entDtoAddress.setCountry((cOUNTRY == null) ? "" : cOUNTRY.ToString().Trim());

                DateTime lAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                entDtoAddress.setLastUpdTs(lAST_UPD_TS);

                object lAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                entDtoAddress.setLastUpdUserId((lAST_UPD_USERID == null) ? "" : lAST_UPD_USERID.ToString().Trim());

                object cNTY = _daoImpl.getStringValue(rs, "CNTY");
                entDtoAddress.setCounty((cNTY == null) ? "" : cNTY.ToString().Trim());

                DateTime aDDR_EFF_DT = _daoImpl.getDateTimeValue(rs, "ADDR_EFF_DT");
                entDtoAddress.setAddEffDate(aDDR_EFF_DT);

                DateTime aDDR_EXP_DT = _daoImpl.getDateTimeValue(rs, "ADDR_EXP_DT");
                entDtoAddress.setAddExpDate(aDDR_EXP_DT);
                entDtoAddress.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            return entDtoAddress;
        }

        /// <summary>
        /// Maps the current row like rstoBussnessDto, but never sets the e-filer flag, so the DTO
        /// keeps whatever BusinessClientDto starts with. The first block of text columns is
        /// trimmed, with null turned into empty; the name, vendor and jurisdiction columns further
        /// down are not.
        /// </summary>
        public BusinessClientDto rstoBusinessDto(IDataReader rs)
        {
            BusinessClientDto busClientDto = null;
            if (rs != null)
            {
                busClientDto = new BusinessClientDto();
                busClientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                busClientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));

                object bUS_NAME = _daoImpl.getStringValue(rs, "BUS_NAME");
                busClientDto.setBusName((bUS_NAME == null) ? "" : bUS_NAME.ToString().Trim());

                object bUS_SHORT_NAME = _daoImpl.getStringValue(rs, "BUS_SHORT_NAME");
                busClientDto.setBusShortName((bUS_SHORT_NAME == null) ? "" : bUS_SHORT_NAME.ToString().Trim());

                object bUS_TYPE = _daoImpl.getStringValue(rs, "BUS_TYPE");
                busClientDto.setBusType((bUS_TYPE == null) ? "" : bUS_TYPE.ToString().Trim());

                object cONTACT_NAME = _daoImpl.getStringValue(rs, "CONTACT_NAME");
                busClientDto.setContactName((cONTACT_NAME == null) ? "" : cONTACT_NAME.ToString().Trim());

                object eMAIL_ID = _daoImpl.getStringValue(rs, "EMAIL_ID");
                busClientDto.setEmailId((eMAIL_ID == null) ? "" : eMAIL_ID.ToString().Trim());

                object bUS_PHONE = _daoImpl.getStringValue(rs, "BUS_PHONE");
                busClientDto.setBusPhone((bUS_PHONE == null) ? "" : bUS_PHONE.ToString().Trim());

                object bUS_PHONE_EXT = _daoImpl.getStringValue(rs, "BUS_PHONE_EXT");
                busClientDto.setBusPhoneExt((bUS_PHONE_EXT == null) ? "" : bUS_PHONE_EXT.ToString().Trim());

                object bUS_FAX = _daoImpl.getStringValue(rs, "BUS_FAX");
                busClientDto.setBusFax((bUS_FAX == null) ? "" : bUS_FAX.ToString().Trim());

                DateTime lAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                busClientDto.setLastUpdTs(lAST_UPD_TS);

                object lAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                busClientDto.setLastUpdUserId((lAST_UPD_USERID == null) ? "" : lAST_UPD_USERID.ToString().Trim());

                // The provider id is read as text and converted. Null gives 0 and "42" gives 42,
                // but text that is not an integer makes Convert.ToInt32 throw FormatException out
                // of the mapper.
                object SRVC_PRVDR_ID = _daoImpl.getStringValue(rs, "SRVC_PRVDR_ID");
                busClientDto.setSrvcProviderId((SRVC_PRVDR_ID == null) ? 0 : Convert.ToInt32(SRVC_PRVDR_ID));
                // CELL_PHONE_CARRIER and OFFICE_ID default to empty on null but, unlike the
                // columns above, are not trimmed.
                object eFiler = _daoImpl.getStringValue(rs, "CELL_PHONE_CARRIER");
                busClientDto.CellPhoneCarrier = (eFiler == null) ? "" : eFiler.ToString();
                object mileageTrackingDeviceId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                busClientDto.OfficeId = (mileageTrackingDeviceId == null) ? "" : mileageTrackingDeviceId.ToString();
                busClientDto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                busClientDto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                busClientDto.dbaName = _daoImpl.getStringValue(rs, "DBA_NAME");
                busClientDto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                busClientDto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                busClientDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                busClientDto.ApVendorId = _daoImpl.getStringValue(rs, "AP_VENDOR_ID");
                busClientDto.ApVendorAddr = _daoImpl.getIntValue(rs, "AP_VENDOR_ADDR_SEQ");
                busClientDto.IrpJur = _daoImpl.getStringValue(rs, "IRP_JUR");
                busClientDto.IftaJur = _daoImpl.getStringValue(rs, "IFTA_JUR");
            }
            return busClientDto;
        }

        /// <summary>
        /// Same mapping as rstoBusinessDto plus the E_FILER_F flag; use this one when the caller
        /// relies on that flag being populated.
        /// </summary>
        public BusinessClientDto rstoBussnessDto(IDataReader rs)
        {
            BusinessClientDto busClientDto = null;
            if (rs != null)
            {
                busClientDto = new BusinessClientDto();
                busClientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                busClientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));

                object bUS_NAME = _daoImpl.getStringValue(rs, "BUS_NAME");
                busClientDto.setBusName((bUS_NAME == null) ? "" : bUS_NAME.ToString().Trim());

                object bUS_SHORT_NAME = _daoImpl.getStringValue(rs, "BUS_SHORT_NAME");
                busClientDto.setBusShortName((bUS_SHORT_NAME == null) ? "" : bUS_SHORT_NAME.ToString().Trim());

                object bUS_TYPE = _daoImpl.getStringValue(rs, "BUS_TYPE");
                busClientDto.setBusType((bUS_TYPE == null) ? "" : bUS_TYPE.ToString().Trim());

                object cONTACT_NAME = _daoImpl.getStringValue(rs, "CONTACT_NAME");
                busClientDto.setContactName((cONTACT_NAME == null) ? "" : cONTACT_NAME.ToString().Trim());

                object eMAIL_ID = _daoImpl.getStringValue(rs, "EMAIL_ID");
                busClientDto.setEmailId((eMAIL_ID == null) ? "" : eMAIL_ID.ToString().Trim());

                object bUS_PHONE = _daoImpl.getStringValue(rs, "BUS_PHONE");
                busClientDto.setBusPhone((bUS_PHONE == null) ? "" : bUS_PHONE.ToString().Trim());

                object bUS_PHONE_EXT = _daoImpl.getStringValue(rs, "BUS_PHONE_EXT");
                busClientDto.setBusPhoneExt((bUS_PHONE_EXT == null) ? "" : bUS_PHONE_EXT.ToString().Trim());

                object bUS_FAX = _daoImpl.getStringValue(rs, "BUS_FAX");
                busClientDto.setBusFax((bUS_FAX == null) ? "" : bUS_FAX.ToString().Trim());

                DateTime lAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                busClientDto.setLastUpdTs(lAST_UPD_TS);

                object lAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                busClientDto.setLastUpdUserId((lAST_UPD_USERID == null) ? "" : lAST_UPD_USERID.ToString().Trim());

                object SRVC_PRVDR_ID = _daoImpl.getStringValue(rs, "SRVC_PRVDR_ID");
                busClientDto.setSrvcProviderId((SRVC_PRVDR_ID == null) ? 0 : Convert.ToInt32(SRVC_PRVDR_ID));

                object E_FILER_F = _daoImpl.getStringValue(rs, "E_FILER_F");
                // A null e-filer flag defaults to "N", so setEfiler never receives null, whereas
                // the other text columns default to empty.
                busClientDto.setEfiler((E_FILER_F == null) ? "N" : E_FILER_F.ToString().Trim());
                object CELL_PHONE_CARRIER = _daoImpl.getStringValue(rs, "CELL_PHONE_CARRIER");
                busClientDto.CellPhoneCarrier = (CELL_PHONE_CARRIER == null) ? "" : CELL_PHONE_CARRIER.ToString();
                object OFFICE_ID = _daoImpl.getStringValue(rs, "OFFICE_ID");
                busClientDto.OfficeId = (OFFICE_ID == null) ? "" : OFFICE_ID.ToString();
                busClientDto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                busClientDto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                busClientDto.dbaName = _daoImpl.getStringValue(rs, "DBA_NAME");
                busClientDto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                busClientDto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                busClientDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                busClientDto.ApVendorId = _daoImpl.getStringValue(rs, "AP_VENDOR_ID");
                busClientDto.ApVendorAddr = _daoImpl.getIntValue(rs, "AP_VENDOR_ADDR_SEQ");
                busClientDto.IrpJur = _daoImpl.getStringValue(rs, "IRP_JUR");
                busClientDto.IftaJur = _daoImpl.getStringValue(rs, "IFTA_JUR");
            }
            return busClientDto;
        }

        /// <summary>
        /// Inserts one client row and returns the account number it used, or 0 when getCan() is not
        /// positive. Failures while getting the connection, binding parameters or executing are
        /// logged and rethrown as a plain Exception whose message starts with the method name and
        /// which wraps the original.
        /// </summary>
        public int saveAccount(EntClientDto entClientDto)
        {
            logger.debug("Entering in EntClientDaoSql.saveAccount() ");
            IDbConnection idbConnection = null;
            IDbCommand idbCmd = null;
            int can = 0; ;
            // An account number of 0 means the DTO is not yet numbered, so the next getAccNoSeq
            // value is written into it, which also changes the caller's object. This call sits
            // before the try, so its exceptions are neither logged here nor wrapped.
            if (entClientDto.can == 0)
            {
                entClientDto.can = getAccNoSeq();
            }
            // Only a positive getCan() is returned. With a negative number, the insert still binds
            // getCan() as CAN, but the method returns 0.
            if(entClientDto.getCan() > 0)
            {
                can = entClientDto.getCan();
            }
            try
            {
                // A connection is taken from _daoImpl on every call and closed in the finally
                // block, so none outlives the method.
                idbConnection = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(idbConnection, SQL_INSERT_ENT_CLIENT);
                // All parameter objects are created from the command before any are filled. The
                // array size must match the 36 slots filled below and the placeholders in
                // SQL_INSERT_ENT_CLIENT.
                IDbDataParameter[] idbParam = new IDbDataParameter[36];
                for (int i = 0; i < idbParam.Length; i++)
                {
                    idbParam[i] = idbCmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(idbParam[0], "CAN", entClientDto.getCan());
                // Several getters are dereferenced with ToUpper or Trim here and below, so
                // TinType, clientStatus, ClientType, LastUpdUserId and the trimmed flags must not
                // be null. A null raises NullReferenceException, which the catch logs and wraps.
                _daoImpl.PopulateIDbDataParameter(idbParam[1], "TIN_TYPE", entClientDto.getTinType().ToUpper());
                _daoImpl.PopulateIDbDataParameter(idbParam[2], "TIN", entClientDto.getTin());
                _daoImpl.PopulateIDbDataParameter(idbParam[3], "CLIENT_APP_TYPE", entClientDto.getClientAppType());
                _daoImpl.PopulateIDbDataParameter(idbParam[4], "CLIENT_STATUS", entClientDto.clientStatus.Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[5], "DUP_CAN", entClientDto.getDupCan());
                _daoImpl.PopulateIDbDataParameter(idbParam[6], "CLIENT_TYPE", entClientDto.getClientType().Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[7], "USDOT_NBR", entClientDto.getUsdotNo());
                _daoImpl.PopulateIDbDataParameter(idbParam[8], "LAST_UPD_TS", entClientDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(idbParam[9], "LAST_UPD_USERID", entClientDto.getLastUpdUserId().Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[10], "MCS_COMMENT", entClientDto.getComment());


                // Date parameters are named and given values by hand so that DateTime.MinValue
                // goes to the database as DBNull. Any other value, DateTime.MaxValue included, is
                // sent unchanged. The same rule applies to each of the five date columns.
                idbParam[11].ParameterName = _daoImpl.getParameterString("BANKRPTCY_START_DT");
                if (entClientDto.BankRPCT_StartDate == DateTime.MinValue)
                {
                    idbParam[11].Value = DBNull.Value;
                }
                else
                {
                    idbParam[11].Value = entClientDto.BankRPCT_StartDate;
                }
              

                idbParam[12].ParameterName = _daoImpl.getParameterString("BANKRPTCY_END_DT");
                if (entClientDto.getBankRPCT_EndDate() == DateTime.MinValue)
                {
                    idbParam[12].Value = DBNull.Value;
                }
                else
                {
                    idbParam[12].Value = entClientDto.getBankRPCT_EndDate() ;
                }

                _daoImpl.PopulateIDbDataParameter(idbParam[13], "BANKRPTCY_F", entClientDto.BankRPTCY_F);
                _daoImpl.PopulateIDbDataParameter(idbParam[14], "CASH_ONLY_F", entClientDto.getCash_Only_F());

                idbParam[15].ParameterName = _daoImpl.getParameterString("BAD_CHECK_LAST_DT");
                if (entClientDto.getBadCheckLastDate() == DateTime.MinValue)
                {
                    idbParam[15].Value = DBNull.Value;
                }
                else
                {
                    idbParam[15].Value = entClientDto.getBadCheckLastDate();
                }
              
                _daoImpl.PopulateIDbDataParameter(idbParam[16], "IF_PENALTY_WAIVED_YR_QTR", entClientDto.getPenalty_YR_QTR());

                idbParam[17].ParameterName = _daoImpl.getParameterString("IR_LAST_WAIVED_DT");
                if (entClientDto.getIR_Last_Date() == DateTime.MinValue)
                {
                    idbParam[17].Value = DBNull.Value;
                }
                else
                {
                    idbParam[17].Value = entClientDto.getIR_Last_Date();
                }

               
                _daoImpl.PopulateIDbDataParameter(idbParam[18], "REFUND_TO_ESCROW_F", entClientDto.getRefundToEscrow_F().Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[19], "LEGACY_IRP_NBR", entClientDto.getIrpLegacyNbr());
                _daoImpl.PopulateIDbDataParameter(idbParam[20], "ESCROW_ALLOWED_F", entClientDto.getESCROW_ALLOWED_F().Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[21], "CONTACT_SUPERVISOR_F", entClientDto.getContactSupervisorF().Trim());

                // Slot 22 is first filled through the helper and then renamed and given a new
                // value just below, so the later assignments decide what is sent.
                _daoImpl.PopulateIDbDataParameter(idbParam[22], "RECORD_RETENTION_F", entClientDto.getRecordRetentionF()?.Trim());

                idbParam[22].ParameterName = _daoImpl.getParameterString("RECORD_RETENTION_F").Trim();
                // A null or empty record-retention flag becomes "N"; anything else is upper-cased
                // and trimmed, so " y" is sent as "Y".
                if (entClientDto.getRecordRetentionF() == null || entClientDto.getRecordRetentionF() == "")
                {
                    idbParam[22].Value = "N";
                }
                else
                {
                    idbParam[22].Value = entClientDto.getRecordRetentionF().ToUpper().Trim();
                }

                idbParam[23].ParameterName = _daoImpl.getParameterString("RETENTION_DT");

                if (entClientDto.getRetentionDate() == DateTime.MinValue)
                {
                    idbParam[23].Value = DBNull.Value;
                }
                else
                {
                    idbParam[23].Value = entClientDto.getRetentionDate();
                }
              
                _daoImpl.PopulateIDbDataParameter(idbParam[24], "NSF_F", entClientDto.getNSFFlag().Trim());

                _daoImpl.PopulateIDbDataParameter(idbParam[25], "CRED_LANG_PREF", entClientDto.CredLangPref);

                _daoImpl.PopulateIDbDataParameter(idbParam[26], "OFFICE_ID", entClientDto.OfficeId);
                // NSC, USDOT_TYPE_F and PRE_PAID_F are guarded against null and sent as empty.
                // CRED_LANG_PREF, OFFICE_ID, NSC_EXMPT_NBR and WORKSTATION_ID go to the helper as
                // they are, so their null handling is up to PopulateIDbDataParameter.
                _daoImpl.PopulateIDbDataParameter(idbParam[27], "NSC", (entClientDto.NscNo == null) ? "" : entClientDto.NscNo.Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[28], "NSC_EXMPT_NBR", entClientDto.NscExempCode);

                _daoImpl.PopulateIDbDataParameter(idbParam[29], "OWNER_RIN", entClientDto.OwnerRin);
                _daoImpl.PopulateIDbDataParameter(idbParam[30], "PARENT_RIN", entClientDto.ParentRin);
                _daoImpl.PopulateIDbDataParameter(idbParam[31], "PARENT_RIN_IND", entClientDto.RinCoveInd);
                _daoImpl.PopulateIDbDataParameter(idbParam[32], "UID1", entClientDto.uid);
                _daoImpl.PopulateIDbDataParameter(idbParam[33], "USDOT_TYPE_F", (entClientDto.UsdotTypeF == null) ? "" : entClientDto.UsdotTypeF.Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[34], "PRE_PAID_F", (entClientDto.PrePaidF == null) ? "" : entClientDto.PrePaidF.Trim());
                _daoImpl.PopulateIDbDataParameter(idbParam[35], "WORKSTATION_ID", entClientDto.WorkstationId);

                // The parameters are attached in one AddRange call only after every slot is
                // filled, then the insert runs. The row count returned by ExecuteNonQuery is
                // discarded.
                _daoImpl.AddRange(idbCmd, idbParam);
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Logs at fatal level with the original exception, then throws a new Exception
                // that carries it as InnerException. Callers therefore catch a plain Exception but
                // can still reach the original, and the exit debug line below is skipped on
                // failure.
                logger.fatal("Exception in  EntClientDaoSql.saveAccount()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.saveAccount()-" + ex.Message, ex);
            }
            finally
            {
                // The connection is closed on success and on failure. The command object is
                // disposed here as well.
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbConnection != null)
                    idbConnection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.saveAccount() ");
            // Returns the positive account number captured before the insert, or 0 if there was
            // none.
            return can;
        }
    }
}
