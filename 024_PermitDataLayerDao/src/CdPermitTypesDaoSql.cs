/*
 * Reads and writes rows of coo.CD_PERMIT_TYPE, where one permit code in a base jurisdiction can
 * have several rows told apart by PERMIT_SEQ_NBR. Most reads pick one row per code with a
 * correlated MAX(PERMIT_SEQ_NBR) subquery, sometimes limited to TRANS_STAT_IND 'C', active status
 * 'A' and an effective/expiry date window, and turn each row into a CdPermitTypesDto through
 * rsToDto. Each public method opens its own connection, builds a command from a static SQL string,
 * fills a fixed-size parameter array in a set order, and closes the connection in a finally block.
 * Failures are logged, mostly together with the call's inputs, and rethrown wrapped in
 * DaoException. The paged listing builds its SQL at run time and hands paging and counting to
 * givePaged and givePagedCount.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using GenUtil.Util;
using PermitDataLayer.Dao;

#endregion

/// <summary>
/// Data access for permit types on top of BasicDaoSql, whose helpers (getDatabaseConnection,
/// CreateDBCommand, CreateDBParameter, PopulateDBParameter, the get*Value readers, givePaged,
/// givePagedCount, ProviderName) are called here without being defined in this class. No connection
/// or command is kept between calls; the only shared state is the static logger and the SQL
/// strings.
/// </summary>
public class CdPermitTypesDaoSql : PermitDataLayer.Dao.sql.BasicDaoSql, CdPermitTypesDao
{
    #region Public Methods

    /// <summary>
    /// Writes one new row holding all fifteen columns taken from the DTO. The size passed to
    /// CreateDBParameter, the number of PopulateDBParameter calls and the column list in
    /// SQL_INSERT_CD_PERMIT_TYPE must all change together: one populate call too many makes
    /// parms[cnt++] run past the array and throw IndexOutOfRangeException. A null DTO fails on the
    /// first getter with a NullReferenceException, which the DbException handler does not catch.
    /// </summary>
    public void insertCdPermitTypesDto(CdPermitTypesDto cdPermitTypesDto)
    {
        logger.debug("Entering CdPermitTypesDaoDb2sp.insertCdPermitTypesDto()");
        DbConnection connection = null;
        DbCommand cmd = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_INSERT_CD_PERMIT_TYPE);
            // Fifteen slots, one for each placeholder in SQL_INSERT_CD_PERMIT_TYPE; cnt moves
            // through them in the order of the calls below.
            DbParameter[] parms = CreateDBParameter(cmd, 15);

            int cnt = 0;
            PopulateDBParameter(parms[cnt++], "BASE_JUR", cdPermitTypesDto.getBaseJur());
            PopulateDBParameter(parms[cnt++], "PERMIT_CD", cdPermitTypesDto.getPermitCd());
            PopulateDBParameter(parms[cnt++], "PERMIT_SEQ_NBR", cdPermitTypesDto.getPermitSeqNbr());
            PopulateDBParameter(parms[cnt++], "PERMIT_NAME", cdPermitTypesDto.getPermitName());
            PopulateDBParameter(parms[cnt++], "PERMIT_NAME_F", cdPermitTypesDto.PermitNameFr);
            PopulateDBParameter(parms[cnt++], "PERMIT_DESC", cdPermitTypesDto.getPermitDesc());
            PopulateDBParameter(parms[cnt++], "PERMIT_EFF_DT", cdPermitTypesDto.getPermitEffDt());
            PopulateDBParameter(parms[cnt++], "PERMIT_EXP_DT", cdPermitTypesDto.getPermitExpDt());
            PopulateDBParameter(parms[cnt++], "PERMIT_STAT_IND", cdPermitTypesDto.getPermitStatInd());
            PopulateDBParameter(parms[cnt++], "LAST_UPD_TS", cdPermitTypesDto.getLastUpdTs());
            // The user id and office id go through the ToUpper variant here, while
            // updateCdPermitTypesDto passes the same two values through plain PopulateDBParameter.
            PopulateDBParameterToUpper(parms[cnt++], "LAST_UPD_USERID", cdPermitTypesDto.getLastUpdUserid());
            PopulateDBParameterToUpper(parms[cnt++], "OFFICE_ID", cdPermitTypesDto.getOffice_id());
            PopulateDBParameter(parms[cnt++], "SECOND_SEQ_NBR", cdPermitTypesDto.SecondSeqNbr);
            PopulateDBParameter(parms[cnt++], "THIRD_SEQ_NBR", cdPermitTypesDto.ThirdSeqNbr);
            PopulateDBParameter(parms[cnt++], "TRANS_STAT_IND", cdPermitTypesDto.TransStatusInd);
            // The parameters are attached only once all of them are filled, so a failure while
            // filling leaves the command with no parameters.
            cmd.Parameters.AddRange(parms);
            cmd.ExecuteNonQuery();
        }
        catch (DbException dbe)
        {
            // The log entry includes every value the DTO exposes through StringUtil.InvokeMethods,
            // so the failing row can be rebuilt from the log. The DaoException keeps the
            // DbException as its inner exception.
            logger.fatal(
                "Exception in CdPermitTypesDaoDb2sp.insertCdPermitTypesDto()"
                + "-Data[" + StringUtil.InvokeMethods(cdPermitTypesDto) + "]"
                + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.insertCdPermitTypesDto():" + dbe.Message, dbe);
        }
        finally
        {
            // Runs on success and on failure. The null checks cover failures that happen before
            // the connection or command has been assigned.
            if (cmd != null) cmd.Dispose();
            if (connection != null) connection.Close();
        }
        logger.debug("Exiting CdPermitTypesDaoDb2sp.insertCdPermitTypesDto()");
    }

    /// <summary>
    /// Returns the row whose sequence number is the highest among this code's rows with
    /// TRANS_STAT_IND 'C'. Rows with a higher sequence but another status are skipped. For example,
    /// with sequences 1 (C), 2 (C) and 3 (not C), this returns sequence 2. Returns null when the
    /// code has no completed row.
    /// </summary>
    public CdPermitTypesDto getCdPermitTypesDtoCompleteStatus(string baseJuris, string permitCd)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus()");

        // This dictionary is used only to build the error log text; it takes no part in the query.
        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCd", permitCd);

        CdPermitTypesDto cdPermitTypesDto = null;
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_GET_CD_PERMIT_TYPE_COMPLETED);
            DbParameter[] parms = CreateDBParameter(cmd, 2);

            int ctr = 0;
            PopulateDBParameter(parms[ctr++], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[ctr++], "PERMIT_CD", permitCd);

            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            // Only the first row is mapped. When the reader returns no row, cdPermitTypesDto stays
            // null and null is returned.
            if (rs.Read())
            {
                cdPermitTypesDto = rsToDto(rs);
            }
        }
        catch (DbException dbe)
        {
            logger.fatal(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus()"
                + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus()");
        return cdPermitTypesDto;
    }

    /// <summary>
    /// Date-aware form of getCdPermitTypesDtoCompleteStatus. The subquery picks the highest
    /// completed sequence whose effective date is null or on or before today. The chosen row must
    /// then also have status 'A' and an expiry date that is null or on or after today. It does not
    /// fall back to an older version: if that chosen version is inactive or expired, the result is
    /// null even when an earlier version would qualify. Example: seq 3 (C, effective tomorrow) and
    /// seq 2 (C, effective last month, 'A', no expiry) gives seq 2. If seq 2 were inactive, the
    /// result would be null.
    /// </summary>
    public CdPermitTypesDto getCdPermitTypesDtoCompleteStatusInCurrentDate(string baseJuris, string permitCd)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus()");

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCd", permitCd);

        CdPermitTypesDto cdPermitTypesDto = null;
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_GET_CD_PERMIT_TYPE_COMPLETED_IN_CURRENT_DATE);
            // Three slots: the two key values plus the date used by both the effective-date test
            // and the expiry-date test.
            var parms = CreateDBParameter(cmd, 3);

            var ctr = 0;
            PopulateDBParameter(parms[ctr++], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[ctr++], "PERMIT_CD", permitCd);
            // DateTime.Today is midnight local time. If the date columns hold a time of day, a row
            // that becomes effective later today fails the <= test, and a row that expires earlier
            // today passes the >= test only if its stored time is exactly midnight or later.
            PopulateDBParameter(parms[ctr++], "CURRENT_DT", DateTime.Today);

            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            if (rs.Read())
                cdPermitTypesDto = rsToDto(rs);
        }
        catch (DbException dbe)
        {
            logger.fatal(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus()"
                + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getCdPermitTypesDtoCompleteStatus()");
        return cdPermitTypesDto;
    }

    /// <summary>
    /// Returns the row with the highest sequence for this code, whatever its TRANS_STAT_IND, status
    /// or dates. Returns null when the code has no rows.
    /// </summary>
    public CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoLeatest()");

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCd", permitCd);

        CdPermitTypesDto cdPermitTypesDto = null;
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_GET_CD_PERMIT_TYPE_LEATEST);
            DbParameter[] parms = CreateDBParameter(cmd, 2);

            int ctr = 0;
            PopulateDBParameter(parms[ctr++], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[ctr++], "PERMIT_CD", permitCd);

            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                cdPermitTypesDto = rsToDto(rs);
            }
        }
        catch (DbException dbe)
        {
            logger.fatal(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoLeatest()"
                + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDtoLeatest():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getCdPermitTypesDtoLeatest()");
        return cdPermitTypesDto;
    }

    /// <summary>
    /// Looks up one exact version by base jurisdiction, code and sequence number, using the
    /// instance field SQL_GET_CdPermitTypes_By_Sequenct. Returns null when nothing matches, unlike
    /// getNewPermitTypeDtoFromCodeAndSeqNbr, which runs the same query but returns an empty DTO.
    /// </summary>
    public CdPermitTypesDto getCdPermitTypesDto(string baseJuris, string permitCd, int pemitSequenceNbr)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getCdPermitTypesDto()");

        CdPermitTypesDto cdPermitTypesDto = null;
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_GET_CdPermitTypes_By_Sequenct);
            DbParameter[] parms = CreateDBParameter(cmd, 3);

            int cnt = 0;
            PopulateDBParameter(parms[cnt++], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[cnt++], "PERMIT_CD", permitCd);
            PopulateDBParameter(parms[cnt++], "PERMIT_SEQ_NBR", pemitSequenceNbr);

            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                cdPermitTypesDto = rsToDto(rs);
            }
        }
        catch (DbException dbe)
        {
            // Unlike the other readers, this log line carries only the exception message and not
            // the key values that were looked up.
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDto()" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.getCdPermitTypesDto():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getCdPermitTypesDto()");
        return cdPermitTypesDto;
    }

    /// <summary>
    /// Overwrites every non-key column of the row identified by base jurisdiction, code and
    /// sequence number. The key columns are filled last, matching where their placeholders sit in
    /// the WHERE clause of SQL_UPDATE_CD_PERMIT_TYPE. The row count from ExecuteNonQuery is
    /// ignored, so a DTO whose key matches no row returns normally with nothing changed.
    /// </summary>
    public void updateCdPermitTypesDto(CdPermitTypesDto cdPermitTypesDto)
    {
        logger.debug("Entering CdPermitTypesDaoDb2sp.updateCdPermitTypesDto()");
        DbConnection connection = null;
        DbCommand cmd = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_UPDATE_CD_PERMIT_TYPE);
            DbParameter[] parms = CreateDBParameter(cmd, 15);

            int cnt = 0;
            PopulateDBParameter(parms[cnt++], "PERMIT_NAME", cdPermitTypesDto.getPermitName());
            PopulateDBParameter(parms[cnt++], "PERMIT_NAME_F", cdPermitTypesDto.PermitNameFr);
            PopulateDBParameter(parms[cnt++], "PERMIT_DESC", cdPermitTypesDto.getPermitDesc());
            PopulateDBParameter(parms[cnt++], "PERMIT_EFF_DT", cdPermitTypesDto.getPermitEffDt());
            PopulateDBParameter(parms[cnt++], "PERMIT_EXP_DT", cdPermitTypesDto.getPermitExpDt());
            PopulateDBParameter(parms[cnt++], "PERMIT_STAT_IND", cdPermitTypesDto.getPermitStatInd());
            PopulateDBParameter(parms[cnt++], "LAST_UPD_TS", cdPermitTypesDto.getLastUpdTs());
            PopulateDBParameter(parms[cnt++], "LAST_UPD_USERID", cdPermitTypesDto.getLastUpdUserid());
            PopulateDBParameter(parms[cnt++], "OFFICE_ID", cdPermitTypesDto.getOffice_id());
            PopulateDBParameter(parms[cnt++], "SECOND_SEQ_NBR", cdPermitTypesDto.SecondSeqNbr);
            PopulateDBParameter(parms[cnt++], "THIRD_SEQ_NBR", cdPermitTypesDto.ThirdSeqNbr);
            PopulateDBParameter(parms[cnt++], "TRANS_STAT_IND", cdPermitTypesDto.TransStatusInd);
            // These three values only pick the row to update. SQL_UPDATE_CD_PERMIT_TYPE never sets
            // them, so this method cannot move a row to a different key.
            PopulateDBParameter(parms[cnt++], "BASE_JUR", cdPermitTypesDto.getBaseJur());
            PopulateDBParameter(parms[cnt++], "PERMIT_CD", cdPermitTypesDto.getPermitCd());
            PopulateDBParameter(parms[cnt++], "PERMIT_SEQ_NBR", cdPermitTypesDto.getPermitSeqNbr());

            cmd.Parameters.AddRange(parms);

            cmd.ExecuteNonQuery();
        }
        catch (DbException dbe)
        {
            logger.fatal(
                "Exception in CdPermitTypesDaoDb2sp.updateCdPermitTypesDto()" + "-Data["
                + StringUtil.InvokeMethods(cdPermitTypesDto) + "]" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.updateCdPermitTypesDto():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (connection != null) connection.Close();
        }
        logger.debug("Exiting CdPermitTypesDaoDb2sp.updateCdPermitTypesDto()");
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Copies the reader's current row into a new DTO. The caller must already have called Read()
    /// and got true. A null reader gives null. The fifteen columns read here match the columns
    /// written by insert and update; a column added to the table has to be added in all three
    /// places.
    /// </summary>
    private CdPermitTypesDto rsToDto(DbDataReader dr)
    {
        CdPermitTypesDto dto = null;
        if (dr != null)
        {
            dto = new CdPermitTypesDto();
            dto.setBaseJur(getStringValue(dr, "BASE_JUR"));
            dto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
            dto.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
            dto.setPermitName(getStringValue(dr, "PERMIT_NAME"));
            dto.PermitNameFr = getStringValue(dr, "PERMIT_NAME_F");
            dto.setPermitDesc(getStringValue(dr, "PERMIT_DESC"));
            dto.setPermitEffDt(getDateTimeValue(dr, "PERMIT_EFF_DT"));
            dto.setPermitExpDt(getDateTimeValue(dr, "PERMIT_EXP_DT"));
            dto.setPermitStatInd(getStringValue(dr, "PERMIT_STAT_IND"));
            dto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
            dto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
            dto.setOffice_id(getStringValue(dr, "OFFICE_ID"));
            dto.SecondSeqNbr = getIntValue(dr, "SECOND_SEQ_NBR");
            dto.ThirdSeqNbr = getIntValue(dr, "THIRD_SEQ_NBR");
            dto.TransStatusInd = getStringValue(dr, "TRANS_STAT_IND");
        }
        return dto;
    }

    /// <summary>
    /// Returns MAX(PERMIT_SEQ_NBR) for the code. An aggregate with no GROUP BY always returns
    /// exactly one row, even when there is nothing to aggregate. So for an unknown code Read()
    /// still succeeds and the result depends on how getIntValue treats NULL; the initial 0 is
    /// returned only if no row is read at all. Any exception is wrapped, not just DbException.
    /// </summary>
    public int getMaxPermitSeqNbr(string baseJuris, string permitCode)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getMaxPermitSeqNbr()");
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        int seqNbr = 0;
        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCode", permitCode);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_MAX_PERMIT_SEQ_NBR);
            DbParameter[] parms = CreateDBParameter(cmd, 2);

            PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[1], "PERMIT_CD", permitCode);

            cmd.Parameters.AddRange(parms);
            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                seqNbr = getIntValue(rs, "SEQ_NBR");
            }
        }
        catch (Exception e)
        {
            // The exception is appended to the message as text, which includes its stack trace,
            // instead of being passed to the logger as a separate argument.
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getMaxPermitSeqNbr()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getMaxPermitSeqNbr(): " + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (cmd != null) cmd.Dispose();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getMaxPermitSeqNbr()");
        return seqNbr;
    }

    /// <summary>
    /// Returns the highest PERMIT_CD for the jurisdiction, optionally limited to codes that start
    /// with permitCode. The comparison is by string under the database collation, so "AB9" sorts
    /// after "AB10". Example: with codes AB1, AB2 and C9, the prefix "AB" gives "AB2" and a blank
    /// prefix gives "C9". As with getMaxPermitSeqNbr, the aggregate row always exists, so the
    /// initial "" is returned only when no row is read.
    /// </summary>
    public string getMaxPermitCode(string baseJuris, string permitCode)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getMaxPermitCode()");
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        string seqNbr = "";
        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCode", permitCode);
        try
        {
            // count starts at 1 for BASE_JUR and becomes 2 when the LIKE clause is appended. The
            // SQL append and the populate call below use the same isNotBlank test, so the array
            // size and the placeholders always agree.
            var sqlText = GET_MAX_PERMIT_CD;
            int count = 1;
            if (StringUtil.isNotBlank(permitCode))
            {
                sqlText += " AND PERMIT_CD LIKE @PERMIT_CD";
                count++;
            }

            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, sqlText);
            DbParameter[] parms = CreateDBParameter(cmd, count);

            int ctr = 0;
            PopulateDBParameter(parms[ctr++], "BASE_JUR", baseJuris);
            if (StringUtil.isNotBlank(permitCode))
            {
                // The trailing "%" turns the value into a prefix match. Any % or _ inside
                // permitCode also acts as a LIKE wildcard.
                PopulateDBParameter(parms[ctr++], "PERMIT_CD", permitCode + "%");
            }


            cmd.Parameters.AddRange(parms);
            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                seqNbr = getStringValue(rs, "PERMIT_CODE");
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getMaxPermitCode()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getMaxPermitCode(): " + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (cmd != null) cmd.Dispose();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getMaxPermitCode()");
        return seqNbr;
    }

    /// <summary>
    /// For each code in the jurisdiction, takes the highest sequence of any transaction status and
    /// joins it to its CD_PERMIT_DEF rows that have PROP_ID 101. The row is kept only if it has
    /// status 'A' and curntDate falls inside its effective and expiry window; null dates count as
    /// open. The result is ordered by PD.PROP_VAL and then by permit name. A version with several
    /// matching definition rows appears once for each of them.
    /// </summary>
    public List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime curntDate)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()");
        var permitTypeDtoList = new List<CdPermitTypesDto>();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        // Hard-coded PROP_ID sent to GET_CD_PERMIT_TYPE. It is added to paramList as well, so it
        // shows up in the error log.
        var propId = 101;

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("curntDate", curntDate);
        paramList.Add("propid", propId);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_CD_PERMIT_TYPE);
            DbParameter[] parms = CreateDBParameter(cmd, 3);

            PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[1], "CUR_DT", curntDate);
            PopulateDBParameter(parms[2], "PROP_ID", propId);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            // Every row is mapped and added. With no matches the list is empty; it is never null.
            while (rs.Read())
            {
                permitTypeDtoList.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()" + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getPermitTypesDtoList()");
        return permitTypeDtoList;
    }

    /// <summary>
    /// Same selection as getCdPermitTypesDtoCompleteStatusInCurrentDate, applied to every code in
    /// the jurisdiction and ordered by permit name. A code whose latest completed,
    /// already-effective version is inactive or expired is left out, not replaced by an older
    /// version.
    /// </summary>
    public List<CdPermitTypesDto> getPermitTypesMenuList(string juris)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getPermitTypesMenuList()");
        var permitTypeDtoList = new List<CdPermitTypesDto>();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        // DateTime.Now.Date is the local date at midnight, the same value as DateTime.Today, so
        // the time-of-day behaviour noted for the single-row lookup applies here too.
        var currDate = DateTime.Now.Date;

        var paramList = new Dictionary<string, object>();
        paramList.Add("Juris", juris);
        paramList.Add("Current_Dt", currDate);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_PERMIT_TYPE_MENU_LIST);
            DbParameter[] parms = CreateDBParameter(cmd, 2);

            PopulateDBParameter(parms[0], "BASE_JUR", juris);
            PopulateDBParameter(parms[1], "CURRENT_DT", currDate);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                permitTypeDtoList.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getPermitTypesMenuList()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getPermitTypesMenuList()" + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getPermitTypesMenuList()");
        return permitTypeDtoList;
    }

    /// <summary>
    /// Overload with no date: returns the highest-sequence row of every code in the jurisdiction,
    /// with no filter on status, transaction status or dates. GET_CD_PERMIT_TYPE_ALL has no ORDER
    /// BY, so the database decides the row order.
    /// </summary>
    public List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()");
        var permitTypeDtoList = new List<CdPermitTypesDto>();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_CD_PERMIT_TYPE_ALL);
            DbParameter[] parms = CreateDBParameter(cmd, 1);

            PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                permitTypeDtoList.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()" + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getPermitTypesDtoList()");
        return permitTypeDtoList;
    }

    /// <summary>
    /// Returns the highest-sequence version of each code whose matching CD_PERMIT_DEF row has the
    /// given PROP_ID and PROP_VAL, ordered by permit name. PD.PROP_VAL is also in the ORDER BY, but
    /// the filter fixes it to a single value. There is no status or date filter.
    /// </summary>
    public List<CdPermitTypesDto> getPermitTypesDtoListCategory(string baseJuris, string propVal, int propId)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getPermitTypesDtoList()");
        var permitTypeDtoList = new List<CdPermitTypesDto>();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("propId", propId);
        paramList.Add("propVal", propVal);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_CD_PERMIT_TYPE_CATEGORY);
            DbParameter[] parms = CreateDBParameter(cmd, 3);

            PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[1], "PROP_ID", propId);
            PopulateDBParameter(parms[2], "PROP_VAL", propVal);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                permitTypeDtoList.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getPermitTypesDtoListCategory-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getPermitTypesDtoListCategory" + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getPermitTypesDtoListCategory");
        return permitTypeDtoList;
    }

    /// <summary>
    /// Exact three-part key lookup used by getCdPermitTypesDto. It is an instance field, unlike the
    /// other SQL strings, and its text selects the same rows as GET_NEW_PERMIT_TYPE_DTO.
    /// </summary>
    private string SQL_GET_CdPermitTypes_By_Sequenct = @"SELECT PT.*
            FROM coo.CD_PERMIT_TYPE PT
            WHERE PT.BASE_JUR  = @BASE_JUR AND
                  PT.PERMIT_CD = @PERMIT_CD AND
                  PT.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

    #endregion

    /// <summary>
    /// Fetches the version with exactly this sequence number. The DTO is created before the query,
    /// so a miss returns an empty CdPermitTypesDto rather than null, and callers have to test its
    /// fields instead of testing for null.
    /// </summary>
    public CdPermitTypesDto getNewPermitTypeDtoFromCodeAndSeqNbr(string baseJuris, string permitCode, int seqNbr)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()");
        var permitTypeDto = new CdPermitTypesDto();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCode", permitCode);
        paramList.Add("seqNbr", seqNbr);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_NEW_PERMIT_TYPE_DTO);
            DbParameter[] parms = CreateDBParameter(cmd, 3);

            PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[1], "PERMIT_CD", permitCode);
            PopulateDBParameter(parms[2], "PERMIT_SEQ_NBR", seqNbr);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                permitTypeDto = rsToDto(rs);
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()"
                                   + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()");
        return permitTypeDto;
    }

    /// <summary>
    /// Fetches the version immediately before seqNbr: the highest sequence for the code that is
    /// strictly lower. Example: with sequences 1, 2 and 5, seqNbr 5 gives 2 and seqNbr 2 gives 1.
    /// With seqNbr 1 the subquery yields NULL, nothing matches, and the empty DTO created up front
    /// is returned.
    /// </summary>
    public CdPermitTypesDto getOldPermitTypeDtoFromCodeAndSeqNbr(string baseJuris, string permitCode, int seqNbr)
    {
        logger.debug("Entering in CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()");
        var permitTypeDto = new CdPermitTypesDto();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCode", permitCode);
        paramList.Add("seqNbr", seqNbr);
        try
        {
            connection = getDatabaseConnection();
            // In GET_OLD_PERMIT_TYPE_DTO each of @BASE_JUR and @PERMIT_CD appears twice, in the
            // outer query and in the subquery, yet each is supplied only once below.
            cmd = CreateDBCommand(connection, GET_OLD_PERMIT_TYPE_DTO);
            DbParameter[] parms = CreateDBParameter(cmd, 3);

            PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[1], "PERMIT_CD", permitCode);
            PopulateDBParameter(parms[2], "PERMIT_SEQ_NBR", seqNbr);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                permitTypeDto = rsToDto(rs);
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException(
                "Exception in CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()" + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoDb2sp.getOldPermitTypeDtoFromCodeAndSeqNbr()");
        return permitTypeDto;
    }

    /// <summary>
    /// Looks up a permit name by code alone, across every jurisdiction and sequence number. When
    /// several rows match, the first row the reader returns wins, and GET_PERMIT_TYPE has no ORDER
    /// BY to fix which one that is. Returns "" when the code is unknown.
    /// </summary>
    public string getcdPermitType(string PermitCd)
    {
        logger.debug("Entering in CdPermitTypesDaoSql.getcdPermitType()");

        var paramList = new Dictionary<string, object>();
        paramList.Add("PermitCd", PermitCd);
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        var permitName = "";
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_PERMIT_TYPE);
            DbParameter[] parms = CreateDBParameter(cmd, 1);

            PopulateDBParameter(parms[0], "PERMIT_CD", PermitCd);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                permitName = getStringValue(rs, "PERMIT_NAME");
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdPermitTypesDaoSql.getOldPermitTypeDtoFromCodeAndSeqNbr()-Data["
                         + StringUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdPermitTypesDaoSql.getOldPermitTypeDtoFromCodeAndSeqNbr()"
                                   + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoSql.getOldPermitTypeDtoFromCodeAndSeqNbr()");

        return permitName;
    }

    /// <summary>
    /// One logger shared by every instance of this class.
    /// </summary>
    private static AppLogger logger = new AppLogger(typeof (CdPermitTypesDaoSql));
    /// <summary>
    /// Its fifteen columns and fifteen placeholders must stay in the same set and count as the
    /// parameters filled in insertCdPermitTypesDto.
    /// </summary>
    private static string SQL_INSERT_CD_PERMIT_TYPE = @"INSERT INTO coo.CD_PERMIT_TYPE
            (BASE_JUR,
             PERMIT_CD,
             PERMIT_SEQ_NBR,
             PERMIT_NAME,
             PERMIT_NAME_F,
             PERMIT_DESC,
             PERMIT_EFF_DT,
             PERMIT_EXP_DT,
             PERMIT_STAT_IND,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SECOND_SEQ_NBR,
             THIRD_SEQ_NBR,
             TRANS_STAT_IND)
            values
            (@BASE_JUR,
             @PERMIT_CD,
             @PERMIT_SEQ_NBR,
             @PERMIT_NAME,
             @PERMIT_NAME_F,  
             @PERMIT_DESC,
             @PERMIT_EFF_DT,
             @PERMIT_EXP_DT,
             @PERMIT_STAT_IND,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @SECOND_SEQ_NBR,
             @THIRD_SEQ_NBR,
             @TRANS_STAT_IND)";

    /// <summary>
    /// Only the key columns BASE_JUR, PERMIT_CD and PERMIT_SEQ_NBR are left out of SET; they appear
    /// only in the WHERE clause.
    /// </summary>
    private static string SQL_UPDATE_CD_PERMIT_TYPE = @"UPDATE coo.CD_PERMIT_TYPE
            SET 
                PERMIT_NAME = @PERMIT_NAME,
                PERMIT_NAME_F = @PERMIT_NAME_F,
                PERMIT_DESC = @PERMIT_DESC,
                PERMIT_EFF_DT = @PERMIT_EFF_DT,
                PERMIT_EXP_DT = @PERMIT_EXP_DT,
                PERMIT_STAT_IND = @PERMIT_STAT_IND,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID=@OFFICE_ID,
                SECOND_SEQ_NBR=@SECOND_SEQ_NBR,
                THIRD_SEQ_NBR=@THIRD_SEQ_NBR,
                TRANS_STAT_IND=@TRANS_STAT_IND
                WHERE BASE_JUR = @BASE_JUR AND
                PERMIT_CD = @PERMIT_CD AND
                PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

    /// <summary>
    /// The correlated subquery finds the highest completed sequence for the same jurisdiction and
    /// code as the outer row. The outer query then keeps just that row.
    /// </summary>
    private static string SQL_GET_CD_PERMIT_TYPE_COMPLETED = @"SELECT PT.*
            FROM coo.CD_PERMIT_TYPE PT
            WHERE PT.BASE_JUR  = @BASE_JUR AND
                  PT.PERMIT_CD = @PERMIT_CD AND
                  PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                       WHERE BASE_JUR  = PT.BASE_JUR AND
                                                PERMIT_CD = PT.PERMIT_CD AND
                                                TRANS_STAT_IND = 'C'
                                      )";

    /// <summary>
    /// Only the effective-date test sits inside the subquery, so it decides which version is
    /// chosen. The status and expiry tests sit outside, so they can only reject the chosen version,
    /// not choose another.
    /// </summary>
    private static string SQL_GET_CD_PERMIT_TYPE_COMPLETED_IN_CURRENT_DATE = @"SELECT PT.*
            FROM coo.CD_PERMIT_TYPE PT
            WHERE PT.BASE_JUR  = @BASE_JUR AND
                  PT.PERMIT_CD = @PERMIT_CD AND
                  PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                       WHERE BASE_JUR  = PT.BASE_JUR AND
                                                PERMIT_CD = PT.PERMIT_CD AND
                                                TRANS_STAT_IND = 'C'
                                                AND ( PERMIT_EFF_DT IS NULL OR PERMIT_EFF_DT <= @CURRENT_DT )                                                
                                      )
                                AND PT.PERMIT_STAT_IND = 'A'
                                AND ( PT.PERMIT_EXP_DT IS NULL OR PERMIT_EXP_DT >= @CURRENT_DT )";

    /// <summary>
    /// Latest version per code by sequence alone. There is no transaction-status test in the
    /// subquery.
    /// </summary>
    private static string SQL_GET_CD_PERMIT_TYPE_LEATEST = @"SELECT PT.*
            FROM coo.CD_PERMIT_TYPE PT
            WHERE PT.BASE_JUR  = @BASE_JUR AND
                  PT.PERMIT_CD = @PERMIT_CD AND
                  PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                       WHERE BASE_JUR  = PT.BASE_JUR AND
                                                PERMIT_CD = PT.PERMIT_CD )";

    /// <summary>
    /// Aggregate without GROUP BY, so it always returns a single row, aliased SEQ_NBR.
    /// </summary>
    private static string GET_MAX_PERMIT_SEQ_NBR = @"SELECT MAX(PERMIT_SEQ_NBR) AS SEQ_NBR FROM coo.CD_PERMIT_TYPE 
              WHERE BASE_JUR = @BASE_JUR AND
                    PERMIT_CD = @PERMIT_CD";

    /// <summary>
    /// Base text only. getMaxPermitCode may append a LIKE clause on PERMIT_CD, so the text has to
    /// keep ending in a WHERE condition.
    /// </summary>
    private static string GET_MAX_PERMIT_CD = @"SELECT MAX(PERMIT_CD) AS PERMIT_CODE FROM coo.CD_PERMIT_TYPE 
              WHERE BASE_JUR = @BASE_JUR";

    /// <summary>
    /// Inner join on all three key columns, so a permit version without a CD_PERMIT_DEF row for the
    /// requested PROP_ID is dropped. The subquery here takes the latest sequence of any transaction
    /// status, unlike GET_PERMIT_TYPE_MENU_LIST, which only considers completed rows.
    /// </summary>
    private static string GET_CD_PERMIT_TYPE =
        @"SELECT PT.*
              FROM coo.CD_PERMIT_TYPE PT join coo.CD_PERMIT_DEF PD on PT.BASE_JUR
              =PD.BASE_JUR and PT.PERMIT_CD=PD.PERMIT_CD and PT.PERMIT_SEQ_NBR=PD.PERMIT_SEQ_NBR
              where PT.BASE_JUR = @BASE_JUR AND PROP_ID=@PROP_ID and PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                         WHERE BASE_JUR  = PT.BASE_JUR AND
                                               PERMIT_CD = PT.PERMIT_CD          
                                      ) AND (PT.PERMIT_EFF_DT <= @CUR_DT OR PT.PERMIT_EFF_DT IS NULL) AND (PT.PERMIT_EXP_DT >= @CUR_DT OR PT.PERMIT_EXP_DT IS NULL) AND PT.PERMIT_STAT_IND = 'A'
order by PD.PROP_VAL, PERMIT_NAME";

    /// <summary>
    /// Same structure as SQL_GET_CD_PERMIT_TYPE_COMPLETED_IN_CURRENT_DATE but covering every code
    /// in the jurisdiction, sorted by name.
    /// </summary>
    private static string GET_PERMIT_TYPE_MENU_LIST =
        @"SELECT PT.* 

              FROM coo.CD_PERMIT_TYPE PT
              WHERE PT.BASE_JUR = @BASE_JUR AND
                    PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                         WHERE BASE_JUR  = PT.BASE_JUR AND
                                               PERMIT_CD = PT.PERMIT_CD AND
                                                TRANS_STAT_IND = 'C'
                                                AND ( PERMIT_EFF_DT IS NULL
                                              OR PERMIT_EFF_DT <= @CURRENT_DT ))             
                    AND PT.PERMIT_STAT_IND = 'A'                     
                    AND (PT.PERMIT_EXP_DT is null or PT.PERMIT_EXP_DT >= @CURRENT_DT)
              ORDER BY PT.PERMIT_NAME";

    /// <summary>
    /// No ORDER BY and no status or date filter; one row per code and jurisdiction, provided the
    /// highest sequence is unique.
    /// </summary>
    private static string GET_CD_PERMIT_TYPE_ALL =
        @"SELECT PT.*
              FROM coo.CD_PERMIT_TYPE PT
              WHERE PT.BASE_JUR = @BASE_JUR AND
                    PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                         WHERE BASE_JUR  = PT.BASE_JUR AND
                                               PERMIT_CD = PT.PERMIT_CD             
                                      )";

    /// <summary>
    /// Comma join with the join conditions in WHERE. It behaves as an inner join, so codes without
    /// a matching definition row are dropped.
    /// </summary>
    private static string GET_CD_PERMIT_TYPE_CATEGORY =
        @"SELECT PT.*
              FROM coo.CD_PERMIT_TYPE PT , coo.CD_PERMIT_DEF PD
              WHERE PT.BASE_JUR = @BASE_JUR AND
                    PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                         WHERE BASE_JUR  = PT.BASE_JUR AND
                                               PERMIT_CD = PT.PERMIT_CD             
                                      ) AND
                    PD.BASE_JUR = PT.BASE_JUR AND
                    PD.PERMIT_CD = PT.PERMIT_CD AND
                    PD.PERMIT_SEQ_NBR = PT.PERMIT_SEQ_NBR AND PD.PROP_ID = @PROP_ID AND PD.PROP_VAL = @PROP_VAL order by PD.PROP_VAL, PERMIT_NAME";

    /// <summary>
    /// Plain exact-key lookup; it selects the same rows as SQL_GET_CdPermitTypes_By_Sequenct.
    /// </summary>
    private static string GET_NEW_PERMIT_TYPE_DTO = @"SELECT * FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR=@BASE_JUR AND PERMIT_CD=@PERMIT_CD 
                    AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR";

    /// <summary>
    /// Strictly-less-than subquery: it finds the predecessor version, or NULL when seqNbr is the
    /// lowest or the code does not exist.
    /// </summary>
    private static string GET_OLD_PERMIT_TYPE_DTO =
        @"SELECT * FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR=@BASE_JUR AND PERMIT_CD=@PERMIT_CD 
                    AND PERMIT_SEQ_NBR=(SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR=@BASE_JUR AND PERMIT_CD=@PERMIT_CD AND PERMIT_SEQ_NBR<@PERMIT_SEQ_NBR)";

    /// <summary>
    /// Filters on PERMIT_CD only, with no jurisdiction or sequence condition.
    /// </summary>
    private static string GET_PERMIT_TYPE = @"SELECT PERMIT_NAME FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = @PERMIT_CD ";

    #region Common cartReceiptting methods

    #region *** Dynamic Building Classes ***

    // NOTE: (Building Classes Constants)
    private static readonly string GET_DYNAMIC_MENU_LIST_FOR_PERMIT =
        @"SELECT PMT_TYPE.*
                                                                            FROM    coo.CD_PERMIT_TYPE PMT_TYPE
                                                                            WHERE  PMT_TYPE.PERMIT_SEQ_NBR = (SELECT Max(PERMIT_SEQ_NBR)
                                                                                                              FROM    coo.CD_PERMIT_TYPE
                                                                                                              WHERE  BASE_JUR = PMT_TYPE.BASE_JUR
                                                                                                                     AND PERMIT_CD = PMT_TYPE.PERMIT_CD
                                                                                                                     AND TRANS_STAT_IND = 'C')
                                                                                   AND PMT_TYPE.BASE_JUR = @BASE_JUR
                                                                                   AND PMT_TYPE.PERMIT_STAT_IND = 'A'
                                                                                   AND PMT_TYPE.PERMIT_SEQ_NBR IN (SELECT PERMIT_SEQ_NBR
                                                                                                                  FROM   coo.CD_PERMIT_DEF
                                                                                                                  WHERE  BASE_JUR = PMT_TYPE.BASE_JUR
                                                                                                                         AND PERMIT_CD = PMT_TYPE.PERMIT_CD
                                                                                                                         AND PROP_ID = '"
        + 413 + @"'
                                                                                                                         AND PROP_VAL = @ROLE)
                                                                                   AND (PMT_TYPE.PERMIT_EXP_DT IS NULL OR PMT_TYPE.PERMIT_EXP_DT >= @CURRENT_DATE )
                                                                                   AND (PMT_TYPE.PERMIT_EFF_DT IS NULL OR PMT_TYPE.PERMIT_EFF_DT<=@CURRENT_DATE)";

    /// <summary>
    /// Runs GET_DYNAMIC_MENU_LIST_FOR_PERMIT, which takes the highest completed sequence per code
    /// in the configured jurisdiction. It keeps that row only if it has status 'A', currentDate
    /// falls inside its date window, and its sequence appears in a CD_PERMIT_DEF row whose PROP_ID
    /// is the literal 413 and whose PROP_VAL equals role. All of these tests sit outside the
    /// subquery, so a code whose newest completed version is not yet effective is dropped rather
    /// than falling back to an older version. The list is empty when nothing matches.
    /// </summary>
    public List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, string role)
    {
        logger.debug("Entering in CdTabDaoSql.getDynamicPermitMenuList()");
        var permitTypeDtoList = new List<CdPermitTypesDto>();
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;

        var paramList = new Dictionary<string, object>();
        paramList.Add("currentDate", currentDate);
        paramList.Add("role", role);
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, GET_DYNAMIC_MENU_LIST_FOR_PERMIT);
            int ctr = 0;
            DbParameter[] parms = CreateDBParameter(cmd, 3);

            // The order of these calls does not have to follow the order in the SQL text, because
            // each parameter carries its own placeholder name. Only the array size of three has to
            // match.
            PopulateDBParameter(parms[ctr++], "CURRENT_DATE", currentDate);
            PopulateDBParameter(parms[ctr++], "ROLE", role);
            // The jurisdiction comes from UtilSettings.BaseJuris rather than from a method
            // argument, so callers cannot query another jurisdiction here.
            PopulateDBParameter(parms[ctr++], "BASE_JUR", UtilSettings.BaseJuris);
            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                CdPermitTypesDto cdPermitTypesDto = null;
                if (rs != null)
                {
                    // Fills the DTO through its properties rather than through rsToDto, reading
                    // the same fifteen columns. A column added to rsToDto also has to be added
                    // here.
                    cdPermitTypesDto = new CdPermitTypesDto();
                    cdPermitTypesDto.BaseJur = getStringValue(rs, "BASE_JUR");
                    cdPermitTypesDto.PermitCd = getStringValue(rs, "PERMIT_CD");
                    cdPermitTypesDto.PermitSeqNbr = getIntValue(rs, "PERMIT_SEQ_NBR");
                    cdPermitTypesDto.PermitName = getStringValue(rs, "PERMIT_NAME");
                    cdPermitTypesDto.PermitDesc = getStringValue(rs, "PERMIT_DESC");
                    cdPermitTypesDto.PermitEffDt = getDateTimeValue(rs, "PERMIT_EFF_DT");
                    cdPermitTypesDto.PermitExpDt = getDateTimeValue(rs, "PERMIT_EXP_DT");
                    cdPermitTypesDto.PermitStatInd = getStringValue(rs, "PERMIT_STAT_IND");
                    cdPermitTypesDto.SecondSeqNbr = getIntValue(rs, "SECOND_SEQ_NBR");
                    cdPermitTypesDto.ThirdSeqNbr = getIntValue(rs, "THIRD_SEQ_NBR");
                    cdPermitTypesDto.TransStatusInd = getStringValue(rs, "TRANS_STAT_IND");
                    cdPermitTypesDto.PermitNameFr = getStringValue(rs, "PERMIT_NAME_F");
                    cdPermitTypesDto.LastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS");
                    cdPermitTypesDto.LastUpdUserid = getStringValue(rs, "LAST_UPD_USERID");
                    cdPermitTypesDto.Office_id = getStringValue(rs, "OFFICE_ID");
                }
                permitTypeDtoList.Add(cdPermitTypesDto);
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in CdTabDaoSql.getDynamicPermitMenuList()-Data["
                         + AppUtil.GiveStringOfParas(paramList)
                         + "] " + e.Message, e);
            throw new DaoException("Exception in CdTabDaoSql.getDynamicPermitMenuList()" + e.Message, e);
        }
        finally
        {
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdTabDaoSql.getDynamicPermitMenuList()");
        return permitTypeDtoList;
    }

    #endregion

    /// <summary>
    /// Returns one page of permit types as a DataSet built from
    /// SQL_GET_CD_PERMIT_TYPE_COMPLETED_LIST, filtered by a non-empty permitCd, or failing that by
    /// a non-empty permitcategory, or by jurisdiction alone. permitCd takes precedence over
    /// category. permitcategory must be non-null whenever permitCd is null or empty, because Equals
    /// is called on it. Any sortDirection other than Ascending sorts DESC. totalCount is in-out: -1
    /// asks for a fresh count, and any other value is kept and returned unchanged.
    /// </summary>
    public DataSet getCdPermitTypesDtoList(string baseJuris, string permitCd, string permitcategory,
        int CurrentIndex, string SortExpression, SortDirection sortDirection, int count, ref int totalCount)
    {
        logger.debug("Entering in CdPermitTypesDaoSql.getCdPermitTypesDtoList()");

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCd", permitCd);
        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        var ds = new DataSet();
        var direction = (sortDirection.Equals(SortDirection.Ascending)) ? "ASC" : "DESC";
        try
        {
            // colValue is the parameter array size. It is 2 when one optional filter is appended
            // and 1 when only BASE_JUR is used. It must agree with the branches below that fill
            // the parameters.
            int colValue = 2;
            connection = getDatabaseConnection();
            string sqlText = SQL_GET_CD_PERMIT_TYPE_COMPLETED_LIST;
            if (permitCd != null && !permitCd.Equals(String.Empty))
            {
                // The base SQL ends with a space after its closing parenthesis. That space is what
                // separates it from this appended AND, so the base text has to keep it.
                sqlText += "AND PT.PERMIT_CD = @PERMIT_CD ";
            }
            else if (!permitcategory.Equals(String.Empty))
            {
                sqlText += "AND PD.PROP_VAL = @PROP_VAL";
            }
            else
            {
                colValue = 1;
            }
            cmd = CreateDBCommand(connection, sqlText);
            DbParameter[] parms = CreateDBParameter(cmd, colValue);
            int ctr = 0;
            PopulateDBParameter(parms[ctr++], "BASE_JUR", baseJuris);
            if (permitCd != null && !permitCd.Equals(String.Empty))
            {
                PopulateDBParameter(parms[ctr++], "PERMIT_CD", permitCd);
            }
            else if (!permitcategory.Equals(String.Empty))
            {
                PopulateDBParameter(parms[ctr++], "PROP_VAL", permitcategory);
            }


            // The adapter is created from the provider factory named by ProviderName, so it
            // matches the provider that supplied the connection.
            DbDataAdapter dataAdapter
                = DbProviderFactories.GetFactory(ProviderName).CreateDataAdapter();
            // -1 is the signal to run the count query. Callers paging through results can pass
            // back the count from the first call to avoid recounting.
            if (totalCount == -1)
            {
                totalCount = givePagedCount(connection, parms, sqlText);
            }

            // The same parms array is handed to both givePagedCount and givePaged. The page's
            // position, sort column, direction and size are all handled inside givePaged.
            dataAdapter.SelectCommand
                = givePaged(connection, parms, sqlText, CurrentIndex, SortExpression, direction, count);
            dataAdapter.Fill(ds);
        }
        catch (DbException dbe)
        {
            logger.fatal(
                "Exception in CdPermitTypesDaoSql.getCdPermitTypesDtoList()" + "-Data["
                + AppUtil.GiveStringOfParas(paramList) + "]" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoSql.getCdPermitTypesDtoList():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoSql.getCdPermitTypesDtoList()");
        return ds;
    }

    /// <summary>
    /// Returns every version of one permit code, one DTO per sequence number, with no status or
    /// date filter. SQL_GET_CD_PERMIT_TYPE_LIST_TREE has no ORDER BY, so callers that need the
    /// versions in sequence order have to sort them.
    /// </summary>
    public List<CdPermitTypesDto> getCdPermitTypesDtoListforTree(string baseJuris, string permitCd)
    {
        logger.debug("Entering in CdPermitTypesDaoSql.getCdPermitTypesDtoListforTree()");

        var paramList = new Dictionary<string, object>();
        paramList.Add("baseJuris", baseJuris);
        paramList.Add("permitCd", permitCd);
        var cdValuesList = new List<CdPermitTypesDto>();

        DbConnection connection = null;
        DbCommand cmd = null;
        DbDataReader rs = null;
        try
        {
            connection = getDatabaseConnection();
            cmd = CreateDBCommand(connection, SQL_GET_CD_PERMIT_TYPE_LIST_TREE);
            DbParameter[] parms = CreateDBParameter(cmd, 2);

            int cnt = 0;
            PopulateDBParameter(parms[cnt++], "BASE_JUR", baseJuris);
            PopulateDBParameter(parms[cnt++], "PERMIT_CD", permitCd);

            cmd.Parameters.AddRange(parms);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                cdValuesList.Add(rsToDto(rs));
            }
        }
        catch (DbException dbe)
        {
            logger.fatal(
                "Exception in CdPermitTypesDaoSql.getCdPermitTypesDtoListforTree()"
                + "-Data[" + AppUtil.GiveStringOfParas(paramList) + "]" + dbe.Message, dbe);
            throw new DaoException(
                "Exception in CdPermitTypesDaoSql.getCdPermitTypesDtoListforTree():" + dbe.Message, dbe);
        }
        finally
        {
            if (cmd != null) cmd.Dispose();
            if (rs != null) rs.Close();
            if (connection != null) connection.Close();
        }
        logger.debug("Ending of CdPermitTypesDaoSql.getCdPermitTypesDtoListforTree()");
        return cdValuesList;
    }

    /// <summary>
    /// Selects the latest completed version per code joined to its CD_PERMIT_DEF row with PROP_ID
    /// 101. It adds PD.PROP_VAL and a permitcategory column looked up from dbo.cd_table_of,
    /// matching table_cd to PROP_VAL under table name 'OOPMTCAT'. The text ends in a WHERE
    /// condition plus a trailing space, so getCdPermitTypesDtoList can append AND clauses directly.
    /// </summary>
    private static string SQL_GET_CD_PERMIT_TYPE_COMPLETED_LIST =
        @"SELECT PT.*,PD.PROP_VAL,
               (SELECT cd.table_e
                FROM   dbo.cd_table_of cd
                WHERE  table_name = 'OOPMTCAT'
                       AND cd.table_cd = PD.PROP_VAL) permitcategory
        FROM   coo.CD_PERMIT_TYPE PT,
               coo.CD_PERMIT_DEF PD
        WHERE  PT.BASE_JUR = PD.BASE_JUR
               AND PT.PERMIT_CD = PD.PERMIT_CD
               AND PT.PERMIT_SEQ_NBR = PD.PERMIT_SEQ_NBR
               AND PT.BASE_JUR = @BASE_JUR
               AND PD.PROP_ID = " + 101 + @"
               AND PT.PERMIT_SEQ_NBR = (SELECT Max(PERMIT_SEQ_NBR)
                                        FROM   coo.CD_PERMIT_TYPE
                                        WHERE  BASE_JUR = PT.BASE_JUR
                                               AND PERMIT_CD = PT.PERMIT_CD
                                               AND TRANS_STAT_IND = 'C') ";

    /// <summary>
    /// Every sequence of one code in one jurisdiction; the text has no ordering.
    /// </summary>
    private static string SQL_GET_CD_PERMIT_TYPE_LIST_TREE =
        @"SELECT PT.*
            FROM coo.CD_PERMIT_TYPE PT
            WHERE PT.BASE_JUR  = @BASE_JUR                   
              AND PT.PERMIT_CD = @PERMIT_CD ";

    #endregion
}
