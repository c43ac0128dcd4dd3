/*
 * Reads and writes bond records in MCS_BOND and their history rows in MCS_BOND_HISTORY, checks
 * whether an account exists in one of several licensing client tables, and builds filtered, sorted
 * and paged result sets for grids, inquiries and reports. Every SQL text is a static string built
 * once from schema-name constants. Every public method opens its own connection through the
 * injected _daoImpl, binds named parameters, executes, and closes the connection in a finally
 * block, so no connection or transaction spans two calls. Full-row queries share the mapping in
 * rsToDto and rsToDtoHistory, while the grid and report methods copy their smaller column set by
 * hand. Single-record methods wrap DbException in DaoException; the list, check and report methods
 * wrap any exception in a plain Exception after logging it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao.Sql;
using System.Data.Common;
using System.Text.RegularExpressions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsBondDao on top of BasicDao. All database work goes to the IDao held in
    /// _daoImpl, which supplies connections, commands, parameter arrays, paging and typed column
    /// readers, so this class holds only SQL text and the mapping between columns and DTO
    /// properties.
    /// </summary>
    public class McsBondDaoSql : BasicDao, McsBondDao
    {
        /// <summary>
        /// Stores the IDao that does all database work and creates a logger tagged with this type.
        /// _daoImpl, logger and _isInitialized are not declared in this class. A null daoImpl is
        /// stored as given, so the failure comes on the first method call that dereferences
        /// _daoImpl, not here.
        /// </summary>
        public McsBondDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsBondDaoSql));

            _isInitialized = true;
        }

        #region Sql Definition
        /// <summary>
        /// Inserts one full bond row, including UID1, so the caller chooses the key rather than the
        /// INSERT generating it. The 27 placeholders must stay in step with the 27 parameters
        /// created and filled in insertMcsBondDto; adding a column means adding it in both places
        /// and raising that count.
        /// </summary>
        static String SQL_INSERT_MCS_BOND = "Insert into " + SCHEMA_TRANS + ".MCS_BOND\r\n" +
                    "            (BANK_NAME,\r\n" +
                    "             BOND_AMOUNT,\r\n" +
                    "             BOND_EFF_DATE,\r\n" +
                    "             BOND_EXP_DATE,\r\n" +
                    "             BOND_NBR,\r\n" +
                    "             BOND_PRD_FRM_DT,\r\n" +
                    "             BOND_PRD_TO_DT,\r\n" +
                    "             BOND_REASON,\r\n" +
                    "             BOND_STATUS,\r\n" +
                    "             BOND_STATUS_DATE,\r\n" +
                    "             BOND_TYPE,\r\n" +
                    "             CAN,\r\n" +
                    "             CREATE_TS,\r\n" +
                    "             CREATE_USERID,\r\n" +
                    "             DBA,\r\n" +
                    "             LAST_UPD_TS,\r\n" +
                    "             LAST_UPD_USERID,\r\n" +
                    "             LEGAL_NAME,\r\n" +
                    "             LICENSE_TYPE,\r\n" +
                    "             LOCATION_NO,\r\n" +
                    "             OFFICE_ID,\r\n" +
                    "             TIN,\r\n" +
                    "             UID1,\r\n" +
                    "             USDOT_NBR,\r\n" +
                    "             WORKSTATION_ID,INV_ID,ESCROW_NBR)\r\n" +
                    "            values\r\n" +
                    "            (@BANK_NAME,\r\n" +
                    "             @BOND_AMOUNT,\r\n" +
                    "             @BOND_EFF_DATE,\r\n" +
                    "             @BOND_EXP_DATE,\r\n" +
                    "             @BOND_NBR,\r\n" +
                    "             @BOND_PRD_FRM_DT,\r\n" +
                    "             @BOND_PRD_TO_DT,\r\n" +
                    "             @BOND_REASON,\r\n" +
                    "             @BOND_STATUS,\r\n" +
                    "             @BOND_STATUS_DATE,\r\n" +
                    "             @BOND_TYPE,\r\n" +
                    "             @CAN,\r\n" +
                    "             @CREATE_TS,\r\n" +
                    "             @CREATE_USERID,\r\n" +
                    "             @DBA,\r\n" +
                    "             @LAST_UPD_TS,\r\n" +
                    "             @LAST_UPD_USERID,\r\n" +
                    "             @LEGAL_NAME,\r\n" +
                    "             @LICENSE_TYPE,\r\n" +
                    "             @LOCATION_NO,\r\n" +
                    "             @OFFICE_ID,\r\n" +
                    "             @TIN,\r\n" +
                    "             @UID1,\r\n" +
                    "             @USDOT_NBR,\r\n" +
                    "             @WORKSTATION_ID,@INV_ID,@ESCROW_NBR)";
        /// <summary>
        /// Fetches the bond row whose UID1 equals the key. The select list is *, so rsToDto depends
        /// on the table's column names rather than on a list here. Like every statement in this
        /// region, the schema prefix is joined in once when the static fields are initialized, and
        /// the text stays fixed after that.
        /// </summary>
        static String SQL_GET_MCS_BOND = "Select * from " + SCHEMA_TRANS + ".MCS_BOND\r\n" +
                    "            where UID1 = @UID1";
        static String SQL_UPDATE_MCS_BOND = "Update " + SCHEMA_TRANS + ".MCS_BOND\r\n" +
                    "            set BANK_NAME = @BANK_NAME,\r\n" +
                    "                BOND_AMOUNT = @BOND_AMOUNT,\r\n" +
                    "                BOND_EFF_DATE = @BOND_EFF_DATE,\r\n" +
                    "                BOND_EXP_DATE = @BOND_EXP_DATE,\r\n" +
                    "                BOND_NBR = @BOND_NBR,\r\n" +
                    "                BOND_PRD_FRM_DT = @BOND_PRD_FRM_DT,\r\n" +
                    "                BOND_PRD_TO_DT = @BOND_PRD_TO_DT,\r\n" +
                    "                BOND_REASON = @BOND_REASON,\r\n" +
                    "                BOND_STATUS = @BOND_STATUS,\r\n" +
                    "                BOND_STATUS_DATE = @BOND_STATUS_DATE,\r\n" +
                    "                BOND_TYPE = @BOND_TYPE,\r\n" +
                    "                CAN = @CAN,               \r\n" +
                    "                DBA = @DBA,\r\n" +
                    "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
                    "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
                    "                LEGAL_NAME = @LEGAL_NAME,\r\n" +
                    "                LICENSE_TYPE = @LICENSE_TYPE,\r\n" +
                    "                LOCATION_NO = @LOCATION_NO,\r\n" +
                    "                OFFICE_ID = @OFFICE_ID,\r\n" +
                    "                TIN = @TIN,\r\n" +
                    "                USDOT_NBR = @USDOT_NBR,\r\n" +
                    "                WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
                    "INV_ID= @INV_ID,ESCROW_NBR= @ESCROW_NBR\r\n" +
                    "            where                 CAN = @CAN\r\n" +
                    "and UID1=@UID1\r\n";

        /// <summary>
        /// Removes the bond row with the given UID1. Rows in MCS_BOND_HISTORY have their own delete
        /// statement and are not touched here.
        /// </summary>
        static String SQL_DELETE_MCS_BOND = "Delete from " + SCHEMA_TRANS + ".MCS_BOND\r\n" +
                    "            where UID1 = @UID1";
        /// <summary>
        /// Draws the next value of the bond key sequence with T-SQL NEXT VALUE FOR. Each execution
        /// consumes a value whether or not the caller later inserts a row with it, so gaps in UID1
        /// are expected.
        /// </summary>
        static String GET_MCS_BOND_UID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_BOND__UID1 AS seq";

        /// <summary>
        /// Base text for the duplicate check in getMcsBondDto(int, String, String, short). It
        /// matches on license type, bond type and account number, and that method appends a
        /// LOCATION_NO condition only when the location number is positive.
        /// </summary>
        static String GET_MCS_BOND_FOR_CHK_DUP = "select * from " + SCHEMA_TRANS + ".MCS_BOND  \r\n" +
                    "WHERE LICENSE_TYPE=@LICENSE_TYPE AND BOND_TYPE=@BOND_TYPE AND CAN = @CAN";

        /// <summary>
        /// Grid projection for the update screen. Each bond is joined to the MCS_CLIENT row and the
        /// MCS_BUS_CLIENT row with the highest UID1 for the same CAN, so it pairs with at most one
        /// row from each table. A bond with no row in either table is left out by the inner joins.
        /// Names come from BC.BUS_NAME and BC.DBA_NAME, and TIN and USDOT number from C, not from
        /// the bond row. There is no WHERE here; getBondDetailsForUpdateGrid appends its filters
        /// and ORDER BY.
        /// </summary>
        static String GET_MCS_BOND_FOR_UPDATE_GRID = "select B.UID1,C.CAN,B.BOND_NBR,BC.BUS_NAME,BC.DBA_NAME,C.USDOT_NBR,C.TIN, B.LICENSE_TYPE,B.BOND_TYPE,B.BOND_REASON\r\n" +
         ",B.LOCATION_NO,B.BOND_STATUS,B.BOND_AMOUNT,B.BOND_PRD_FRM_DT,B.BOND_PRD_TO_DT from " + SCHEMA_TRANS + ".MCS_BOND b \r\n" +
         "inner join " + SCHEMA_TRANS + ".MCS_CLIENT c on b.CAN=c.CAN\r\n" +
        "and c.UID1 = (select MAX(uid1) from " + SCHEMA_TRANS + ".MCS_CLIENT where CAN=c.CAN)\r\n" +
         "inner join " + SCHEMA_TRANS + ".MCS_BUS_CLIENT bc on b.CAN = bc.CAN\r\n" +
       "and bc.UID1 = (select MAX(uid1) from " + SCHEMA_TRANS + ".MCS_BUS_CLIENT where CAN=bc.CAN)";

        /// <summary>
        /// Inserts one history row with the same data columns as MCS_BOND, except that the date
        /// columns use the _DT suffix (BOND_EFF_DT, BOND_EXP_DT, BOND_STATUS_DT). BOND_UID links
        /// the row to its bond's UID1, while UID1 is the history row's own key. The 28 placeholders
        /// must match the 28 parameters filled in insertMcsBondHistoryDto.
        /// </summary>
        static String SQL_INSERT_MCS_BOND_HISTORY = "Insert into " + SCHEMA_TRANS + ".MCS_BOND_HISTORY\r\n" +
                    "            (BANK_NAME,\r\n" +
                    "             BOND_AMOUNT,\r\n" +
                    "             BOND_EFF_DT,\r\n" +
                    "             BOND_EXP_DT,\r\n" +
                    "             BOND_NBR,\r\n" +
                    "             BOND_PRD_FRM_DT,\r\n" +
                    "             BOND_PRD_TO_DT,\r\n" +
                    "             BOND_REASON,\r\n" +
                    "             BOND_STATUS,\r\n" +
                    "             BOND_STATUS_DT,\r\n" +
                    "             BOND_TYPE,\r\n" +
                    "             BOND_UID,\r\n" +
                    "             CAN,\r\n" +
                    "             CREATE_TS,\r\n" +
                    "             CREATE_USERID,\r\n" +
                    "             DBA,\r\n" +
                    "             LAST_UPD_TS,\r\n" +
                    "             LAST_UPD_USERID,\r\n" +
                    "             LEGAL_NAME,\r\n" +
                    "             LICENSE_TYPE,\r\n" +
                    "             LOCATION_NO,\r\n" +
                    "             OFFICE_ID,\r\n" +
                    "             TIN,\r\n" +
                    "             UID1,\r\n" +
                    "             USDOT_NBR,\r\n" +
                    "             WORKSTATION_ID, INV_ID,ESCROW_NBR)\r\n" +
                    "            values\r\n" +
                    "            (@BANK_NAME,\r\n" +
                    "             @BOND_AMOUNT,\r\n" +
                    "             @BOND_EFF_DT,\r\n" +
                    "             @BOND_EXP_DT,\r\n" +
                    "             @BOND_NBR,\r\n" +
                    "             @BOND_PRD_FRM_DT,\r\n" +
                    "             @BOND_PRD_TO_DT,\r\n" +
                    "             @BOND_REASON,\r\n" +
                    "             @BOND_STATUS,\r\n" +
                    "             @BOND_STATUS_DT,\r\n" +
                    "             @BOND_TYPE,\r\n" +
                    "             @BOND_UID,\r\n" +
                    "             @CAN,\r\n" +
                    "             @CREATE_TS,\r\n" +
                    "             @CREATE_USERID,\r\n" +
                    "             @DBA,\r\n" +
                    "             @LAST_UPD_TS,\r\n" +
                    "             @LAST_UPD_USERID,\r\n" +
                    "             @LEGAL_NAME,\r\n" +
                    "             @LICENSE_TYPE,\r\n" +
                    "             @LOCATION_NO,\r\n" +
                    "             @OFFICE_ID,\r\n" +
                    "             @TIN,\r\n" +
                    "             @UID1,\r\n" +
                    "             @USDOT_NBR,\r\n" +
                    "             @WORKSTATION_ID, @INV_ID,@ESCROW_NBR)";

        /// <summary>
        /// Fetches one history row by its own UID1 key, not by the bond it belongs to.
        /// </summary>
        static String SQL_GET_MCS_BOND_HISTORY = "Select * from " + SCHEMA_TRANS + ".MCS_BOND_HISTORY\r\n" +
                  "            where UID1 = @UID1";
        /// <summary>
        /// Lists every history row for one bond through BOND_UID, newest LAST_UPD_TS first.
        /// </summary>
        static String SQL_GET_MCS_BOND_HISTORY_BUID = "Select * from " + SCHEMA_TRANS + ".MCS_BOND_HISTORY\r\n" +
                  "            where BOND_UID = @BOND_UID order by LAST_UPD_TS desc";
        /// <summary>
        /// Unlike SQL_UPDATE_MCS_BOND, this statement also rewrites BOND_UID, CREATE_TS and
        /// CREATE_USERID from the DTO, so the caller must pass the stored values for those fields
        /// to keep them.
        /// </summary>
        static String SQL_UPDATE_MCS_BOND_HISTORY = "Update " + SCHEMA_TRANS + ".MCS_BOND_HISTORY\r\n" +
                    "            set BANK_NAME = @BANK_NAME,\r\n" +
                    "                BOND_AMOUNT = @BOND_AMOUNT,\r\n" +
                    "                BOND_EFF_DT = @BOND_EFF_DT,\r\n" +
                    "                BOND_EXP_DT = @BOND_EXP_DT,\r\n" +
                    "                BOND_NBR = @BOND_NBR,\r\n" +
                    "                BOND_PRD_FRM_DT = @BOND_PRD_FRM_DT,\r\n" +
                    "                BOND_PRD_TO_DT = @BOND_PRD_TO_DT,\r\n" +
                    "                BOND_REASON = @BOND_REASON,\r\n" +
                    "                BOND_STATUS = @BOND_STATUS,\r\n" +
                    "                BOND_STATUS_DT = @BOND_STATUS_DT,\r\n" +
                    "                BOND_TYPE = @BOND_TYPE,\r\n" +
                    "                BOND_UID = @BOND_UID,\r\n" +
                    "                CAN = @CAN,\r\n" +
                    "                CREATE_TS = @CREATE_TS,\r\n" +
                    "                CREATE_USERID = @CREATE_USERID,\r\n" +
                    "                DBA = @DBA,\r\n" +
                    "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
                    "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
                    "                LEGAL_NAME = @LEGAL_NAME,\r\n" +
                    "                LICENSE_TYPE = @LICENSE_TYPE,\r\n" +
                    "                LOCATION_NO = @LOCATION_NO,\r\n" +
                    "                OFFICE_ID = @OFFICE_ID,\r\n" +
                    "                TIN = @TIN,\r\n" +
                    "                USDOT_NBR = @USDOT_NBR,\r\n" +
                    "                WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
                    "                INV_ID = @INV_ID,\r\n" +
                    "                ESCROW_NBR = @ESCROW_NBR\r\n" +
                    "            where                 CAN = @CAN\r\n";

        /// <summary>
        /// Removes one history row by its own UID1 key.
        /// </summary>
        static String SQL_DELETE_MCS_BOND_HISTORY = "Delete from " + SCHEMA_TRANS + ".MCS_BOND_HISTORY\r\n" +
                       "            where UID1 = @UID1";
        /// <summary>
        /// Next value of the history key sequence, drawn the same way as the bond key and consumed
        /// on every call.
        /// </summary>
        static String GET_MCS_BOND_HISTORY_UID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_BOND_HISTORY__UID1 AS seq";

        /// <summary>
        /// Base text for getDataForBondHistoryList. That method may append a LOCATION_NO condition
        /// and always appends the ORDER BY, which is why no ordering appears here.
        /// </summary>
        static String GET_MCS_BOND_HIST_FOR_INQ = "select * from " + SCHEMA_TRANS + ".MCS_BOND_HISTORY\r\n" +
              "            where CAN=@CAN and LICENSE_TYPE=@LICENSE_TYPE and BOND_TYPE=@BOND_TYPE  ";

        static String GET_MCS_BOND_FOR_EXPIRING_BOND_REPORT = "select * from " + SCHEMA_TRANS + ".MCS_BOND\r\n" +
              "            where BOND_STATUS IN ('PST','APD') AND BOND_EXP_DATE < @BOND_EFF_DATE ORDER BY BOND_EXP_DATE ";

        /// <summary>
        /// Keeps IFTA bonds with one of the three listed statuses whose account's latest
        /// MCS_IF_CLIENT row has AC_STAT_IND 'R'; the latest row is the one with the highest
        /// AC_SEQ_NBR for the CAN. Only that newest row counts, so an account is judged by it and
        /// not by any earlier status.
        /// </summary>
        static String GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_IFTA = "select b.* from " + SCHEMA_TRANS + ".MCS_BOND b, " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT c\r\n" +
          "           where b.CAN = c.CAN\r\n" +
"and c.AC_SEQ_NBR = (select max(ac_seq_nbr) from " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT where can=c.can)\r\n" +
        "and b.BOND_STATUS in ('PST','APD','PAD') and c.AC_STAT_IND='R' and b.LICENSE_TYPE='IFTA' ORDER BY B.UID1 ";

        /// <summary>
        /// Same shape as the IFTA query but against MCS_PERMIT_CLIENT, where the account column is
        /// ACCOUNT_NBR and the latest row has the highest ACCOUNT_UID. It keeps bonds whose
        /// account's latest row has AC_STAT_IND 'S'. getDataForRevokedCarrierBondReport chooses
        /// this text for both PRMT and O/O, and in both cases the bond filter is LICENSE_TYPE
        /// 'PRMT'.
        /// </summary>
        static String GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_PRMT = "select b.* from " + SCHEMA_TRANS + ".MCS_BOND b, " + OOSCHEMA_TRANS + ".MCS_PERMIT_CLIENT c\r\n" +
          "           where b.CAN = c.ACCOUNT_NBR\r\n" +
"and c.ACCOUNT_UID = (select max(ACCOUNT_UID) from  " + OOSCHEMA_TRANS + ".MCS_PERMIT_CLIENT where ACCOUNT_NBR=c.ACCOUNT_NBR) \r\n" +
        "and b.BOND_STATUS in ('PST','APD','PAD')  and b.LICENSE_TYPE='PRMT' and c.AC_STAT_IND='S' ORDER BY B.UID1";


        /// <summary>
        /// IRP variant: bonds with license type IRP and one of the three listed statuses, joined to
        /// MCS_IR_CLIENT on ACCOUNT_NBR where AC_STAT_IND is 'A'. Unlike the other three variants,
        /// its client table lives in SCHEMA_TRANS.
        /// </summary>
        static String GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_IRP = "select b.* from " + SCHEMA_TRANS + ".MCS_BOND b, " + SCHEMA_TRANS + ".MCS_IR_CLIENT c\r\n" +
          "           where b.CAN = c.ACCOUNT_NBR\r\n" +
           "           and b.BOND_STATUS in ('PST','APD','PAD')  and b.LICENSE_TYPE='IRP' and c.AC_STAT_IND='A' ORDER BY B.UID1";


        static String GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_FTAX = "select b.* from " + SCHEMA_TRANS + ".MCS_BOND b, " + FuelTaxSCHEMA_TRANS + ".MCS_FT_CLIENT c , " + FuelTaxSCHEMA_TRANS + ".MCS_FT_LOCATION L\r\n" +
          "           where b.CAN = c.CAN\r\n" +
 "           AND c.CAN = L.CAN\r\n" +
"and c.AC_SEQ_NBR = (select max(AC_SEQ_NBR) from  " + FuelTaxSCHEMA_TRANS + ".MCS_FT_CLIENT where CAN=c.CAN)\r\n" +
        "and b.BOND_STATUS in ('PST','APD','PAD') and c.AC_STAT_IND='R' and  B.LICENSE_TYPE =@FUEL_TYPE AND B.LICENSE_TYPE = L.FUEL_TYPE  AND b.Location_no = L.loc_nbr ORDER BY B.UID1";



        /// <summary>
        /// Existence probes used by chkAccountExistOrNotInApp, one per client table. Each binds the
        /// account number under the name CAN even where the table column is ACCOUNT_NBR, so all
        /// four share one parameter-filling path.
        /// </summary>
        static String CHK_ACCOUNT_FOR_IFTA = "select * from " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT \r\n" +
          "           where  CAN =@CAN";

        static String CHK_ACCOUNT_FOR_PRMT = "select * from " + OOSCHEMA_TRANS + ".MCS_PERMIT_CLIENT \r\n" +
          "     where      ACCOUNT_NBR= @CAN";

        static String CHK_ACCOUNT_FOR_IRP = "select * from " + SCHEMA_TRANS + ".MCS_IR_CLIENT \r\n" +
          "     where ACCOUNT_NBR= @CAN";

        static String CHK_ACCOUNT_FOR_FUEL_TAX = "select * from " + FuelTaxSCHEMA_TRANS + ".MCS_FT_CLIENT \r\n" +
          "           where CAN = @CAN";
        /// <summary>
        /// Counts the customer's bond rows. COUNT(*) returns exactly one row even when there are
        /// none, so chkForCustomerUpdate has a value to read on every successful call.
        /// </summary>
        static String CHK_MCS_BOND_FOR_CUST = "select COUNT(*) AS COUNT from " + SCHEMA_TRANS + ".MCS_BOND  \r\n" +
                    "WHERE  CAN = @CAN";

        /// <summary>
        /// Base for the inquiry grid and the report query: a bare select over MCS_BOND ending in a
        /// line break, onto which those methods append their filter text and ORDER BY directly.
        /// </summary>
        static String GET_MCS_BOND_FOR_INQ_GRID = "select * from " + SCHEMA_TRANS + ".MCS_BOND \r\n";


        #endregion Sql Definition

        /// <summary>
        /// Removes every character other than letters, digits, underscore, period and comma from a
        /// caller-supplied sort expression before it is pasted into ORDER BY, because column names
        /// cannot be bound as parameters. Spaces are removed too, so a direction cannot travel
        /// inside the expression: 'B.UID1 DESC' becomes 'B.UID1DESC'. The callers append ASC or
        /// DESC from the SortDirection enum instead. Null is returned unchanged, and an empty
        /// string stays empty.
        /// </summary>
        private static String sanitizeSortExpression(String sortExpression)
        {
            if (sortExpression == null) return sortExpression;
            return Regex.Replace(sortExpression, @"[^A-Za-z0-9_.,]", "");
        }

        /// <summary>
        /// Writes mcsBondDto as a new MCS_BOND row. Every field is bound, including Uid into UID1
        /// and both the create and last-update stamps, so the caller must fill the key and audit
        /// fields first; the method sets none of them. A null DTO raises NullReferenceException at
        /// the first property read. That is not a DbException, so it leaves the method unwrapped
        /// after the finally block runs.
        /// </summary>
        public void insertMcsBondDto(McsBondDto mcsBondDto)
        {
            logger.debug("Entering McsBondDaoSql.insertMcsBondDto()");
            IDbConnection conn = null;
            IDbCommand insertCmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                insertCmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_BOND);
                // This array size is the contract with the 27 args[i++] calls below. Adding one
                // more call without raising the size runs past the end of the array, and removing
                // one leaves an unfilled slot.
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(insertCmd, 27);
                int i = 0;
                // Each name passed here must match a placeholder in SQL_INSERT_MCS_BOND. The order
                // of the calls only decides which array slot each value takes, since i advances
                // once per call.
                _daoImpl.PopulateIDbDataParameter(args[i++], "BANK_NAME", mcsBondDto.BankName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_AMOUNT", mcsBondDto.BondAmount);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EFF_DATE", mcsBondDto.BondEffDate);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EXP_DATE", mcsBondDto.BondExpDate);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_NBR", mcsBondDto.BondNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_FRM_DT", mcsBondDto.BondPrdFrmDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_TO_DT", mcsBondDto.BondPrdToDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_REASON", mcsBondDto.BondReason);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS", mcsBondDto.BondStatus);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS_DATE", mcsBondDto.BondStatusDate);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_TYPE", mcsBondDto.BondType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN", mcsBondDto.Can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CREATE_TS", mcsBondDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CREATE_USERID", mcsBondDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "DBA", mcsBondDto.Dba);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_TS", mcsBondDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_USERID", mcsBondDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LEGAL_NAME", mcsBondDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LICENSE_TYPE", mcsBondDto.LicenseType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LOCATION_NO", mcsBondDto.LocationNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "OFFICE_ID", mcsBondDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "TIN", mcsBondDto.Tin);
                _daoImpl.PopulateIDbDataParameter(args[i++], "UID1", mcsBondDto.Uid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "USDOT_NBR", mcsBondDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "WORKSTATION_ID", mcsBondDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "INV_ID", mcsBondDto.InvId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "ESCROW_NBR", mcsBondDto.EscrowNo);
                _daoImpl.AddRange(insertCmd, args);
                // The affected-row count is not checked; a failure shows up only through the
                // DbException path below.
                insertCmd.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                // Database errors are logged and rethrown as DaoException, with the original as
                // the inner exception. Any other exception type leaves the method as it is, after
                // the finally block has closed the connection.
                logger.fatal("Exception in McsBondDaoSql.insertMcsBondDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondDaoSql.insertMcsBondDto():" +
                                     sqlEx.Message, sqlEx);

            }
            finally
            {
                // The command is disposed before the connection is closed. Both are null-checked
                // because either may still be null if getDatabaseConnection or CreateIDbCommand
                // threw.
                if (insertCmd != null) insertCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondDaoSql.insertMcsBondDto()");
        }

        /// <summary>
        /// Returns the bond with the given UID1, or null when no row matches. Only the first row is
        /// read, so if several rows shared the key only one would be returned.
        /// </summary>
        public McsBondDto getMcsBondDto(int uid)
        {
            logger.debug("Entering McsBondDaoSql.getMcsBondDto()");
            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("uid", uid);
            McsBondDto mcsBondDto = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            IDbConnection conn = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_BOND);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", uid);
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                // rsToDto runs while the reader is positioned on the row, so it must come before
                // the reader is closed in the finally block.
                if (rdr.Read())
                {
                    mcsBondDto = this.rsToDto(rdr);
                }
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.getMcsBondDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondDaoSql.getMcsBondDto():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (selectCmd != null) selectCmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondDaoSql.getMcsBondDto()");
            return mcsBondDto;
        }

        /// <summary>
        /// Rewrites the bond identified by both Can and Uid with the DTO's fields. CreateTs and
        /// CreateUserid are not bound, because the statement leaves those columns alone. When no
        /// row matches that CAN and UID1 pair, the call still returns normally, because the
        /// affected-row count is ignored.
        /// </summary>
        public void updateMcsBondDto(McsBondDto mcsBondDto)
        {
            logger.debug("Entering McsBondDaoSql.updateMcsBondDto()");
            IDbCommand updateCmd = null;
            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                updateCmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_BOND);
                // 25 parameters: the insert's 27 minus CREATE_TS and CREATE_USERID. The count must
                // change together with the statement's SET list.
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(updateCmd, 25);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(args[i++], "BANK_NAME", mcsBondDto.BankName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_AMOUNT", mcsBondDto.BondAmount);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EFF_DATE", mcsBondDto.BondEffDate);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EXP_DATE", mcsBondDto.BondExpDate);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_NBR", mcsBondDto.BondNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_FRM_DT", mcsBondDto.BondPrdFrmDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_TO_DT", mcsBondDto.BondPrdToDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_REASON", mcsBondDto.BondReason);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS", mcsBondDto.BondStatus);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS_DATE", mcsBondDto.BondStatusDate);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_TYPE", mcsBondDto.BondType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN", mcsBondDto.Can);                
                _daoImpl.PopulateIDbDataParameter(args[i++], "DBA", mcsBondDto.Dba);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_TS", mcsBondDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_USERID", mcsBondDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LEGAL_NAME", mcsBondDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LICENSE_TYPE", mcsBondDto.LicenseType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LOCATION_NO", mcsBondDto.LocationNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "OFFICE_ID", mcsBondDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "TIN", mcsBondDto.Tin);
                _daoImpl.PopulateIDbDataParameter(args[i++], "USDOT_NBR", mcsBondDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "WORKSTATION_ID", mcsBondDto.WorkstationId);
                // UID1 appears only in the WHERE clause of the statement, so an update never
                // changes the key.
                _daoImpl.PopulateIDbDataParameter(args[i++], "UID1", mcsBondDto.Uid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "INV_ID", mcsBondDto.InvId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "ESCROW_NBR", mcsBondDto.EscrowNo);

                _daoImpl.AddRange(updateCmd, args);
                updateCmd.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.updateMcsBondDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondDaoSql.updateMcsBondDto():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (updateCmd != null) updateCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondDaoSql.updateMcsBondDto()");
        }
        /// <summary>
        /// Returns the next bond key from the sequence, or 0 when the query gives no row or a
        /// database null. Callers can test for 0 to see that no key was drawn.
        /// </summary>
        public int getMcsBondUidSeq()
        {
            logger.debug("Entering McsBondDaoSql().getMcsBondUidSeq()");
            int seqNbr = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;
            IDataReader rdr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConn, GET_MCS_BOND_UID_SEQ);
                rdr = dbCommand.ExecuteReader();
                if (rdr.Read())
                {
                    // Convert.ToInt32 accepts whichever numeric type the sequence returns. A value
                    // outside the int range raises OverflowException, which the catch below
                    // rewraps.
                    seqNbr = (rdr["seq"] == DBNull.Value) ? 0 : Convert.ToInt32(rdr["seq"]);
                }

            }
            catch (Exception se)
            {
                logger.fatal("Exception in McsBondDaoSql().getMcsBondUidSeq():" + se);
                // Unlike the single-record methods, this one catches every exception type and
                // rethrows it as a plain Exception, with the original inside.
                throw new Exception("Exception in McsBondDaoSql().getMcsBondUidSeq():" +
                    se.Message, se);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (rdr != null) rdr.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsBondDaoSql().getMcsBondUidSeq()");
            return seqNbr;
        }

        /// <summary>
        /// Deletes the bond row with the given UID1. Deleting a key that does not exist is not an
        /// error, since the affected-row count is ignored.
        /// </summary>
        public void deleteMcsBondDto(int uid)
        {
            logger.debug("Entering McsBondDaoSql.deleteMcsBondDto()");
            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("uid", uid);
            IDbCommand deleteCmd = null;
            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                deleteCmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_BOND);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(deleteCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", uid);
                _daoImpl.AddRange(deleteCmd, dbparam);
                deleteCmd.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.deleteMcsBondDto()-Data[" + sqlEx.Message);
                throw new DaoException("Exception in McsBondDaoSql.deleteMcsBondDto():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (deleteCmd != null) deleteCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondDaoSql.deleteMcsBondDto()");
        }

        /// <summary>
        /// Copies every MCS_BOND column of the reader's current row into a new McsBondDto through
        /// the typed _daoImpl readers, and returns null only when the reader itself is null. It
        /// needs a result set with all bond columns. The update-grid projection lacks columns this
        /// mapper reads, such as BANK_NAME, so getBondDetailsForUpdateGrid fills its DTOs by hand.
        /// </summary>
        private McsBondDto rsToDto(IDataReader dr)
        {
            McsBondDto mcsBondDto = null;
            if (dr != null)
            {
                mcsBondDto = new McsBondDto();
                mcsBondDto.BankName = _daoImpl.getStringValue(dr, "BANK_NAME");
                mcsBondDto.BondAmount = _daoImpl.getDecimalValue(dr, "BOND_AMOUNT");
                mcsBondDto.BondEffDate = _daoImpl.getDateTimeValue(dr, "BOND_EFF_DATE");
                mcsBondDto.BondExpDate = _daoImpl.getDateTimeValue(dr, "BOND_EXP_DATE");
                mcsBondDto.BondNbr = _daoImpl.getStringValue(dr, "BOND_NBR");
                mcsBondDto.BondPrdFrmDt = _daoImpl.getDateTimeValue(dr, "BOND_PRD_FRM_DT");
                mcsBondDto.BondPrdToDt = _daoImpl.getDateTimeValue(dr, "BOND_PRD_TO_DT");
                mcsBondDto.BondReason = _daoImpl.getStringValue(dr, "BOND_REASON");
                mcsBondDto.BondStatus = _daoImpl.getStringValue(dr, "BOND_STATUS");
                mcsBondDto.BondStatusDate = _daoImpl.getDateTimeValue(dr, "BOND_STATUS_DATE");
                mcsBondDto.BondType = _daoImpl.getStringValue(dr, "BOND_TYPE");
                // CAN, TIN, USDOT_NBR, UID1, INV_ID and ESCROW_NBR are read as integers.
                // LOCATION_NO is read as a string, even though the filter methods bind the
                // location as a short.
                mcsBondDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mcsBondDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsBondDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsBondDto.Dba = _daoImpl.getStringValue(dr, "DBA");
                mcsBondDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsBondDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsBondDto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsBondDto.LicenseType = _daoImpl.getStringValue(dr, "LICENSE_TYPE");
                mcsBondDto.LocationNo = _daoImpl.getStringValue(dr, "LOCATION_NO");
                mcsBondDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsBondDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                mcsBondDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                mcsBondDto.UsdotNbr = _daoImpl.getIntValue(dr, "USDOT_NBR");
                mcsBondDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsBondDto.InvId = _daoImpl.getIntValue(dr, "INV_ID");
                mcsBondDto.EscrowNo = _daoImpl.getIntValue(dr, "ESCROW_NBR");
            }
            return mcsBondDto;
        }
        public List<McsBondDto> getMcsBondDto(int accNo,String licenseType, String bondType, short locNo)
        {
            logger.debug("Entering McsBondDaoSql.getMcsBondDto()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String sql = "";
            List<McsBondDto> mcsBondDto = new List<McsBondDto>();
            try
            {
                sql = GET_MCS_BOND_FOR_CHK_DUP;
                int paraNumber = 3;
                conn = _daoImpl.getDatabaseConnection();
                // The text and the parameter count are settled before the command is created, so
                // the SQL handed to CreateIDbCommand already holds the optional condition.
                if (locNo > 0)
                {
                    sql = sql + " AND LOCATION_NO= @LOCATION_NO";
                    paraNumber = paraNumber + 1;
                }

                int i = 0;

                selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, paraNumber);
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LICENSE_TYPE", licenseType);
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_TYPE", bondType);
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "CAN", accNo);
                // This second test must mirror the one above; if the two ever disagree, the array
                // size and the filled slots no longer match.
                if (locNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LOCATION_NO", locNo);
                }

                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                // Every matching row is mapped. A combination already on file yields one entry per
                // existing bond.
                while (rdr.Read())
                {
                    McsBondDto dto = new McsBondDto();
                    // The McsBondDto constructed on the previous line is replaced by the one
                    // rsToDto builds, so only rsToDto's object reaches the list.
                    dto = this.rsToDto(rdr);
                    mcsBondDto.Add(dto);
                }
            }
            catch (Exception sqlEx)
            {
                // Any exception, database or not, is logged and rethrown as a plain Exception, so
                // callers never see a DaoException from this method.
                logger.fatal("Exception in McsBondDaoSql.getMcsBondDto()" + sqlEx.Message, sqlEx);

                throw new Exception("Exception@ McsBondDaoSql.getMcsBondDto()" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (selectCmd != null) selectCmd.Dispose();
                if (conn != null) conn.Close();
            }
            return mcsBondDto;

        }

        /// <summary>
        /// Update-screen search over the join of bonds with their latest client and business-client
        /// rows. One condition is added per supplied criterion through
        /// ConcateSqlQueryUtil.concateSqlQuery: numbers count as supplied when positive, strings
        /// when non-blank after trimming. A null string throws from Trim inside the try and
        /// surfaces as the wrapped Exception. The result is paged by _daoImpl.givePaged. totalCount
        /// is both input and output: pass -1 to have the total computed, or any other value to
        /// reuse it.
        /// </summary>
        public List<McsBondDto> getBondDetailsForUpdateGrid(int accNo, int bondUid, int tin, int usdot, String bondType, String licenseType, short locNo
            , String legalName, String dba, String SortExpression,
            SortDirection SortDirection, int PageNo, int BlockSize, ref int totalCount)
        {
            logger.debug("Entering McsBondDaoSql.getBondDetailsForUpdateGrid()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String whClause = "";
            int NoOfPara = 0;
            List<McsBondDto> mcsBondList = new List<McsBondDto>();
            // Only the enum decides the direction: any value other than Ascending gives DESC.
            string strsortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

            // These arguments serve only to describe the call in the error log line.
            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("accNo", accNo);
            args.Add("tin", tin);
            args.Add("bondType", bondType);
            args.Add("licenseType", licenseType);
            args.Add("Startinedx", PageNo);
            args.Add("Endindex", BlockSize);
            args.Add("SortExpression", SortExpression);
            args.Add("SortDirection", SortDirection);
            try
            {
                // Each condition added here has a matching parameter block further down, in the
                // same order and under the same test, and NoOfPara counts them. The two sequences
                // must stay paired, because the array is sized from NoOfPara and filled by
                // position. For example, accNo 1200 and bondType 'X' with every other criterion
                // empty give two conditions, C.CAN and B.BOND_TYPE, and NoOfPara 2.
                if (accNo > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " C.CAN = @CAN ");
                    NoOfPara++;
                }

                if (tin > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " C.TIN = @TIN ");
                    NoOfPara++;
                }
                if (usdot > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " C.USDOT_NBR = @USDOT_NBR ");
                    NoOfPara++;
                }
                if (bondUid > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " B.UID1 = @UID1 ");
                    NoOfPara++;
                }
                if (bondType.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " B.BOND_TYPE = @BOND_TYPE ");
                    NoOfPara++;
                }
                if (licenseType.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " B.LICENSE_TYPE = @LICENSE_TYPE ");
                    NoOfPara++;
                }

                if (locNo > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " B.LOCATION_NO = @LOCATION_NO ");
                    NoOfPara++;
                }
                // Name filters match the latest business-client row's BUS_NAME and DBA_NAME with
                // LIKE, not the bond's own LEGAL_NAME and DBA columns.
                if (legalName.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " BC.BUS_NAME LIKE @BUS_NAME ");
                    NoOfPara++;
                }

                if (dba.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " BC.DBA_NAME LIKE @DBA_NAME ");
                    NoOfPara++;
                }

                // The sanitized sort text is used twice, in the ORDER BY here and as an argument
                // to givePaged, so both receive the same filtered value.
                SortExpression = sanitizeSortExpression(SortExpression);
                String sortClause = " ORDER BY " + SortExpression + " " + strsortDir;
                String SQ = "";
                // With no criteria, whClause is empty and the base join runs with only the ORDER
                // BY appended.
                SQ = GET_MCS_BOND_FOR_UPDATE_GRID + whClause + sortClause;
                int i = 0;
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQ);
                // NoOfPara is 0 when no criterion is supplied, which gives an empty parameter
                // array.
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, NoOfPara);
                if (accNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "CAN", accNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "TIN", tin);
                }
                if (usdot > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "USDOT_NBR", usdot);
                }
               
                if (bondUid > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", bondUid);
                }
                if (bondType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_TYPE", bondType);
                }
                if (licenseType.Trim() != "")
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LICENSE_TYPE", licenseType);
                }

                if (locNo > 0)
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LOCATION_NO", locNo);
                }
                if (legalName.Trim() != "")
                {

                    // The legal-name text is passed through getNameSearchWildCard before binding,
                    // so the LIKE pattern comes from that helper rather than straight from the
                    // input.
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BUS_NAME", _daoImpl.getNameSearchWildCard(legalName));
                }

                if (dba.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "DBA_NAME", _daoImpl.getNameSearchWildCard(dba));
                }               

                // The count query runs only when the caller passes -1. A caller paging through
                // results can keep the total from the first call and pass it back to skip this
                // round trip; any other value, including 0, is used as given.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, dbparam, SQ);
                }

                // selectCmd is replaced by the command givePaged builds from the same SQL and
                // parameters; the command created above was used to create the parameter array.
                // The direction argument is an empty string here, because the direction is already
                // inside SQ.
                selectCmd = _daoImpl.givePaged(conn, dbparam, SQ, PageNo, BlockSize, SortExpression, "", totalCount);

                rdr = selectCmd.ExecuteReader();
                // Rows are copied by hand because the projection lacks most bond columns.
                // LegalName and Dba receive BUS_NAME and DBA_NAME from the business-client join.
                while (rdr.Read())
                {
                    McsBondDto mcsBondDto = new McsBondDto();
                    mcsBondDto.Uid = _daoImpl.getIntValue(rdr, "UID1");
                    mcsBondDto.LegalName = _daoImpl.getStringValue(rdr, "BUS_NAME");
                    mcsBondDto.BondNbr = _daoImpl.getStringValue(rdr, "BOND_NBR");
                    mcsBondDto.Dba = _daoImpl.getStringValue(rdr, "DBA_NAME");
                    mcsBondDto.UsdotNbr = _daoImpl.getIntValue(rdr, "USDOT_NBR");
                    mcsBondDto.Tin = _daoImpl.getIntValue(rdr, "TIN");
                    mcsBondDto.LicenseType = _daoImpl.getStringValue(rdr, "LICENSE_TYPE");
                    mcsBondDto.BondType = _daoImpl.getStringValue(rdr, "BOND_TYPE");
                    mcsBondDto.BondAmount = _daoImpl.getDecimalValue(rdr, "BOND_AMOUNT");
                    mcsBondDto.BondPrdFrmDt = _daoImpl.getDateTimeValue(rdr, "BOND_PRD_FRM_DT");
                    mcsBondDto.BondPrdToDt = _daoImpl.getDateTimeValue(rdr, "BOND_PRD_TO_DT");
                    mcsBondDto.BondReason = _daoImpl.getStringValue(rdr, "BOND_REASON");
                    mcsBondDto.BondStatus = _daoImpl.getStringValue(rdr, "BOND_STATUS");
                    mcsBondDto.Can = _daoImpl.getIntValue(rdr, "CAN");
                    mcsBondDto.LocationNo = _daoImpl.getStringValue(rdr, "LOCATION_NO");

                    mcsBondList.Add(mcsBondDto);
                }


            }
            catch (Exception sqlEx)
            {
                // The log line includes the argument summary gathered above along with the
                // message. The rethrown Exception keeps the original as its inner exception.
                logger.fatal("Exception occured in McsBondDaoSql.getBondDetailsForUpdateGrid()-Data[" + SerializationUtil.GiveStringOfParas(args) + "]" + sqlEx.Message, sqlEx);
                throw new Exception("Exception @ McsBondDaoSql.getBondDetailsForUpdateGrid() @ " + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting McsBondDaoSql.getBondDetailsForUpdateGrid()");
            return mcsBondList;
        }


        /// <summary>
        /// Writes a new MCS_BOND_HISTORY row from mcsBondHistoryDto. As with the bond insert, the
        /// caller supplies the row's own Uid, the BondUid of the bond it records, and all audit
        /// stamps.
        /// </summary>
        public void insertMcsBondHistoryDto(McsBondHistoryDto mcsBondHistoryDto)
        {
            logger.debug("Entering McsBondHistoryDaoSql.insertMcsBondHistoryDto()");
            IDbConnection conn = null;
            IDbCommand insertCmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                insertCmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_BOND_HISTORY);
                // 28 parameters: the bond insert's 27 plus BOND_UID.
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(insertCmd, 28);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(args[i++], "BANK_NAME", mcsBondHistoryDto.BankName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_AMOUNT", mcsBondHistoryDto.BondAmount);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EFF_DT", mcsBondHistoryDto.BondEffDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EXP_DT", mcsBondHistoryDto.BondExpDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_NBR", mcsBondHistoryDto.BondNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_FRM_DT", mcsBondHistoryDto.BondPrdFrmDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_TO_DT", mcsBondHistoryDto.BondPrdToDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_REASON", mcsBondHistoryDto.BondReason);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS", mcsBondHistoryDto.BondStatus);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS_DT", mcsBondHistoryDto.BondStatusDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_TYPE", mcsBondHistoryDto.BondType);
                // BOND_UID is what getMcsBondHistoryDtoBUID filters on, so the value bound here
                // decides which bond's history list the row appears in.
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_UID", mcsBondHistoryDto.BondUid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN", mcsBondHistoryDto.Can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CREATE_TS", mcsBondHistoryDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CREATE_USERID", mcsBondHistoryDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "DBA", mcsBondHistoryDto.Dba);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_TS", mcsBondHistoryDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_USERID", mcsBondHistoryDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LEGAL_NAME", mcsBondHistoryDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LICENSE_TYPE", mcsBondHistoryDto.LicenseType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LOCATION_NO", mcsBondHistoryDto.LocationNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "OFFICE_ID", mcsBondHistoryDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "TIN", mcsBondHistoryDto.Tin);
                _daoImpl.PopulateIDbDataParameter(args[i++], "UID1", mcsBondHistoryDto.Uid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "USDOT_NBR", mcsBondHistoryDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "WORKSTATION_ID", mcsBondHistoryDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "INV_ID", mcsBondHistoryDto.InvId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "ESCROW_NBR", mcsBondHistoryDto.EscrowNo);

                _daoImpl.AddRange(insertCmd, args);
                insertCmd.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondHistoryDaoSql.insertMcsBondHistoryDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondHistoryDaoSql.insertMcsBondHistoryDto():" +
                                     sqlEx.Message, sqlEx);

            }
            finally
            {
                if (insertCmd != null) insertCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondHistoryDaoSql.insertMcsBondHistoryDto()");
        }

        /// <summary>
        /// Returns the history row whose own UID1 equals uid, or null when none matches. To list a
        /// bond's history by the bond key, use getMcsBondHistoryDtoBUID.
        /// </summary>
        public McsBondHistoryDto getMcsBondHistoryDto(int uid)
        {
            logger.debug("Entering McsBondHistoryDaoSql.getMcsBondHistoryDto()");
            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("uid", uid);
            McsBondHistoryDto mcsBondHistoryDto = null;
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_BOND_HISTORY);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", uid);
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                if (rdr.Read())
                {
                    mcsBondHistoryDto = this.rsToDtoHistory(rdr);
                }
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondHistoryDaoSql.getMcsBondHistoryDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondHistoryDaoSql.getMcsBondHistoryDto():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (selectCmd != null) selectCmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondHistoryDaoSql.getMcsBondHistoryDto()");
            return mcsBondHistoryDto;
        }

        /// <summary>
        /// Lists every history row whose BOND_UID equals the given bond key, newest LAST_UPD_TS
        /// first. An unknown key yields an empty list, never null.
        /// </summary>
        public List<McsBondHistoryDto> getMcsBondHistoryDtoBUID(int uid)
        {
            logger.debug("Entering McsBondHistoryDaoSql.getMcsBondHistoryDtoBUID()");
            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("uid", uid);
            List<McsBondHistoryDto> mcsBondHistoryDtoList = new List<McsBondHistoryDto>();
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_BOND_HISTORY_BUID);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_UID", uid);
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                while (rdr.Read())
                {
                    McsBondHistoryDto mcsBondHistoryDto = new McsBondHistoryDto();
                    // The freshly constructed object is replaced by rsToDtoHistory's result before
                    // it is added.
                    mcsBondHistoryDto = this.rsToDtoHistory(rdr);
                    mcsBondHistoryDtoList.Add(mcsBondHistoryDto);
                }
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondHistoryDaoSql.getMcsBondHistoryDtoBUID()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondHistoryDaoSql.getMcsBondHistoryDtoBUID():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (selectCmd != null) selectCmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondHistoryDaoSql.getMcsBondHistoryDtoBUID()");
            return mcsBondHistoryDtoList;
        }



        /// <summary>
        /// Writes the DTO's fields, including CreateTs, CreateUserid and BondUid, into
        /// MCS_BOND_HISTORY through SQL_UPDATE_MCS_BOND_HISTORY. Like the other single-record
        /// methods, it wraps a DbException in DaoException.
        /// </summary>
        public void updateMcsBondHistoryDto(McsBondHistoryDto mcsBondHistoryDto)
        {
            logger.debug("Entering McsBondHistoryDaoSql.updateMcsBondHistoryDto()");
            IDbCommand updateCmd = null;
            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                updateCmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_BOND_HISTORY);
                // The array holds 28 parameters, the same set as the history insert, and all 28
                // are filled below.
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(updateCmd, 28);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(args[i++], "BANK_NAME", mcsBondHistoryDto.BankName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_AMOUNT", mcsBondHistoryDto.BondAmount);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EFF_DT", mcsBondHistoryDto.BondEffDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_EXP_DT", mcsBondHistoryDto.BondExpDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_NBR", mcsBondHistoryDto.BondNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_FRM_DT", mcsBondHistoryDto.BondPrdFrmDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_PRD_TO_DT", mcsBondHistoryDto.BondPrdToDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_REASON", mcsBondHistoryDto.BondReason);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS", mcsBondHistoryDto.BondStatus);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_STATUS_DT", mcsBondHistoryDto.BondStatusDt);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_TYPE", mcsBondHistoryDto.BondType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "BOND_UID", mcsBondHistoryDto.BondUid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN", mcsBondHistoryDto.Can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CREATE_TS", mcsBondHistoryDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CREATE_USERID", mcsBondHistoryDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "DBA", mcsBondHistoryDto.Dba);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_TS", mcsBondHistoryDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_USERID", mcsBondHistoryDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LEGAL_NAME", mcsBondHistoryDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LICENSE_TYPE", mcsBondHistoryDto.LicenseType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "LOCATION_NO", mcsBondHistoryDto.LocationNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "OFFICE_ID", mcsBondHistoryDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "TIN", mcsBondHistoryDto.Tin);                
                _daoImpl.PopulateIDbDataParameter(args[i++], "USDOT_NBR", mcsBondHistoryDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "WORKSTATION_ID", mcsBondHistoryDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "UID1", mcsBondHistoryDto.Uid);
                _daoImpl.PopulateIDbDataParameter(args[i++], "INV_ID", mcsBondHistoryDto.InvId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "ESCROW_NBR", mcsBondHistoryDto.EscrowNo);

                _daoImpl.AddRange(updateCmd, args);
                updateCmd.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.updateMcsBondHistoryDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondHistoryDaoSql.updateMcsBondHistoryDto():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (updateCmd != null) updateCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondHistoryDaoSql.updateMcsBondHistoryDto()");
        }

        /// <summary>
        /// Deletes one history row by its own UID1; a missing key is not reported.
        /// </summary>
        public void deleteMcsBondHistoryDto(int uid)
        {
            logger.debug("Entering McsBondHistoryDaoSql.deleteMcsBondHistoryDto()");
            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("uid", uid);
            IDbCommand deleteCmd = null;
            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                deleteCmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_BOND_HISTORY);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(deleteCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", uid);
                _daoImpl.AddRange(deleteCmd, dbparam);
                deleteCmd.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.fatal("Exception in McsBondHistoryDaoSql.deleteMcsBondHistoryDto()-Data[]:" + sqlEx.Message);
                throw new DaoException("Exception in McsBondHistoryDaoSql.deleteMcsBondHistoryDto():" +
                                          sqlEx.Message, sqlEx);

            }
            finally
            {
                if (deleteCmd != null) deleteCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBondHistoryDaoSql.deleteMcsBondHistoryDto()");
        }

        /// <summary>
        /// History counterpart of rsToDto. It reads the _DT date columns and BOND_UID besides the
        /// shared fields, and returns null only for a null reader.
        /// </summary>
        private McsBondHistoryDto rsToDtoHistory(IDataReader dr)
        {
            McsBondHistoryDto mcsBondHistoryDto = null;
            if (dr != null)
            {
                mcsBondHistoryDto = new McsBondHistoryDto();
                mcsBondHistoryDto.BankName=_daoImpl.getStringValue(dr, "BANK_NAME");
                mcsBondHistoryDto.BondAmount = _daoImpl.getDecimalValue(dr, "BOND_AMOUNT");
                mcsBondHistoryDto.BondEffDt = _daoImpl.getDateTimeValue(dr, "BOND_EFF_DT");
                mcsBondHistoryDto.BondExpDt = _daoImpl.getDateTimeValue(dr, "BOND_EXP_DT");
                mcsBondHistoryDto.BondNbr = _daoImpl.getStringValue(dr, "BOND_NBR");
                mcsBondHistoryDto.BondPrdFrmDt = _daoImpl.getDateTimeValue(dr, "BOND_PRD_FRM_DT");
                mcsBondHistoryDto.BondPrdToDt = _daoImpl.getDateTimeValue(dr, "BOND_PRD_TO_DT");
                mcsBondHistoryDto.BondReason = _daoImpl.getStringValue(dr, "BOND_REASON");
                mcsBondHistoryDto.BondStatus = _daoImpl.getStringValue(dr, "BOND_STATUS");
                mcsBondHistoryDto.BondStatusDt = _daoImpl.getDateTimeValue(dr, "BOND_STATUS_DT");
                mcsBondHistoryDto.BondType = _daoImpl.getStringValue(dr, "BOND_TYPE");
                // BondUid carries the UID1 of the bond this history row belongs to, the value
                // SQL_GET_MCS_BOND_HISTORY_BUID filters on.
                mcsBondHistoryDto.BondUid = _daoImpl.getIntValue(dr, "BOND_UID");
                mcsBondHistoryDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mcsBondHistoryDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsBondHistoryDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsBondHistoryDto.Dba = _daoImpl.getStringValue(dr, "DBA");
                mcsBondHistoryDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsBondHistoryDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsBondHistoryDto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsBondHistoryDto.LicenseType = _daoImpl.getStringValue(dr, "LICENSE_TYPE");
                mcsBondHistoryDto.LocationNo = _daoImpl.getStringValue(dr, "LOCATION_NO");
                mcsBondHistoryDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsBondHistoryDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                mcsBondHistoryDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                mcsBondHistoryDto.UsdotNbr = _daoImpl.getIntValue(dr, "USDOT_NBR");
                mcsBondHistoryDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsBondHistoryDto.InvId = _daoImpl.getIntValue(dr, "INV_ID");
                mcsBondHistoryDto.EscrowNo = _daoImpl.getIntValue(dr, "ESCROW_NBR");
            }
            return mcsBondHistoryDto;
        }
        /// <summary>
        /// Same contract as getMcsBondUidSeq but for history keys: the next sequence value, or 0
        /// when no row or a database null comes back. Every exception is rethrown as a plain
        /// Exception.
        /// </summary>
        public int getMcsBondHistoryUidSeq()
        {
            logger.debug("Entering McsBondDaoSql().getMcsBondHistoryUidSeq()");
            int seqNbr = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;
            IDataReader rdr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConn, GET_MCS_BOND_HISTORY_UID_SEQ);
                rdr = dbCommand.ExecuteReader();
                if (rdr.Read())
                {
                    seqNbr = (rdr["seq"] == DBNull.Value)?0:Convert.ToInt32(rdr["seq"]);
                }

            }
            catch (Exception se)
            {
                logger.fatal("Exception in McsBondDaoSql().getMcsBondHistoryUidSeq():" + se);
                throw new Exception("Exception in McsBondDaoSql().getMcsBondHistoryUidSeq():" +
                    se.Message, se);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (rdr != null) rdr.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsBondDaoSql().getMcsBondHistoryUidSeq()");
            return seqNbr;
        }
        public List<McsBondHistoryDto> getDataForBondHistoryList(int can, String licenseType, String bondType, short LocNo)
        {
            logger.debug("Entering McsBondDaoSql.getDataForBondHistoryList()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String sql = "";
            List<McsBondHistoryDto> mcsBondHistoryDto = new List<McsBondHistoryDto>();
            try
            {
                sql = GET_MCS_BOND_HIST_FOR_INQ;
                int paraNumber = 3;
                conn = _daoImpl.getDatabaseConnection();
                // The command is created with the base text, and its CommandText is replaced
                // further down once the optional condition and the ORDER BY are appended. The
                // parameters created in between stay attached to the command.
                selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                if (LocNo > 0)
                {
                    sql = sql + " AND LOCATION_NO= @LOCATION_NO ";
                    paraNumber = paraNumber + 1;
                }
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, paraNumber);

                // The ORDER BY is appended after the optional condition because it must close the
                // statement.
                sql = sql + "   order by LAST_UPD_TS desc";
                // Without this assignment the command would still run the base text, which lacks
                // the location condition and the ordering.
                selectCmd.CommandText = sql;
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LICENSE_TYPE", licenseType);
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_TYPE", bondType);
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "CAN", can);
                if (LocNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LOCATION_NO", LocNo);
                }
                _daoImpl.AddRange(selectCmd, dbparam);


                rdr = selectCmd.ExecuteReader();
                while (rdr.Read())
                {
                    McsBondHistoryDto mcsBondHistoryDtoList = new McsBondHistoryDto();
                    mcsBondHistoryDtoList = this.rsToDtoHistory(rdr);
                    mcsBondHistoryDto.Add(mcsBondHistoryDtoList);
                }
            }
            catch (Exception sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.getDataForBondHistoryList()" + sqlEx.Message, sqlEx);

                throw new Exception("Exception@ McsBondDaoSql.getDataForBondHistoryList()" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (selectCmd != null) selectCmd.Dispose();
                if (conn != null) conn.Close();
            }
            return mcsBondHistoryDto;
        }

        /// <summary>
        /// Lists bonds for the expiring-bond report: those with one of the query's two status codes
        /// and an expiration before date, in ascending BOND_EXP_DATE order. Every row is mapped by
        /// rsToDto, so each DTO carries all bond columns.
        /// </summary>
        public List<McsBondDto> getDataForExpiringBondReport(DateTime date)
        {
            logger.debug("Entering McsBondDaoSql.getDataForExpiringBondReport()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String sql = "";
            List<McsBondDto> mcsBondDtoList = new List<McsBondDto>();
            try
            {
                sql = GET_MCS_BOND_FOR_EXPIRING_BOND_REPORT;
                int paraNumber = 1;
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, paraNumber);
                // The cut-off date is bound under the name BOND_EFF_DATE because that is the
                // query's placeholder, even though the query compares it with BOND_EXP_DATE.
                _daoImpl.PopulateIDbDataParameter(dbparam[0], "BOND_EFF_DATE", date);
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                while (rdr.Read())
                {
                    McsBondDto mcsBondDto = new McsBondDto();
                    mcsBondDto = this.rsToDto(rdr);
                    mcsBondDtoList.Add(mcsBondDto);
                }
            }
            catch (Exception sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.getDataForExpiringBondReport()" + sqlEx.Message, sqlEx);

                throw new Exception("Exception@ McsBondDaoSql.getDataForExpiringBondReport()" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (selectCmd != null) selectCmd.Dispose();
                if (conn != null) conn.Close();
            }
            return mcsBondDtoList;
        }
        /// <summary>
        /// Chooses one of four revoked-carrier queries from licenseType and maps every row with
        /// rsToDto. IFTA, PRMT or O/O, and IRP each have their own query. Any other value falls to
        /// the fuel-tax query, where licenseType is bound as FUEL_TYPE; for example, 'CNG' runs the
        /// fuel-tax query with FUEL_TYPE 'CNG'.
        /// </summary>
        public List<McsBondDto> getDataForRevokedCarrierBondReport(String licenseType)
        {
            logger.debug("Entering McsBondDaoSql.getDataForRevokedCarrierBondReport()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String sql = "";
            List<McsBondDto> mcsBondDtoList = new List<McsBondDto>();
            try
            {
                // IFTA and IRP are matched with the == operator, which compares case-sensitively,
                // while PRMT and O/O go through StringUtil.equalsIgnoreCaseOr.
                if (licenseType == "IFTA")
                {
                    sql = GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_IFTA;
                }
                else if (StringUtil.equalsIgnoreCaseOr(licenseType, "PRMT", "O/O"))
                {
                    sql = GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_PRMT;
                }
                else if (licenseType == "IRP")
                {
                    sql = GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_IRP;
                }
                else
                {
                    sql = GET_MCS_BOND_FOR_REVOKED_CARRIERS_BOND_FTAX;
                }



                // Only the fuel-tax query has a placeholder. The first branch runs the command
                // with no parameters, and the second adds the single FUEL_TYPE parameter.
                if (StringUtil.equalsIgnoreCaseOr(licenseType, "IFTA", "PRMT", "O/O","IRP"))
                {
                    conn = _daoImpl.getDatabaseConnection();
                    selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                    rdr = selectCmd.ExecuteReader();
                }
                else
                {
                    conn = _daoImpl.getDatabaseConnection();
                    selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                    // The single parameter is created straight from the command and added through
                    // Parameters.Add, instead of the array helpers used elsewhere.
                    IDbDataParameter param = selectCmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(param, "FUEL_TYPE", licenseType);
                    selectCmd.Parameters.Add(param);
                    rdr = selectCmd.ExecuteReader();
                }
                // All four queries select b.*, so rsToDto fits whichever one ran.
                while (rdr.Read())
                {
                    McsBondDto mcsBondDto = new McsBondDto();
                    mcsBondDto = this.rsToDto(rdr);
                    mcsBondDtoList.Add(mcsBondDto);
                }
            }
            catch (Exception sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.getDataForRevokedCarrierBondReport()" + sqlEx.Message, sqlEx);

                throw new Exception("Exception@ McsBondDaoSql.getDataForRevokedCarrierBondReport()" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (selectCmd != null) selectCmd.Dispose();
                if (conn != null) conn.Close();
            }
            return mcsBondDtoList;
        }

        /// <summary>
        /// Returns true when the client table chosen by licenseType holds at least one row for the
        /// account can, and false otherwise. The table follows the same dispatch as the
        /// revoked-carrier report: IFTA, PRMT or O/O, IRP, and any other value to the fuel-tax
        /// client table.
        /// </summary>
        public Boolean chkAccountExistOrNotInApp(String licenseType, int can)
        {
            Boolean isExistOrNot = false;
            logger.debug("Entering McsBondDaoSql.chkAccountExistOrNotInApp()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String sql = "";
            try
            {

                if (licenseType == "IFTA")
                {
                    sql = CHK_ACCOUNT_FOR_IFTA;
                }
                else if (StringUtil.equalsIgnoreCaseOr(licenseType, "PRMT", "O/O"))
                {
                    sql = CHK_ACCOUNT_FOR_PRMT;
                }
                else if (licenseType == "IRP")
                {
                    sql = CHK_ACCOUNT_FOR_IRP;
                }
                else
                {
                    sql = CHK_ACCOUNT_FOR_FUEL_TAX;
                }

                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, 1);
                // All four probe queries use the placeholder @CAN, so one parameter named CAN fits
                // whichever text was chosen.
                _daoImpl.PopulateIDbDataParameter(dbparam[0], "CAN", can);
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                // One Read is enough: the first row proves the account exists, and the rest of the
                // result set is discarded when the reader closes.
                if (rdr.Read())
                {
                    isExistOrNot = true;
                }
            }
            catch (Exception sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.chkAccountExistOrNotInApp()" + sqlEx.Message, sqlEx);

                throw new Exception("Exception@ McsBondDaoSql.chkAccountExistOrNotInApp()" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (selectCmd != null) selectCmd.Dispose();
                if (conn != null) conn.Close();
            }
            return isExistOrNot;
        }


        /// <summary>
        /// Returns one page of the customer's bonds as a DataSet, filled through a data adapter and
        /// sorted by the sanitized sortExpression. A non-null appType adds a LICENSE_TYPE condition
        /// bound to it; a null appType limits the rows to the two fixed types CNG and LPG.
        /// totalCount is computed when it is 0 or below and reused otherwise. currentindex and
        /// count go to givePaged as the page position and size.
        /// </summary>
        public DataSet getBondInfoForCustInq(int can, String appType, int currentindex, String sortExpression,
           SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in McsBondDaoSql.getBondInfoForCustInq()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            String sortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            // The base text already holds the WHERE with the account condition; the license
            // condition is appended after it through concateSqlQuery.
            string SQ = "select *  FROM " + SCHEMA_TRANS + ".MCS_BOND  WHERE CAN = @CAN_IN";
            IDbDataAdapter selectAdapter = null;
            DataSet ds = new DataSet();
            String SQL = "";
            try
            {
                selectAdapter = _daoImpl.CreateIDbDataAdapter();
                // i counts the parameters the final statement needs, and it sizes the array below.
                int i = 0;

                if (can > 0)
                {
                    i = i + 1;
                }

                if (appType != null)
                {
                    SQ = ConcateSqlQueryUtil.concateSqlQuery(SQ, " LICENSE_TYPE = @LICENSE_TYPE");
                    i = i + 1;
                }
                else
                {
                    // The fixed type list needs no parameter, so i is not incremented in this
                    // branch.
                    SQ = ConcateSqlQueryUtil.concateSqlQuery(SQ, " LICENSE_TYPE IN ('CNG','LPG')");
                }

                sortExpression = sanitizeSortExpression(sortExpression);
                SQL = SQ + "  ORDER BY " + sortExpression + " " + sortDir + " ";
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQL);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, i);
                int j = 0;
                int nork = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[j++], "CAN_IN", can);
                    nork = nork + 1;
                }
                if (appType != null)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[j++], "LICENSE_TYPE", appType);
                    nork = nork + 1;
                }

                // The count is recomputed whenever the caller passes 0 or a negative value,
                // whereas the grid methods recompute only for -1.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(conn, dbparam, SQL);
                }

                // givePaged receives both the sanitized sort text and sortDir, and the command it
                // returns becomes the adapter's select command.
                selectAdapter.SelectCommand = _daoImpl.givePaged(conn, dbparam, SQL, currentindex, count, sortExpression, sortDir, totalCount);

                // Fill runs the paged command and loads the result into ds, which is returned even
                // when no row matches.
                selectAdapter.Fill(ds);

            }
            catch (Exception transEx)
            {
                logger.fatal("Exception in McsBondDaoSql.getBondInfoForCustInq() " + transEx.Message, transEx);
                throw new Exception("Exception @ McsBondDaoSql.getBondInfoForCustInq() @ " + transEx.Message, transEx);
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            return ds;
        }

        /// <summary>
        /// Returns true when the account has at least one MCS_BOND row, by reading the COUNT column
        /// of CHK_MCS_BOND_FOR_CUST. count starts at -1, and that value stays only if no row is
        /// read, which still yields false.
        /// </summary>
        public Boolean chkForCustomerUpdate(int accNo)
        {
            logger.debug("Entering McsBondDaoSql.chkForCustomerUpdate()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String sql = "";
            int count = -1;
            Boolean isExist = false;
            try
            {
                sql = CHK_MCS_BOND_FOR_CUST;
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, 1);
                _daoImpl.PopulateIDbDataParameter(dbparam[0], "CAN", accNo);
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                if (rdr.Read())
                {
                    // Convert.ToInt32 accepts whichever integer type the provider returns for
                    // COUNT(*).
                    count = Convert.ToInt32(rdr["COUNT"]);
                    if (count > 0)
                    {
                        isExist = true;
                    }
                }
            }
            catch (Exception sqlEx)
            {
                logger.fatal("Exception in McsBondDaoSql.chkForCustomerUpdate()" + sqlEx.Message, sqlEx);

                throw new Exception("Exception@ McsBondDaoSql.chkForCustomerUpdate()" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (selectCmd != null) selectCmd.Dispose();
                if (conn != null) conn.Close();
            }
            return isExist;
        }
        /// <summary>
        /// Inquiry-screen counterpart of getBondDetailsForUpdateGrid, with the same criteria,
        /// paging and totalCount rule, but over MCS_BOND alone. Conditions use the bond's own
        /// columns without table prefixes, and names are matched against the bond's LEGAL_NAME and
        /// DBA rather than a business-client row. Blank strings are skipped after trimming; a null
        /// string throws from Trim and is rewrapped.
        /// </summary>
        public List<McsBondDto> getBondDetailsForInquiryGrid(int accNo, int bondUid, int tin, int usdot, String bondType, String licenseType, short locNo
            , String legalName, String dba, String SortExpression,
            SortDirection SortDirection, int PageNo, int BlockSize, ref int totalCount)
        {
            logger.debug("Entering McsBondDaoSql.getBondDetailsForInquiryGrid()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String whClause = "";
            int NoOfPara = 0;
            List<McsBondDto> mcsBondList = new List<McsBondDto>();
            string strsortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

            Dictionary<String, object> args = new Dictionary<String, object>();
            args.Add("accNo", accNo);
            args.Add("tin", tin);
            args.Add("bondType", bondType);
            args.Add("licenseType", licenseType);
            args.Add("Startinedx", PageNo);
            args.Add("Endindex", BlockSize);
            args.Add("SortExpression", SortExpression);
            args.Add("SortDirection", SortDirection);
            try
            {
                if (accNo > 0)
                {
                    // These condition blocks and the parameter blocks below must keep the same
                    // order and the same tests, because NoOfPara sizes the array and i fills it by
                    // position.
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " CAN = @CAN ");
                    NoOfPara++;
                }

                if (tin > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " TIN = @TIN ");
                    NoOfPara++;
                }
                if (usdot > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " USDOT_NBR = @USDOT_NBR ");
                    NoOfPara++;
                }
                if (bondUid > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " UID1 = @UID1 ");
                    NoOfPara++;
                }
                if (bondType.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " BOND_TYPE = @BOND_TYPE ");
                    NoOfPara++;
                }
                if (licenseType.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " LICENSE_TYPE = @LICENSE_TYPE ");
                    NoOfPara++;
                }

                if (locNo > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " LOCATION_NO = @LOCATION_NO ");
                    NoOfPara++;
                }
                if (legalName.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " LEGAL_NAME LIKE @LEGAL_NAME ");
                    NoOfPara++;
                }

                if (dba.Trim() != "")
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " DBA LIKE @DBA ");
                    NoOfPara++;
                }                

                SortExpression = sanitizeSortExpression(SortExpression);
                String sortClause = " ORDER BY " + SortExpression + " " + strsortDir;
                String SQ = "";
                // GET_MCS_BOND_FOR_INQ_GRID ends with a line break and has no WHERE, so whClause
                // is placed directly after it.
                SQ = GET_MCS_BOND_FOR_INQ_GRID + whClause+ sortClause;
                int i = 0;
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQ);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, NoOfPara);
                if (accNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "CAN", accNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "TIN", tin);
                }
                if (usdot > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "USDOT_NBR", usdot);
                }
                if (bondUid > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", bondUid);
                }
                if (bondType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_TYPE", bondType);
                }
                if (licenseType.Trim() != "")
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LICENSE_TYPE", licenseType);
                }

                if (locNo > 0)
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LOCATION_NO", locNo);
                }
                if (legalName.Trim() != "")
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LEGAL_NAME", _daoImpl.getNameSearchWildCard(legalName));
                }

                if (dba.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "DBA", _daoImpl.getNameSearchWildCard(dba));
                }

                // Only -1 triggers the count query, as in the update grid.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, dbparam, SQ);
                }

                // As in the update grid, the paged command replaces selectCmd, with the page start
                // and size taken from PageNo and BlockSize.
                selectCmd = _daoImpl.givePaged(conn, dbparam, SQ, PageNo, BlockSize, SortExpression, "", totalCount);

                rdr = selectCmd.ExecuteReader();
                while (rdr.Read())
                {
                    McsBondDto mcsBondDto = new McsBondDto();
                    mcsBondDto.Uid = _daoImpl.getIntValue(rdr, "UID1");
                    // The query selects *, yet only the grid's fields are copied, so fields such
                    // as BankName, BondEffDate and BondExpDate stay at their defaults.
                    mcsBondDto.LegalName = _daoImpl.getStringValue(rdr, "LEGAL_NAME");
                    mcsBondDto.BondNbr = _daoImpl.getStringValue(rdr, "BOND_NBR");
                    mcsBondDto.Dba = _daoImpl.getStringValue(rdr, "DBA");
                    mcsBondDto.UsdotNbr = _daoImpl.getIntValue(rdr, "USDOT_NBR");
                    mcsBondDto.Tin = _daoImpl.getIntValue(rdr, "TIN");
                    mcsBondDto.LicenseType = _daoImpl.getStringValue(rdr, "LICENSE_TYPE");
                    mcsBondDto.BondType = _daoImpl.getStringValue(rdr, "BOND_TYPE");
                    mcsBondDto.BondAmount = _daoImpl.getDecimalValue(rdr, "BOND_AMOUNT");
                    mcsBondDto.BondPrdFrmDt = _daoImpl.getDateTimeValue(rdr, "BOND_PRD_FRM_DT");
                    mcsBondDto.BondPrdToDt = _daoImpl.getDateTimeValue(rdr, "BOND_PRD_TO_DT");
                    mcsBondDto.BondReason = _daoImpl.getStringValue(rdr, "BOND_REASON");
                    mcsBondDto.BondStatus = _daoImpl.getStringValue(rdr, "BOND_STATUS");
                    mcsBondDto.Can = _daoImpl.getIntValue(rdr, "CAN");
                    mcsBondDto.LocationNo = _daoImpl.getStringValue(rdr, "LOCATION_NO");

                    mcsBondList.Add(mcsBondDto);
                }


            }
            catch (Exception sqlEx)
            {
                logger.fatal("Exception occured in McsBondDaoSql.getBondDetailsForInquiryGrid()-Data[" + SerializationUtil.GiveStringOfParas(args) + "]" + sqlEx.Message, sqlEx);
                throw new Exception("Exception @ McsBondDaoSql.getBondDetailsForInquiryGrid() @ " + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting McsBondDaoSql.getBondDetailsForInquiryGrid()");
            return mcsBondList;
        }
        /// <summary>
        /// Unpaged report over MCS_BOND built from the same criteria as the inquiry grid, always
        /// ordered by LAST_UPD_TS descending. Strings are tested only for null here, so an empty
        /// string is still a criterion: bondType '' adds BOND_TYPE = '' and matches only rows with
        /// that exact value. A non-default effDate keeps bonds effective on or after it that have
        /// not yet expired by the server clock. A bond effective after effDate but already expired
        /// is dropped.
        /// </summary>
        public List<McsBondDto> getBondDetailsForReport(int accNo, int bondUid, int tin, int usdot, String bondType, String licenseType, short locNo
            , String legalName, String dba,DateTime effDate)
        {
            logger.debug("Entering McsBondDaoSql.getBondDetailsForReport()");
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rdr = null;
            String whClause = "";
            int NoOfPara = 0;
            List<McsBondDto> mcsBondList = new List<McsBondDto>();
           

            try
            {
                if (accNo > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " CAN = @CAN ");
                    NoOfPara++;
                }

                if (tin > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " TIN = @TIN ");
                    NoOfPara++;
                }
                if (usdot > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " USDOT_NBR = @USDOT_NBR ");
                    NoOfPara++;
                }
                if (bondUid > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " UID1 = @UID1 ");
                    NoOfPara++;
                }
                // Here null is the only way to leave a string criterion out, whereas the grids
                // also skip blank strings.
                if (bondType != null)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " BOND_TYPE = @BOND_TYPE ");
                    NoOfPara++;
                }
                if (licenseType != null)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " LICENSE_TYPE = @LICENSE_TYPE ");
                    NoOfPara++;
                }

                if (locNo > 0)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " LOCATION_NO = @LOCATION_NO ");
                    NoOfPara++;
                }
                if (legalName != null)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " LEGAL_NAME LIKE @LEGAL_NAME ");
                    NoOfPara++;
                }

                if (dba != null)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " DBA LIKE @DBA ");
                    NoOfPara++;
                }

                // The date conditions are added only when effDate differs from DateTime.MinValue.
                // They add two conditions but only one parameter, because GETDATE() is evaluated
                // by the server and needs no binding, so NoOfPara grows by one.
                if (effDate != DateTime.MinValue)
                {
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " BOND_EFF_DATE >= @BOND_EFF_DATE ");
                    whClause = ConcateSqlQueryUtil.concateSqlQuery(whClause, " BOND_EXP_DATE >= GETDATE() ");
                    NoOfPara++;
                }

                // The fixed ordering needs no sanitizing, since it contains no caller input.
                String sortClause = " ORDER BY LAST_UPD_TS desc";
                String SQ = "";
                SQ = GET_MCS_BOND_FOR_INQ_GRID + whClause + sortClause;
                int i = 0;
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, SQ);
                IDbDataParameter[] dbparam = _daoImpl.CreateIDbDataParameter(selectCmd, NoOfPara);
                if (accNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "CAN", accNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "TIN", tin);
                }
                if (usdot > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "USDOT_NBR", usdot);
                }
                if (bondUid > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "UID1", bondUid);
                }
                if (bondType != null)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_TYPE", bondType);
                }
                if (licenseType != null)
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LICENSE_TYPE", licenseType);
                }

                if (locNo > 0)
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LOCATION_NO", locNo);
                }
                if (legalName != null)
                {

                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "LEGAL_NAME", _daoImpl.getNameSearchWildCard(legalName));
                }

                if (dba != null)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "DBA", _daoImpl.getNameSearchWildCard(dba));
                }

                if (effDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dbparam[i++], "BOND_EFF_DATE", effDate);
                }

                // Unlike the grid methods, this one runs the command it created directly, after
                // adding the parameters, with no paging and no count query.
                _daoImpl.AddRange(selectCmd, dbparam);
                rdr = selectCmd.ExecuteReader();
                while (rdr.Read())
                {
                    McsBondDto mcsBondDto = new McsBondDto();
                    mcsBondDto.Uid = _daoImpl.getIntValue(rdr, "UID1");
                    mcsBondDto.LegalName = _daoImpl.getStringValue(rdr, "LEGAL_NAME");
                    mcsBondDto.BondNbr = _daoImpl.getStringValue(rdr, "BOND_NBR");
                    mcsBondDto.Dba = _daoImpl.getStringValue(rdr, "DBA");
                    mcsBondDto.UsdotNbr = _daoImpl.getIntValue(rdr, "USDOT_NBR");
                    mcsBondDto.Tin = _daoImpl.getIntValue(rdr, "TIN");
                    mcsBondDto.LicenseType = _daoImpl.getStringValue(rdr, "LICENSE_TYPE");
                    mcsBondDto.BondType = _daoImpl.getStringValue(rdr, "BOND_TYPE");
                    mcsBondDto.BondAmount = _daoImpl.getDecimalValue(rdr, "BOND_AMOUNT");
                    mcsBondDto.BondPrdFrmDt = _daoImpl.getDateTimeValue(rdr, "BOND_PRD_FRM_DT");
                    mcsBondDto.BondPrdToDt = _daoImpl.getDateTimeValue(rdr, "BOND_PRD_TO_DT");
                    mcsBondDto.BondReason = _daoImpl.getStringValue(rdr, "BOND_REASON");
                    mcsBondDto.BondStatus = _daoImpl.getStringValue(rdr, "BOND_STATUS");
                    mcsBondDto.Can = _daoImpl.getIntValue(rdr, "CAN");
                    mcsBondDto.LocationNo = _daoImpl.getStringValue(rdr, "LOCATION_NO");

                    mcsBondList.Add(mcsBondDto);
                }


            }
            catch (Exception sqlEx)
            {
                // The error is logged with its message only, then rethrown as a plain Exception
                // with the original inside.
                logger.fatal("Exception occured in McsBondDaoSql.getBondDetailsForReport()" + sqlEx.Message, sqlEx);
                throw new Exception("Exception @ McsBondDaoSql.getBondDetailsForReport() @ " + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting McsBondDaoSql.getBondDetailsForReport()");
            return mcsBondList;
        }
    }//class
}//namespace
