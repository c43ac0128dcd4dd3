/*
 * Maps rows of the CD_WIDGET table to and from CdWidgetDto objects by running the SQL strings at
 * the end of the class through an injected IDao. Each public method gets its own connection from
 * that IDao, builds a command from one of those strings, fills parameters whose names match the @
 * placeholders, and runs it. A finally block then disposes the command and closes the reader and
 * connection. Both read queries pass every row through rsToDto, so the single lookup and the list
 * share one column mapping. Any failure is logged and rethrown as a plain Exception naming the
 * method, with the original kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	///		CdWidget Data Access Object for SQL Server.
	/// </summary>
	public class CdWidgetDaoSql : BasicDao, CdWidgetDao
	{

		/// <summary>
		/// Keeps the IDao that every method uses for connections, commands, parameters and typed
		/// column reads, creates the logger, and marks the object as initialized.
		/// </summary>
		public CdWidgetDaoSql (IDao daoImpl)
		{
			this._daoImpl = daoImpl;
			logger = new AppLogger(typeof(CdWidgetDaoSql));
			this._isInitialized = true;
		}

		/// <summary>
		/// Inserts a CdWidgetDto.
		/// </summary>
		///<param name="cdWidgetDto">cdWidgetDto instance required to perform the database operation.</param>
		public void insertCdWidgetDto (CdWidgetDto cdWidgetDto)
		{
			logger.debug("Entering CdWidgetDaoSql.insertCdWidgetDto()");
			// Both start as null so the finally block can tell which objects were created before a
			// failure.
			IDbConnection dbConnection = null;
			IDbCommand sqlCmd = null;
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_CD_WIDGET);
				// The count of 11 must equal the number of PopulateIDbDataParameter calls below,
				// since i++ steps through the array; adding a column means changing this count as
				// well as the SQL.
				IDbDataParameter[] parmArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 11);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_DESC", cdWidgetDto.CdDesc);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_EFF_DT", cdWidgetDto.CdEffDt);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_EXP_DT", cdWidgetDto.CdExpDt);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CREATE_TS", cdWidgetDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CREATE_USERID", cdWidgetDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "LAST_UPD_TS", cdWidgetDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "LAST_UPD_USERID", cdWidgetDto.LastUpdUserid);
				// The parameter name REF_INVTERVAL must keep the spelling of the @REF_INVTERVAL
				// placeholder in SQL_INSERT_CD_WIDGET, which stores it in column REF_INTERVAL.
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "REF_INVTERVAL", cdWidgetDto.RefInvterval);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "VW_LOC", cdWidgetDto.VwLoc);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "WIDGET_TYPE", cdWidgetDto.WidgetType);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "WORKSTATION_ID", cdWidgetDto.WorkstationId);
				_daoImpl.AddRange(sqlCmd, parmArray);
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// Logs the message only, then wraps the error so callers see the method name while
				// the inner exception keeps the original stack.
				logger.fatal("Exception in CdWidgetDaoSql.insertCdWidgetDto():" + e.Message);
				throw new Exception("Exception in CdWidgetDaoSql.insertCdWidgetDto():" + e.Message, e);
			}
			finally
			{
				// Runs on success and on failure; the null checks cover a failure before the
				// command or connection existed.
				if(sqlCmd != null)
					sqlCmd.Dispose();
				if(dbConnection != null)
					dbConnection.Close();
			}
			logger.debug("Exiting CdWidgetDaoSql.insertCdWidgetDto()");
		}

		/// <summary>
		/// Gets a CdWidgetDto by widget type.
		/// </summary>
		///<param name="widgetType">Widget type to look up.</param>
		///<return>CdWidgetDto</return>
		public CdWidgetDto getCdWidgetDto (String widgetType)
		{
			logger.debug("Entering CdWidgetDaoSql.getCdWidgetDto()");
			CdWidgetDto cdWidgetDto = null;
			IDbConnection dbConnection = null;
			IDbCommand sqlCmd = null;
			IDataReader dr = null;
			try
			{
				dbConnection =_daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_CD_WIDGET);
				IDbDataParameter[] parmArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 1);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "WIDGET_TYPE", widgetType);
				_daoImpl.AddRange(sqlCmd, parmArray);
				dr = sqlCmd.ExecuteReader();
				// Only the first matching row is used; when no row matches, the method returns
				// null rather than throwing.
				if (dr.Read())
				{
					    cdWidgetDto = rsToDto(dr);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in CdWidgetDaoSql.getCdWidgetDto():" + e.Message);
				throw new Exception("Exception in CdWidgetDaoSql.getCdWidgetDto():" + e.Message, e);
			}
			finally
			{
				if(sqlCmd != null)
					sqlCmd.Dispose();
				if(dr != null)
					dr.Close();
				if(dbConnection != null)
					dbConnection.Close();
			}
			logger.debug("Exiting CdWidgetDaoSql.getCdWidgetDto()");
			return cdWidgetDto;
		}

		/// <summary>
		/// Updates a CdWidgetDto.
		/// </summary>
		///<param name="cdWidgetDto">cdWidgetDto instance required to perform the database operation.</param>
		public void updateCdWidgetDto (CdWidgetDto cdWidgetDto)
		{
			logger.debug("Entering CdWidgetDaoSql.updateCdWidgetDto()");
			IDbConnection dbConnection = null;
			IDbCommand sqlCmd = null;
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_CD_WIDGET);
				// The order here differs from the insert: CD_EFF_DT and WIDGET_TYPE come last
				// because the update uses them only in its WHERE clause to find the row, so those
				// two columns are never changed.
				IDbDataParameter[] parmArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 11);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_DESC", cdWidgetDto.CdDesc);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_EXP_DT", cdWidgetDto.CdExpDt);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CREATE_TS", cdWidgetDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CREATE_USERID", cdWidgetDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "LAST_UPD_TS", cdWidgetDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "LAST_UPD_USERID", cdWidgetDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "REF_INVTERVAL", cdWidgetDto.RefInvterval);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "VW_LOC", cdWidgetDto.VwLoc);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "WORKSTATION_ID", cdWidgetDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_EFF_DT", cdWidgetDto.CdEffDt);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "WIDGET_TYPE", cdWidgetDto.WidgetType);
				_daoImpl.AddRange(sqlCmd, parmArray);
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in CdWidgetDaoSql.updateCdWidgetDto():" + e.Message);
				throw new Exception("Exception in CdWidgetDaoSql.updateCdWidgetDto():" + e.Message, e);
			}
			finally
			{
				if(sqlCmd != null)
					sqlCmd.Dispose();
				if(dbConnection != null)
					dbConnection.Close();
			}
			logger.debug("Exiting CdWidgetDaoSql.updateCdWidgetDto()");
		}

		/// <summary>
		/// Deletes a CdWidgetDto.
		/// </summary>
		///<param name="cdEffDt">Effective date of the record to delete.</param>
		///<param name="widgetType">Widget type of the record to delete.</param>
		public void deleteCdWidgetDto (DateTime cdEffDt, String widgetType)
		{
			logger.debug("Entering CdWidgetDaoSql.deleteCdWidgetDto()");
			IDbConnection dbConnection = null;
			IDbCommand sqlCmd = null;
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_DELETE_CD_WIDGET);
				// The row is found by effective date and widget type together, the same pair the
				// update uses; a widget type with several effective dates loses only the row whose
				// date matches.
				IDbDataParameter[] parmArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 2);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "CD_EFF_DT", cdEffDt);
				_daoImpl.PopulateIDbDataParameter(parmArray[i++], "WIDGET_TYPE", widgetType);
				_daoImpl.AddRange(sqlCmd, parmArray);
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in CdWidgetDaoSql.deleteCdWidgetDto():" + e.Message);
				throw new Exception("Exception in CdWidgetDaoSql.deleteCdWidgetDto():" + e.Message, e);
			}
			finally
			{
				if(sqlCmd != null)
					sqlCmd.Dispose();
				if(dbConnection != null)
					dbConnection.Close();
			}
			logger.debug("Exiting CdWidgetDaoSql.deleteCdWidgetDto()");
		}

		/// <summary>
		/// Loads a CdWidgetDto from the current row in the resultset.
		/// </summary>
		/// <param name="dr">Data reader positioned on the current row.</param>
		///<returns>CdWidgetDto - Instance of populated DataTransfer object.</returns>

		private CdWidgetDto rsToDto(IDataReader dr)
		{
			CdWidgetDto cdWidgetDto = null;
			// A null reader yields a null DTO; a non-null reader must already be positioned on a
			// row by Read().
			if (dr != null)
			{
				cdWidgetDto = new CdWidgetDto();
				cdWidgetDto.CdDesc =  _daoImpl.getStringValue(dr, "CD_DESC");
				// CD_DESC_F is read here but is not written by the insert or the update, so its
				// value always comes from whatever else fills the table.
				cdWidgetDto.CdDescF =  _daoImpl.getStringValue(dr, "CD_DESC_F");
				cdWidgetDto.CdEffDt =  _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
				cdWidgetDto.CdExpDt =  _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
				cdWidgetDto.CreateTs =  _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				cdWidgetDto.CreateUserid =  _daoImpl.getStringValue(dr, "CREATE_USERID");
				cdWidgetDto.LastUpdTs =  _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				cdWidgetDto.LastUpdUserid =  _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				// This reads the column REF_INTERVAL, not the REF_INVTERVAL parameter name used
				// for writes.
				cdWidgetDto.RefInvterval =  _daoImpl.getIntValue(dr, "REF_INTERVAL");
				cdWidgetDto.VwLoc =  _daoImpl.getStringValue(dr, "VW_LOC");
				cdWidgetDto.WidgetType =  _daoImpl.getStringValue(dr, "WIDGET_TYPE");
				cdWidgetDto.WorkstationId =  _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}
			return cdWidgetDto;
		}

		/// <summary>
		/// Gets a list of CdWidgetDto.
		/// </summary>
		///<returns>List</returns>

		public List<CdWidgetDto> getCdWidgetDtoList ()
		{
		    logger.debug("Entering CdWidgetDaoSql().getCdWidgetDtoList()");
			// Returned empty rather than null when the table has no rows.
			List<CdWidgetDto> CdWidgetDtoList = new List<CdWidgetDto>();
			IDbConnection dbConnection = null;
			IDbCommand sqlCmd = null;
			IDataReader dr = null;
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_CD_WIDGET_DTO_LIST);
				dr = sqlCmd.ExecuteReader();
				while(dr.Read())
				{
					// Builds one DTO per row, in the order the database returns them.
					CdWidgetDtoList.Add(rsToDto(dr));
				}
			}
			catch (Exception e)
			{
				// Unlike the other methods, this concatenates the whole exception, so the log also
				// gets its type and stack trace.
				logger.fatal("Exception in CdWidgetDaoSql().getCdWidgetDtoList():" + e);
				throw new Exception("Exception in CdWidgetDaoSql().getCdWidgetDtoList():" + e.Message, e);
			}
			finally
			{
				if(sqlCmd != null)
					sqlCmd.Dispose();
				if(dr != null)
					dr.Close();
				if(dbConnection != null)
					dbConnection.Close();
			}
			logger.debug("Exiting CdWidgetDaoSql().getCdWidgetDtoList()");
			return CdWidgetDtoList;
		}

		/// <summary>
		/// Gets a Widget desc from its type
		/// </summary>
		///<param name="widgetType">widgetType required to perform the database operation.</param>
		///<return>String</return>
		public String getWidgetDesc (String widgetType)
		{
			// Stays empty when no row matches, so callers cannot tell a missing widget type from
			// one whose description is blank.
			String widgetDesc = string.Empty;
			IDbConnection dbConnection = null;
			IDbCommand sqlCmd = null;
			IDataReader dr = null;
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_CD_WIDGET_DESC);
				// Builds a single parameter straight from the command instead of through
				// CreateIDbDataParameter and AddRange; the name still has to match @WIDGET_TYPE.
				IDbDataParameter parm = sqlCmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(parm, "WIDGET_TYPE", widgetType);
				sqlCmd.Parameters.Add(parm);
				dr = sqlCmd.ExecuteReader();
				if (dr.Read())
				{
					// A database NULL description becomes an empty string, matching the result
					// when no row is found.
					widgetDesc = (dr["CD_DESC"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CD_DESC"]);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in CdWidgetDaoSql().getWidgetDesc():" + e);
				throw new Exception("Exception in CdWidgetDaoSql().getWidgetDesc():" + e.Message, e);
			} finally {
				if(sqlCmd != null)
					sqlCmd.Dispose();
				if(dr != null)
					dr.Close();
				if(dbConnection != null)
					dbConnection.Close();
			}
			logger.debug("Exiting CdWidgetDaoSql().getWidgetDesc()");
			return widgetDesc;
		}

        // Widget Dao sql
        private static String SQL_INSERT_CD_WIDGET = "Insert into " + SCHEMA_CD + @".CD_WIDGET
            (CD_DESC,
             CD_EFF_DT,
             CD_EXP_DT,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             REF_INTERVAL,
             VW_LOC,
             WIDGET_TYPE,
             WORKSTATION_ID)
            values
            (@CD_DESC,@CD_EFF_DT,@CD_EXP_DT,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@REF_INVTERVAL,@VW_LOC,@WIDGET_TYPE,@WORKSTATION_ID)";

        /// <summary>
        /// Selects every column because rsToDto reads each one by name; a column dropped from the
        /// table would make that read fail.
        /// </summary>
        private static String SQL_GET_CD_WIDGET = "Select * from " + SCHEMA_CD + @".CD_WIDGET
            where WIDGET_TYPE =@WIDGET_TYPE";

        /// <summary>
        /// CD_EFF_DT and WIDGET_TYPE appear only in the WHERE clause, so an update cannot move a
        /// row to a new key; if no row has that pair, nothing is updated and no error is raised.
        /// </summary>
        private static String SQL_UPDATE_CD_WIDGET = "Update " + SCHEMA_CD + @".CD_WIDGET
            set CD_DESC =@CD_DESC,
                CD_EXP_DT =@CD_EXP_DT,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                REF_INTERVAL =@REF_INVTERVAL,
                VW_LOC =@VW_LOC,
                WORKSTATION_ID =@WORKSTATION_ID
            where CD_EFF_DT =@CD_EFF_DT
              and WIDGET_TYPE =@WIDGET_TYPE";

        /// <summary>
        /// Deletes only rows matching both key values; if none match, the command affects zero rows
        /// and no error is raised.
        /// </summary>
        private static String SQL_DELETE_CD_WIDGET = "Delete from " + SCHEMA_CD + @".CD_WIDGET
            where CD_EFF_DT =@CD_EFF_DT
              and WIDGET_TYPE =@WIDGET_TYPE";

        /// <summary>
        /// There is no WHERE or ORDER BY, so getCdWidgetDtoList returns the whole table in whatever
        /// order the server gives.
        /// </summary>
        private static String SQL_CD_WIDGET_DTO_LIST = "Select * from " + SCHEMA_CD + ".CD_WIDGET";

        /// <summary>
        /// Fetches only the description column, which is all getWidgetDesc reads; if several rows
        /// share the type, only the first returned is used.
        /// </summary>
        private static String SQL_CD_WIDGET_DESC = "Select CD_DESC from " + SCHEMA_CD + ".CD_WIDGET WHERE WIDGET_TYPE=@WIDGET_TYPE";

    }
}
