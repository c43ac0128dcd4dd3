using GenUtil.Util;
using System;
using System.Collections.Generic;
using PermitDataLayer;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
        /// <summary>
	/// PermitDefScreenDaoSql
	/// 
	/// This is DAOSql file to connect with database 
	/// </summary>

	public class PermitDefScreenDaoSql : BasicDaoSql, PermitDefScreenDao
	{
		/// <summary>
		/// Like the fee DAO, each call opens and closes its own connection.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(PermitDefScreenDaoSql));
//Query to insert data into MCS_PERMIT_DEF_SCREEN table

private static string INSERT_PERMIT_DEF_SCREEN = 
@"INSERT INTO coo.MCS_PERMIT_DEF_SCREEN
                (BASE_JUR,
                 PERMIT_CD,
                 PERMIT_SEQ_NBR,
                 SCREEN_ID,
                 USERCONTROL_ID,
                 SPL_COND,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,OFFICE_ID)
                VALUES
                (@BASE_JUR,
                 @PERMIT_CD,
                 @PERMIT_SEQ_NBR,
                 @SCREEN_ID,
                 @USERCONTROL_ID,
                 @SPL_COND,
                 @LAST_UPD_TS,
                 @LAST_UPD_USERID,@OFFICE_ID)";
  
    ///<summary>
    ///insertPermitDefScreen
    ///<para>
    ///This method insert PermitDefScreenDto in MCS_PERMIT_DEF_SCREEN
    ///</para>
    ///</summary>
    ///<param name="permitDefScreenDto">PermitDefScreenDTO</param>
    public void insertPermitDefScreen( PermitDefScreenDto permitDefScreenDto )
        {
            logger.debug("Entering in PermitDefScreenDaoDb2sp.insertPermitDefScreen()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, INSERT_PERMIT_DEF_SCREEN);
                // Nine slots match the nine values in INSERT_PERMIT_DEF_SCREEN; the column order
                // and this count must change together.
                DbParameter[] param = CreateDBParameter(cmd, 9);
				// Slots are filled in the query's column order through paramIndex, so a column
				// added in the query needs a Populate call at the same position.
				int paramIndex = 0;
				//set BASE_JUR datatype is String
				PopulateDBParameter(param[paramIndex++], "BASE_JUR",permitDefScreenDto.getBaseJur());
				//set PERMIT_CD datatype is String
				PopulateDBParameter(param[paramIndex++], "PERMIT_CD",permitDefScreenDto.getPermitCd());
				//set PERMIT_SEQ_NBR datatype is int
				PopulateDBParameter(param[paramIndex++], "PERMIT_SEQ_NBR",permitDefScreenDto.getPermitSeqNbr());
				//set SCREEN_ID datatype is int
				PopulateDBParameter(param[paramIndex++], "SCREEN_ID",permitDefScreenDto.getScreenId());
				//set USERCONTROL_ID datatype is int
				PopulateDBParameter(param[paramIndex++], "USERCONTROL_ID",permitDefScreenDto.getUserControlId());
				//set SPL_COND datatype is String
				PopulateDBParameter(param[paramIndex++], "SPL_COND",permitDefScreenDto.getSpecialCondition());
				//set LAST_UPD_TS datatype is given datatype
				PopulateDBParameter(param[paramIndex++], "LAST_UPD_TS",permitDefScreenDto.getLastUpdTs());
				//set LAST_UPD_USERID datatype is String
				PopulateDBParameterToUpper(param[paramIndex++], "LAST_UPD_USERID",permitDefScreenDto.getLastUpdUserid());
				//set OFFICE_ID datatype is String
				PopulateDBParameterToUpper(param[paramIndex++], "OFFICE_ID",permitDefScreenDto.getOffice_id());

				cmd.Parameters.AddRange(param);
				cmd.ExecuteNonQuery();
            }
            catch (DbException sqlException)
            {
                // The whole screen DTO is logged through StringUtil.InvokeMethods, and the
                // DbException is rethrown as DaoException with the original as the inner
                // exception.
                logger.fatal("Exception in PermitDefScreenDaoDb2sp.insertPermitDefScreen()-Data["
                 + StringUtil.InvokeMethods(permitDefScreenDto)
			        + "]"
			        + sqlException.Message,
                    sqlException);
                throw new DaoException(
                    "Exception in PermitDefScreenDaoDb2sp.insertPermitDefScreen():"
                    + sqlException.Message,
                    sqlException);
            }
            finally
            {
                // Both cleanup steps are null-checked because getDatabaseConnection or
                // CreateDBCommand may throw before these are assigned.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of PermitDefScreenDaoDb2sp.insertPermitDefScreen()");
            //Ending of PermitDefScreenDaoDb2sp.insertPermitDefScreen()
        }


    }
}
