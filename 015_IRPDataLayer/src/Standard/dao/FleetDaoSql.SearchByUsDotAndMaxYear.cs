/*
 * Looks up fleet rows and returns them either as FleetDto arrays or as one page of rows in a
 * DataSet. The array-returning searches all follow the same path: record the inputs in a map for
 * the error log, get a connection and command from _daoImpl, bind named parameters, convert each
 * row with rsToDto into an ArrayList, then copy that list into a typed array. The searches with
 * optional filters build a SQL tail at run time in two passes. The first pass adds conditions and
 * counts the bound placeholders, and the second fills parameter slots, testing the same inputs in
 * the same order. Sort expressions go through QuoteSortField before they are placed in ORDER BY.
 * Failures are logged with the inputs and rethrown wrapped, and a finally block closes the
 * connection and reader and disposes the command on every path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
  ///<summary>
  /// This class is the implementation class containing methods interacting with tables FLEET.       
  ///</summary>
  public partial class FleetDaoSql : BasicDao, FleetDao
  {
    #region Business Methods

    ///<summary>
    ///This methods returns an array of Fleet Dto for the primary key
    ///</summary>
    ///<param name="usDot"></param>
    ///<param name="fleetNo"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] searchFleetUsDotFleetNo(int usDot, short fleetNo)
    {
      logger.debug("entering FleetDaoSql.searchFleetUsDotFleetNo()");
      IDbConnection con = null;
      IDbCommand cmd = null;
      IDataReader sqlDataReader = null;
      // Rows are collected in an untyped ArrayList and only become a FleetDto[] at the end, so a
      // query that matches nothing returns an empty array rather than null.
      ArrayList fleetDtoList = new ArrayList();

      // inputParamsMap is used only by the fatal log entry in the catch block, so a failure can be
      // traced back to the arguments that caused it.
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("usDot", usDot);
      inputParamsMap.Add("fleetNo", fleetNo);

      try
      {
        con = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(con, SQL_SEARCH_USDOT_FLEETNO);

        // The array is sized for exactly two values, and slots are filled by index. If another
        // placeholder is added to the SQL, this count and the populate calls below must grow
        // together.
        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
        // The parameter names must correspond to the placeholders in SQL_SEARCH_USDOT_FLEETNO,
        // because the values are bound by name.
        _daoImpl.PopulateIDbDataParameter(parameters[0], "USDOT_NBR", usDot);
        _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fleetNo);

        // Parameters are attached only after they are filled, so the command is complete before
        // ExecuteReader runs.
        for (int i = 0; i < parameters.Length; i++)
        {
          cmd.Parameters.Add(parameters[i]);
        }
        sqlDataReader = cmd.ExecuteReader();

        // rsToDto maps the reader's current row and is called once per successful Read, so the
        // result keeps the row order the SQL returns.
        while (sqlDataReader.Read())
        {
          FleetDto fleetDtoInst = rsToDto(sqlDataReader);
          fleetDtoList.Add(fleetDtoInst);
        }
      }
      catch (Exception e)
      {
        // The log line joins the method name, the serialized inputs and the provider's message,
        // which ties a failed lookup to its exact arguments.
        logger.fatal("Exception occured in FleetDaoSql.searchFleetUsDotFleetNo()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        // A new System.Exception wraps the original as InnerException. Callers therefore see one
        // exception type whatever the provider raised, and the first cause stays reachable.
        throw new System.Exception("Exception @ FleetDaoSql.searchFleetUsDotFleetNo() @ " + e.Message, e);
      }
      finally
      {
        // finally runs after success and after the catch rethrows. The null checks cover failures
        // that happen before the connection, reader or command exists.
        if (con != null)
          con.Close();
        if (sqlDataReader != null)
          sqlDataReader.Close();
        if (cmd != null)
          cmd.Dispose();
      }

      // TrimToSize only drops spare list capacity. ToArray(typeof(FleetDto)) then builds a typed
      // array of exactly Count elements, and the cast holds because each element came from
      // rsToDto.
      fleetDtoList.TrimToSize();
      logger.debug("exiting FleetDaoSql.searchFleetUsDotFleetNo()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    ///<summary>
    ///This method search the USDOT, fleet number and fleet expire month and fleet expire year
    ///</summary>
    ///<param name="usDot"></param>
    ///<param name="fleetNo"></param>
    ///<param name="fleetExpMm"></param>
    ///<param name="fleetExpCcYy"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] searchFleetUsDotFleetNoMonthYear(int usDot, short fleetNo, short fleetExpMm, short fleetExpCcYy)
    {
      logger.debug("entering FleetDaoSql.searchFleetUsDotFleetNoMonthYear()");
      IDbConnection con = null;
      IDbCommand cmd = null;
      IDataReader sqlDataReader = null;
      ArrayList fleetDtoList = new ArrayList();

      // The expiry month and year are logged together with the key, so a failed lookup shows the
      // full four-part search.
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("usDot", usDot);
      inputParamsMap.Add("fleetNo", fleetNo);
      inputParamsMap.Add("fleetExpMm", fleetExpMm);
      inputParamsMap.Add("fleetExpCcYy", fleetExpCcYy);

      try
      {
        con = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(con, SQL_SEARCH_USDOT_FLEETNO_MONTH_YEAR);

        // Four slots for four values, bound in the order USDOT, fleet number, expiry month, expiry
        // year. The names must line up with the placeholders in
        // SQL_SEARCH_USDOT_FLEETNO_MONTH_YEAR.
        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
        _daoImpl.PopulateIDbDataParameter(parameters[0], "USDOT_NBR", usDot);
        _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fleetNo);
        _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM", fleetExpMm);
        _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY", fleetExpCcYy);

        for (int i = 0; i < parameters.Length; i++)
        {
          cmd.Parameters.Add(parameters[i]);
        }
        sqlDataReader = cmd.ExecuteReader();

        while (sqlDataReader.Read())
        {
          FleetDto fleetDtoInst = rsToDto(sqlDataReader);
          fleetDtoList.Add(fleetDtoInst);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.searchFleetUsDotFleetNoMonthYear()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        // The same log-and-wrap handling as the other searches, so callers get a uniform exception
        // naming this method.
        throw new System.Exception("Exception @ FleetDaoSql.searchFleetUsDotFleetNoMonthYear() @ " + e.Message, e);
      }
      finally
      {
        if (con != null)
          con.Close();
        if (sqlDataReader != null)
          sqlDataReader.Close();
        if (cmd != null)
          cmd.Dispose();
      }
      
      fleetDtoList.TrimToSize();
      logger.debug("exiting FleetDaoSql.searchFleetUsDotFleetNoMonthYear()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    ///<summary>
    ///This method returns an array of Fleet Dto for the usdot.
    ///</summary>
    ///<param name="accountNbr"></param>
    ///<param name="usdotNbr"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] searchUsDot(int accountNbr, int usdotNbr)
    {
      logger.debug("Entering FleetDaoSql.searchUsDot()");
      IDbConnection con = null;
      IDbCommand cmd = null;
      IDataReader myDataReader = null;
      ArrayList fleetDtoList = new ArrayList();

      // Unlike getFleetDtoFor, no -1 "not given" value is treated specially here. Both accountNbr
      // and usdotNbr are always bound as they are.
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("accountNbr", accountNbr);
      inputParamsMap.Add("usdotNbr", usdotNbr);

      try
      {
        con = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(con, SQL_SEARCH_USDOT);

        // ACCOUNT_NBR fills slot 0 and USDOT_NBR fills slot 1. The names, not the positions, must
        // match SQL_SEARCH_USDOT.
        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
		_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
		_daoImpl.PopulateIDbDataParameter(parameters[1], "USDOT_NBR", usdotNbr);

        for (int i = 0; i < parameters.Length; i++)
        {
          cmd.Parameters.Add(parameters[i]);
        }
        // Rows are converted as the reader streams them. The reader is kept in myDataReader so
        // that finally can close it.
        myDataReader = cmd.ExecuteReader();

        while (myDataReader.Read())
        {
          FleetDto fleetDtoInst = rsToDto(myDataReader);
          fleetDtoList.Add(fleetDtoInst);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.searchUsDot()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        throw new System.Exception("Exception @ FleetDaoSql.searchUsDot() @ " + e.Message, e);
      }
      finally
      {
        if (con != null)
          con.Close();
        if (myDataReader != null)
          myDataReader.Close();
        if (cmd != null)
          cmd.Dispose();
      }

      fleetDtoList.TrimToSize();
      logger.debug("Exiting FleetDaoSql.searchUsDot()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    ///<summary>
    ///This method returns an array of Fleet Dto for the Tin No.
    ///</summary>
    ///<param name="accountNbr"></param>
    ///<param name="tinNo"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] searchTinNo(int accountNbr, int tinNo)
    {
      logger.debug("Entering FleetDaoSql.searchTinNo()");
      IDbConnection con = null;
      IDbCommand cmd = null;
      IDataReader myDataReader = null;
      ArrayList fleetDtoList = new ArrayList();

      // Both inputs are logged on failure. Neither one is checked for a "not given" value before
      // binding.
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("accountNbr", accountNbr);
      inputParamsMap.Add("tinNo", tinNo);
      
      try
      {
        con = _daoImpl.getDatabaseConnection();
        // Same flow as searchUsDot, but with SQL_SEARCH_TIN, and the TIN is bound in the second
        // slot under the name TIN.
        cmd = _daoImpl.CreateIDbCommand(con, SQL_SEARCH_TIN);

        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
		_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
		_daoImpl.PopulateIDbDataParameter(parameters[1], "TIN", tinNo);

        for (int i = 0; i < parameters.Length; i++)
        {
          cmd.Parameters.Add(parameters[i]);
        }
        myDataReader = cmd.ExecuteReader();

        while (myDataReader.Read())
        {
          FleetDto fleetDtoInst = rsToDto(myDataReader);
          fleetDtoList.Add(fleetDtoInst);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.searchTinNo()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        throw new System.Exception("Exception @ FleetDaoSql.searchTinNo() @ " + e.Message, e);
      }
      finally
      {
        if (con != null)
          con.Close();
        if (myDataReader != null)
          myDataReader.Close();
        if (cmd != null)
          cmd.Dispose();
      }

      fleetDtoList.TrimToSize();
      logger.debug("Exiting FleetDaoSql.searchTinNo()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    ///<summary>
    ///This method returns an array of Fleet Dto for searched by fieldname
    ///</summary>
    ///<param name="accountNbr"></param>
    ///<param name="fleetNumber"></param>
    ///<param name="fleetExpYear"></param>
    ///<param name="fleetExpMonth"></param>
    ///<param name="tinNo"></param>
    ///<param name="usDot"></param>
    ///<param name="acronymRegName"></param>
    ///<param name="acronymDba"></param>
    ///<param name="inquiryFlag"></param>
    ///<param name="sortExpression"></param>
    ///<param name="sortDirection"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int tinNo,
                            int usDot, string acronymRegName, string acronymDba, bool inquiryFlag, string sortExpression, SortDirection sortDirection)
    {
      logger.debug("Entering at FleetDaoSql.getFleetDtoFor()");
      IDataReader rdr = null;
      IDbConnection conn = null;
      IDbCommand cmd = null;
      FleetDto fleetDtoInst = null;
      ArrayList fleetDtoList = new ArrayList();

      // These inputs are recorded only for the error log. They take no part in building the query.
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("accountNbr", accountNbr);
      inputParamsMap.Add("fleetNumber", fleetNumber);
      inputParamsMap.Add("fleetExpYear", fleetExpYear);
      inputParamsMap.Add("tinNo", tinNo);
      inputParamsMap.Add("usDot", usDot);
      inputParamsMap.Add("acronymRegName", acronymRegName);
      inputParamsMap.Add("acronymDba", acronymDba);

      try
      {
        String sqlQuery = "";
        String sqlQueryFinal = "";
        // QuoteSortField brackets each dot-separated part of the caller's sort text, so it reaches
        // ORDER BY as an identifier. For example, FL_NBR becomes [FL_NBR].
        String sortField = QuoteSortField(sortExpression);
        // Any SortDirection value other than ASC sorts descending.
        String sortingDirection = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
        // parameterCount counts only bound placeholders. The second pass below must fill exactly
        // this many slots, using the same tests on the same inputs.
        int parameterCount = 0;

        sqlQueryFinal = GET_FLEET_DTO_FOR_SQL;

        // -1 means "not given" for accountNbr, tinNo and usDot, so 0 is a real filter value for
        // those three. fleetNumber, fleetExpYear and fleetExpMonth are instead skipped when they
        // are zero or negative.
        if (accountNbr != -1)
        {
          // Each condition goes through ConcateSqlQueryUtil.concateSqlQuery with its placeholder.
          // The count is raised in the same block, so the SQL text and the parameter array stay in
          // step.
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
          parameterCount++;
        }
        if (fleetNumber > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_NBR = @FL_NBR_IN ");
          parameterCount++;
        }
        if (fleetExpYear > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
          parameterCount++;
        }
        else
        {
          // With no expiry year given, the search is limited to a fixed set of years relative to
          // the current clock year Y: Y-1, Y, Y+1, Y+2, Y+3 and Y+4, plus 2099.
          // These values are written into the SQL text, not bound, so they need no parameter slot
          // and do not change parameterCount.
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_EXP_CCYY in ( " + (DateTime.Now.Year - 1) + ", " + DateTime.Now.Year + ", "
			                                                                        + (DateTime.Now.Year + 1) + ", " + (DateTime.Now.Year + 2) + ", " + (DateTime.Now.Year + 3) + ","
			                                                                        + DateTime.Now.AddYears(4).Year + "," + 2099 + " )");
		}
		// The month filter is independent of the year branch. A month given without a year matches
		// that month in any of the listed years.
		if (fleetExpMonth > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_EXP_MM = @FL_EXP_MM_IN ");
          parameterCount++;
        }
        if (tinNo != -1)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "TIN = @TIN_IN ");
          parameterCount++;
        }
        if (usDot != -1)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "USDOT_NBR = @USDOT_NBR_IN ");
          parameterCount++;
        }
        // StringUtil.isNotBlank decides both whether this LIKE condition is added and whether its
        // value is bound below. A null or whitespace name therefore produces neither.
        if (StringUtil.isNotBlank(acronymRegName))
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "REGISTRANT_NAME LIKE @REGISTRANT_NAME_IN ");
          parameterCount++;
        }
        if (StringUtil.isNotBlank(acronymDba))
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_DBA_NAME LIKE @FL_DBA_NAME_IN");
          parameterCount++;
        }
        // && binds tighter than ||. The two client-status conditions are added when inquiryFlag is
        // false and acronymRegName is non-empty, or whenever acronymDba is not blank. With
        // inquiryFlag false, acronymRegName must not be null, because Equals is called on it.
        if (!inquiryFlag && !acronymRegName.Equals("") || StringUtil.isNotBlank(acronymDba))
        {
          // The account number must appear both among MCS_CLIENT rows whose CLIENT_STATUS is not
          // 'C' and among MCS_IR_CLIENT rows whose AC_STAT_IND is not 'C'. Both conditions embed
          // SCHEMA_TRANS in the text and bind nothing, so parameterCount stays unchanged.
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "ACCOUNT_NBR IN (SELECT CAN FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE CLIENT_STATUS!='C')");
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "ACCOUNT_NBR IN ( Select ACCOUNT_NBR from " + SCHEMA_TRANS + ".MCS_IR_CLIENT WHERE AC_STAT_IND != 'C' )");
        }
        // ORDER BY is appended after every filter. No condition may be added after this point.
        sqlQuery = sqlQuery + " ORDER BY " + sortField + " " + sortingDirection;

        conn = _daoImpl.getDatabaseConnection();
        // The command text is the fixed GET_FLEET_DTO_FOR_SQL head followed by the tail built
        // above, which includes any literal year list and the sort.
        cmd = _daoImpl.CreateIDbCommand(conn, GET_FLEET_DTO_FOR_SQL + sqlQuery);
        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);

        // parameterIndex advances only when a slot is filled. Example: accountNbr 5, fleetNumber
        // 0, fleetExpYear 0, fleetExpMonth 0, tinNo -1, usDot 77 and blank names give
        // parameterCount 2. Slot 0 then holds ACCOUNT_NBR_IN=5 and slot 1 holds USDOT_NBR_IN=77,
        // and the year list adds nothing.
        int parameterIndex = 0;
        if (accountNbr != -1)
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR_IN", accountNbr);
        if (fleetNumber > 0)
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR_IN", fleetNumber);
        if (fleetExpYear > 0)
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY_IN", fleetExpYear);
        if (fleetExpMonth > 0)
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM_IN", fleetExpMonth);
        if (tinNo != -1)
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TIN_IN", tinNo);
        if (usDot != -1)
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "USDOT_NBR_IN", usDot);
        // Names are upper-cased with the current culture and given a trailing %, so LIKE matches
        // prefixes. For example, "abc" binds "ABC%" and matches names beginning with ABC.
        if (StringUtil.isNotBlank(acronymRegName))
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "REGISTRANT_NAME_IN", acronymRegName.ToUpper() + "%");
        if (StringUtil.isNotBlank(acronymDba))
          _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_DBA_NAME_IN", acronymDba.ToUpper() + "%");

        // The filled slots are attached in index order. Their count equals parameterCount only
        // while the two passes agree.
        for (int i = 0; i < parameters.Length; i++)
        {
          cmd.Parameters.Add(parameters[i]);
        }
        rdr = cmd.ExecuteReader();

        while (rdr.Read())
        {
          fleetDtoInst = rsToDto(rdr);
          fleetDtoList.Add(fleetDtoInst);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.getFleetDtoFor()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        throw new System.Exception("Exception @ FleetDaoSql.getFleetDtoFor() @ " + e.Message, e);
      }
      finally
      {
        if (conn != null)
          conn.Close();
        if (rdr != null)
          rdr.Close();
        if (cmd != null)
          cmd.Dispose();
      }

      fleetDtoList.TrimToSize();
      logger.debug("Exiting from FleetDaoSql.getFleetDtoFor()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    ///<summary>
    ///This method returns an array of Fleet Dto for registrant name
    ///<param name="acronymRegName"></param>
	///</summary>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] getFleetDtoForRegistrant(string acronymRegName)
    {
      logger.debug("Entering at FleetDaoSql.getFleetDtoForRegistrant()");
      IDataReader dataReader = null;
      IDbConnection conn = null;
      IDbCommand cmd = null;

      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("acronymRegName", acronymRegName);

      ArrayList fleetDtoList = new ArrayList();

      try
      {
        conn = _daoImpl.getDatabaseConnection();
        // GET_FLEET_DTO_FOR_REG is expected to hold one placeholder, REG_SHORT_NAME_IN, because
        // exactly one parameter is created for it.
        cmd = _daoImpl.CreateIDbCommand(conn, GET_FLEET_DTO_FOR_REG);
        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
        // This is a prefix search on the upper-cased name, so "ab" binds "AB%". A null
        // acronymRegName throws at ToUpper, and the catch block logs and wraps that exception like
        // any database error.
        _daoImpl.PopulateIDbDataParameter(parameters[0], "REG_SHORT_NAME_IN", acronymRegName.ToUpper() + "%");

        for (int i = 0; i < parameters.Length; i++)
        {
          cmd.Parameters.Add(parameters[i]);
        }
        dataReader = cmd.ExecuteReader();

        while (dataReader.Read())
        {
          FleetDto fleetDto = rsToDto(dataReader);
          fleetDtoList.Add(fleetDto);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForRegistrant()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        throw new System.Exception("Exception @ FleetDaoSql.getFleetDtoForRegistrant() @ " + e.Message, e);
      }
      finally
      {
        if (conn != null)
          conn.Close();
        if (dataReader != null)
          dataReader.Close();
        if (cmd != null)
          cmd.Dispose();
      }

      fleetDtoList.TrimToSize();
      logger.debug("Exiting from FleetDaoSql.getFleetDtoForRegistrant()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    ///<summary>
    ///This method returns page DataSet for searched by fieldname for the dto
    ///page dataset is set to pages wise data
    ///</summary>
    ///<param name="accountNbr"></param>
    ///<param name="fleetNumber"></param>
    ///<param name="fleetExpYear"></param>
    ///<param name="fleetExpMonth"></param>
    ///<param name="sortExpression"></param>
    ///<param name="sortDirection"></param>
    ///<param name="currentIndex"></param>
    ///<param name="count"></param>
    ///<param name="totalCount"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Dataset data by page wise</returns>
    public DataSet getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth,
		                                 string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount)
    {
      logger.debug("Entering at FleetDaoSql.getFleetDtoForMaxYear()");
      IDataReader rdr = null;
      IDbDataAdapter da = null;
      // Results come back as a DataSet filled by the data adapter, not as FleetDto objects.
      DataSet ds = new DataSet();
      IDbConnection conn = null;
      IDbCommand cmd = null;
      ArrayList fleetDtoList = new ArrayList();
      String sqlQuery = "";
      String sortField = QuoteSortField(sortExpression);
      String sortingDirection = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("accountNbr", accountNbr);
      inputParamsMap.Add("fleetNumber", fleetNumber);
      inputParamsMap.Add("fleetExpYear", fleetExpYear);
      inputParamsMap.Add("fleetExpMonth", fleetExpMonth);
      
      try
      {
        int parameterCount = 0;

        // The conditions use alias a because the year subquery below correlates its b rows against
        // a.
        if (accountNbr != -1)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
          parameterCount++;
        }
        if (fleetNumber > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.FL_NBR = @FL_NBR_IN ");
          parameterCount++;
        }
        if (fleetExpYear > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
          parameterCount++;
        }
        else if (!(fleetExpYear > 0))
        {
          // With no year given, a correlated subquery is appended instead of a bound value. It
          // selects MAX(b.FL_EXP_CCYY) from MCS_IR_FL rows b that share a's ACCOUNT_NBR, FL_NBR
          // and FL_EXP_CCYY. The text starts with its own AND, is joined with += rather than
          // concateSqlQuery, and adds no parameter.
          String concatQuery = " AND FL_EXP_CCYY=(SELECT MAX(b.FL_EXP_CCYY) \r\n                                                 FROM " + SCHEMA_TRANS + ".MCS_IR_FL  b \r\n"
                                                   + "                                                 WHERE b.ACCOUNT_NBR = a.ACCOUNT_NBR \r\n                                                     "
                                                   + "AND b.FL_NBR = a.FL_NBR\r\n                                                     "
                                                   + "AND b.FL_EXP_CCYY = a.FL_EXP_CCYY )";
		  sqlQuery += concatQuery;
        }
        // When a month is given, its filter follows the subquery text and is joined through
        // concateSqlQuery as usual.
        if (fleetExpMonth > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.FL_EXP_MM = @FL_EXP_MM_IN ");
          parameterCount++;
        }

		// The sort is written into the SQL text here and is also passed separately to givePaged
		// below.
		sqlQuery = sqlQuery + " order by " + sortField + " " + sortingDirection;

		da = _daoImpl.CreateIDbDataAdapter();
		conn = _daoImpl.getDatabaseConnection();

		cmd = _daoImpl.CreateIDbCommand(conn, GET_FLEET_DTO_FOR_MAX_YEAR_SQL + sqlQuery);
		// Slots are filled under the same tests and in the same order as the count above: account,
		// fleet, year, month.
		IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);
		int i = 0;

		if (accountNbr != -1)
		{
		  _daoImpl.PopulateIDbDataParameter(parameters[i], "ACCOUNT_NBR_IN", accountNbr);
		  i++;
		}
		if (fleetNumber > 0)
		{
		  _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_NBR_IN", fleetNumber);
		  i++;
		}
		if (fleetExpYear > 0)
		{
		  _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_CCYY_IN", fleetExpYear);
		  i++;
		}
		if (fleetExpMonth > 0)
		{
		  _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_MM_IN", fleetExpMonth);
		  i++;
		}

		// totalCount is passed by ref. A value of -1 asks givePagedCount for a fresh count over
		// the same SQL and parameters, and the result is written back to the caller. Any other
		// value is kept and reused, so later pages skip the count query.
		if (totalCount == -1)
		{
		  totalCount = _daoImpl.givePagedCount(conn, parameters, GET_FLEET_DTO_FOR_MAX_YEAR_SQL + sqlQuery);
		}
		
		// givePaged receives the SQL, the parameter array, currentIndex, count, the sort and
		// totalCount. The command it returns becomes the adapter's SelectCommand, and Fill loads
		// that page into ds.
		da.SelectCommand = _daoImpl.givePaged(conn, parameters, GET_FLEET_DTO_FOR_MAX_YEAR_SQL + sqlQuery, currentIndex, count, sortField, sortingDirection, totalCount);
		da.Fill(ds);
	  }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForMaxYear()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        throw new System.Exception("Exception @ FleetDaoSql.getFleetDtoForMaxYear() @ " + e.Message, e);
      }
      finally
      {
        if (conn != null)
          conn.Close();
        if (rdr != null)
          rdr.Close();
        if (cmd != null)
          cmd.Dispose();
      }
      // ds is returned even when it is empty, and callers read the page from its tables.
      logger.debug("Exiting from FleetDaoSql.getFleetDtoForMaxYear()");
      return ds;
    }

    ///<summary>
    ///This method returns an array of Fleet Dto for searched by fieldname
    ///</summary>
    ///<param name="accountNbr"></param>
    ///<param name="fleetNumber"></param>
    ///<param name="fleetExpYear"></param>
    ///<param name="fleetExpMonth"></param>
    ///<param name="sortExpression"></param>
    ///<param name="sortDirection"></param>
    ///<exception cref= "System.Exception">Throws Exception</exception>
    ///<returns>Array of Fleet Dto</returns>
    public FleetDto[] getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection)
    {
      logger.debug("Entering at FleetDaoSql.getFleetDtoForMaxYear()");
      IDataReader rdr = null;
      IDbConnection conn = null;
      IDbCommand cmd = null;
      FleetDto fleetDtoInst = null;
      ArrayList fleetDtoList = new ArrayList();

      String sqlQuery = "";
      // The sort column gets an " A." prefix after quoting, so FL_NBR becomes " A.[FL_NBR]" in
      // ORDER BY.
      String sortField = " A." + QuoteSortField(sortExpression);
      String sortingDirection = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
      Dictionary<string, object> inputParamsMap = new Dictionary<string, object>();
      inputParamsMap.Add("accountNbr", accountNbr);
      inputParamsMap.Add("fleetNumber", fleetNumber);
      inputParamsMap.Add("fleetExpYear", fleetExpYear);
      inputParamsMap.Add("fleetExpMonth", fleetExpMonth);

      try
      {
        int parameterCount = 0;
        // The filters match the paged overload, but rows are read through rsToDto into an array,
        // with no paging and no total count.
        if (accountNbr != -1)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
          parameterCount++;
        }
        if (fleetNumber > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.FL_NBR = @FL_NBR_IN ");
          parameterCount++;
        }
        if (fleetExpYear > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
          parameterCount++;
        }
        else if (!(fleetExpYear > 0))
        {
          // This subquery text is the same as in the paged overload. A change to one should be
          // mirrored in the other so that both return the same rows.
          String concatQuery = " AND FL_EXP_CCYY=(SELECT MAX(b.FL_EXP_CCYY) \r\n                                                 FROM " + SCHEMA_TRANS + ".MCS_IR_FL  b \r\n"
                                                   + "                                                 WHERE b.ACCOUNT_NBR = a.ACCOUNT_NBR \r\n                                                     "
                                                   + "AND b.FL_NBR = a.FL_NBR\r\n                                                     "
                                                   + "AND b.FL_EXP_CCYY = a.FL_EXP_CCYY )";
          sqlQuery += concatQuery;
        }
        if (fleetExpMonth > 0)
        {
          sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " a.FL_EXP_MM = @FL_EXP_MM_IN ");
          parameterCount++;
        }
        sqlQuery = sqlQuery + " order by " + sortField + " " + sortingDirection;
        conn = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(conn, GET_FLEET_DTO_FOR_MAX_YEAR_SQL + sqlQuery);

        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);
        // i tracks the next free slot and ends equal to parameterCount as long as both passes test
        // the same inputs.
        int i = 0;

        if (accountNbr != -1)
        {
          _daoImpl.PopulateIDbDataParameter(parameters[i], "ACCOUNT_NBR_IN", accountNbr);
          i++;
        }
        if (fleetNumber > 0)
        {
          _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_NBR_IN", fleetNumber);
          i++;
        }
        if (fleetExpYear > 0)
        {
          _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_CCYY_IN", fleetExpYear);
          i++;
        }
        if (fleetExpMonth > 0)
        {
          _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_MM_IN", fleetExpMonth);
          i++;
        }

        // Unlike the paged overload, the parameters are attached to cmd itself before
        // ExecuteReader runs.
        for (int j = 0; j < parameters.Length; j++)
        {
          cmd.Parameters.Add(parameters[j]);
        }
        rdr = cmd.ExecuteReader();

        while (rdr.Read())
        {
          fleetDtoInst = rsToDto(rdr);
          fleetDtoList.Add(fleetDtoInst);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForMaxYear()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputParamsMap) + "] @ " + e.Message, e);
        throw new System.Exception("Exception @ FleetDaoSql.getFleetDtoForMaxYear() @ " + e.Message, e);
      }
      finally
      {
        if (conn != null)
          conn.Close();
        if (rdr != null)
          rdr.Close();
        if (cmd != null)
          cmd.Dispose();
      }

      fleetDtoList.TrimToSize();
      logger.debug("Exiting from FleetDaoSql.getFleetDtoForMaxYear()");
      return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
    }

    /// <summary>
    /// Quotes each dot-separated part of a sort expression with SqlCommandBuilder.QuoteIdentifier,
    /// which wraps it in square brackets and doubles any ']' inside. For example, " a.FL_NBR " is
    /// trimmed, split into "a" and "FL_NBR", and returned as "[a].[FL_NBR]". Null, empty or
    /// whitespace input is returned unchanged.
    /// </summary>
    private static string QuoteSortField(string sortExpression)
    {
      // Blank input skips quoting, and callers place it in ORDER BY exactly as returned.
      if (string.IsNullOrWhiteSpace(sortExpression))
        return sortExpression;
      using (SqlCommandBuilder builder = new SqlCommandBuilder())
      {
        // Splitting on '.' keeps qualified names as separate identifiers. Text such as a trailing
        // " DESC" stays inside one part and is bracketed with it, so the sort direction must come
        // through the sortDirection argument instead.
        string[] parts = sortExpression.Trim().Split('.');
        for (int k = 0; k < parts.Length; k++)
        {
          // Each part is trimmed before quoting, so spaces around the dots do not end up inside
          // the brackets.
          parts[k] = builder.QuoteIdentifier(parts[k].Trim());
        }
        return string.Join(".", parts);
      }
    }
    #endregion
  }
}
