/*
 * Reads and writes rows of the MV_ROLE table and adds rows to MV_ROLE_HIST, taking role IDs and
 * history UIDs from database sequences. Every method follows the same pattern: it opens a
 * connection through the injected IDao, builds a command from one of the SQL strings below, fills
 * positional parameter slots, and executes. Each method closes its reader, command and connection
 * in a finally block, so no connection is kept between calls. Any failure is logged at fatal level
 * and rethrown as a plain Exception that wraps the original. Read methods turn each current row
 * into a DTO through rsToDto or rsToDtoHist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql 
{

    /// <summary>
    /// Holds no per-call state beyond the IDao and logger set in the constructor, so one instance
    /// can serve many calls in sequence; SCHEMA_CD is not declared here and is prepended to every
    /// table and sequence name at type initialisation.
    /// </summary>
    public class MvRoleDaoSql : BasicDao, MvRoleDao {
        /// <summary>
        /// WHERE 1=1 lets getMvRoleDtoListForInquiry append any number of " AND ..." filters
        /// without tracking whether a WHERE clause already exists.
        /// </summary>
        private static string SQL_GET_MV_ROLE_DTO_LIST = "Select * from " + SCHEMA_CD + ".MV_ROLE WHERE 1=1";
        /// <summary>
        /// Lists all eleven MV_ROLE columns, so insertMvRoleDto must supply a parameter for each
        /// one, including ROLE_ID, which is not generated by the table itself here.
        /// </summary>
        private static string SQL_INSERT_MV_ROLE = "Insert into " + SCHEMA_CD + ".MV_ROLE\r\n            (ROLE_ID,\r\n            CREATE_TS,\r\n             CREATE_USERID,\r\n             DEFAULT_TAB_ID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             ROLE_DESC,\r\n             ROLE_DISABLED_F,\r\n             ROLE_NAME,\r\n             WORKSTATION_ID,\r\n              OFFICE_ID)\r\n            values\r\n            (@ROLE_ID,@CREATE_TS,@CREATE_USERID,@DEFAULT_TAB_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_DESC,@ROLE_DISABLED_F,@ROLE_NAME,@WORKSTATION_ID,@OFFICE_ID)\r\n ";
        /// <summary>
        /// Same column set as SQL_INSERT_MV_ROLE plus UID1, which gives each history row its own
        /// key so one ROLE_ID can appear many times.
        /// </summary>
        private static string SQL_INSERT_MV_ROLE_HIST = "Insert into " + SCHEMA_CD + ".MV_ROLE_HIST\r\n            (UID1,\r\n             ROLE_ID,\r\n            CREATE_TS,\r\n             CREATE_USERID,\r\n             DEFAULT_TAB_ID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             ROLE_DESC,\r\n             ROLE_DISABLED_F,\r\n             ROLE_NAME,\r\n             WORKSTATION_ID,\r\n              OFFICE_ID)\r\n            values\r\n            (@UID1,@ROLE_ID,@CREATE_TS,@CREATE_USERID,@DEFAULT_TAB_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_DESC,@ROLE_DISABLED_F,@ROLE_NAME,@WORKSTATION_ID,@OFFICE_ID) ";
        private static string SQL_GET_MV_ROLE = "Select * from " + SCHEMA_CD + ".MV_ROLE\r\n            where ROLE_ID =@ROLE_ID";
        /// <summary>
        /// CREATE_TS and CREATE_USERID are deliberately absent, so an update keeps the original
        /// creation audit values; ROLE_ID is only used to pick the row.
        /// </summary>
        private static string SQL_UPDATE_MV_ROLE = "Update " + SCHEMA_CD + ".MV_ROLE\r\n            set DEFAULT_TAB_ID =@DEFAULT_TAB_ID,\r\n                LAST_UPD_TS =@LAST_UPD_TS,\r\n                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n                ROLE_DESC =@ROLE_DESC,\r\n                ROLE_DISABLED_F =@ROLE_DISABLED_F,\r\n                ROLE_NAME =@ROLE_NAME,\r\n                WORKSTATION_ID =@WORKSTATION_ID,\r\n                OFFICE_ID=@OFFICE_ID\r\n            where ROLE_ID =@ROLE_ID\r\n";
        private static string SQL_DELETE_MV_ROLE = "Delete from " + SCHEMA_CD + ".MV_ROLE\r\n            where ROLE_ID =@ROLE_ID";
        /// <summary>
        /// Each execution consumes one sequence value even if the insert that follows fails, so
        /// generated IDs can have gaps.
        /// </summary>
        private static string GET_ROLE_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_CD + ".SEQ_MV_ROLE__ROLE_ID AS seq";
        private static string SQL_GET_ROLE_BY_NAME = "Select * from " + SCHEMA_CD + ".MV_ROLE\r\n            where ROLE_NAME =@ROLE_NAME";
        private static string GET_MV_ROLE_HIST_UID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_CD + ".SEQ_MV_ROLE_HIST__UID1 AS seq";
        /// <summary>
        /// Same text as SQL_GET_MV_ROLE_DTO_LIST, used unfiltered by getMvRoleDtoList.
        /// </summary>
        private static string SQL_GET_MV_ROLE_DTO_LIST_WITH_ROLE_ID = "Select * from " + SCHEMA_CD + ".MV_ROLE WHERE 1=1";
        
        /// <summary>
        /// _daoImpl, logger and _isInitialized are not declared in this class; every method depends
        /// on _daoImpl being non-null, since each one calls it before doing anything else.
        /// </summary>
        public MvRoleDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvRoleDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Joins the application-role table to MV_ROLE on ROLE_ID and filters on a fixed APP_ID
        /// literal, so the result is one ROLE_NAME per matching join row; a role linked twice to
        /// that app appears twice.
        /// </summary>
        private string SQL_GET_ROLES_IN_APP = "SELECT R.ROLE_NAME FROM " + SCHEMA_CD + ".MV_APP_ROLE A," + SCHEMA_CD + ".MV_ROLE R WHERE A.ROLE_ID = R.ROLE_ID AND A.APP_ID='O/O' ";

		/// <summary>
		/// Returns an empty list, not null, when no rows match; the SQL takes no bound parameters.
		/// </summary>
		public List<String> getRolesinApp(String baseJuris)
		{
			logger.debug("Entering MvRoleDaoSql.getRolesinApp()");
			Dictionary<string, object> parms = new Dictionary<string, object>();
			List<String> listOfRoles = new List<string>();
			parms.Add("BaseJur", baseJuris);
			IDbConnection conn = null;
			IDbCommand commd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();

				commd = _daoImpl.CreateIDbCommand(conn, this.SQL_GET_ROLES_IN_APP);
				rs = commd.ExecuteReader();
				// Reads ROLE_NAME from every row in database order, since the query has no ORDER
				// BY.
				while (rs.Read()){
					listOfRoles.Add(_daoImpl.getStringValue(rs, "ROLE_NAME"));
				}

			} catch (Exception e) {
				logger.fatal("Exception in MvRoleDaoSql.getRolesinApp():" + e);
				throw new Exception("Exception in MvRoleDaoSql.getRolesinApp():" + e.Message, e);
			} finally {
                // Runs even after a rethrow from the catch block, so the connection is closed on
                // both success and failure.
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
			}
			logger.debug("Exiting MvRoleDaoSql.getRolesinApp()");
			return listOfRoles;
		} 
        /// <summary>
        /// Builds the WHERE clause at run time from whichever of the two filters is non-blank; with
        /// both blank it returns every role ordered by ROLE_ID.
        /// </summary>
        public List<MvRoleDto> getMvRoleDtoListForInquiry(String roleName, String roleDesc){
            logger.debug("Entering MvRoleDaoSql.getMvRoleDtoListForInquiry()");
            List<MvRoleDto> mvRoleDtoLst = new List<MvRoleDto>();
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
            try
            {
                // Copied into a local so the appended filters never change the shared static
                // string.
                string SQL = SQL_GET_MV_ROLE_DTO_LIST;


                // Counts the filters that will be added so the parameter array below gets exactly
                // one slot per placeholder in the SQL.
                int ParameterCount = 0;
                if (StringUtil.isNotBlank(roleName))
                {
                    // The trailing space separates this clause from whatever is appended next.
                    SQL += " AND ROLE_NAME like @ROLE_NAME ";
                    ParameterCount++;
                }
                if (StringUtil.isNotBlank(roleDesc))
                {
                    SQL += " AND ROLE_DESC like @ROLE_DESC ";
                    ParameterCount++;
                }

                // For example, roleName "adm" and a blank roleDesc give "... WHERE 1=1 AND
                // ROLE_NAME like @ROLE_NAME ORDER BY ROLE_ID" with ParameterCount 1.
                SQL += "ORDER BY ROLE_ID"; 

                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL);
                // ParameterCount must match the checks below, which repeat the same isNotBlank
                // tests in the same order so i_param fills slots 0 and 1 only for filters that
                // were added.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, ParameterCount);
                int i_param = 0;
                if (StringUtil.isNotBlank(roleName))
                {
                    // Wraps the upper-cased input in % wildcards, so "adm" becomes "%ADM%" and
                    // matches the text anywhere in ROLE_NAME; whether lowercase stored names match
                    // depends on the column's collation.
                    _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_NAME", "%" + roleName.ToUpper() + "%");
                }
                if (StringUtil.isNotBlank(roleDesc))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DESC", "%" + roleDesc.ToUpper() + "%");
                }
                // Added after all slots are filled; with no filters the array has zero slots and
                // the command runs unparameterised.
                _daoImpl.AddRange(commd, paramArray);
                rs = commd.ExecuteReader();
                // rsToDto is called once per row while the reader is positioned on it, so each DTO
                // holds that row's values.
                while (rs.Read()){
                    mvRoleDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleDaoSql.getMvRoleDtoListForInquiry():" + e);
                throw new Exception("Exception in MvRoleDaoSql.getMvRoleDtoListForInquiry():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.getMvRoleDtoListForInquiry()");
            return mvRoleDtoLst;
        }

        /// <summary>
        /// Maps the reader's current row to a new MvRoleDto by column name, so the caller must
        /// already have called Read() and got true; a null reader yields null.
        /// </summary>
        private MvRoleDto rsToDto(IDataReader dr){
            MvRoleDto mvRoleDto = null;
            if (dr != null)
            {
                mvRoleDto = new MvRoleDto();
                
                 // Conversion of database NULLs for each column is left to the _daoImpl get*Value
                 // helpers.
                 mvRoleDto.CreateTs		 = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                 mvRoleDto.CreateUserid		 = _daoImpl.getStringValue(dr, "CREATE_USERID");
                 mvRoleDto.DefaultTabId		 = _daoImpl.getIntValue(dr, "DEFAULT_TAB_ID");
                 mvRoleDto.LastUpdTs		 = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                 mvRoleDto.LastUpdUserid		 = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                 mvRoleDto.RoleDesc		 = _daoImpl.getStringValue(dr, "ROLE_DESC");
                 mvRoleDto.RoleDisabledF		 = _daoImpl.getStringValue(dr, "ROLE_DISABLED_F");
                 mvRoleDto.RoleId		 = _daoImpl.getIntValue(dr, "ROLE_ID");
                 mvRoleDto.RoleName		 = _daoImpl.getStringValue(dr, "ROLE_NAME");
                 mvRoleDto.WorkstationId		 = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                 mvRoleDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
    
            }
            return mvRoleDto;
        }

        /// <summary>
        /// Reads the same eleven columns as rsToDto but builds an MvRoleHistDto; Uid is not among
        /// the columns it sets.
        /// </summary>
        private MvRoleHistDto rsToDtoHist(IDataReader dr){
            MvRoleHistDto mvRoleDto = null;
            if (dr != null)
            {
                mvRoleDto = new MvRoleHistDto();
                
                 mvRoleDto.CreateTs		 = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                 mvRoleDto.CreateUserid		 = _daoImpl.getStringValue(dr, "CREATE_USERID");
                 mvRoleDto.DefaultTabId		 = _daoImpl.getIntValue(dr, "DEFAULT_TAB_ID");
                 mvRoleDto.LastUpdTs		 = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                 mvRoleDto.LastUpdUserid		 = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                 mvRoleDto.RoleDesc		 = _daoImpl.getStringValue(dr, "ROLE_DESC");
                 mvRoleDto.RoleDisabledF		 = _daoImpl.getStringValue(dr, "ROLE_DISABLED_F");
                 mvRoleDto.RoleId		 = _daoImpl.getIntValue(dr, "ROLE_ID");
                 mvRoleDto.RoleName		 = _daoImpl.getStringValue(dr, "ROLE_NAME");
                 mvRoleDto.WorkstationId		 = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                 mvRoleDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
    
            }
            return mvRoleDto;
        }
        
        /// <summary>
        /// Inserts one MV_ROLE row from the DTO, generating ROLE_ID first when it is 0; the DTO is
        /// changed in place, so the caller can read the new ID afterwards.
        /// </summary>
        public void insertMvRoleDto(MvRoleDto mvRoleDto){
            logger.debug("Entering MvRoleDaoSql.insertMvRoleDto()");
            
            IDbConnection conn = null;
            IDbCommand commd = null;
            try
            {
                int i_param = 0;
                // getRoleIdSeq opens and closes its own connection, so this runs before this
                // method's connection is opened and the two never overlap.
                if (mvRoleDto.RoleId == 0) {
                    //RoleId is Primary Key. It would never reach zero. Generated value if zero.
                    mvRoleDto.RoleId = getRoleIdSeq();
                }
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_ROLE);
                // 11 matches the eleven PopulateIDbDataParameter calls below; adding or removing a
                // column means changing this count, the calls and SQL_INSERT_MV_ROLE together.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 11);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_ID",  mvRoleDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "CREATE_TS",  mvRoleDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "CREATE_USERID",  mvRoleDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "DEFAULT_TAB_ID",  mvRoleDto.DefaultTabId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "LAST_UPD_TS",  mvRoleDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "LAST_UPD_USERID",  mvRoleDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DESC",  mvRoleDto.RoleDesc);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DISABLED_F",  mvRoleDto.RoleDisabledF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_NAME",  mvRoleDto.RoleName);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "WORKSTATION_ID",  mvRoleDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "OFFICE_ID",  mvRoleDto.OfficeId);
                _daoImpl.AddRange(commd, paramArray);
                // A duplicate ROLE_ID or a database constraint failure surfaces here and is
                // rethrown by the catch block as a wrapped Exception.
                commd.ExecuteNonQuery();

            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.insertMvRoleDto():" + e.Message);
                throw new Exception("Exception in MvRoleDaoSql.insertMvRoleDto():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.insertMvRoleDto()");
        }

        /// <summary>
        /// Fetches the next value of the ROLE_ID sequence; returns 0 only if the query yields no
        /// row.
        /// </summary>
        public int getRoleIdSeq()
        {
            logger.debug("Entering MvRoleDaoSql.getRoleIdSeq()");
            
            int seqVal = 0;
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, GET_ROLE_ID_SEQ);
                rs = commd.ExecuteReader();
                if (rs.Read())
                {
                    // The value is read through the column alias seq defined in GET_ROLE_ID_SEQ;
                    // Convert.ToInt32 throws if the sequence value exceeds the int range.
                    seqVal = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.getRoleIdSeq():" + e);
                throw new Exception("Exception in MvRoleDaoSql.getRoleIdSeq():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.getRoleIdSeq()");
            return seqVal;
        }
        /// <summary>
        /// Looks up one role by primary key; returns null when no row has that ROLE_ID.
        /// </summary>
        public MvRoleDto getMvRoleDto(int roleId){
            logger.debug("Entering MvRoleDaoSql.getMvRoleDto()");
            
            MvRoleDto mvRoleDto = null;
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_ROLE);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 1);
                int i_param = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_ID",  roleId);
                _daoImpl.AddRange(commd, paramArray);
                rs = commd.ExecuteReader();
                // Only the first row is read, which is enough because ROLE_ID identifies a single
                // role.
                if (rs.Read()){
                   mvRoleDto = rsToDto(rs);
                }

            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.getMvRoleDto():" + e.Message);
                throw new Exception("Exception in MvRoleDaoSql.getMvRoleDto():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.getMvRoleDto()");
            return mvRoleDto;
        }
        
        /// <summary>
        /// Overwrites every column except the creation audit fields on the row whose ROLE_ID
        /// matches the DTO; if no row matches, nothing changes and no error is raised.
        /// </summary>
        public void updateMvRoleDto(MvRoleDto mvRoleDto){
            logger.debug("Entering MvRoleDaoSql.updateMvRoleDto()");

            IDbConnection conn = null;
            IDbCommand commd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_ROLE);
                // Nine slots cover the eight SET columns plus ROLE_ID for the WHERE clause, filled
                // in that order below.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 9);
                int i_param = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "DEFAULT_TAB_ID",  mvRoleDto.DefaultTabId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "LAST_UPD_TS",  mvRoleDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "LAST_UPD_USERID",  mvRoleDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DESC",  mvRoleDto.RoleDesc);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DISABLED_F",  mvRoleDto.RoleDisabledF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_NAME",  mvRoleDto.RoleName);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "WORKSTATION_ID",  mvRoleDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "OFFICE_ID",  mvRoleDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_ID",  mvRoleDto.RoleId);
                _daoImpl.AddRange(commd, paramArray);
                // The affected-row count is not checked, so a missing ROLE_ID is indistinguishable
                // from a successful update to the caller.
                commd.ExecuteNonQuery();

            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.updateMvRoleDto():" + e.Message);
                throw new Exception("Exception in MvRoleDaoSql.updateMvRoleDto():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.updateMvRoleDto()");
        }
        
        /// <summary>
        /// Deletes the role with this ROLE_ID; deleting an ID that does not exist raises no error
        /// because the affected-row count is ignored.
        /// </summary>
        public void deleteMvRoleDto(int roleId){
            logger.debug("Entering MvRoleDaoSql.deleteMvRoleDto()");

            IDbConnection conn = null;
            IDbCommand commd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_ROLE);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 1);
                int i_param = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_ID",  roleId);
                _daoImpl.AddRange(commd, paramArray);
                commd.ExecuteNonQuery();
            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.deleteMvRoleDto():" + e.Message);
                throw new Exception("Exception in MvRoleDaoSql.deleteMvRoleDto():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.deleteMvRoleDto()");
        }
        
        /// <summary>
        /// Unlike getMvRoleDto, this never returns null: with no matching row the caller gets a new
        /// MvRoleDto whose fields are all defaults, so callers must test a field such as RoleId or
        /// RoleName to detect "not found".
        /// </summary>
        public MvRoleDto getMvRoleDtoByName(String roleName){
            logger.debug("Entering ClassName().getMvRoleDtoByName()");
            
            MvRoleDto mvRoleDto = new MvRoleDto();
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ROLE_BY_NAME);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 1);
                int i_param = 0;
                // Exact match with no wildcards or case change, in contrast to the LIKE search in
                // getMvRoleDtoListForInquiry.
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_NAME",  roleName);
                _daoImpl.AddRange(commd, paramArray);
                rs = commd.ExecuteReader();
                // If several roles share a name, only the first row the database returns is used.
                if (rs.Read())
                {
                   mvRoleDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleDaoSql().getMvRoleDtoByName():" + e);
                throw new Exception("Exception in MvRoleDaoSql().getMvRoleDtoByName():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql().getMvRoleDtoByName()");
            return mvRoleDto;
        }

        /// <summary>
        /// Writes one history row from an MvRoleHistDto using the same column layout as MV_ROLE
        /// plus UID1; when RoleId is 0 it takes a value from the role ID sequence, as
        /// insertMvRoleDto does.
        /// </summary>
        public void insertMvRoleDtoHist(MvRoleHistDto mvRoleDto){
            logger.debug("Entering MvRoleDaoSql.insertMvRoleDtoHist()");
            
            IDbConnection conn = null;
            IDbCommand commd = null;
            try
            {
                int i_param = 0;
                if (mvRoleDto.RoleId == 0) {
                    //RoleId is Primary Key. It would never reach zero. Generated value if zero.
                    mvRoleDto.RoleId = getRoleIdSeq();
                }
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_ROLE_HIST);
                // Twelve slots: the eleven MV_ROLE columns followed by UID1.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 12);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_ID",  mvRoleDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "CREATE_TS",  mvRoleDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "CREATE_USERID",  mvRoleDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "DEFAULT_TAB_ID",  mvRoleDto.DefaultTabId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "LAST_UPD_TS",  mvRoleDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "LAST_UPD_USERID",  mvRoleDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DESC",  mvRoleDto.RoleDesc);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_DISABLED_F",  mvRoleDto.RoleDisabledF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_NAME",  mvRoleDto.RoleName);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "WORKSTATION_ID",  mvRoleDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "OFFICE_ID",  mvRoleDto.OfficeId);
                // Uid is sent as given; this method does not call getMvRoleUidSeq, so the DTO must
                // already carry the value to be stored in UID1.
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "UID1",  mvRoleDto.Uid);
                _daoImpl.AddRange(commd, paramArray);
                commd.ExecuteNonQuery();

            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.insertMvRoleDtoHist():" + e.Message);
                throw new Exception("Exception in MvRoleDaoSql.insertMvRoleDtoHist():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.insertMvRoleDtoHist()");
        }
        
        /// <summary>
        /// Fetches the next value of the history UID sequence, opening its own short-lived
        /// connection.
        /// </summary>
        public int getMvRoleUidSeq() {
            logger.debug("Entering MvRoleDaoSql().getMvRoleUidSeq()");
            
            int mvRoleUidSeq = 0;
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
             try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, GET_MV_ROLE_HIST_UID_SEQ);
                rs = commd.ExecuteReader();
                if (rs.Read()){
                    // A DBNull value or no row at all both leave the result at 0.
                    mvRoleUidSeq = rs["seq"] == DBNull.Value ? 0 : Convert.ToInt32(rs["seq"]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleDaoSql().getMvRoleUidSeq():" + e);
                throw new Exception("Exception in MvRoleDaoSql().getMvRoleUidSeq():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql().getMvRoleUidSeq()");
            return mvRoleUidSeq;
        }

        /// <summary>
        /// Runs the same single-role query as getMvRoleDto but maps the row with rsToDtoHist;
        /// returns null when the ROLE_ID is not found.
        /// </summary>
        public MvRoleHistDto getMvRoleDtoForHist(int roleId) {
            logger.debug("Entering MvRoleDaoSql.getMvRoleDtoForHist()");
            
            MvRoleHistDto mvRoleDto = null;
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_ROLE);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(commd, 1);
                int i_param = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i_param++], "ROLE_ID",  roleId);
                _daoImpl.AddRange(commd, paramArray);
                rs = commd.ExecuteReader();
                if (rs.Read()){
                   mvRoleDto = rsToDtoHist(rs);
                }

            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.getMvRoleDtoForHist():" + e.Message);
                throw new Exception("Exception in MvRoleDaoSql.getMvRoleDtoForHist():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.getMvRoleDtoForHist()");
            return mvRoleDto;
        }
        
        /// <summary>
        /// Returns every MV_ROLE row ordered by ROLE_ID, or an empty list when the table is empty.
        /// </summary>
        public List<MvRoleDto> getMvRoleDtoList(){
            logger.debug("Entering MvRoleDaoSql.getMvRoleDtoList()");
            
            List<MvRoleDto> lst = new List<MvRoleDto>();
            IDbConnection conn = null;
            IDbCommand commd = null;
            IDataReader rs = null;
            try
            {
                // Copied into a local so the appended ORDER BY never changes the shared static
                // string.
                string SQL = SQL_GET_MV_ROLE_DTO_LIST_WITH_ROLE_ID;
                SQL += "ORDER BY ROLE_ID"; 
                conn = _daoImpl.getDatabaseConnection();
                commd = _daoImpl.CreateIDbCommand(conn, SQL);

                rs = commd.ExecuteReader();
                while (rs.Read()){
                    lst.Add(rsToDto(rs));
                }
            }
            catch (Exception e){
                logger.fatal("Exception in MvRoleDaoSql.getMvRoleDtoList():" + e);
                throw new Exception("Exception in MvRoleDaoSql.getMvRoleDtoList():" + e.Message, e);
            }
            finally
            {
                if (commd != null) commd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleDaoSql.getMvRoleDtoList()");
            return lst;
        }
        

    }
}
