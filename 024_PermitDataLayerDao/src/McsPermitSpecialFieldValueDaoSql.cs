/*
 * Stores and reads values of special fields in the coo.MCS_PERMIT_SPL_FIELD_VAL table. Each value
 * is keyed by account, permit code, year, month, supplement sequence and number, screen, user
 * control, field id and row id. Every public method follows the same path: it opens a connection
 * through the inherited getDatabaseConnection, builds a command from one of the SQL texts held in
 * the static fields, fills a fixed-size parameter array by name, runs it, and releases the reader,
 * command and connection in a finally block. Read results become objects through rsToDto or
 * rsToVo, and failures are logged with the inputs and rethrown as DaoException. No connection,
 * command or reader outlives a call, so the methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using PermitDataLayer.Dao;
using PermitDataLayer.Dao.sql;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

/// <summary>
/// Class is used as for Dao
/// </summary>
///
/// McsPermitSpecialFieldValueDaoSql.cs
/// Mon Nov 08 18:05:56 IST 2010

public class McsPermitSpecialFieldValueDaoSql : BasicDaoSql, PermitSpecialFieldValueDao
{
    /// <summary>
    /// The new modifier hides a logger member inherited from BasicDaoSql, and this one is built
    /// from this class's own type.
    /// </summary>
    private static new AppLogger logger = new AppLogger(typeof(McsPermitSpecialFieldValueDaoSql));

    /// <summary>
    /// Fourteen columns and fourteen placeholders. insertMcsPermitSpecialFieldValueDto must supply
    /// one parameter for each placeholder name. ROW_ID is not generated here, so the caller's DTO
    /// must already carry the row number to store.
    /// </summary>
    private static string SQL_INSERT_MCS_PERMIT_SPECIAL_FIELD_VALUE = @"INSERT INTO coo.MCS_PERMIT_SPL_FIELD_VAL
            (ACCOUNT_NBR,
             PERMIT_CD,
             PERMIT_CCYY,
             SUP_SEQ_NBR,
             SUP_NBR,
             SCREEN_ID,
             USERCONTROL_ID,
             SP_F_ID,
             FIELD_VAL,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             ROW_ID,
             OFFICE_ID, PERMIT_MM)
            VALUES
            (@ACCOUNT_NBR,
             @PERMIT_CD,
             @PERMIT_CCYY,
             @SUP_SEQ_NBR,
             @SUP_NBR,
             @SCREEN_ID,
             @USERCONTROL_ID,
             @SP_F_ID,
             @FIELD_VAL,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
            @ROW_ID,
            @OFFICE_ID , @PERMIT_MM)";

    /// <summary>
    /// Only FIELD_VAL, LAST_UPD_TS, LAST_UPD_USERID and OFFICE_ID change. The ten key columns in
    /// the WHERE clause are the same set GET_MCS_PERMIT_SPL_FIELD_VAL_DTO filters on, and none of
    /// them can be changed through this statement.
    /// </summary>
    private const string SQL_UPDATE_MCS_PERMIT_SPECIAL_FIELD_VALUE = @"UPDATE coo.MCS_PERMIT_SPL_FIELD_VAL
            SET FIELD_VAL = @FIELD_VAL,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID=@OFFICE_ID
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                  PERMIT_CD = @PERMIT_CD AND
                  PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM AND 
                  SUP_SEQ_NBR = @SUP_SEQ_NBR AND
                  SUP_NBR = @SUP_NBR AND
                  SCREEN_ID = @SCREEN_ID AND
                  USERCONTROL_ID = @USERCONTROL_ID AND
                  SP_F_ID = @SP_F_ID AND
                  ROW_ID=@ROW_ID  ";

    /// <summary>
    /// Matches every field value on one screen of a permit supplement and month. When a user
    /// control is given, the eight-argument getPermitSpecialFieldValueList passes this text to
    /// ConcateSqlQueryUtil.concateSqlQuery together with a USERCONTROL_ID condition.
    /// </summary>
    private static string GET_MCS_PERMIT_SPL_FIELD_VAL = @"SELECT *
                  FROM coo.MCS_PERMIT_SPL_FIELD_VAL
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM AND 
                        SUP_SEQ_NBR = @SUP_SEQ_NBR AND
                        SUP_NBR = @SUP_NBR AND
                        SCREEN_ID = @SCREEN_ID";

    /// <summary>
    /// Joins each value row to its definition in MCS_PERMIT_SPL_FIELD on permit code, screen, field
    /// id and user control, and keeps only definitions with the given PERMIT_SEQ_NBR. A value with
    /// no matching definition row is left out of the result. Both tables carry USERCONTROL_ID, so
    /// an added condition has to name the SV alias to avoid an ambiguous column, as
    /// getPermitSpecialFieldValueVo does.
    /// </summary>
    private static string GET_MCS_PERMIT_SPL_FIELD_VAL_VO = @"SELECT SV.*, S.PERMIT_SEQ_NBR, S.FIELD_NAME, S.FIELD_NAME_F, S.FIELD_DESC,S.FIELD_DESC_F
                  FROM coo.MCS_PERMIT_SPL_FIELD_VAL SV, coo.MCS_PERMIT_SPL_FIELD S
                  WHERE S.PERMIT_CD = SV.PERMIT_CD AND
                        S.SCREEN_ID = SV.SCREEN_ID AND
                        S.SP_F_ID = SV.SP_F_ID AND
                        S.USERCONTROL_ID = SV.USERCONTROL_ID AND
                        SV.ACCOUNT_NBR = @ACCOUNT_NBR AND
                        SV.PERMIT_CD = @PERMIT_CD AND
                        SV.PERMIT_CCYY = @PERMIT_CCYY AND SV.PERMIT_MM = @PERMIT_MM AND 
                        SV.SUP_SEQ_NBR = @SUP_SEQ_NBR AND
                        SV.SUP_NBR = @SUP_NBR AND
                        SV.SCREEN_ID = @SCREEN_ID AND
                        S.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

    /// <summary>
    /// Same filter as GET_MCS_PERMIT_SPL_FIELD_VAL without SCREEN_ID. It therefore returns the
    /// values of every screen for one permit supplement and month.
    /// </summary>
    private static string GET_MCS_PERMIT_SPL_FIELD_VAL2 = @"SELECT *
                  FROM coo.MCS_PERMIT_SPL_FIELD_VAL
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM AND 
                        SUP_SEQ_NBR = @SUP_SEQ_NBR AND
                        SUP_NBR = @SUP_NBR";

    /// <summary>
    /// Filters on all ten key columns, the same set as the update. It picks out the row that an
    /// update with the same key values would change, and getPermitSpecialFieldValueDto reads only
    /// the first row it returns.
    /// </summary>
    private static string GET_MCS_PERMIT_SPL_FIELD_VAL_DTO = @"SELECT *
                  FROM coo.MCS_PERMIT_SPL_FIELD_VAL
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM AND 
                        SUP_SEQ_NBR = @SUP_SEQ_NBR AND
                        SUP_NBR = @SUP_NBR AND
                        SCREEN_ID= @SCREEN_ID AND 
                        USERCONTROL_ID = @USERCONTROL_ID AND
                        SP_F_ID = @SP_F_ID AND
                        ROW_ID = @ROW_ID";

    /// <summary>
    /// SCREEN_ID, USERCONTROL_ID and ROW_ID are not in the filter. One call therefore removes every
    /// row of that field id for the permit supplement and month, across all screens, user controls
    /// and row ids.
    /// </summary>
    private static string DELETE_MCS_PERMIT_SPL_FIELD_VAL_DTO = @"DELETE FROM coo.MCS_PERMIT_SPL_FIELD_VAL
              WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                    PERMIT_CD = @PERMIT_CD AND
                    PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM AND 
                    SUP_SEQ_NBR = @SUP_SEQ_NBR AND
                    SUP_NBR = @SUP_NBR AND
                    SP_F_ID = @SP_F_ID";

    /**
     * This method inserts the McsPermitSpecialFieldValueDto
     * @param McsPermitSpecialFieldValueDto - McsPermitSpecialFieldValueDto
     * @return void
     * @MethodType - Insert
     */
    public void insertMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto)
    {
        logger.debug("Entering McsPermitSpecialFieldValueDaoSql.insertMcsPermitSpecialFieldValueDto()");
        DbConnection conn = null;
        DbCommand insertCmd = null;

        try
        {
            // A fresh connection is taken for this one statement and closed in the finally block
            // below.
            conn = this.getDatabaseConnection();
            insertCmd = this.CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_SPECIAL_FIELD_VALUE);

            // The count 14 must cover every PopulateDBParameter call below, since each call takes
            // the next slot through i++. Adding a column to the insert means raising this count as
            // well.
            DbParameter[] dbParameters = this.CreateDBParameter(insertCmd, 14);
            int i = 0;
            // 1-ACCOUNT NBRT
            this.PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", mcsPermitSpecialFieldValueDto.getAccountNbr());
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CD", mcsPermitSpecialFieldValueDto.getPermitCd());
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", mcsPermitSpecialFieldValueDto.getPermitCcyy());
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[i++], "SUP_SEQ_NBR", mcsPermitSpecialFieldValueDto.getSupSeqNbr());
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[i++], "SUP_NBR", mcsPermitSpecialFieldValueDto.getSupNbr());
            // 6-SCREEN_ID
            this.PopulateDBParameter(dbParameters[i++], "SCREEN_ID", mcsPermitSpecialFieldValueDto.getScreenId());
            // 7-USERCONTROL_ID
            this.PopulateDBParameter(dbParameters[i++], "USERCONTROL_ID", mcsPermitSpecialFieldValueDto.getUserControlId());
            //8-SP_F_ID
            this.PopulateDBParameter(dbParameters[i++], "SP_F_ID", mcsPermitSpecialFieldValueDto.getSpecialFieldId());
            // 9-FIELD_VAL
            this.PopulateDBParameter(dbParameters[i++], "FIELD_VAL", mcsPermitSpecialFieldValueDto.getFieldValue());
            // 10-LAST_UPD_TS
            this.PopulateDBParameter(dbParameters[i++], "LAST_UPD_TS", mcsPermitSpecialFieldValueDto.getLastUpdTs());
            // 11-LAST_UPD_USERID
            this.PopulateDBParameterToUpper(dbParameters[i++], "LAST_UPD_USERID", mcsPermitSpecialFieldValueDto.getLastUpdUserid());
            //12 row_id
            this.PopulateDBParameter(dbParameters[i++], "ROW_ID", mcsPermitSpecialFieldValueDto.RowId);
            // OFFICE_ID has no numbered comment of its own; it is the thirteenth value filled and
            // PERMIT_MM the fourteenth.
            this.PopulateDBParameter(dbParameters[i++], "OFFICE_ID", mcsPermitSpecialFieldValueDto.OfficeId);
            //13   permit_mm
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_MM", mcsPermitSpecialFieldValueDto.PermitMm);
            // Parameters are attached in one AddRange call only after every slot has been filled.
            insertCmd.Parameters.AddRange(dbParameters);
            // The affected-row count is not read, so a successful insert returns nothing to the
            // caller.
            insertCmd.ExecuteNonQuery();
        }
        catch (DbException e)
        {
            // Only DbException is caught here. An exception of another type, such as an index past
            // the end of the parameter array, leaves the method without this log line or wrapping.
            // The log text includes the DTO's contents as rendered by StringUtil.InvokeMethods.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoSql.insertMcsPermitSpecialFieldValueDto()-Data[" + StringUtil.InvokeMethods(mcsPermitSpecialFieldValueDto) + "]" + e.Message, e);
            // The original exception is kept as the inner exception, so callers see database
            // failures as DaoException.
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoSql.insertMcsPermitSpecialFieldValueDto():" + e.Message, e);
        }
        finally
        {
            // Both variables are checked for null because getDatabaseConnection or CreateDBCommand
            // can throw before they are assigned. The command is disposed before its connection is
            // closed.
            if (insertCmd != null)
            {
                insertCmd.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }

        }
        // Reached only when no exception escaped the try block.
        logger.debug("Exiting McsPermitSpecialFieldValueDaoSql.insertMcsPermitSpecialFieldValueDto()");
    }//end of method

    /**
     * This method updates a mcsPermitSpecialFieldValueDto in the database
     * primary key is passed as a parameter
     * @return void
     * @MethodType - Update
     */
    public void updateMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto)
    {
        logger.debug("Entering McsPermitSpecialFieldValueDaoSql.updateMcsPermitSpecialFieldValueDto()");
        DbConnection conn = null;
        DbCommand updateCmd = null;

        try
        {
            conn = this.getDatabaseConnection();
            // The same fourteen DTO values the insert uses are bound here: four feed the SET list
            // and ten form the key in the WHERE clause.
            updateCmd = this.CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_SPECIAL_FIELD_VALUE);
            // Fourteen slots, one per placeholder in the update text; the count and the number of
            // fill calls below must stay equal.
            DbParameter[] dbParameters = this.CreateDBParameter(updateCmd, 14);
            int i = 0;
            // 1-ACCOUNT NBR
            this.PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", mcsPermitSpecialFieldValueDto.getAccountNbr());
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CD", mcsPermitSpecialFieldValueDto.getPermitCd());
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", mcsPermitSpecialFieldValueDto.getPermitCcyy());
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[i++], "SUP_SEQ_NBR", mcsPermitSpecialFieldValueDto.getSupSeqNbr());
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[i++], "SUP_NBR", mcsPermitSpecialFieldValueDto.getSupNbr());
            // 6-SCREEN_ID
            this.PopulateDBParameter(dbParameters[i++], "SCREEN_ID", mcsPermitSpecialFieldValueDto.getScreenId());
            // 7-USERCONTROL_ID
            this.PopulateDBParameter(dbParameters[i++], "USERCONTROL_ID", mcsPermitSpecialFieldValueDto.getUserControlId());
            //8-SP_F_ID
            this.PopulateDBParameter(dbParameters[i++], "SP_F_ID", mcsPermitSpecialFieldValueDto.getSpecialFieldId());
            // 9-FIELD_VAL
            this.PopulateDBParameter(dbParameters[i++], "FIELD_VAL", mcsPermitSpecialFieldValueDto.getFieldValue());
            // 10-LAST_UPD_TS
            this.PopulateDBParameter(dbParameters[i++], "LAST_UPD_TS", mcsPermitSpecialFieldValueDto.getLastUpdTs());
            // 11-LAST_UPD_USERID
            this.PopulateDBParameterToUpper(dbParameters[i++], "LAST_UPD_USERID", mcsPermitSpecialFieldValueDto.getLastUpdUserid());
            //12 row_id
            this.PopulateDBParameter(dbParameters[i++], "ROW_ID", mcsPermitSpecialFieldValueDto.RowId);
            // OFFICE_ID is an updated value, not part of the key, so a new office id is written
            // onto the matched row.
            this.PopulateDBParameter(dbParameters[i++], "OFFICE_ID", mcsPermitSpecialFieldValueDto.OfficeId);
            //13 PERMIT_MM
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_MM", mcsPermitSpecialFieldValueDto.PermitMm);
            updateCmd.Parameters.AddRange(dbParameters);
            // If no row matches all ten key values, nothing changes and the method still returns
            // normally, because the row count is ignored.
            updateCmd.ExecuteNonQuery();
        }
        catch (DbException e)
        {
            // As in the insert, only DbException is logged with the DTO contents and wrapped.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoSql.updateMcsPermitSpecialFieldValueDto()-Data[" + StringUtil.InvokeMethods(mcsPermitSpecialFieldValueDto) + "]" + e.Message, e);
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoSql.updateMcsPermitSpecialFieldValueDto():" + e.Message, e);
        }
        finally
        {
            if (updateCmd != null)
            {
                updateCmd.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }
        }
        // Reached only when the update ran without an exception.
        logger.debug("Exiting McsPermitSpecialFieldValueDaoSql.updateMcsPermitSpecialFieldValueDto()");

    }//end of method


    /**
     * This method trieves the PermitSpecialFieldValueDto by id and required parameters
     * @param accountNbr - accountNbr
     * @param permitCD - permitCD
     * @param permitYear - permitYear
     * @param seqNbr - seqNbr
     * @param suppNbr - suppNbr
     * @param screenid - screenid
     * @param usercontrolid - usercontrolid
     * @return Collection
     * @MethodType - Get
     */
    public List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int screenid, int usercontrolid, Int16 permitMm)
    {
        logger.debug("Entering in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()");
        List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueList = new List<McsPermitSpecialFieldValueDto>();

        DbConnection conn = null;
        DbCommand cmdSelect = null;
        DbDataReader dr = null;

        // qParams is used only to build the log text when a failure occurs.
        Dictionary<string, object> qParams = new Dictionary<string, object>();
        qParams.Add("accountNbr", accountNbr);
        qParams.Add("permitCD", permitCD);
        qParams.Add("permitYear", permitYear);
        qParams.Add("seqNbr", seqNbr);
        qParams.Add("suppNbr", suppNbr);
        qParams.Add("permitMm", permitMm);

        try
        {
            string sql = "";
            // Seven parameters are always bound: account, permit code, year, supplement sequence,
            // supplement number, screen and PERMIT_MM.
            int paraCount = 7;
            // A usercontrolid of -1 means no user-control filter: the base query runs and rows of
            // every user control on the screen match. Any other value, zero included, adds the
            // USERCONTROL_ID condition and one more parameter. For example, 5 gives paraCount 8
            // with the extra value in slot 7, while -1 keeps paraCount at 7 with slots 0 to 6.
            if (usercontrolid != -1)
            { sql = ConcateSqlQueryUtil.concateSqlQuery(GET_MCS_PERMIT_SPL_FIELD_VAL, "USERCONTROL_ID = @USERCONTROL_ID"); paraCount++; }
            else
            { sql = GET_MCS_PERMIT_SPL_FIELD_VAL; }
            conn = this.getDatabaseConnection();
            cmdSelect = this.CreateDBCommand(conn, sql);
            DbParameter[] dbParameters = this.CreateDBParameter(cmdSelect, paraCount);

            int i = 0;
            // 1-ACCOUNT NBR
            this.PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CD", permitCD);
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", permitYear);
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[i++], "SUP_SEQ_NBR", seqNbr);
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[i++], "SUP_NBR", suppNbr);
            // 6-SCREEN_ID
            this.PopulateDBParameter(dbParameters[i++], "SCREEN_ID", screenid);
            // PERMIT_MM fills the seventh slot, index 6.
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_MM", permitMm);
            // This test must match the one that sized the array above; otherwise the extra slot
            // would be missing or left unfilled.
            if (usercontrolid != -1)
            { this.PopulateDBParameter(dbParameters[i++], "USERCONTROL_ID", usercontrolid); }

            cmdSelect.Parameters.AddRange(dbParameters);
            // Every matching row is turned into a DTO by rsToDto while the reader advances. With
            // no match, the empty list created above is returned, not null.
            dr = cmdSelect.ExecuteReader();
            while (dr.Read())
            {
                mcsPermitSpecialFieldValueList.Add(this.rsToDto(dr));
            }
        }
        catch (Exception e)
        {
            // Any exception, not only DbException, is logged with the query inputs and rethrown as
            // DaoException carrying the original.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()-Data[" + StringUtil.GiveStringOfParas(qParams) + "] " + e.Message, e);
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()" + e.Message, e);
        }
        finally
        {
            // The reader is closed first, then the command disposed, then the connection closed.
            // The reader cannot outlive the connection it reads from.
            if (dr != null)
            {
                dr.Close();
            }
            if (cmdSelect != null)
            {
                cmdSelect.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }
        }
        logger.debug("Ending of McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()");
        // The list is fully built before the reader and connection are released, so the caller
        // holds no open database resource.
        return mcsPermitSpecialFieldValueList;
    }//end of method

    /**
     * This method trieves the PermitSpecialFieldValueDto by id and required parameters
     * @param accountNbr - accountNbr
     * @param permitCD - permitCD
     * @param permitYear - permitYear
     * @param seqNbr - seqNbr
     * @param suppNbr - suppNbr
     * @param screenid - screenid
     * @param usercontrolid - usercontrolid
     * @return Collection
     * @MethodType - Get
     */
    public List<McsPermitSpecialFieldValueDtoVo> getPermitSpecialFieldValueVo(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int screenid, int usercontrolid, Int16 permitMm, int permitDefSeqNbr)
    {
        logger.debug("Entering in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueVo()");
        List<McsPermitSpecialFieldValueDtoVo> mcsPermitSpecialFieldValueList = new List<McsPermitSpecialFieldValueDtoVo>();

        DbConnection conn = null;
        DbCommand cmdSelect = null;
        DbDataReader dr = null;

        // permitDefSeqNbr is logged along with the other inputs because it filters the definition
        // table in the join.
        Dictionary<string, object> qParams = new Dictionary<string, object>();
        qParams.Add("accountNbr", accountNbr);
        qParams.Add("permitCD", permitCD);
        qParams.Add("permitYear", permitYear);
        qParams.Add("seqNbr", seqNbr);
        qParams.Add("suppNbr", suppNbr);
        qParams.Add("permitMm", permitMm);
        qParams.Add("permitDefSeqNbr", permitDefSeqNbr);

        try
        {
            string sql = "";
            // Eight parameters are always bound: the seven of the list query plus PERMIT_SEQ_NBR
            // for the definition table.
            int paraCount = 8;
            // Same -1 rule as the list query, but the added condition is qualified with SV. A
            // usercontrolid of 5 gives paraCount 9 with the extra value in slot 8; -1 leaves 8
            // slots.
            if (usercontrolid != -1)
            { sql = ConcateSqlQueryUtil.concateSqlQuery(GET_MCS_PERMIT_SPL_FIELD_VAL_VO, "SV.USERCONTROL_ID = @USERCONTROL_ID"); paraCount++; }
            else
            { sql = GET_MCS_PERMIT_SPL_FIELD_VAL_VO; }
            conn = this.getDatabaseConnection();
            cmdSelect = this.CreateDBCommand(conn, sql);
            DbParameter[] dbParameters = this.CreateDBParameter(cmdSelect, paraCount);

            int i = 0;

            // 1-ACCOUNT NBR
            this.PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CD", permitCD);
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", permitYear);
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[i++], "SUP_SEQ_NBR", seqNbr);
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[i++], "SUP_NBR", suppNbr);
            // 6-SCREEN_ID
            this.PopulateDBParameter(dbParameters[i++], "SCREEN_ID", screenid);
            // 7-PERMIT_MM
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_MM", permitMm);
            //8 PERMIT_SEQ_NBR
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_SEQ_NBR", permitDefSeqNbr);
            // Must mirror the test that raised paraCount, so the last slot is filled exactly when
            // it exists.
            if (usercontrolid != -1)
            { this.PopulateDBParameter(dbParameters[i++], "USERCONTROL_ID", usercontrolid); }

            cmdSelect.Parameters.AddRange(dbParameters);
            dr = cmdSelect.ExecuteReader();
            while (dr.Read())
            {
                // rsToVo is used here because only this query returns the definition columns from
                // the join.
                mcsPermitSpecialFieldValueList.Add(this.rsToVo(dr));
            }
        }
        catch (Exception e)
        {
            // Any failure is logged with the inputs, including permitDefSeqNbr, and wrapped in
            // DaoException.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueVo()-Data[" + StringUtil.GiveStringOfParas(qParams) + "] " + e.Message, e);
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueVo()" + e.Message, e);
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
            if (cmdSelect != null)
            {
                cmdSelect.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }
        }
        logger.debug("Ending of McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueVo()");
        return mcsPermitSpecialFieldValueList;
    }//end of method

    /**
     * This method trieves the PermitSpecialFieldValueDto by id and required parameters
     * @param accountNbr - accountNbr
     * @param permitCD - permitCD
     * @param permitYear - permitYear
     * @param seqNbr - seqNbr
     * @param suppNbr - suppNbr
     * @return Collection
     * @MethodType - Get
     */
    public List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, Int16 permitMm)
    {
        logger.debug("Entering in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()");
        List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueList = new List<McsPermitSpecialFieldValueDto>();

        DbConnection conn = null;
        DbCommand cmdSelect = null;
        DbDataReader dr = null;

        Dictionary<string, object> qParams = new Dictionary<string, object>();
        qParams.Add("accountNbr", accountNbr);
        qParams.Add("permitCD", permitCD);
        qParams.Add("permitYear", permitYear);
        qParams.Add("seqNbr", seqNbr);
        qParams.Add("suppNbr", suppNbr);
        qParams.Add("permitMm", permitMm);

        try
        {
            conn = this.getDatabaseConnection();
            // Uses the query without SCREEN_ID, so there is no user-control branch, six parameters
            // fill the array, and results span every screen.
            cmdSelect = this.CreateDBCommand(conn, GET_MCS_PERMIT_SPL_FIELD_VAL2);
            DbParameter[] dbParameters = this.CreateDBParameter(cmdSelect, 6);

            int i = 0;

            // 1-ACCOUNT NBR
            this.PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CD", permitCD);
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", permitYear);
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[i++], "SUP_SEQ_NBR", seqNbr);
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[i++], "SUP_NBR", suppNbr);
            // PERMIT_MM is the sixth and last slot, index 5.
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_MM", permitMm);

            cmdSelect.Parameters.AddRange(dbParameters);
            dr = cmdSelect.ExecuteReader();
            while (dr.Read())
            {
                // Each row becomes a DTO. When nothing matches, the result is an empty list rather
                // than null.
                mcsPermitSpecialFieldValueList.Add(this.rsToDto(dr));
            }
        }
        catch (Exception e)
        {
            // Any exception is logged with the six inputs and wrapped in DaoException.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()-Data[" + StringUtil.GiveStringOfParas(qParams) + "] " + e.Message, e);
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()" + e.Message, e);
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
            if (cmdSelect != null)
            {
                cmdSelect.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }
        }
        logger.debug("Ending of McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueList()");
        return mcsPermitSpecialFieldValueList;
    }//end of method

    /**
     * This method trieves the PermitSpecialFieldValueDto by id and required parameters
     * @param accountNbr - accountNbr
     * @param permitCD - permitCD
     * @param permitYear - permitYear
     * @param seqNbr - seqNbr
     * @param suppNbr - suppNbr
     * @param screenid - screenid
     * @param usercontrolid - usercontrolid
     * @param fieldId - fieldId
     * @param rowid - rowid
     * @return PermitSpecialFieldValueDto - PermitSpecialFieldValueDto
     * @MethodType - Get
     */
    public McsPermitSpecialFieldValueDto getPermitSpecialFieldValueDto(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int screenid, int usercontrolid, int fieldId, int rowid, Int16 permitMm)
    {
        logger.debug("Entering in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueDto()");
        // Stays null unless a row is read, so callers get null when no row has all ten key values.
        McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto = null;
        DbConnection conn = null;
        DbCommand cmdSelect = null;
        DbDataReader dr = null;

        Dictionary<string, object> qParams = new Dictionary<string, object>();
        qParams.Add("accountNbr", accountNbr);
        qParams.Add("permitCD", permitCD);
        qParams.Add("permitYear", permitYear);
        qParams.Add("seqNbr", seqNbr);
        qParams.Add("suppNbr", suppNbr);
        qParams.Add("permitMm", permitMm);
        qParams.Add("fieldId", fieldId);

        try
        {
            conn = this.getDatabaseConnection();
            cmdSelect = this.CreateDBCommand(conn, GET_MCS_PERMIT_SPL_FIELD_VAL_DTO);
            // Ten slots, one per column in the WHERE clause of GET_MCS_PERMIT_SPL_FIELD_VAL_DTO.
            DbParameter[] dbParameters = this.CreateDBParameter(cmdSelect, 10);

            int i = 0;
            // 1-ACCOUNT NBR
            this.PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CD", permitCD);
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", permitYear);
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[i++], "SUP_SEQ_NBR", seqNbr);
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[i++], "SUP_NBR", suppNbr);
            // 6-SCREEN_ID
            this.PopulateDBParameter(dbParameters[i++], "SCREEN_ID", screenid);
            //7-USERCONTROL_ID
            this.PopulateDBParameter(dbParameters[i++], "USERCONTROL_ID", usercontrolid);
            //8-SP_F_ID
            this.PopulateDBParameter(dbParameters[i++], "SP_F_ID", fieldId);
            //9-ROW_ID
            this.PopulateDBParameter(dbParameters[i++], "ROW_ID", rowid);
            // PERMIT_MM takes the tenth slot, index 9.
            this.PopulateDBParameter(dbParameters[i++], "PERMIT_MM", permitMm);

            cmdSelect.Parameters.AddRange(dbParameters);
            dr = cmdSelect.ExecuteReader();
            // If rather than while: only the first row is mapped, and any further rows are
            // ignored.
            if (dr.Read())
            {
                mcsPermitSpecialFieldValueDto = this.rsToDto(dr);
            }
        }
        catch (Exception e)
        {
            // Any exception is logged with the inputs and rethrown as DaoException.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueDto()-Data[" + StringUtil.GiveStringOfParas(qParams) + "] " + e.Message, e);
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueDto()" + e.Message, e);
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
            if (cmdSelect != null)
            {
                cmdSelect.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }
        }
        logger.debug("Ending of McsPermitSpecialFieldValueDaoDb2sp.getPermitSpecialFieldValueDto()");
        // Either the first matching row as a DTO or null.
        return mcsPermitSpecialFieldValueDto;
    }//end of method

    /**
     * This method deletes the PermitSpecialFieldValueDto by id
     * @param accountNbr - accountNbr
     * @param permitCD - permitCD
     * @param permitYear - permitYear
     * @param seqNbr - seqNbr
     * @param suppNbr - suppNbr
     * @param fieldId - fieldId
     * @return void
     * @MethodType - Delete
     */
    public void deletePermitSPFieldValueDto(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int fieldId, Int16 permitMm)
    {
        logger.debug("Entering in McsPermitSpecialFieldValueDaoDb2sp.deletePermitSPFieldValueDto()");

        DbConnection conn = null;
        DbCommand deleteCmd = null;

        Dictionary<string, object> qParams = new Dictionary<string, object>();
        qParams.Add("accountNbr", accountNbr);
        qParams.Add("permitCD", permitCD);
        qParams.Add("permitYear", permitYear);
        qParams.Add("seqNbr", seqNbr);
        qParams.Add("suppNbr", suppNbr);
        qParams.Add("fieldId", fieldId);
        qParams.Add("permitMm", permitMm);

        try
        {
            conn = this.getDatabaseConnection();
            deleteCmd = this.CreateDBCommand(conn, DELETE_MCS_PERMIT_SPL_FIELD_VAL_DTO);

            // Slots here are filled by fixed index instead of a running counter. The seven indexes
            // 0 to 6 must stay within the count passed to CreateDBParameter.
            DbParameter[] dbParameters = this.CreateDBParameter(deleteCmd, 7);
            // 1-ACCOUNT NBRT
            this.PopulateDBParameter(dbParameters[0], "ACCOUNT_NBR", accountNbr);
            // 2-PERMIT CD
            this.PopulateDBParameter(dbParameters[1], "PERMIT_CD", permitCD);
            // 3-PERMIT_CCYY
            this.PopulateDBParameter(dbParameters[2], "PERMIT_CCYY", permitYear);
            // 4-SUP SEQ N
            this.PopulateDBParameter(dbParameters[3], "SUP_SEQ_NBR", seqNbr);
            // 5-SUP NBR
            this.PopulateDBParameter(dbParameters[4], "SUP_NBR", suppNbr);
            //8-SP_F_ID
            this.PopulateDBParameter(dbParameters[5], "SP_F_ID", fieldId);
            //9 permit_mm
            this.PopulateDBParameter(dbParameters[6], "PERMIT_MM", permitMm);
            deleteCmd.Parameters.AddRange(dbParameters);
            // All rows for the field id match, so one call may remove several rows or none. The
            // row count is not checked either way.
            deleteCmd.ExecuteNonQuery();

        }
        catch (Exception e)
        {
            // Any exception is logged with the inputs and rethrown as DaoException that keeps the
            // original as its inner exception.
            logger.fatal("Exception in McsPermitSpecialFieldValueDaoDb2sp.deletePermitSPFieldValueDto()-Data[" + StringUtil.GiveStringOfParas(qParams) + "] :" + e.Message);
            throw new DaoException("Exception in McsPermitSpecialFieldValueDaoDb2sp.deletePermitSPFieldValueDto()" + ": " + e.Message, e);
        }
        finally
        {
            // Same null-guarded release as the other methods, with the command disposed before the
            // connection closes.
            if (deleteCmd != null)
            {
                deleteCmd.Dispose();
            }
            if (conn != null)
            {
                conn.Close();
            }
        }
        logger.debug("Ending of McsPermitSpecialFieldValueDaoDb2sp.deletePermitSPFieldValueDto()");
    }//end of method

    /**
     * This method returns 'McsPermitSpecialFieldValueDto'
     * @param  dr The DbDataReader
     * @return McsPermitSpecialFieldValueDto
     * @MethodType - Web Application Framework
     */
    private McsPermitSpecialFieldValueDto rsToDto(DbDataReader dr)
    {
        // Returns null only when the reader itself is null. Otherwise it maps the reader's current
        // row, so the caller must already have advanced it with Read.
        McsPermitSpecialFieldValueDto dto = null;

        if (dr != null)
        {
            // Columns are looked up by name through inherited getters, and each getter matches the
            // type the DTO setter takes. Column order in the result does not matter.
            dto = new McsPermitSpecialFieldValueDto();
            // 1-ACCOUNT_NBR
            dto.setAccountNbr(this.getIntValue(dr, "ACCOUNT_NBR"));
            // 2-PERMIT_CD
            dto.setPermitCd(this.getStringValue(dr, "PERMIT_CD"));
            // 3-PERMIT_CCYY
            dto.setPermitCcyy(this.getShortValue(dr, "PERMIT_CCYY"));
            // 4-SUPP_SEQ_NBR
            dto.setSupSeqNbr(this.getIntValue(dr, "SUP_SEQ_NBR"));
            // 5-SUP_NBR
            dto.setSupNbr(this.getShortValue(dr, "SUP_NBR"));
            // 6-SCREEN_ID
            dto.setScreenId(this.getIntValue(dr, "SCREEN_ID"));
            // 7-USERCONTROL_ID
            dto.setUserControlId(this.getIntValue(dr, "USERCONTROL_ID"));
            // 8-SP_F_ID
            dto.setSpecialFieldId(this.getIntValue(dr, "SP_F_ID"));
            // 9-FIELD_VAL
            dto.setFieldValue(this.getStringValue(dr, "FIELD_VAL"));
            // 10-LAST_UPD_TS
            dto.setLastUpdTs(this.getDateTimeValue(dr, "LAST_UPD_TS"));
            // 11-LAST_UPD_USERID
            dto.setLastUpdUserid(this.getStringValue(dr, "LAST_UPD_USERID"));
            //12 row_id
            dto.RowId = this.getIntValue(dr, "ROW_ID");
            // OFFICE_ID and PERMIT_MM are read the same way. The queries passed to this method
            // select every value column with *, so both names are present.
            dto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
            dto.PermitMm = this.getShortValue(dr, "PERMIT_MM");
        }
        // The DTO is new for every row, so list entries do not share state.
        return dto;
    }//end of method

    /**
     * This method returns 'McsPermitSpecialFieldValueDtoVo'
     * @param  dr The DbDataReader
     * @return McsPermitSpecialFieldValueDtoVo
     * @MethodType - Web Application Framework
     */
    private McsPermitSpecialFieldValueDtoVo rsToVo(DbDataReader dr)
    {
        McsPermitSpecialFieldValueDtoVo dtoVo = null;

        if (dr != null)
        {
            // Maps the same fourteen value columns as rsToDto, then the definition columns taken
            // from the join.
            dtoVo = new McsPermitSpecialFieldValueDtoVo();
            // 1-ACCOUNT_NBR
            dtoVo.setAccountNbr(this.getIntValue(dr, "ACCOUNT_NBR"));
            // 2-PERMIT_CD
            dtoVo.setPermitCd(this.getStringValue(dr, "PERMIT_CD"));
            // 3-PERMIT_CCYY
            dtoVo.setPermitCcyy(this.getShortValue(dr, "PERMIT_CCYY"));
            // 4-SUPP_SEQ_NBR
            dtoVo.setSupSeqNbr(this.getIntValue(dr, "SUP_SEQ_NBR"));
            // 5-SUP_NBR
            dtoVo.setSupNbr(this.getShortValue(dr, "SUP_NBR"));
            // 6-SCREEN_ID
            dtoVo.setScreenId(this.getIntValue(dr, "SCREEN_ID"));
            // 7-USERCONTROL_ID
            dtoVo.setUserControlId(this.getIntValue(dr, "USERCONTROL_ID"));
            // 8-SP_F_ID
            dtoVo.setSpecialFieldId(this.getIntValue(dr, "SP_F_ID"));
            // 9-FIELD_VAL
            dtoVo.setFieldValue(this.getStringValue(dr, "FIELD_VAL"));
            // 10-LAST_UPD_TS
            dtoVo.setLastUpdTs(this.getDateTimeValue(dr, "LAST_UPD_TS"));
            // 11-LAST_UPD_USERID
            dtoVo.setLastUpdUserid(this.getStringValue(dr, "LAST_UPD_USERID"));
            //12 row_id
            dtoVo.RowId = this.getIntValue(dr, "ROW_ID");
            dtoVo.OfficeId = this.getStringValue(dr, "OFFICE_ID");
            dtoVo.PermitMm = this.getShortValue(dr, "PERMIT_MM");
            // PERMIT_SEQ_NBR and the name and description columns come from the joined definition
            // table. They appear only in the GET_MCS_PERMIT_SPL_FIELD_VAL_VO result, which is the
            // only query whose rows reach this method.
            dtoVo.PermitSeqNbr = this.getIntValue(dr, "PERMIT_SEQ_NBR");
            dtoVo.FieldName = this.getStringValue(dr, "FIELD_NAME");
            dtoVo.FieldNameF = this.getStringValue(dr, "FIELD_NAME_F");
            dtoVo.FieldDesc = this.getStringValue(dr, "FIELD_DESC");
        }
        // Null only for a null reader, as in rsToDto.
        return dtoVo;
    }//end of method

}//end of class
