/*
 * Three data-access methods delete, fetch and clear stored original vehicle supplement rows for a
 * correction. Each one follows the same path: get a connection from _daoImpl, build a command from
 * a SQL constant, bind positional parameters, execute, and release resources in a finally block.
 * Inputs are copied into a dictionary only so they can be logged if the call fails. Any failure is
 * logged as fatal and rethrown as a plain Exception, with the original kept as its inner
 * exception.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
	public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
	{
		/// <summary>
		/// Removes the row matched by the seven-part key of account, fleet, fleet expiry year and
		/// month, supplement, correction uid and vehicle id.
		/// </summary>
		public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.delete()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;

			// This map is used only to show the inputs in the fatal log message; the database
			// never reads it.
			Dictionary<String, Object> paramsMap = new Dictionary<String, Object>();
			paramsMap.Add("accountNbr", accountNbr);
			paramsMap.Add("fltNbr", fltNbr);
			paramsMap.Add("fltExpCcYy", fltExpCcYy);
			paramsMap.Add("fltExpMm", fltExpMm);
			paramsMap.Add("suppNbr", suppNbr);
			paramsMap.Add("corUid", corUid);
			paramsMap.Add("vehId", vehId);

			try
			{
				conn = _daoImpl.getDatabaseConnection();				
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_VEH_SUP);
				// The array size must match the number of populated slots, seven here. Each index
				// is bound to a named input in the same order as the method arguments.
				IDbDataParameter[] ocaParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
				_daoImpl.PopulateIDbDataParameter(ocaParams[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(ocaParams[1], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(ocaParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(ocaParams[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(ocaParams[4], "SUP_NBR_IN", suppNbr);
				_daoImpl.PopulateIDbDataParameter(ocaParams[5], "COR_UID_IN", corUid);
				_daoImpl.PopulateIDbDataParameter(ocaParams[6], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(stmt, ocaParams);
				
				stmt.ExecuteNonQuery();
				
			}				
			catch (Exception se)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.delete()" +
					" -Data[" + SerializationUtil.GiveStringOfParas(paramsMap) + 
					"] Exception @ " + se);

				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.delete() @ " + se.Message, se);
			}
			finally
			{
				// Resources close in reverse order of creation, reader then command then
				// connection. The null checks handle a failure that happens before the later
				// objects exist.
				if (rs != null) rs.Close();
				if (stmt != null) stmt.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.delete()");
		}

		/// <summary>
		/// Looks up one row by the same seven-part key as delete. It returns null when no row
		/// matches.
		/// </summary>
		public CorrectionVehicleSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.get()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;

			CorrectionVehicleSupplementDto vehicleDto = null;

			Dictionary<String, Object> paramsMap = new Dictionary<String, Object>();
			paramsMap.Add("accountNbr", accountNbr);
			paramsMap.Add("fltNbr", fltNbr);
			paramsMap.Add("fltExpCcYy", fltExpCcYy);
			paramsMap.Add("fltExpMm", fltExpMm);
			paramsMap.Add("suppNbr", suppNbr);
			paramsMap.Add("corUid", corUid);
			paramsMap.Add("vehId", vehId);

			try
			{
				conn = _daoImpl.getDatabaseConnection();				
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_ORI_VEH_SUP);
				IDbDataParameter[] ocaParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
				_daoImpl.PopulateIDbDataParameter(ocaParams[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(ocaParams[1], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(ocaParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(ocaParams[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(ocaParams[4], "SUP_NBR_IN", suppNbr);
				_daoImpl.PopulateIDbDataParameter(ocaParams[5], "COR_UID_IN", corUid);
				_daoImpl.PopulateIDbDataParameter(ocaParams[6], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(stmt, ocaParams);
				
				rs = stmt.ExecuteReader();
				
				// Only the first row is mapped. If more than one row came back, the extra rows are
				// ignored and vehicleDto keeps the first.
				if (rs.Read()) 
				{
					vehicleDto = rsToDto(rs);
				}
				
			}				
			catch (Exception se)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.get()" +
					" -Data[" + SerializationUtil.GiveStringOfParas(paramsMap) + 
					"] Exception @ " + se);

				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.get() @ " + se.Message, se);
			}
			finally
			{
				// The reader is closed before the connection so that the result set is released
				// while its connection is still open.
				if (rs != null) rs.Close();
				if (stmt != null) stmt.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.get()");
			// This is reached only if no exception was thrown. It returns null for an empty result
			// and the mapped row otherwise.
			return vehicleDto;
		}
		
		/// <summary>
		/// Binds only the correction uid, so the statement is not narrowed by account, fleet,
		/// supplement or vehicle the way delete is.
		/// </summary>
		public void deleteInitialValues(int corUid)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.deleteInitialValues()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;

			Dictionary<String, Object> paramsMap = new Dictionary<String, Object>();
			paramsMap.Add("corUid", corUid);

			try
			{
				conn = _daoImpl.getDatabaseConnection();				
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_VEH_SUP_DETAILS);
				// A single parameter slot is enough because the command takes only the correction
				// uid.
				IDbDataParameter[] ocaParams = _daoImpl.CreateIDbDataParameter(stmt, 1);
				_daoImpl.PopulateIDbDataParameter(ocaParams[0], "COR_UID_IN", corUid);
				_daoImpl.AddRange(stmt, ocaParams);
				
				stmt.ExecuteNonQuery();
				
			}				
			catch (Exception se)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.deleteInitialValues()" +
					" -Data[" + SerializationUtil.GiveStringOfParas(paramsMap) + 
					"] Exception @ " + se);

				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.deleteInitialValues() @ " + se.Message, se);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (stmt != null) stmt.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.deleteInitialValues()");
		}
		
	}
}
