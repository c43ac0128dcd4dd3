/*
 * Reads and writes rows of the MCS_SELF_REG_ADDR table through the injected IDao, which supplies
 * connections, commands, parameters and typed column readers. Every public method opens its own
 * connection, binds named parameters, runs one statement and closes the command and connection in
 * its finally block, so no connection or transaction is shared between calls. Inserts first draw
 * UID1 from a database sequence on a separate connection and write it back into the caller's DTO.
 * Both reads map rows through rsToDto, and failures are logged with the input data and rethrown
 * wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;


/// <summary>
/// This is auto generated class. You can override this class and write your implementation.
/// </summary>
namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsSelfRegAddrDao on top of BasicDao, which supplies _daoImpl, logger,
    /// _isInitialized and SCHEMA_TRANS.
    /// </summary>
    public class McsSelfRegAddrDaoSql : BasicDao , McsSelfRegAddrDao
    {
        /// <summary>
        /// The IDao passed in is the only source of connections and helpers for every method, so it
        /// must not be null; the constructor only stores it and does not validate it.
        /// </summary>
        public McsSelfRegAddrDaoSql(IDao daoImpl) {
			_daoImpl = daoImpl;
			this.logger = new AppLogger(typeof(McsSelfRegAddrDaoSql));
			this._isInitialized = true;
		}

		/// <summary>
		/// SCHEMA_TRANS is joined into this text once, when the static fields initialize, so the
		/// schema name is fixed for the life of the process. UID1 is in the column list because its
		/// value comes from the sequence and not from the table.
		/// </summary>
		private static String SQL_INSERT_MCS_SELF_REG_ADDR =  @"Insert into "+SCHEMA_TRANS+@".MCS_SELF_REG_ADDR
            (ADDR_LINE1,
             ADDR_LINE2,
             ADDR_TYPE,
             APP_TYPE_IND,
             CITY,
             CITY_CD,
             CNTY,
             CNTY_CD,
             COUNTRY,
             CREATE_TS,
             CREATE_USERID,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SELF_REG_UID1,
             UID1,
             VALID_ADDRESS_IND,
             WORKSTATION_ID,
             ZIP,ATTENTION)
            values
            (@ADDR_LINE1,
             @ADDR_LINE2,
             @ADDR_TYPE,
             @APP_TYPE_IND,
             @CITY,
             @CITY_CD,
             @CNTY,
             @CNTY_CD,
             @COUNTRY,
             @CREATE_TS,
             @CREATE_USERID,
             @JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @SELF_REG_UID1,
             @UID1,
             @VALID_ADDRESS_IND,
             @WORKSTATION_ID,
             @ZIP,@ATTENTION)";


        /// <summary>
        /// NEXT VALUE FOR is SQL Server sequence syntax. Each execution consumes one value, even
        /// when the insert that follows fails.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REG_ADDR_UID = @"SELECT NEXT VALUE FOR "+SCHEMA_TRANS+".SEQ_MCS_SELF_REG_ADDR__UID1 AS seq";
            
		/// <summary>
		/// Selects every column so that rsToDto can read each of them by name.
		/// </summary>
		private static String SQL_GET_MCS_SELF_REG_ADDR = @"Select * from "+SCHEMA_TRANS+@".MCS_SELF_REG_ADDR
            where UID1 = @UID1";

		/// <summary>
		/// Sets every column except UID1, including CREATE_TS and CREATE_USERID, so the DTO must
		/// still carry the original creation values or they are overwritten.
		/// </summary>
		private static String SQL_UPDATE_MCS_SELF_REG_ADDR = @"Update "+SCHEMA_TRANS+@".MCS_SELF_REG_ADDR
            set ADDR_LINE1 = @ADDR_LINE1,
                ADDR_LINE2 = @ADDR_LINE2,
                ADDR_TYPE = @ADDR_TYPE,
                APP_TYPE_IND = @APP_TYPE_IND,
                CITY = @CITY,
                CITY_CD = @CITY_CD,
                CNTY = @CNTY,
                CNTY_CD = @CNTY_CD,
                COUNTRY = @COUNTRY,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                JUR = @JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                SELF_REG_UID1 = @SELF_REG_UID1,
                VALID_ADDRESS_IND = @VALID_ADDRESS_IND,
                WORKSTATION_ID = @WORKSTATION_ID,
                ZIP = @ZIP,ATTENTION=@ATTENTION
            where UID1 = @UID1
";
		/// <summary>
		/// Removes at most the single row whose key is UID1; a key with no row deletes nothing and
		/// raises no error.
		/// </summary>
		private static String SQL_DELETE_MCS_SELF_REG_ADDR = @"Delete from "+SCHEMA_TRANS+@".MCS_SELF_REG_ADDR
            where UID1 = @UID1";
            
        
        /// <summary>
        /// Assigns a new UID1 to the passed DTO and inserts it as a new row. The DTO is changed
        /// even when the insert later fails.
        /// </summary>
        public void insertMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto) {
			logger.debug("Entering McsSelfRegAddrDaoSql.insertMcsSelfRegAddrDto()");

			IDbConnection sqlCon = null;
			IDbCommand sqlCmd = null;
			
			try {
                // Runs before this method opens its own connection, so the sequence read and the
                // insert use two connections and are not in one transaction. A failure here is
                // wrapped once by getSelfRegAddrUidSeqId and a second time by the catch below.
                mcsSelfRegAddrDto.Uid1 = getSelfRegAddrUidSeqId();
				sqlCon = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_INSERT_MCS_SELF_REG_ADDR);
				// The slot count must match the number of Populate calls below (21). With fewer
				// slots, paramArray[count++] throws IndexOutOfRangeException.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 21);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ADDR_LINE1", mcsSelfRegAddrDto.AddrLine1);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ADDR_LINE2", mcsSelfRegAddrDto.AddrLine2);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ADDR_TYPE", mcsSelfRegAddrDto.AddrType);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "APP_TYPE_IND", mcsSelfRegAddrDto.AppTypeInd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CITY", mcsSelfRegAddrDto.City);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CITY_CD", mcsSelfRegAddrDto.CityCd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CNTY", mcsSelfRegAddrDto.Cnty);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CNTY_CD", mcsSelfRegAddrDto.CntyCd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "COUNTRY", mcsSelfRegAddrDto.Country);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CREATE_TS", mcsSelfRegAddrDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CREATE_USERID", mcsSelfRegAddrDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "JUR", mcsSelfRegAddrDto.Jur);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "LAST_UPD_TS", mcsSelfRegAddrDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "LAST_UPD_USERID", mcsSelfRegAddrDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "OFFICE_ID", mcsSelfRegAddrDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "SELF_REG_UID1", mcsSelfRegAddrDto.SelfRegUid1);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "UID1", mcsSelfRegAddrDto.Uid1);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "VALID_ADDRESS_IND", mcsSelfRegAddrDto.ValidAddressInd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "WORKSTATION_ID", mcsSelfRegAddrDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ZIP", mcsSelfRegAddrDto.Zip);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ATTENTION", mcsSelfRegAddrDto.AttnTo);
				// Parameters are bound by name, so the order of the calls above does not have to
				// follow the column order in the SQL text.
				_daoImpl.AddRange(sqlCmd, paramArray);
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception x) {
					// Serializes the whole DTO into the log, including the UID1 just drawn, so the
					// failing row can be traced. The rethrow keeps the original exception as
					// InnerException.
					logger.fatal("Exception in McsSelfRegAddrDaoSql.insertMcsSelfRegAddrDto()-Data["+ SerializationUtil.InvokeMethods(mcsSelfRegAddrDto) +"]:"+ x.Message);
					throw new Exception("Exception in McsSelfRegAddrDaoSql.insertMcsSelfRegAddrDto():" + x.Message,x);
			}
			finally {
				// Runs on both success and failure. The command is disposed before the connection
				// is closed.
				if(sqlCmd != null) sqlCmd.Dispose();
				if(sqlCon != null) sqlCon.Close();
			}

			logger.debug("Exiting McsSelfRegAddrDaoSql.insertMcsSelfRegAddrDto()");
		}

		/// <summary>
		/// Returns the next value of the address sequence, read with ExecuteScalar on a connection
		/// opened only for this call.
		/// </summary>
		private int getSelfRegAddrUidSeqId()
		{
			logger.debug("Entering in McsSelfRegAddrDaoSql.getSelfRegAddrUidSeqId()");
			IDbConnection sqlCon = null;
			IDbCommand sqlCmd = null;
			IDataReader dr = null;

			// The starting value of 1 is never returned: the try block either overwrites it or
			// throws.
			int selfRegAddrUid1Seqid = 1;

			try
			{

				sqlCon = _daoImpl.getDatabaseConnection();
				sqlCmd = sqlCon.CreateCommand();
				sqlCmd.CommandText = SQL_GET_MCS_SELF_REG_ADDR_UID;

				// Convert.ToInt32 turns the scalar into an int. A sequence value above
				// int.MaxValue makes it throw OverflowException, which the catch below wraps.
				selfRegAddrUid1Seqid = (int)Convert.ToInt32(sqlCmd.ExecuteScalar());

			}
			catch (Exception ex)
			{
				logger.fatal("Exception in McsSelfRegAddrDaoSql.getSelfRegAddrUidSeqId():" + ex.Message, ex);
				throw new Exception("Exception : McsSelfRegAddrDaoSql.getSelfRegAddrUidSeqId():" + ex.Message, ex);
			}
			finally
			{
				if (dr != null) dr.Close();
				if (sqlCmd != null) sqlCmd.Cancel();
				if (sqlCmd != null) sqlCmd.Dispose();
				if (sqlCon != null) sqlCon.Close();

			}
			logger.debug("Ending of McsSelfRegAddrDaoSql.getSelfRegAddrUidSeqId()");
			return selfRegAddrUid1Seqid;
		}
        
        /// <summary>
        /// Returns the row whose UID1 matches, or null when there is no such row.
        /// </summary>
        public McsSelfRegAddrDto getMcsSelfRegAddrDto(int uid1) {
 			logger.debug("Entering McsSelfRegAddrDaoSql.getMcsSelfRegAddrDto()");
        	// This dictionary is used only to describe the input in the failure log.
        	Dictionary<String, object> paras = new Dictionary<string, object>();
			paras.Add("uid1", uid1);

			McsSelfRegAddrDto mcsSelfRegAddrDto = null;
			
			IDbConnection sqlCon = null;
			IDbCommand sqlCmd = null;
        	IDataReader dr = null;
			
			try {
				sqlCon = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_GET_MCS_SELF_REG_ADDR);
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 1);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "UID1", uid1);
				_daoImpl.AddRange(sqlCmd, paramArray);
				dr = sqlCmd.ExecuteReader();
				// UID1 is the key, so at most one row is read. When nothing matches, the method
				// returns null instead of an empty DTO.
				if (dr.Read()) {
					mcsSelfRegAddrDto = rsToDto(dr);
				}
			}
			catch (Exception x) {
					logger.fatal("Exception in McsSelfRegAddrDaoSql.getMcsSelfRegAddrDto()-Data["+ SerializationUtil.GiveStringOfParas(paras) +"]:"+ x.Message);
					throw new Exception("Exception in McsSelfRegAddrDaoSql.getMcsSelfRegAddrDto():" + x.Message,x);
			}
			finally {
				if(sqlCmd != null) sqlCmd.Dispose();
				if(dr != null) dr.Close();
				if(sqlCon != null) sqlCon.Close();
			}
			
			logger.debug("Exiting McsSelfRegAddrDaoSql.getMcsSelfRegAddrDto()");
			return mcsSelfRegAddrDto;
		
        }
        
        /// <summary>
        /// Overwrites every column of the row whose UID1 equals the DTO's Uid1. The affected-row
        /// count is not checked, so an unknown Uid1 silently updates nothing.
        /// </summary>
        public void updateMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto) {
			logger.debug("Entering McsSelfRegAddrDaoSql.updateMcsSelfRegAddrDto()");

			IDbConnection sqlCon = null;
			IDbCommand sqlCmd = null;
			
			try {
				sqlCon = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_UPDATE_MCS_SELF_REG_ADDR);
				// As in the insert, 21 slots match the 21 Populate calls. UID1 here feeds only the
				// WHERE clause.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 21);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ADDR_LINE1", mcsSelfRegAddrDto.AddrLine1);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ADDR_LINE2", mcsSelfRegAddrDto.AddrLine2);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ADDR_TYPE", mcsSelfRegAddrDto.AddrType);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "APP_TYPE_IND", mcsSelfRegAddrDto.AppTypeInd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CITY", mcsSelfRegAddrDto.City);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CITY_CD", mcsSelfRegAddrDto.CityCd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CNTY", mcsSelfRegAddrDto.Cnty);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CNTY_CD", mcsSelfRegAddrDto.CntyCd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "COUNTRY", mcsSelfRegAddrDto.Country);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CREATE_TS", mcsSelfRegAddrDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "CREATE_USERID", mcsSelfRegAddrDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "JUR", mcsSelfRegAddrDto.Jur);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "LAST_UPD_TS", mcsSelfRegAddrDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "LAST_UPD_USERID", mcsSelfRegAddrDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "OFFICE_ID", mcsSelfRegAddrDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "SELF_REG_UID1", mcsSelfRegAddrDto.SelfRegUid1);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "VALID_ADDRESS_IND", mcsSelfRegAddrDto.ValidAddressInd);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "WORKSTATION_ID", mcsSelfRegAddrDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "ZIP", mcsSelfRegAddrDto.Zip);
				// UID1 comes before ATTENTION here but after it in the insert. Binding is by name,
				// so the position has no effect on the result.
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "UID1", mcsSelfRegAddrDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(paramArray[count++], "ATTENTION", mcsSelfRegAddrDto.AttnTo);
                _daoImpl.AddRange(sqlCmd, paramArray);
				
				// The number of rows returned by ExecuteNonQuery is discarded.
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception x) {
					logger.fatal("Exception in McsSelfRegAddrDaoSql.updateMcsSelfRegAddrDto()-Data["+ SerializationUtil.InvokeMethods(mcsSelfRegAddrDto) +"]:"+ x.Message);
					throw new Exception("Exception in McsSelfRegAddrDaoSql.updateMcsSelfRegAddrDto():" + x.Message,x);
			}
			finally {
				if(sqlCmd != null) sqlCmd.Dispose();
				if(sqlCon != null) sqlCon.Close();
			}

			logger.debug("Exiting McsSelfRegAddrDaoSql.updateMcsSelfRegAddrDto()");
		}

		/// <summary>
		/// Deletes the row with the given UID1. Deleting a missing key completes without error.
		/// </summary>
		public void deleteMcsSelfRegAddrDto(int uid1) {
			logger.debug("Entering McsSelfRegAddrDaoSql.deleteMcsSelfRegAddrDto()");

			
        	Dictionary<String, object> paras = new Dictionary<string, object>();
            paras.Add("uid1", uid1);

			IDbConnection sqlCon = null;
			IDbCommand sqlCmd = null;
			
			try {
				sqlCon = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_DELETE_MCS_SELF_REG_ADDR);
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 1);
				int count = 0;
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "UID1", uid1);
				_daoImpl.AddRange(sqlCmd, paramArray);
				// The affected-row count is ignored, so callers cannot tell whether a row was
				// actually removed.
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception x) {
					logger.fatal("Exception in McsSelfRegAddrDaoSql.deleteMcsSelfRegAddrDto()-Data["+ SerializationUtil.GiveStringOfParas(paras) +"]:"+ x.Message);
					throw new Exception("Exception in McsSelfRegAddrDaoSql.deleteMcsSelfRegAddrDto():" + x.Message,x);
			}
			finally {
				if(sqlCmd != null) sqlCmd.Dispose();
				if(sqlCon != null) sqlCon.Close();
			}
             
            logger.debug("Exiting McsSelfRegAddrDaoSql.deleteMcsSelfRegAddrDto()");
		}
        
        
        /// <summary>
        /// Builds a DTO from the reader's current row and returns null only when the reader itself
        /// is null. The caller must already have called Read and got true.
        /// </summary>
        private McsSelfRegAddrDto rsToDto(IDataReader dr) {
   			McsSelfRegAddrDto mcsSelfRegAddrDto = null;
			// Columns are read by name, so SELECT * and AD.* work whatever the column order in the
			// table.
			if( dr != null ) {
				mcsSelfRegAddrDto = new McsSelfRegAddrDto();
				mcsSelfRegAddrDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
				mcsSelfRegAddrDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
				mcsSelfRegAddrDto.AddrType = _daoImpl.getStringValue(dr, "ADDR_TYPE");
				mcsSelfRegAddrDto.AppTypeInd = _daoImpl.getStringValue(dr, "APP_TYPE_IND");
				mcsSelfRegAddrDto.City = _daoImpl.getStringValue(dr, "CITY");
				mcsSelfRegAddrDto.CityCd = _daoImpl.getStringValue(dr, "CITY_CD");
				mcsSelfRegAddrDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
				mcsSelfRegAddrDto.CntyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
				mcsSelfRegAddrDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
				mcsSelfRegAddrDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mcsSelfRegAddrDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				mcsSelfRegAddrDto.Jur = _daoImpl.getStringValue(dr, "JUR");
				mcsSelfRegAddrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mcsSelfRegAddrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mcsSelfRegAddrDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mcsSelfRegAddrDto.SelfRegUid1 = _daoImpl.getIntValue(dr, "SELF_REG_UID1");
				// Key values are read with getIntValue, matching the int that
				// getSelfRegAddrUidSeqId returns.
				mcsSelfRegAddrDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
				mcsSelfRegAddrDto.ValidAddressInd = _daoImpl.getStringValue(dr, "VALID_ADDRESS_IND");
				mcsSelfRegAddrDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
				mcsSelfRegAddrDto.Zip = _daoImpl.getStringValue(dr, "ZIP");
                // The ATTENTION column maps to the DTO property AttnTo, the only column whose
                // property name does not follow the column name.
                mcsSelfRegAddrDto.AttnTo = _daoImpl.getStringValue(dr, "ATTENTION");
            }
			return mcsSelfRegAddrDto;
 		}
        
		/// <summary>
		/// For one SELF_REG_UID1, keeps only the row with the highest UID1 for each ADDR_TYPE.
		/// Example: rows UID1 5 (type A), 6 (type B) and 7 (type A) return rows 7 and 6. A row with
		/// a NULL ADDR_TYPE never satisfies TAD.ADDR_TYPE = AD.ADDR_TYPE, so such rows are left
		/// out.
		/// </summary>
		private static String SQL_GET_MCS_SELF_REG_ADDR_LIST = @"SELECT AD.*
                                                                FROM " + SCHEMA_TRANS + @".MCS_SELF_REG_ADDR AD
                                                                WHERE AD.SELF_REG_UID1 = @SELF_REG_UID1
                                                                AND AD.UID1            =
                                                                  (SELECT MAX(TAD.UID1)
                                                                  FROM " + SCHEMA_TRANS + @".MCS_SELF_REG_ADDR TAD
                                                                  WHERE TAD.SELF_REG_UID1=AD.SELF_REG_UID1
                                                                  AND TAD.ADDR_TYPE      =AD.ADDR_TYPE)";
        /// <summary>
        /// Returns one address per address type for the given registration key. It returns an empty
        /// list, never null, when no rows match.
        /// </summary>
        public List<McsSelfRegAddrDto> getMcsSelfRegAddrDtos(int selfRegUid1) {
 			logger.debug("Entering McsSelfRegAddrDaoSql.getMcsSelfRegAddrDtos()");
        	Dictionary<String, object> paras = new Dictionary<string, object>();
			paras.Add("selfRegUid1", selfRegUid1);

			List<McsSelfRegAddrDto> list = new List<McsSelfRegAddrDto>();
			
			IDbConnection sqlCon = null;
			IDbCommand sqlCmd = null;
        	IDataReader dr = null;
			
			try {
				sqlCon = _daoImpl.getDatabaseConnection();
				sqlCmd = _daoImpl.CreateIDbCommand(sqlCon, SQL_GET_MCS_SELF_REG_ADDR_LIST);
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(sqlCmd, 1);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(paramArray[count++], "SELF_REG_UID1", selfRegUid1);
				_daoImpl.AddRange(sqlCmd, paramArray);
				dr = sqlCmd.ExecuteReader();
				// Each row read becomes one list entry. rsToDto gets a non-null reader here, so no
				// null entries are added.
				while (dr.Read()) {
					list.Add(rsToDto(dr));
				}
			}
            catch (System.Data.Common.DbException x)
            {
                logger.fatal("Exception in McsSelfRegAddrDaoSql.getMcsSelfRegAddrDtos()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + x.Message);
                throw new Exception("Exception in McsSelfRegAddrDaoSql.getMcsSelfRegAddrDtos():" + x.Message, x);
			}
			finally {
				// The list built so far is returned only when the try block completes. If any
				// exception occurs, this cleanup still runs and the exception propagates.
				if(sqlCmd != null) sqlCmd.Dispose();
				if(dr != null) dr.Close();
				if(sqlCon != null) sqlCon.Close();
			}
			
			logger.debug("Exiting McsSelfRegAddrDaoSql.getMcsSelfRegAddrDtos()");
			return list;
		
        }
        

        
    }
}
