/*
 * Reads and writes rows of the MCS_IR_SUP_FEE_USD table under the schema supplied by BasicDao,
 * converting between table rows and McsIrSupFeeUsdDto objects. Each public method follows the same
 * path: get a connection from the injected IDao, build a command from one of the static SQL
 * strings, fill a parameter array in a fixed order, attach it, then execute. Read methods pass
 * each row through rsToDto. The command and connection are released in a finally block on both
 * success and failure. Any exception is logged at fatal level with the input values and rethrown
 * wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// Data-access implementation of McsIrSupFeeUsdDao. The six columns ACCOUNT_NBR, ADM_FEE_TYPE,
	/// FL_EXP_CCYY, FL_EXP_MM, FL_NBR and SUP_NBR act together as the row key in the select, update
	/// and delete statements.
	/// </summary>
	public class McsIrSupFeeUsdDaoSql : BasicDao, McsIrSupFeeUsdDao
	{
		/// <summary>
		/// Inserts all twelve columns, and its @ placeholder names must match the names passed to
		/// PopulateIDbDataParameter in insertMcsIrSupFeeUsdDto. SCHEMA is concatenated when the
		/// static field is initialized, so the schema text is fixed once for the type.
		/// </summary>
		private static string SQL_INSERT_MCS_IR_SUP_FEE_USD =
			"Insert into " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    (ACCOUNT_NBR,\r\n" +
			"                     ADM_FEE_M,\r\n" +
			"                     ADM_FEE_TYPE,\r\n" +
			"                     FL_EXP_CCYY,\r\n" +
			"                     FL_EXP_MM,\r\n" +
			"                     FL_NBR,\r\n" +
			"                     LAST_UPD_TS,\r\n" +
			"                     LAST_UPD_USERID,\r\n" +
			"                     OFFICE_ID,\r\n" +
			"                     ORI_FEE_M,\r\n" +
			"                     SUP_NBR,\r\n" +
			"                     WAIVE_F)\r\n" +
			"                    values\r\n" +
			"                    ( @ACCOUNT_NBR,\r\n" +
			"        \t\t\t\t@ADM_FEE_M,\r\n" +
			"        \t\t\t\t@ADM_FEE_TYPE,\r\n" +
			"        \t\t\t\t@FL_EXP_CCYY,\r\n" +
			"        \t\t\t\t@FL_EXP_MM,\r\n" +
			"        \t\t\t\t@FL_NBR,\r\n" +
			"        \t\t\t\t@LAST_UPD_TS,\r\n" +
			"        \t\t\t\t@LAST_UPD_USERID,\r\n" +
			"        \t\t\t\t@OFFICE_ID,\r\n" +
			"        \t\t\t\t@ORI_FEE_M,\r\n" +
			"        \t\t\t\t@SUP_NBR,\r\n" +
			"        \t\t\t\t@WAIVE_F)";
		
		/// <summary>
		/// Matches on the full six-column key. getMcsIrSupFeeUsdDto reads it with a single Read, so
		/// only the first matching row is used.
		/// </summary>
		private static string SQL_GET_MCS_IR_SUP_FEE_USD =
			"Select * from " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"                      and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n" +
			"                      and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"                      and FL_EXP_MM = @FL_EXP_MM\r\n" +
			"                      and FL_NBR = @FL_NBR\r\n" +
			"                      and SUP_NBR = @SUP_NBR";
		
		/// <summary>
		/// Changes only the six non-key columns. The key columns appear only in the WHERE clause,
		/// so an update can never move a row to a different key.
		/// </summary>
		private static string SQL_UPDATE_MCS_IR_SUP_FEE_USD =
			"Update " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    set ADM_FEE_M = @ADM_FEE_M,\r\n" +
			"                        LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
			"                        LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
			"                        OFFICE_ID = @OFFICE_ID,\r\n" +
			"                        ORI_FEE_M = @ORI_FEE_M,\r\n" +
			"                        WAIVE_F = @WAIVE_F\r\n" +
			"                    where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"                      and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n" +
			"                      and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"                      and FL_EXP_MM = @FL_EXP_MM\r\n" +
			"                      and FL_NBR = @FL_NBR\r\n" +
			"                      and SUP_NBR = @SUP_NBR\r\n" +
			"        ";
		
		/// <summary>
		/// Removes whatever rows match the full six-column key.
		/// </summary>
		private static string SQL_DELETE_MCS_IR_SUP_FEE_USD =
			"Delete from " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"                      and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n" +
			"                      and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"                      and FL_EXP_MM = @FL_EXP_MM\r\n" +
			"                      and FL_NBR = @FL_NBR\r\n" +
			"                      and SUP_NBR = @SUP_NBR";
		
		/// <summary>
		/// Same filter as the key delete but without ADM_FEE_TYPE, so every fee type for one
		/// ACCOUNT_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_NBR and SUP_NBR combination is removed at once.
		/// For example, if two rows share those five values but differ in ADM_FEE_TYPE, both are
		/// deleted.
		/// </summary>
		private static string SQL_DELETE_MCS_IR_SUP_FEE_USD_FOR_BILLING =
			"Delete from " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"                      and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"                      and FL_EXP_MM = @FL_EXP_MM\r\n" +
			"                      and FL_NBR = @FL_NBR\r\n" +
			"                      and SUP_NBR = @SUP_NBR";
		
		/// <summary>
		/// Same WHERE clause as SQL_GET_MCS_IR_SUP_FEE_USD. The difference lies on the C# side,
		/// where getMcsIrSupFeeUsdDtos collects every returned row instead of only the first.
		/// </summary>
		private static string SQL_GET_MCS_IR_SUP_FEE_USD_ALL =
			"Select * from " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"                      and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n" +
			"                      and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"                      and FL_EXP_MM = @FL_EXP_MM\r\n" +
			"                      and FL_NBR = @FL_NBR\r\n" +
			"                      and SUP_NBR = @SUP_NBR";
		
		/// <summary>
		/// Five-column filter without ADM_FEE_TYPE, matching the scope of the billing delete. The
		/// five-argument getMcsIrSupFeeUsdDtos overload uses it to list all fee types.
		/// </summary>
		private static string SQL_GET_MCS_IR_SUP_FEE1 =
			"Select * from " + SCHEMA + ".MCS_IR_SUP_FEE_USD\r\n" +
			"                    where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"                      and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"                      and FL_EXP_MM = @FL_EXP_MM\r\n" +
			"                      and FL_NBR = @FL_NBR\r\n" +
			"                      and SUP_NBR = @SUP_NBR";

		/// <summary>
		/// The IDao supplies connections, commands, parameters and typed column readers for every
		/// method below. It is stored in a field inherited from BasicDao, together with a logger
		/// tagged with this type, and the instance is marked initialized at once.
		/// </summary>
		public McsIrSupFeeUsdDaoSql(IDao daoImpl)
		{
			this._daoImpl = daoImpl;
			this.logger = new AppLogger(typeof(McsIrSupFeeUsdDaoSql));
			this._isInitialized = true;
		}
		
		public void insertMcsIrSupFeeUsdDto(McsIrSupFeeUsdDto mcsIrSupFeeUsdDto)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.insertMcsIrSupFeeUsdDto()");
			// Declared outside try so the finally block can release whatever was created before a
			// failure. A null means that step was never reached.
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_INSERT_MCS_IR_SUP_FEE_USD);
				// The count passed here must equal the number of PopulateIDbDataParameter calls
				// below, which is twelve. Adding a column means changing both this number and the
				// list, or param[count++] will not line up with the array.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 12);
				int count = 0;
				// count advances one slot per call, so the array order follows the column order of
				// the INSERT statement.
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", mcsIrSupFeeUsdDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_M", mcsIrSupFeeUsdDto.AdmFeeM);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_TYPE", mcsIrSupFeeUsdDto.AdmFeeType);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", mcsIrSupFeeUsdDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", mcsIrSupFeeUsdDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", mcsIrSupFeeUsdDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "LAST_UPD_TS", mcsIrSupFeeUsdDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(param[count++], "LAST_UPD_USERID", mcsIrSupFeeUsdDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(param[count++], "OFFICE_ID", mcsIrSupFeeUsdDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ORI_FEE_M", mcsIrSupFeeUsdDto.OriFeeM);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", mcsIrSupFeeUsdDto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "WAIVE_F", mcsIrSupFeeUsdDto.WaiveF);

				// Attaches the filled parameters to the command. This must happen before
				// ExecuteNonQuery.
				_daoImpl.AddRange(cmd, param);

				// The affected-row count is ignored. Any database error surfaces as an exception
				// in the catch below.
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// The whole DTO is serialized into the log line through
				// SerializationUtil.InvokeMethods so the failing values are recorded. The error is
				// then rethrown as a plain Exception with the original as InnerException, so
				// callers must inspect InnerException to reach the provider's exception type.
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.insertMcsIrSupFeeUsdDto()-Data["+SerializationUtil.InvokeMethods(mcsIrSupFeeUsdDto)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.insertMcsIrSupFeeUsdDto():" + ex.Message, ex);
			}
			finally
			{
				// Runs on both success and failure, disposing the command before closing the
				// connection.
				if(cmd != null)
					cmd.Dispose();
				if(sqlCon != null)
					sqlCon.Close();
			}

			// Reached only when no exception was thrown, because the catch always rethrows.
			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.insertMcsIrSupFeeUsdDto()");
		}
		
		/// <summary>
		/// Returns the first row matching the full key, or null when nothing matches. For example,
		/// a call with accountNbr 100, admFeeType "A", flNbr 1 and supNbr 2 returns a DTO filled by
		/// rsToDto if such a row exists. On an empty result mcsIrSupFeeUsdDto keeps its initial
		/// null.
		/// </summary>
		public McsIrSupFeeUsdDto getMcsIrSupFeeUsdDto(int accountNbr, String admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDto()");
			// The arguments are copied into a dictionary only for the failure log, since this
			// method has no DTO to serialize.
			var paras=new Dictionary<string,object>();
			paras.Add("accountNbr",accountNbr);
			paras.Add("admFeeType",admFeeType);
			paras.Add("flExpCcyy",flExpCcyy);
			paras.Add("flExpMm",flExpMm);
			paras.Add("flNbr",flNbr);
			paras.Add("supNbr",supNbr);
		
			// Stays null unless a row is read, which is how callers learn that no row matched.
			McsIrSupFeeUsdDto mcsIrSupFeeUsdDto = null;
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_GET_MCS_IR_SUP_FEE_USD);
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_TYPE", admFeeType);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", flExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", flExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", supNbr);

				_daoImpl.AddRange(cmd, param);

				rs = cmd.ExecuteReader();

				// A single Read takes at most one row, and any further matches are ignored.
				if(rs.Read())
				{
					mcsIrSupFeeUsdDto = rsToDto(rs);
				}
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDto()-Data["+SerializationUtil.GiveStringOfParas(paras)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDto():" + ex.Message, ex);
			}
			finally
			{
				if(cmd != null)
					cmd.Dispose();
				// Closes the reader whenever it was opened, including when rsToDto throws partway
				// through a row.
				if(rs != null)
					rs.Close();
				if(sqlCon != null)
					sqlCon.Close();
			}

			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDto()");
			return mcsIrSupFeeUsdDto;
		}
		
		/// <summary>
		/// Returns the number of rows changed. 0 means no row had the DTO's six key values, and
		/// nothing is inserted in that case.
		/// </summary>
		public int updateMcsIrSupFeeUsdDto(McsIrSupFeeUsdDto mcsIrSupFeeUsdDto)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.updateMcsIrSupFeeUsdDto()");
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			int updatedNbrOfRows = 0;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_UPDATE_MCS_IR_SUP_FEE_USD);
				// Twelve slots: six SET values followed by six key values, in the same order the
				// placeholders appear in the UPDATE statement.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 12);
				
				int count = 0;			
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_M", mcsIrSupFeeUsdDto.AdmFeeM);
				_daoImpl.PopulateIDbDataParameter(param[count++], "LAST_UPD_TS", mcsIrSupFeeUsdDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(param[count++], "LAST_UPD_USERID", mcsIrSupFeeUsdDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(param[count++], "OFFICE_ID", mcsIrSupFeeUsdDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ORI_FEE_M", mcsIrSupFeeUsdDto.OriFeeM);
				_daoImpl.PopulateIDbDataParameter(param[count++], "WAIVE_F", mcsIrSupFeeUsdDto.WaiveF);
				
				// The key values come from the same DTO, so the DTO must carry the key of an
				// existing row. Changing a key field on the DTO targets a different row rather
				// than renaming this one.
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", mcsIrSupFeeUsdDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_TYPE", mcsIrSupFeeUsdDto.AdmFeeType);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", mcsIrSupFeeUsdDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", mcsIrSupFeeUsdDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", mcsIrSupFeeUsdDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", mcsIrSupFeeUsdDto.SupNbr);
	

			_daoImpl.AddRange(cmd, param);
	
				// ExecuteNonQuery returns the affected row count, which becomes the method's
				// result.
				updatedNbrOfRows = cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// As on insert, the full DTO is logged before the exception is wrapped and
				// rethrown.
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.updateMcsIrSupFeeUsdDto()-Data["+SerializationUtil.InvokeMethods(mcsIrSupFeeUsdDto)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.updateMcsIrSupFeeUsdDto():" + ex.Message, ex);
			}
			finally
			{
				if(cmd != null)
					cmd.Dispose();
				if(sqlCon != null)
					sqlCon.Close();
			}

			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.updateMcsIrSupFeeUsdDto()");
			return updatedNbrOfRows;
		}
		
		/// <summary>
		/// Deletes by the full six-column key and returns nothing, so a delete that matches no row
		/// gives no sign of it.
		/// </summary>
		public void deleteMcsIrSupFeeUsdDto(int accountNbr, String admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDto()");
			var paras=new Dictionary<string,object>();
			paras.Add("accountNbr",accountNbr);
			paras.Add("admFeeType",admFeeType);
			paras.Add("flExpCcyy",flExpCcyy);
			paras.Add("flExpMm",flExpMm);
			paras.Add("flNbr",flNbr);
			paras.Add("supNbr",supNbr);
		
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_DELETE_MCS_IR_SUP_FEE_USD);
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_TYPE", admFeeType);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", flExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", flExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", supNbr);

				_daoImpl.AddRange(cmd, param);

				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDto()-Data["+SerializationUtil.GiveStringOfParas(paras)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDto():" + ex.Message, ex);
			}
			finally
			{
				if(cmd != null)
					cmd.Dispose();
				if(sqlCon != null)
					sqlCon.Close();
			}

			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDto()");
		}
		
		/// <summary>
		/// Deletes by five columns, leaving out ADM_FEE_TYPE, so all fee-type rows for the given
		/// ACCOUNT_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_NBR and SUP_NBR go in one statement. A delete
		/// that matches nothing is silent.
		/// </summary>
		public void deleteMcsIrSupFeeUsdDtoForBilling(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDtoForBilling()");
			var paras=new Dictionary<string,object>();
			paras.Add("accountNbr",accountNbr);
			paras.Add("flExpCcyy",flExpCcyy);
			paras.Add("flExpMm",flExpMm);
			paras.Add("flNbr",flNbr);
			paras.Add("supNbr",supNbr);
		
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_DELETE_MCS_IR_SUP_FEE_USD_FOR_BILLING);
				// Five slots, one for each placeholder in the billing delete.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", flExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", flExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", supNbr);

				_daoImpl.AddRange(cmd, param);

				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDtoForBilling()-Data["+SerializationUtil.GiveStringOfParas(paras)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDtoForBilling():" + ex.Message, ex);
			}
			finally
			{
				if(cmd != null)
					cmd.Dispose();
				if(sqlCon != null)
					sqlCon.Close();
			}

			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.deleteMcsIrSupFeeUsdDtoForBilling()");
		}
		
		/// <summary>
		/// Returns every row for the full key as a list. An empty list, not null, means no match.
		/// </summary>
		public List<McsIrSupFeeUsdDto> getMcsIrSupFeeUsdDtos(int accountNbr, String admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos()");
			var paras=new Dictionary<string,object>();
			paras.Add("accountNbr",accountNbr);
			paras.Add("admFeeType",admFeeType);
			paras.Add("flExpCcyy",flExpCcyy);
			paras.Add("flExpMm",flExpMm);
			paras.Add("flNbr",flNbr);
			paras.Add("supNbr",supNbr);
		
			// Created before the query so the method returns an empty list rather than null when
			// no row is read.
			List<McsIrSupFeeUsdDto> mcsIrSupFeeUsdDtos = new List<McsIrSupFeeUsdDto>();
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_GET_MCS_IR_SUP_FEE_USD_ALL);
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "ADM_FEE_TYPE", admFeeType);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", flExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", flExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", supNbr);

				_daoImpl.AddRange(cmd, param);

				rs = cmd.ExecuteReader();
				// Each Read advances to the next row, and rsToDto reads the current row's columns.
				// Mapping must therefore happen inside the loop, before the next Read.
				while(rs.Read()) 
				{			
					McsIrSupFeeUsdDto mcsIrSupFeeUsdDto = new McsIrSupFeeUsdDto();
					mcsIrSupFeeUsdDto = rsToDto(rs);
					mcsIrSupFeeUsdDtos.Add(mcsIrSupFeeUsdDto);
				}
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos()-Data["+SerializationUtil.GiveStringOfParas(paras)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos():" + ex.Message, ex);
			}
			finally
			{
				if(cmd != null)
					cmd.Dispose();
				if(rs != null)
					rs.Close();
				if(sqlCon != null)
					sqlCon.Close();
			}

			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos()");
			return mcsIrSupFeeUsdDtos;
		}

		/// <summary>
		/// Builds a DTO from the reader's current row, reading each of the twelve columns by name
		/// through typed getters on _daoImpl. How NULL column values come out depends on those
		/// getters. The reader must already be positioned on a row by a successful Read. Returns
		/// null only when the reader itself is null.
		/// </summary>
		private McsIrSupFeeUsdDto rsToDto(IDataReader dr)
		{
			McsIrSupFeeUsdDto McsIrSupFeeUsdDto = null;
			if (dr != null) {
				McsIrSupFeeUsdDto = new McsIrSupFeeUsdDto();
				McsIrSupFeeUsdDto.AccountNbr= _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
				McsIrSupFeeUsdDto.AdmFeeM= _daoImpl.getDecimalValue(dr, "ADM_FEE_M");
				McsIrSupFeeUsdDto.AdmFeeType= _daoImpl.getStringValue(dr, "ADM_FEE_TYPE");
				McsIrSupFeeUsdDto.FlExpCcyy= _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
				McsIrSupFeeUsdDto.FlExpMm= _daoImpl.getShortValue(dr, "FL_EXP_MM");
				McsIrSupFeeUsdDto.FlNbr= _daoImpl.getShortValue(dr, "FL_NBR");
				McsIrSupFeeUsdDto.LastUpdTs= _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				McsIrSupFeeUsdDto.LastUpdUserid= _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				McsIrSupFeeUsdDto.OfficeId= _daoImpl.getStringValue(dr, "OFFICE_ID");
				McsIrSupFeeUsdDto.OriFeeM= _daoImpl.getDecimalValue(dr, "ORI_FEE_M");
				McsIrSupFeeUsdDto.SupNbr= _daoImpl.getShortValue(dr, "SUP_NBR");
				McsIrSupFeeUsdDto.WaiveF= _daoImpl.getStringValue(dr, "WAIVE_F");
			}
			return McsIrSupFeeUsdDto;
		}

		/// <summary>
		/// Overload without admFeeType. It returns every row for the ACCOUNT_NBR, FL_EXP_CCYY,
		/// FL_EXP_MM, FL_NBR and SUP_NBR values across all ADM_FEE_TYPE values. The result is an
		/// empty list rather than null when none match.
		/// </summary>
		public List<McsIrSupFeeUsdDto> getMcsIrSupFeeUsdDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
		{
		
			this.logger.debug("Entering McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos()");
			var paras=new Dictionary<string,object>();
			paras.Add("accountNbr",accountNbr);
			paras.Add("flExpCcyy",flExpCcyy);
			paras.Add("flExpMm",flExpMm);
			paras.Add("flNbr",flNbr);
			paras.Add("supNbr",supNbr);
		
			List<McsIrSupFeeUsdDto> mcsIrSupFeeUsdDtos = new List<McsIrSupFeeUsdDto>();
			IDbConnection sqlCon = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{
				sqlCon = _daoImpl.getDatabaseConnection();	
				cmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_GET_MCS_IR_SUP_FEE1);
				// Five slots, one for each placeholder in SQL_GET_MCS_IR_SUP_FEE1.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(param[count++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_CCYY", flExpCcyy);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_EXP_MM", flExpMm);
				_daoImpl.PopulateIDbDataParameter(param[count++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(param[count++], "SUP_NBR", supNbr);

				_daoImpl.AddRange(cmd, param);

				rs = cmd.ExecuteReader();
				// As in the six-argument overload, each row is mapped while the reader sits on it
				// and is appended in the order the database returns it.
				while(rs.Read()) 
				{			
					McsIrSupFeeUsdDto mcsIrSupFeeUsdDto = new McsIrSupFeeUsdDto();
					mcsIrSupFeeUsdDto = rsToDto(rs);
					mcsIrSupFeeUsdDtos.Add(mcsIrSupFeeUsdDto);
				}
			}
			catch(Exception ex)
			{
				// This log line names getMcsIrSupFeeUsdDtos just as the six-argument overload
				// does. The logged parameters, which lack admFeeType here, tell the two apart.
				logger.fatal("Exception in McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos()-Data["+SerializationUtil.GiveStringOfParas(paras)+"]:"+ex.Message);
				throw new Exception("Exception in McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos():" + ex.Message, ex);
			}
			finally
			{
				if(cmd != null)
					cmd.Dispose();
				if(rs != null)
					rs.Close();
				if(sqlCon != null)
					sqlCon.Close();
			}

			this.logger.debug("Exiting McsIrSupFeeUsdDaoSql.getMcsIrSupFeeUsdDtos()");
			return mcsIrSupFeeUsdDtos;
		}
		
	}
}
