/*
 * Reads and writes rows of the MV_CART_SRVC_FEE table in the SCHEMA_TRANS schema, mapping each row
 * to and from MvCartSrvcFeeDto. Nearly every public method runs the same sequence: it gets a
 * connection from the injected IDao, builds a command from one of the static SQL texts, allocates
 * a parameter array sized to the placeholders it fills, fills the parameters by name, attaches
 * them with AddRange, executes, and then disposes and closes everything in finally. Rows read back
 * go through rsToDto. Several statements hard-code STATUS_IND to 'A' when reading or deleting,
 * while the status update writes 'D'. The insert, update, parameterless get, parameterless delete,
 * and InvId/CartId get and delete wrap only DbException, as DaoException; the other methods wrap
 * any Exception in a plain Exception.
 */
using Utility.Standard.DataLayer.Abstract;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using System;
using Utility.Standard.Dto.Enterprise;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using System.Collections.Generic;
using System.Linq;

namespace  GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Each method gets its own connection and command, holds no row state between calls, and
	/// reaches the database only through _daoImpl.
	/// </summary>
	public class MvCartSrvcFeeDaoSql : BasicDao, MvCartSrvcFeeDao
	{
	    /// <summary>
	    /// The IDao passed here supplies the connections, commands, parameter objects and typed
	    /// column readers that every method below uses, so it must be non-null before any call.
	    /// </summary>
	    public MvCartSrvcFeeDaoSql(IDao daoImpl)
	    {
		    this._daoImpl = daoImpl;
			// The logger records entry, exit and fatal messages for each method.
			logger = new AppLogger(typeof(MvCartSrvcFeeDaoSql));
			_isInitialized = true;
		}

		/// <summary>
		/// The column list and the VALUES list hold the same 13 names in the same order, and
		/// insertMvCartSrvcFeeDto fills exactly these 13 @-named parameters. Each static SQL text
		/// is built once, when the static fields are initialized, by concatenating the SCHEMA_TRANS
		/// prefix.
		/// </summary>
		private static string SQL_INSERT_MV_CART_SRVC_FEE = "Insert into " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE\r\n            (CART_ID,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             INV_ID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             SRVC_TRANS_FEE_NM,\r\n             FEE_M,\r\n             SRVC_TRANS_GL_CD,\r\n             SRVC_TRANS_ID,\r\n             STATUS_IND,\r\n             WORKSTATION_ID)\r\n            values\r\n            (@CART_ID,\r\n             @CREATE_TS,\r\n             @CREATE_USERID,\r\n             @INV_ID,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @SRVC_TRANS_FEE_NM,\r\n             @FEE_M,\r\n             @SRVC_TRANS_GL_CD,\r\n             @SRVC_TRANS_ID,\r\n             @STATUS_IND,\r\n             @WORKSTATION_ID)";

		/// <summary>
		/// This statement has no WHERE or ORDER BY, so its first row is whichever row the server
		/// returns first.
		/// </summary>
		private static string SQL_GET_MV_CART_SRVC_FEE = "Select * from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE";

		/// <summary>
		/// FEE_M is set near the end of the SET list, after STATUS_IND, but SqlClient binds
		/// parameters by @ name, so this order need not match the order the parameters are filled
		/// in. SRVC_TRANS_FEE_NM and SRVC_TRANS_ID appear in both SET and WHERE with the same
		/// values, so they select the rows and stay unchanged.
		/// </summary>
		private static string SQL_UPDATE_MV_CART_SRVC_FEE = "Update " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE\r\n            set CART_ID = @CART_ID,\r\n                CREATE_TS = @CREATE_TS,\r\n                CREATE_USERID = @CREATE_USERID,\r\n                INV_ID = @INV_ID,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                SRVC_TRANS_FEE_NM = @SRVC_TRANS_FEE_NM,\r\n                SRVC_TRANS_GL_CD = @SRVC_TRANS_GL_CD,\r\n                SRVC_TRANS_ID = @SRVC_TRANS_ID,\r\n                STATUS_IND = @STATUS_IND,\r\n                FEE_M=@FEE_M,\r\n                WORKSTATION_ID = @WORKSTATION_ID where SRVC_TRANS_FEE_NM =@SRVC_TRANS_FEE_NM\r\n              and SRVC_TRANS_ID =@SRVC_TRANS_ID\r\n";

		private static string SQL_DELETE_MV_CART_SRVC_FEE = "Delete from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE";

		/// <summary>
		/// The STATUS_IND = 'A' guard means rows already holding another status keep it, and
		/// running the update twice for the same id changes nothing the second time.
		/// </summary>
		private static string SQL_UPDATE_STATUS_MV_CART_SRVC_FEE = "Update " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE\r\n            set STATUS_IND = @STATUS_IND where SRVC_TRANS_ID = @SRVC_TRANS_ID and STATUS_IND = 'A' ";

		/// <summary>
		/// STATUS_IND is a parameter here, but the method that runs this statement always passes
		/// 'A'.
		/// </summary>
		private static string SQL_GET_MV_CART_SRVC_FEE_BY_INV_ID_CART_ID = "Select * from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where CART_ID = @CART_ID AND INV_ID = @INV_ID and STATUS_IND = @STATUS_IND";

		/// <summary>
		/// Like its select counterpart, this deletes only rows whose STATUS_IND equals the bound
		/// value, which the caller fixes at 'A'.
		/// </summary>
		private static string SQL_DELETE_MV_CART_SRVC_FEE_BY_CartId_Inv_Id = "Delete from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where CART_ID = @CART_ID AND INV_ID = @INV_ID and STATUS_IND=@STATUS_IND";

		/// <summary>
		/// This filters on the fee name and transaction id, the same pair the update and the
		/// two-argument delete use to find rows.
		/// </summary>
		private static string SQL_GET_MV_CART_SRVC_FEE_BY_SRVC_TRANS_ID_And_FEE_NM = "Select * from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where SRVC_TRANS_FEE_NM = @SRVC_TRANS_FEE_NM AND SRVC_TRANS_ID = @SRVC_TRANS_ID";

		private static string SQL_DELETE_MV_CART_SRVC_FEE_BY_SRVC_TRANS_ID_And_FEE_NM = "Delete from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE\r\n            where SRVC_TRANS_FEE_NM =@SRVC_TRANS_FEE_NM\r\n              and SRVC_TRANS_ID =@SRVC_TRANS_ID";

		/// <summary>
		/// Inserts one row built from all 13 DTO properties. The array size of 13 must equal the
		/// number of PopulateIDbDataParameter calls, because pCount++ indexes straight into the
		/// array and a fourteenth call would go past its end.
		/// </summary>
		public void insertMvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFeeDto)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.insertMvCartSrvcFeeDto()");
			IDbConnection connection = null;
			IDbCommand command = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				// The command is bound to the connection just obtained, so it runs on the same
				// connection that the finally block closes.
				command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_CART_SRVC_FEE);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 13);
				int pCount = 0;


                // Each call binds one DTO property to the placeholder of the same name. Only the
                // names have to match the SQL; the order here sets only the array index.
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CART_ID", mvCartSrvcFeeDto.CartId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CREATE_TS", mvCartSrvcFeeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CREATE_USERID", mvCartSrvcFeeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", mvCartSrvcFeeDto.InvId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_TS", mvCartSrvcFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_USERID", mvCartSrvcFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OFFICE_ID", mvCartSrvcFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_FEE_NM", mvCartSrvcFeeDto.SrvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "FEE_M", mvCartSrvcFeeDto.FeeM);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_GL_CD", mvCartSrvcFeeDto.SrvcTransGlCd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", mvCartSrvcFeeDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "STATUS_IND", mvCartSrvcFeeDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "WORKSTATION_ID", mvCartSrvcFeeDto.WorkstationId);
                // Parameters attach only after all 13 are filled, so the command never runs with
                // some of them unset.
                _daoImpl.AddRange(command, dbParams);
				// The affected-row count is ignored, so a constraint or type failure appears only
				// as the exception handled below.
				command.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				// Only DbException is caught. Any other exception, such as one from a null DTO,
				// passes through unwrapped, and the finally block still runs.
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.insertMvCartSrvcFeeDto():" + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.insertMvCartSrvcFeeDto():" + e.Message, (Exception)e);
			}
			finally
			{
				// The command is disposed before the connection closes. Both checks are needed
				// because a failure in getDatabaseConnection or CreateIDbCommand leaves the later
				// variables null.
				if (command != null)
					command.Dispose();

				if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.insertMvCartSrvcFeeDto()");
		}

		/// <summary>
		/// Returns the first row of the unfiltered select, or null when the table is empty, since
		/// mvCartSrvcFeeDto is set only when Read succeeds.
		/// </summary>
		public MvCartSrvcFeeDto getMvCartSrvcFeeDto()
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto()");
			var parameterMap = new Dictionary<string, object>
			{
			};
			MvCartSrvcFeeDto mvCartSrvcFeeDto = null;
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader results = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();

				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CART_SRVC_FEE);
				// A zero-length array is requested because the statement has no placeholders;
				// AddRange then attaches nothing.
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 0);
				int pCount = 0;

				_daoImpl.AddRange(command, dbParams);
				results = command.ExecuteReader();
				// Read is called once, so any rows after the first are never mapped.
				if (results.Read())
				{
					mvCartSrvcFeeDto = rsToDto(results);
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto() :" + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto():" + e.Message, (Exception)e);
			}
			finally
			{
				if (command != null)
					command.Dispose();
				// The reader is closed in finally so that it is released even when rsToDto throws
				// partway through a row.
				if (results != null)
					results.Close();

				if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto()");
			return mvCartSrvcFeeDto;
		}

		/// <summary>
		/// Overwrites every column of the rows matching the DTO's SrvcTransFeeNm and SrvcTransId,
		/// including CREATE_TS and CREATE_USERID, so the caller must carry the original creation
		/// values in the DTO to keep them. If no row matches, nothing changes and no error is
		/// raised; if several match, all are overwritten.
		/// </summary>
		public void updateMvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFeeDto)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeDto()");
			IDbConnection connection = null;
			IDbCommand command = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_CART_SRVC_FEE);
				// As in the insert, the 13 slots match the 13 distinct placeholders.
				// SRVC_TRANS_FEE_NM and SRVC_TRANS_ID are bound once and serve both SET and WHERE.
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 13);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CART_ID", mvCartSrvcFeeDto.CartId);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CREATE_TS", mvCartSrvcFeeDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CREATE_USERID", mvCartSrvcFeeDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", mvCartSrvcFeeDto.InvId);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_TS", mvCartSrvcFeeDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_USERID", mvCartSrvcFeeDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OFFICE_ID", mvCartSrvcFeeDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_FEE_NM", mvCartSrvcFeeDto.SrvcTransFeeNm);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "FEE_M", mvCartSrvcFeeDto.FeeM);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_GL_CD", mvCartSrvcFeeDto.SrvcTransGlCd);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", mvCartSrvcFeeDto.SrvcTransId);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "STATUS_IND", mvCartSrvcFeeDto.StatusInd);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "WORKSTATION_ID", mvCartSrvcFeeDto.WorkstationId);
				_daoImpl.AddRange(command, dbParams);
				command.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeDto(): " + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeDto():" + e.Message, (Exception)e);
			}
			finally
			{
				if (command != null)
					command.Dispose();

				if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeDto()");
		}

		/// <summary>
		/// Runs the delete statement with no WHERE clause and no parameters, so it applies to every
		/// row in the table.
		/// </summary>
		public void deleteMvCartSrvcFeeDto()
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto()");
			var parameterMap = new Dictionary<string, object>
			{
			};
			IDbConnection connection = null;
			IDbCommand command = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();

				command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_CART_SRVC_FEE);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 0);
				int pCount = 0;

				_daoImpl.AddRange(command, dbParams);
				command.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto(): " + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto():" + e.Message, (Exception)e);
			}
			finally
			{
				if (command != null)
					command.Dispose();

				if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto()");
		}

		/// <summary>
		/// Copies the reader's current row into a new DTO, reading each column by name with the
		/// typed getter that matches the property. The caller must already have called Read and
		/// received true, because this method never advances the reader. A null reader yields null
		/// instead of an exception.
		/// </summary>
		private MvCartSrvcFeeDto rsToDto(IDataReader dr)
		{
			MvCartSrvcFeeDto mvCartSrvcFeeDto = null;
			if (dr != null)
			{
    			mvCartSrvcFeeDto = new MvCartSrvcFeeDto();
				// CART_ID, INV_ID and SRVC_TRANS_ID are read as int, FEE_M as decimal, the
				// timestamps as DateTime, and the rest as strings. How a database NULL is turned
				// into a value is decided by the _daoImpl getters.
				mvCartSrvcFeeDto.CartId = _daoImpl.getIntValue(dr, "CART_ID");
				mvCartSrvcFeeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mvCartSrvcFeeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				mvCartSrvcFeeDto.InvId = _daoImpl.getIntValue(dr, "INV_ID");
				mvCartSrvcFeeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mvCartSrvcFeeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mvCartSrvcFeeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mvCartSrvcFeeDto.SrvcTransFeeNm = _daoImpl.getStringValue(dr, "SRVC_TRANS_FEE_NM");
				mvCartSrvcFeeDto.FeeM = _daoImpl.getDecimalValue(dr, "FEE_M");
				mvCartSrvcFeeDto.SrvcTransGlCd = _daoImpl.getStringValue(dr, "SRVC_TRANS_GL_CD");
				mvCartSrvcFeeDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
				mvCartSrvcFeeDto.StatusInd = _daoImpl.getStringValue(dr, "STATUS_IND");
				mvCartSrvcFeeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}
			return mvCartSrvcFeeDto;
		}
		/// <summary>
		/// Sets STATUS_IND to 'D' on every row with the given transaction id that is still 'A'. The
		/// two parameters are bound by name, so filling SRVC_TRANS_ID first while the SQL lists
		/// STATUS_IND first does not matter.
		/// </summary>
		public void updateMvCartSrvcFeeStatus(int srvcTransId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeStatus()");
			IDbConnection connection = null;
			IDbCommand command = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_STATUS_MV_CART_SRVC_FEE);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 2);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", srvcTransId);
				// The literal "D" is the new status value. The 'A' the rows must currently hold is
				// written into the SQL text instead of being bound.
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "STATUS_IND", "D");
				_daoImpl.AddRange(command, dbParams);
				   command.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeStatus(): " + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeStatus():" + e.Message, (Exception)e);
			}
			finally
			{
				if (command != null)
					command.Dispose();

				if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.updateMvCartSrvcFeeStatus()");
		}

		/// <summary>
		/// The signature takes invId before cartId, while the parameters bind CART_ID first.
		/// Passing the arguments the wrong way round gives no error and only matches different
		/// rows. Only rows with status 'A' are considered, and only the first one read is returned,
		/// or null if there is none.
		/// </summary>
		public MvCartSrvcFeeDto getMvCartSrvcFeeDtoByInvIdCartId(int invId, int cartId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDtoByInvIdCartId()");
			var parameterMap = new Dictionary<string, object>
			{

			};
			MvCartSrvcFeeDto mvCartSrvcFeeDto = null;
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader results = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CART_SRVC_FEE_BY_INV_ID_CART_ID);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 3);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CART_ID", cartId);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", invId);
				// Fixing STATUS_IND to "A" here means rows marked 'D' by updateMvCartSrvcFeeStatus
				// are never returned by this lookup.
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "STATUS_IND", "A");
				_daoImpl.AddRange(command, dbParams);
				results = command.ExecuteReader();
				if (results.Read())
				{
					mvCartSrvcFeeDto = rsToDto(results);
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDtoByInvIdCartId() :" + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDtoByInvIdCartId():" + e.Message, (Exception)e);
			}
			finally
			{
				 if (command != null)
					command.Dispose();
                if (results != null)
                    results.Close();
                if (connection != null)
                    connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDtoByInvIdCartId()");
			return mvCartSrvcFeeDto;
		}

		/// <summary>
		/// Deletes only the status 'A' rows for this cart and invoice pair, so rows already moved
		/// to 'D' stay in the table. The argument order is invId, cartId, as in the matching get.
		/// </summary>
		public void deleteMvCartSrvcFeeDtoByInvIdCartId(int invId, int cartId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDtoByInvIdCartId()");
			var parameterMap = new Dictionary<string, object>
			{

			};
			IDbConnection connection = null;
			IDbCommand command = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_CART_SRVC_FEE_BY_CartId_Inv_Id);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 3);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CART_ID", cartId);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", invId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "STATUS_IND", "A");
                _daoImpl.AddRange(command, dbParams);
				command.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDtoByInvIdCartId(): " + e.Message);
				throw new DaoException("Exception in MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDtoByInvIdCartId():" + e.Message, (Exception)e);
			}
			finally
			{
				if (command != null)
					command.Dispose();

                if (connection != null)
                    connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDtoByInvIdCartId()");
		}

		/// <summary>
		/// Overloads the parameterless get. It returns the first row matching both the fee name and
		/// the transaction id, or null when none match. Unlike the older methods, it catches every
		/// exception type and rethrows a plain Exception that keeps the original as its inner
		/// exception.
		/// </summary>
		public MvCartSrvcFeeDto getMvCartSrvcFeeDto(string srvcTransFeeNm, int srvcTransId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto()");
			MvCartSrvcFeeDto mvCartSrvcFeeDto = null;
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader results = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CART_SRVC_FEE_BY_SRVC_TRANS_ID_And_FEE_NM);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 2);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_FEE_NM", srvcTransFeeNm);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", srvcTransId);
				_daoImpl.AddRange(command, dbParams);
				results = command.ExecuteReader();
				if (results.Read())
				{
					mvCartSrvcFeeDto = rsToDto(results);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto():" + e.Message);
				// Callers that catch DaoException will not catch this one, because the wrapper
				// here is the base Exception type.
				throw new Exception("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeeDto():" + e.Message, e);
			}
			finally
			{
				 if (command != null)
					command.Dispose();

                if (results != null)
                    results.Close();

                if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvSrvcTransFeeDaoSql.getMvCartSrvcFeeDto()");
			return mvCartSrvcFeeDto;
		}

		/// <summary>
		/// Removes every row with this fee name and transaction id, whatever its STATUS_IND, which
		/// differs from the InvId/CartId delete that removes only 'A' rows.
		/// </summary>
		public void deleteMvCartSrvcFeeDto(string srvcTransFeeNm, int srvcTransId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto()");
			IDbConnection connection = null;
			IDbCommand command = null;

			try
			{
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_CART_SRVC_FEE_BY_SRVC_TRANS_ID_And_FEE_NM);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 2);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_FEE_NM", srvcTransFeeNm);
				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", srvcTransId);
				_daoImpl.AddRange(command, dbParams);
				command.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto():" + e.Message);
				throw new Exception("Exception in MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto():" + e.Message, e);
			}
			finally
			{
				if (command != null)
					command.Dispose();

				if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql.deleteMvCartSrvcFeeDto()");
		}

		/// <summary>
		/// This select has no status filter, so rows in any status are returned.
		/// </summary>
		private static string GET_DTO_BY_SRVC_TRANS_ID = " SELECT * FROM " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE  WHERE  SRVC_TRANS_ID =@SRVC_TRANS_ID ";
		/// <summary>
		/// Returns every row for the transaction id as a new list, in server order. The list is
		/// created before the query, so the result is empty rather than null when no row matches.
		/// </summary>
		public List<MvCartSrvcFeeDto> getBySrvcTransId(int srvcTransId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql().getBySrvcTransId()");
			List<MvCartSrvcFeeDto> mvCartSrvcFeeDtos = new List<MvCartSrvcFeeDto>();
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader results = null;

			try
			{
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_DTO_BY_SRVC_TRANS_ID);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 1);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", srvcTransId);
				_daoImpl.AddRange(command, dbParams);
				results = command.ExecuteReader();
				while (results.Read())
				{
				    // Each loop pass maps the row Read just advanced to, so the list holds one DTO
				    // per result row.
				    mvCartSrvcFeeDtos.Add(rsToDto(results));
				}
			}
			catch (Exception e)
			{
				// This log line appends the whole exception object instead of e.Message, so the
				// text written depends on that exception's ToString.
				logger.fatal("Exception in MvCartSrvcFeeDaoSql().getBySrvcTransId():" + e);
				throw new Exception("Exception in MvCartSrvcFeeDaoSql().getBySrvcTransId():" + e.Message, e);
			}
			finally
			{
				if (command != null)
					command.Dispose();

                if (results != null)
                    results.Close();

                if (connection != null)
			  		connection.Close();
			}
			logger.debug("Exiting MvCartSrvcFeeDaoSql().getBySrvcTransId()");
			return mvCartSrvcFeeDtos;
		}

		/// <summary>
		/// GROUP BY yields one row per distinct fee name, with fee_m summed under the alias fees_m.
		/// For example, rows (X, 10), (X, 5) and (Y, 3) for the invoice produce X = 15 and Y = 3.
		/// </summary>
		private static string SQL_GET_MV_CART_SRVC_FEE_SRVC_TRANS_FEE_NM_FEE_M = "select SRVC_TRANS_FEE_NM,SUM(fee_m) as fees_m from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where INV_ID=@INV_ID group by SRVC_TRANS_FEE_NM";
		/// <summary>
		/// Builds a map from fee name to the total FEE_M recorded for the invoice across all
		/// statuses, because the query has no STATUS_IND filter. An invoice with no rows gives an
		/// empty map.
		/// </summary>
		public Dictionary<string, decimal> getConsumedMvCartSrvcFees(int invId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.getConsumedMvCartSrvcFees()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader results = null;
			Dictionary<string, decimal> mvCartSrvcFees = new Dictionary<string, decimal>();

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CART_SRVC_FEE_SRVC_TRANS_FEE_NM_FEE_M);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 1);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", invId);
				_daoImpl.AddRange(command, dbParams);
				results = command.ExecuteReader();
				while (results.Read())
				{
					// Dictionary.Add throws on a repeated key. The GROUP BY makes each fee name
					// arrive only once, and the column is read by its alias fees_m, not FEE_M.
					mvCartSrvcFees.Add(_daoImpl.getStringValue(results, "SRVC_TRANS_FEE_NM"), _daoImpl.getDecimalValue(results, "fees_m"));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.getConsumedMvCartSrvcFees():" + e.Message);
				throw new Exception("Exception in MvCartSrvcFeeDaoSql.getConsumedMvCartSrvcFees():" + e.Message, e);
			}
			finally
			{
				if (command != null){
					command.Dispose();
				}
				if (results != null){
					results.Close();
				}
				if (connection != null){
					connection.Close();
				}
			}
			logger.debug("Exiting MvSrvcTransFeeDaoSql.getConsumedMvCartSrvcFees()");
			return mvCartSrvcFees;
		}

		/// <summary>
		/// DISTINCT collapses repeated transaction ids for the cart, so each id appears once, in no
		/// guaranteed order.
		/// </summary>
		private static string SQL_GET_SRVC_TRANS_ID_BY_CART_ID = "select distinct SRVC_TRANS_ID from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where CART_ID=@CART_ID";
		/// <summary>
		/// Returns the distinct transaction ids used by the cart, or an empty list when the cart
		/// has no rows.
		/// </summary>
		public List<int> getSrvcTransIdByCartId(int cartId)
		{
			logger.debug("Entering MvCartSrvcFeeDaoSql.getSrvcTransIdByCartId()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader results = null;
			List<int> transIds = new List<int>();

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_SRVC_TRANS_ID_BY_CART_ID);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 1);
				int pCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CART_ID", cartId);
				_daoImpl.AddRange(command, dbParams);
				results = command.ExecuteReader();
				while (results.Read())
				{
					transIds.Add(_daoImpl.getIntValue(results, "SRVC_TRANS_ID"));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvCartSrvcFeeDaoSql.getSrvcTransIdByCartId():" + e.Message);
				throw new Exception("Exception in MvCartSrvcFeeDaoSql.getSrvcTransIdByCartId():" + e.Message, e);
			}
			finally
			{
				if (command != null){
					command.Dispose();
				}
				if (results != null){
					results.Close();
				}
				if (connection != null){
					connection.Close();
				}
			}
			logger.debug("Exiting MvSrvcTransFeeDaoSql.getSrvcTransIdByCartId()");
			return transIds;
		}

        /// <summary>
        /// MAX over no rows still returns one row whose value is NULL, which is why the method
        /// below checks for DBNull instead of null.
        /// </summary>
        private static string SQL_GET_MAX_SRVC_TRANS_ID_BY_INV_ID = "select MAX(SRVC_TRANS_ID) from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where INV_ID=@INV_ID";

        /// <summary>
        /// Returns the highest SRVC_TRANS_ID recorded for the invoice, or 0 when the invoice has no
        /// rows. For example, rows with ids 4 and 7 give 7. Because 0 also stands for "no rows",
        /// callers cannot tell that case from a real id of 0.
        /// </summary>
        public int getMaxSrvcTransIdByInvId(int invId)
        {
            logger.debug("Entering MvCartSrvcFeeDaoSql.getMaxSrvcTransIdByInvId()");
            IDbConnection connection = null;
            IDbCommand command = null;
            int transId = 0;
            object id = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MAX_SRVC_TRANS_ID_BY_INV_ID);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 1);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", invId);
                _daoImpl.AddRange(command, dbParams);
                // ExecuteScalar reads the first column of the first row, the only value this
                // aggregate query returns.
                id = command.ExecuteScalar();
                // Convert.ToInt32 handles whatever numeric type the provider returns for the
                // column, while DBNull maps to 0.
                transId = (id != DBNull.Value) ? Convert.ToInt32(id) : 0;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartSrvcFeeDaoSql.getMaxSrvcTransIdByInvId():" + e.Message);
                throw new Exception("Exception in MvCartSrvcFeeDaoSql.getMaxSrvcTransIdByInvId():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.getMaxSrvcTransIdByInvId()");
            return transId;
        }
        /// <summary>
        /// Works like the invoice query above, but returns the largest CART_ID among rows with the
        /// given transaction id.
        /// </summary>
        private static string SQL_GET_MAX_CART_ID_BY_SRVC_TRANS_ID = "select MAX(CART_ID) from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where SRVC_TRANS_ID=@SRVC_TRANS_ID";

        /// <summary>
        /// Returns the highest cart id linked to the transaction id, or 0 when none exist. For
        /// example, carts 12 and 15 on the same transaction give 15.
        /// </summary>
        public int getMaxCartIdBySrvcTransId(int transId)
        {
            logger.debug("Entering MvCartSrvcFeeDaoOracle.getMaxCartIdBySrvcTransId()");
            IDbConnection connection = null;
            IDbCommand command = null;
            int cartId = 0;
            object id = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MAX_CART_ID_BY_SRVC_TRANS_ID);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 1);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "SRVC_TRANS_ID", transId);
                _daoImpl.AddRange(command, dbParams);
                id = command.ExecuteScalar();
                // The same DBNull check applies: a transaction id with no rows gives NULL from
                // MAX, which turns into 0 here.
                cartId = (id != DBNull.Value) ? Convert.ToInt32(id) : 0;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartSrvcFeeDaoOracle.getMaxCartIdBySrvcTransId():" + e.Message);
                throw new Exception("Exception in MvCartSrvcFeeDaoOracle.getMaxCartIdBySrvcTransId():" + e.Message, e);
            }
            finally
            {
                if (command != null){
                    command.Dispose();
                }
                if (connection != null){
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.getMaxCartIdBySrvcTransId()");
            return cartId;
        }

        /// <summary>
        /// The subquery finds the largest SRVC_TRANS_ID for one invoice, and the outer query
        /// returns every row carrying that id. The outer query does not filter by INV_ID, so rows
        /// from other invoices that share that transaction id are included too. An invoice with no
        /// rows makes the subquery NULL, which matches nothing.
        /// </summary>
        private static string SQL_GET_MAX_SRVC_TRANS_ID_BY_INV_ID2 = "select * from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where SRVC_TRANS_ID in(" +
                                                       "select MAX(SRVC_TRANS_ID) from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where INV_ID =@INV_ID)";

        /// <summary>
        /// Runs the max-transaction query once per invoice id on a single command and appends each
        /// batch of rows to one list. Duplicate invoice ids, or invoices sharing a maximum id, add
        /// the same rows more than once. An empty array returns an empty list after opening and
        /// closing the connection without running any query.
        /// </summary>
        public List<MvCartSrvcFeeDto> getMvCartSrvcFeesByMaxSrvcTransId(int[] invIds)
        {
            logger.debug("Entering MvCartSrvcFeeDaoSql.getMvCartSrvcFeesByMaxSrvcTransId()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader results = null;

            var mvCartSrvcFeeDtos = new List<MvCartSrvcFeeDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MAX_SRVC_TRANS_ID_BY_INV_ID2);

                foreach(int invId in invIds)
                {
                    // A fresh one-slot parameter array is made on each pass because the previous
                    // pass's parameter was cleared from the command.
                    IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 1);
                    int pCount = 0;
                    _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INV_ID", invId);
                    _daoImpl.AddRange(command, dbParams);
                    results = command.ExecuteReader();
                    while (results.Read())
                    {
                        mvCartSrvcFeeDtos.Add(rsToDto(results));
                    }

                    // Clearing the parameters stops the next AddRange from adding a second @INV_ID
                    // to the same command. Closing the reader frees the connection for the next
                    // ExecuteReader, since an SqlClient connection allows only one open reader by
                    // default.
                    command.Parameters.Clear();                    
                    results.Close();
                }
                                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeesByMaxSrvcTransId():" + e.Message);
                throw new Exception("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeesByMaxSrvcTransId():" + e.Message, e);
            }
            finally
            {
                if (command != null){
                    command.Dispose();
                }
                // On the normal path the last reader is already closed inside the loop, so this
                // close runs a second time on it. It matters when an exception leaves a reader
                // open mid-loop.
                if (results != null){
                    results.Close();
                }
                if (connection != null){
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.getMvCartSrvcFeesByMaxSrvcTransId()");
            return mvCartSrvcFeeDtos;
        }

        private static string SQL_GET_MV_CART_SRVC_FEE_BY_CART_IDS = "select * from " + SCHEMA_TRANS + ".MV_CART_SRVC_FEE where CART_ID in(";
        /// <summary>
        /// Returns all rows whose CART_ID is in the given set, in any status, in one query. A null
        /// array throws at the Length check, before the try block, so that exception is not wrapped
        /// or logged here.
        /// </summary>
        public List<MvCartSrvcFeeDto> getMvCartSrvcFeesBycartIds(int[] cartIds)
        {
            logger.debug("Entering MvCartSrvcFeeDaoSql.getMvCartSrvcFeesBycartIds()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader results = null;

            var mvCartSrvcFeeDtos = new List<MvCartSrvcFeeDto>();
            // An empty array would produce "in()", which SQL Server rejects, so it returns an
            // empty list without querying.
            if (cartIds.Length == 0)
                return mvCartSrvcFeeDtos;
            // No parameters are used. The text that StringUtil.getCommaSeparatedStringFromArray
            // returns for the int ids is placed between "in(" and ")" in the SQL itself, so a new
            // SQL text is built on every call.
            string sqlString = SQL_GET_MV_CART_SRVC_FEE_BY_CART_IDS + StringUtil.getCommaSeparatedStringFromArray(cartIds) + ")";
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sqlString);
                // The command runs without AddRange because the SQL text contains no placeholders.
                results = command.ExecuteReader();
                while (results.Read())
                {
                    // Rows come back in server order, not in the order of cartIds, and a cart id
                    // with no rows adds nothing.
                    mvCartSrvcFeeDtos.Add(rsToDto(results));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeesBycartIds():" + e.Message);
                throw new Exception("Exception in MvCartSrvcFeeDaoSql.getMvCartSrvcFeesBycartIds():" + e.Message, e);
            }
            finally
            {
                if (command != null){
                    command.Dispose();
                }
                if (results != null){
                    results.Close();
                }
                if (connection != null){
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.getMvCartSrvcFeesBycartIds()");
            return mvCartSrvcFeeDtos;
        }
    }
}
