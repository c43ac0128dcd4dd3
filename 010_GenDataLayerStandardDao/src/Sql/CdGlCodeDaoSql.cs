/*
 * Reads and writes rows of the CD_GL_CODE table, where a row is identified by its effective date
 * (CD_EFF_DT) together with its code (GL_CD). Each public method follows the same steps. It gets a
 * fresh connection from _daoImpl, builds a command from one of the static SQL strings, fills a
 * fixed-size parameter array by position, attaches it with AddRange, executes, and closes the
 * connection in finally. Reads pass every returned row through rsToDto. A DbException is logged
 * with the method's inputs and rethrown as a DaoException, while other exceptions propagate
 * without that log entry. The only state kept between calls is _daoImpl and logger, both set in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// SCHEMA_CD is concatenated into the SQL strings below when the class's static fields are
	/// initialized, so every statement is built once and reused.
	/// </summary>
	public class CdGlCodeDaoSql : BasicDao, CdGlCodeDao
	{
		/// <summary>
		/// The twelve placeholders correspond to the twelve parameters that insertCdGlCodeDto
		/// fills, in the same order. A column added here needs a matching parameter there and a
		/// larger array size.
		/// </summary>
		private static String SQL_INSERT_CD_GL_CODE = @"Insert into " + SCHEMA_CD + @".CD_GL_CODE
            (CD_EFF_DT,
             CD_EXP_DT,
             GL_CD,
             GL_CD_DESC,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             EVREVAN_ACCOUNT,
             EVREVAN_DESC,
             EVREVAN_FUND,
             EVREVAN_ORG,
             EVREVAN_SUB_CLASS,
             WORKSTATION_ID)
            values
            (@CD_EFF_DT,
             @CD_EXP_DT,
             @GL_CD,
             @GL_CD_DESC,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @EVREVAN_ACCOUNT,
             @EVREVAN_DESC,
             @EVREVAN_FUND,
             @EVREVAN_ORG,
             @EVREVAN_SUB_CLASS,
             @WORKSTATION_ID)";

		/// <summary>
		/// (CD_EFF_DT, GL_CD) is the pair that getCdGlCodeDto, updateCdGlCodeDto and
		/// deleteCdGlCodeDto use to pick one row.
		/// </summary>
		private static String SQL_GET_CD_GL_CODE = @"Select * from " + SCHEMA_CD + @".CD_GL_CODE
            where CD_EFF_DT = @CD_EFF_DT
              and GL_CD = @GL_CD";

		/// <summary>
		/// Sorting newest effective date first lets the caller take the first row as the latest
		/// version of the code. The sort ignores CD_EXP_DT, so that row may already be expired or
		/// may not yet be in effect.
		/// </summary>
		private static String SQL_GET_CD_GL_CODE_BY_GL_CD = @"Select * from " + SCHEMA_CD + @".CD_GL_CODE
            where GL_CD = @GL_CD ORDER BY CD_EFF_DT DESC";

		/// <summary>
		/// The two key columns appear only in the WHERE clause. Changing a row's effective date or
		/// code therefore takes a delete followed by an insert, not an update.
		/// </summary>
		private static String SQL_UPDATE_CD_GL_CODE = @"Update " + SCHEMA_CD + @".CD_GL_CODE
            set CD_EXP_DT = @CD_EXP_DT,
                GL_CD_DESC = @GL_CD_DESC,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                EVREVAN_ACCOUNT = @EVREVAN_ACCOUNT,
                EVREVAN_DESC = @EVREVAN_DESC,
                EVREVAN_FUND = @EVREVAN_FUND,
                EVREVAN_ORG = @EVREVAN_ORG,
                EVREVAN_SUB_CLASS = @EVREVAN_SUB_CLASS,
                WORKSTATION_ID = @WORKSTATION_ID
            where CD_EFF_DT = @CD_EFF_DT
              and GL_CD = @GL_CD
";

		private static String SQL_DELETE_CD_GL_CODE = @"Delete from " + SCHEMA_CD + @".CD_GL_CODE
            where CD_EFF_DT = @CD_EFF_DT
              and GL_CD = @GL_CD";

		private static String SQL_GET_CD_GL_CODES_GIVEN_CURRENT_DT = @"SELECT *
                                                                        FROM   " + SCHEMA_CD + @".CD_GL_CODE GL_CODE1
                                                                        WHERE  CD_EFF_DT = (SELECT Max(GL_CODE2.CD_EFF_DT)
                                                                                            FROM   " + SCHEMA_CD + @".CD_GL_CODE GL_CODE2
                                                                                            WHERE  GL_CODE1.GL_CD = GL_CODE2.GL_CD
                                                                                                   AND GL_CODE2.CD_EFF_DT <= @CD_EFF_DT
                                                                                                   AND GL_CODE2.CD_EXP_DT > @CD_EFF_DT) ";

		/// <summary>
		/// Joins each code to its service-fee-type rows on GL_CD and keeps those with the requested
		/// fee type, newest effective date first. Expiry is not checked.
		/// </summary>
		private static String SQL_GET_CD_GL_CODES_GIVEN_TYPE = @"SELECT *
                                                                        FROM " + SCHEMA_CD + @".CD_GL_CODE CG,
                                                                               CD_GL_CODE_SRVC_TYPE CGST
                                                                        WHERE  CG.GL_CD = CGST.GL_CD
                                                                        AND CGST.SRVC_FEE_TYPE = @SRVC_FEE_TYPE ORDER BY CG.CD_EFF_DT DESC";

		#region Constructors

		/// <summary>
		/// The IDao supplies the connection, commands, parameters and column readers that every
		/// method here depends on. The instance is ready as soon as this returns.
		/// </summary>
		public CdGlCodeDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(CdGlCodeDaoSql));
			_isInitialized = true;
		}

		#endregion

		#region insert

		/// <summary>
		/// insertCdGlCodeDto method will take dto and insert a record to database.
		/// </summary>
		/// <method>
		/// insertCdGlCodeDto(CdGlCodeDto cdGlCodeDto)
		/// </method>
		public void insertCdGlCodeDto(CdGlCodeDto cdGlCodeDto)
		{
			logger.debug("Entering CdGlCodeDaoSql.insertCdGlCodeDto()");
			IDbConnection dbConn = null;
			try
			{
				// The connection is obtained inside try so that finally closes it even when
				// building or running the command fails. The null check there covers a failure in
				// getDatabaseConnection itself.
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_CD_GL_CODE))
				{
					// The size must equal the number of PopulateIDbDataParameter calls below. If
					// it is too small, parms[i++] throws IndexOutOfRangeException, which is not a
					// DbException and so bypasses the fatal log and the DaoException wrapping.
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 12);
					int i = 0;

					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EFF_DT", cdGlCodeDto.CdEffDt);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EXP_DT", cdGlCodeDto.CdExpDt);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", cdGlCodeDto.GlCd);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD_DESC", cdGlCodeDto.GlCdDesc);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", cdGlCodeDto.LastUpdTs);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", cdGlCodeDto.LastUpdUserId);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_ACCOUNT", cdGlCodeDto.EvrevanAccount);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_DESC", cdGlCodeDto.EvrevanDesc);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_FUND", cdGlCodeDto.EvrevanFund);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_ORG", cdGlCodeDto.EvrevanOrg);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_SUB_CLASS", cdGlCodeDto.EvrevanSubClass);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", cdGlCodeDto.WorkstationId);

					_daoImpl.AddRange(dbCmd, parms);

					// The affected-row count is discarded, so the caller learns of a failed insert
					// only through an exception.
					dbCmd.ExecuteNonQuery();
				}
			}
			catch (DbException e)
			{
				// The whole DTO is written to the log through SerializationUtil.InvokeMethods, so
				// the failing record can be reconstructed from the log.
				logger.fatal("Exception in CdGlCodeDaoSql.insertCdGlCodeDto()-Data[" + SerializationUtil.InvokeMethods(cdGlCodeDto) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.insertCdGlCodeDto():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.insertCdGlCodeDto()");

		}

		#endregion
		#region select

		/// <summary>
		/// getCdGlCodeDto method will return a CdGlCodeDto given a specific primary key.
		/// </summary>
		/// <method>
		/// getCdGlCodeDto(System.DateTime cdEffDt, String glCd)
		/// </method>
		public CdGlCodeDto getCdGlCodeDto(System.DateTime cdEffDt, String glCd)
		{
			logger.debug("Entering CdGlCodeDaoSql.getCdGlCodeDto()");
			// paras is used only to describe the inputs in the failure log; the query parameters
			// are built separately.
			Dictionary<string, Object> paras = new Dictionary<string, object>();
			paras.Add("cdEffDt", cdEffDt);
			paras.Add("glCd", glCd);

			CdGlCodeDto cdGlCodeDto = null;

			IDbConnection dbConn = null;


			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_GL_CODE))
				{
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

					int i = 0;

					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EFF_DT", cdEffDt);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", glCd);

					_daoImpl.AddRange(dbCmd, parms);

					using (IDataReader dr = dbCmd.ExecuteReader())
					{
						// Only the first row is mapped. If no row matches the key, the method
						// returns null rather than throwing.
						if (dr.Read())
						{
							cdGlCodeDto = rsToDto(dr);
						}

					}
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in CdGlCodeDaoSql.getCdGlCodeDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.getCdGlCodeDto():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.getCdGlCodeDto()");
			return cdGlCodeDto;

		}

		/// <summary>
		/// Returns the row with the latest effective date for glCd, or null if the code has no
		/// rows. Unlike getAllEffectiveCdGlCodeDtos, it takes no date and does not test expiry.
		/// </summary>
		public CdGlCodeDto getCdGlCodeDtoByGlCd(String glCd)
		{
			logger.debug("Entering CdGlCodeDaoSql.getCdGlCodeDtoByGlCd()");
			Dictionary<string, Object> paras = new Dictionary<string, object>();

			paras.Add("glCd", glCd);

			CdGlCodeDto cdGlCodeDto = null;

			IDbConnection dbConn = null;


			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_GL_CODE_BY_GL_CD))
				{
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

					int i = 0;

					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", glCd);

					_daoImpl.AddRange(dbCmd, parms);

					using (IDataReader dr = dbCmd.ExecuteReader())
					{
						// Only the first row of the descending sort is mapped, which is the most
						// recent effective date. Older versions are never read.
						if (dr.Read())
						{
							cdGlCodeDto = rsToDto(dr);
						}

					}
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in CdGlCodeDaoSql.getCdGlCodeDtoByGlCd()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.getCdGlCodeDtoByGlCd():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.getCdGlCodeDtoByGlCd()");
			return cdGlCodeDto;

		}

		#endregion
		#region update

		/// <summary>
		/// updateCdGlCodeDto method will take dto and update a record to database.
		/// </summary>
		/// <method>
		/// updateCdGlCodeDto(CdGlCodeDto cdGlCodeDto)
		/// </method>
		public void updateCdGlCodeDto(CdGlCodeDto cdGlCodeDto)
		{
			logger.debug("Entering CdGlCodeDaoSql.updateCdGlCodeDto()");

			IDbConnection dbConn = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_CD_GL_CODE))
				{
					// Twelve parameters: the ten SET values first, then the two key values used by
					// the WHERE clause.
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 12);
					int i = 0;

					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EXP_DT", cdGlCodeDto.CdExpDt);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD_DESC", cdGlCodeDto.GlCdDesc);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", cdGlCodeDto.LastUpdTs);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", cdGlCodeDto.LastUpdUserId);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_ACCOUNT", cdGlCodeDto.EvrevanAccount);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_DESC", cdGlCodeDto.EvrevanDesc);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_FUND", cdGlCodeDto.EvrevanFund);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_ORG", cdGlCodeDto.EvrevanOrg);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "EVREVAN_SUB_CLASS", cdGlCodeDto.EvrevanSubClass);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", cdGlCodeDto.WorkstationId);

					// The key values come from the DTO itself. An update whose key matches no row
					// changes nothing, and since the affected-row count is discarded, no error is
					// raised.
					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EFF_DT", cdGlCodeDto.CdEffDt);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", cdGlCodeDto.GlCd);

					_daoImpl.AddRange(dbCmd, parms);

					// As with insert, the row count is not checked, so zero rows updated is
					// indistinguishable from success.
					dbCmd.ExecuteNonQuery();
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in CdGlCodeDaoSql.updateCdGlCodeDto()-Data[" + SerializationUtil.InvokeMethods(cdGlCodeDto) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.updateCdGlCodeDto():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.updateCdGlCodeDto()");

		}

		#endregion
		#region delete

		/// <summary>
		/// deleteCdGlCodeDto method will delete a specific record given a  primary key.
		/// </summary>
		/// <method>
		/// deleteCdGlCodeDto(System.DateTime cdEffDt, String glCd)
		/// </method>
		public void deleteCdGlCodeDto(System.DateTime cdEffDt, String glCd)
		{
			logger.debug("Entering CdGlCodeDaoSql.deleteCdGlCodeDto()");
			Dictionary<string, Object> paras = new Dictionary<string, object>();
			paras.Add("cdEffDt", cdEffDt);
			paras.Add("glCd", glCd);

			IDbConnection dbConn = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_CD_GL_CODE))
				{
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

					int i = 0;
					// Deleting a key that does not exist runs without error and removes nothing.
					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EFF_DT", cdEffDt);
					_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", glCd);

					_daoImpl.AddRange(dbCmd, parms);

					// Only the one version whose effective date equals cdEffDt is removed. Other
					// versions of the same GL_CD remain.
					dbCmd.ExecuteNonQuery();
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in CdGlCodeDaoSql.deleteCdGlCodeDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.deleteCdGlCodeDto():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.deleteCdGlCodeDto()");

		}

		#endregion

		#region DTO/Datastore mapping method
		/// <summary>
		/// Maps the current row of the reader to a CdGlCodeDto.
		/// </summary>
		private CdGlCodeDto rsToDto(IDataReader dr)
		{
			CdGlCodeDto cdGlCodeDto = null;

			// Maps the reader's current row only. The caller must have called Read() and got true;
			// otherwise the column reads fail. A null reader gives a null DTO.
			if (dr != null)
			{
				cdGlCodeDto = new CdGlCodeDto();

				// Columns are read by name through _daoImpl, so the column order from Select *
				// does not matter. How a NULL column is turned into a DateTime or string is left
				// to those getters.
				cdGlCodeDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
				cdGlCodeDto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
				cdGlCodeDto.GlCd = _daoImpl.getStringValue(dr, "GL_CD");
				cdGlCodeDto.GlCdDesc = _daoImpl.getStringValue(dr, "GL_CD_DESC");
				cdGlCodeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				cdGlCodeDto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				cdGlCodeDto.EvrevanAccount = _daoImpl.getStringValue(dr, "EVREVAN_ACCOUNT");
				cdGlCodeDto.EvrevanDesc = _daoImpl.getStringValue(dr, "EVREVAN_DESC");
				cdGlCodeDto.EvrevanFund = _daoImpl.getStringValue(dr, "EVREVAN_FUND");
				cdGlCodeDto.EvrevanOrg = _daoImpl.getStringValue(dr, "EVREVAN_ORG");
				cdGlCodeDto.EvrevanSubClass = _daoImpl.getStringValue(dr, "EVREVAN_SUB_CLASS");
				cdGlCodeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}

			return cdGlCodeDto;
		}
		#endregion

		/// <summary>
		/// Returns one DTO per code in effect on currentDate, or an empty list when none qualify.
		/// It never returns null.
		/// </summary>
		public List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(DateTime currentDate)
		{
			logger.debug("Entering CdGlCodeDaoSql.getAllEffectiveCdGlCodeDtos()");
			Dictionary<string, Object> paras = new Dictionary<string, object>();
			paras.Add("currentDate", currentDate);

			List<CdGlCodeDto> results = new List<CdGlCodeDto>();

			IDbConnection dbConn = null;

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_GL_CODES_GIVEN_CURRENT_DT))
				{
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

					int i = 0;

					// This single CD_EFF_DT parameter supplies both @CD_EFF_DT occurrences in the
					// subquery, the lower bound on CD_EFF_DT and the exclusive bound on CD_EXP_DT.
					_daoImpl.PopulateIDbDataParameter(parms[i++], "CD_EFF_DT", currentDate);

					_daoImpl.AddRange(dbCmd, parms);

					using (IDataReader dr = dbCmd.ExecuteReader())
					{
						// Every row is mapped, unlike the single-row lookups that stop after the
						// first Read().
						while (dr.Read())
						{
							results.Add(rsToDto(dr));
						}

					}
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in CdGlCodeDaoSql.getAllEffectiveCdGlCodeDtos()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.getAllEffectiveCdGlCodeDtos():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.getAllEffectiveCdGlCodeDtos()");
			return results;

		}

		/// <summary>
		/// Returns the code row with the newest effective date among those joined to feeType, or
		/// null when none is joined. The result can be expired, or not yet in effect, because the
		/// query does not filter on dates.
		/// </summary>
		public CdGlCodeDto getCdGlCodeByFeeType(String feeType)
		{
			logger.debug("Entering CdGlCodeDaoSql.getCdGlCodeByFeeType()");
			Dictionary<string, Object> paras = new Dictionary<string, object>();

			paras.Add("feeType", feeType);

			CdGlCodeDto cdGlCodeDto = null;

			IDbConnection dbConn = null;


			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				using (IDbCommand dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_GL_CODES_GIVEN_TYPE))
				{
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

					int i = 0;

					_daoImpl.PopulateIDbDataParameter(parms[i++], "SRVC_FEE_TYPE", feeType);

					_daoImpl.AddRange(dbCmd, parms);

					using (IDataReader dr = dbCmd.ExecuteReader())
					{
						// Only the first joined row is mapped. Later rows, whether other versions
						// or other codes with the same fee type, are ignored.
						if (dr.Read())
						{
							cdGlCodeDto = rsToDto(dr);
						}

					}
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in CdGlCodeDaoSql.getCdGlCodeByFeeType()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
				throw new DaoException("Exception in CdGlCodeDaoSql.getCdGlCodeByFeeType():" + e.Message, e);
			}
			finally
			{
				if (dbConn != null)
				{
					// Closing here also runs when the reader or command threw, after their using
					// blocks have already disposed them.
					dbConn.Close();
				}
			}
			logger.debug("Exiting CdGlCodeDaoSql.getCdGlCodeByFeeType()");
			return cdGlCodeDto;

		}

	}
} //end of namespace 
