 using System;
using System.Collections.Generic;
using GenUtil.Util;
using PermitDataLayer;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
  ///<summary>
  ///PermitDefFeeDaoSql
  ///<para>
  ///This is DAOSql file to connect with database
  ///</para>
  ///</summary>

  public class PermitDefFeeDaoSql : BasicDaoSql, PermitDefFeeDao
	{
	  /// <summary>
	  /// Each query method opens its own connection and closes it in finally, so no connection or
	  /// transaction is shared between calls on this class.
	  /// </summary>
	  private static AppLogger logger = new AppLogger(typeof(PermitDefFeeDaoSql));
//Query to insert data into MCS_PERMIT_DEF_FEE table

private static string INSERT_PERMIT_DEF_FEE = 
@"INSERT INTO coo.MCS_PERMIT_DEF_FEE
                (BASE_JUR,
                 PERMIT_CD,
                 PERMIT_SEQ_NBR,
                 FEE_TYPE,
                 FEE_CAL_LOGIC,
                 DEF_FEE_EFF_DT,
                 DEF_FEE_EXP_DT,
                 ADM_FEE,
                 FORMULA_FEE,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,OFFICE_ID)
                VALUES
                (@BASE_JUR,
                 @PERMIT_CD,
                 @PERMIT_SEQ_NBR,
                 @FEE_TYPE,
                 @FEE_CAL_LOGIC,
                 @DEF_FEE_EFF_DT,
                 @DEF_FEE_EXP_DT,
                 @ADM_FEE,
                 @FORMULA_FEE,
                 @LAST_UPD_TS,
                 @LAST_UPD_USERID,@OFFICE_ID)";
  
    ///<summary>
    ///insertPermitDefFee
    ///<para>
    ///This method insert PermitDefFeeDto in MCS_PERMIT_DEF_FEE
    ///</para>
    ///</summary>
    ///<param name="permitDefFeeDto">PermitDefFeeDTO</param>
    public void insertPermitDefFee( PermitDefFeeDto permitDefFeeDto )
        {
            logger.debug("Entering in PermitDefFeeDaoDb2sp.insertPermitDefFee()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                // A DbException raised from here on is logged with the whole DTO and rethrown as
                // DaoException; any other exception type propagates unwrapped.
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, INSERT_PERMIT_DEF_FEE);
                // The 12 slots must match the 12 values listed in INSERT_PERMIT_DEF_FEE; adding a
                // column means raising this count and adding one more Populate call.
                DbParameter[] param = CreateDBParameter(cmd, 12);
				// Parameters are filled strictly in column order by paramIndex, so a new column
				// must be inserted at the same position in the query and here.
				int paramIndex = 0;
				//set BASE_JUR datatype is String
				PopulateDBParameter(param[paramIndex++], "BASE_JUR",permitDefFeeDto.getBaseJur());
				//set PERMIT_CD datatype is String
				PopulateDBParameter(param[paramIndex++], "PERMIT_CD",permitDefFeeDto.getPermitCd());
				//set PERMIT_SEQ_NBR datatype is int
				PopulateDBParameter(param[paramIndex++], "PERMIT_SEQ_NBR",permitDefFeeDto.getPermitSeqNbr());
				//set FEE_TYPE datatype is String
				PopulateDBParameter(param[paramIndex++], "FEE_TYPE",permitDefFeeDto.getFeeType());
				//set FEE_CAL_LOGIC datatype is String
				PopulateDBParameterNoCase(param[paramIndex++], "FEE_CAL_LOGIC",permitDefFeeDto.getFeeCalLogic());
				//set DEF_FEE_EFF_DT datatype is Date
				PopulateDBParameter(param[paramIndex++], "DEF_FEE_EFF_DT",permitDefFeeDto.getDefFeeEffDt());
				//set DEF_FEE_EXP_DT datatype is Date
				PopulateDBParameter(param[paramIndex++], "DEF_FEE_EXP_DT",permitDefFeeDto.getDefFeeExpDt());
				//set ADM_FEE datatype is decimal
				PopulateDBParameter(param[paramIndex++], "ADM_FEE",permitDefFeeDto.getAdminFee());
				//set FORMULA_FEE datatype is given datatype
				PopulateDBParameter(param[paramIndex++], "FORMULA_FEE",permitDefFeeDto.getFormulaFee());
				//set LAST_UPD_TS datatype is given datatype
				PopulateDBParameter(param[paramIndex++], "LAST_UPD_TS",permitDefFeeDto.getLastUpdTs());
				//set LAST_UPD_USERID datatype is String
				PopulateDBParameterToUpper(param[paramIndex++], "LAST_UPD_USERID",permitDefFeeDto.getLastUpdUserid());
				//set OFFICE_ID datatype is String
				PopulateDBParameterToUpper(param[paramIndex++], "OFFICE_ID",permitDefFeeDto.getOffice_id());

				// Parameters are attached only after all 12 are populated; a slot left unset would
				// still be added to the command.
				cmd.Parameters.AddRange(param);
				cmd.ExecuteNonQuery();
            }
            catch (DbException sqlException)
            {
                // StringUtil.InvokeMethods writes the DTO's values into the log, so the failing
                // row can be seen next to the database message.
                logger.fatal("Exception in PermitDefFeeDaoDb2sp.insertPermitDefFee()-Data["
                 + StringUtil.InvokeMethods(permitDefFeeDto)
			        + "]"
			        + sqlException.Message,
                    sqlException);
                // Callers see only DaoException; the original DbException is kept as the inner
                // exception.
                throw new DaoException(
                    "Exception in PermitDefFeeDaoDb2sp.insertPermitDefFee():"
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
            logger.debug("Ending of PermitDefFeeDaoDb2sp.insertPermitDefFee()");
            //Ending of PermitDefFeeDaoDb2sp.insertPermitDefFee()
        }

  
 //Query to get data into MCS_PERMIT_DEF_FEE table

private static string GET_MCS_PERMIT_DEF_FEE = 
@"SELECT DF.BASE_JUR,
                         DF.PERMIT_CD,
                         DF.PERMIT_SEQ_NBR,
                         DF.FEE_TYPE,
                         DF.FEE_CAL_LOGIC,
                         DF.DEF_FEE_EFF_DT,
                         DF.DEF_FEE_EXP_DT,
                         DF.ADM_FEE,
                         DF.FORMULA_FEE,
                         FT.FEE_CAT AS FEE_CATEGORY, 
                         FT.FEE_OPR as feeOperation,
                         DF.OFFICE_ID
                  FROM coo.MCS_PERMIT_DEF_FEE DF, coo.CD_PERMIT_FEE_TYPE FT
                  WHERE DF.BASE_JUR = @BASE_JUR AND
                        DF.PERMIT_CD = @PERMIT_CD AND
                        DF.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND
                        DF.FEE_TYPE = FT.FEE_TYPE AND
                        DF.BASE_JUR = FT.BASE_JUR";

		  ///<summary>
		  ///getPermitDefFeeDtoList
		  ///<para>
		  ///This method return the List of DTO's
		  ///</para>
		  ///</summary>
		  ///<param name="baseJuris">String</param>
		  ///<param name="permitCode">String</param>
		  ///<param name="permitSeqNbr">int</param>
		  ///<returns>List<PermitDefFeeDto> Object</returns>
		  public List<PermitDefFeeDto> getPermitDefFeeDtoList( string baseJuris, string permitCode, int permitSeqNbr )
		  {
        logger.debug("Entering in PermitDefFeeDaoDb2sp.getPermitDefFeeDtoList()");
            // An empty list, never null, is returned when no fee matches.
            List<PermitDefFeeDto> resultList = new List<PermitDefFeeDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            // inputData serves only for the log line on failure; it is not sent to the database.
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("baseJuris", baseJuris);
            inputData.Add("permitCode", permitCode);
            inputData.Add("permitSeqNbr", permitSeqNbr);
            try
            {
                conn = getDatabaseConnection();
                // The query is an inner join to CD_PERMIT_FEE_TYPE on FEE_TYPE and BASE_JUR, so a
                // fee whose type has no row there for the same jurisdiction is left out of the
                // list.
                cmd = CreateDBCommand(conn, GET_MCS_PERMIT_DEF_FEE);
                DbParameter[] param = CreateDBParameter(cmd, 3);
                //set 0th parameter as BASE_JUR datatype is String                                
                PopulateDBParameter(param[0], "BASE_JUR", baseJuris);
                //set 1th parameter as PERMIT_CD datatype is String                                
                PopulateDBParameter(param[1], "PERMIT_CD", permitCode);
                //set 2th parameter as PERMIT_SEQ_NBR datatype is int                                
                PopulateDBParameter(param[2], "PERMIT_SEQ_NBR", permitSeqNbr);
                cmd.Parameters.AddRange(param);
                dr = cmd.ExecuteReader();

                // Every matching row is turned into a DTO; rows come in the order the database
                // returns them, since the query has no ORDER BY.
                while (dr.Read())
                {
                    PermitDefFeeDto dtoObj = new PermitDefFeeDto();
                    dtoObj.setBaseJur(getStringValue(dr, "BASE_JUR"));
                    dtoObj.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                    dtoObj.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
                    dtoObj.setFeeType(getStringValue(dr, "FEE_TYPE"));
                    dtoObj.setFeeCalLogic(getStringValue(dr, "FEE_CAL_LOGIC"));
                    dtoObj.setDefFeeEffDt(getDateTimeValue(dr, "DEF_FEE_EFF_DT"));
                    dtoObj.setDefFeeExpDt(getDateTimeValue(dr, "DEF_FEE_EXP_DT"));
                    dtoObj.setAdminFee(getDecimalValue(dr, "ADM_FEE"));
                    dtoObj.setFormulaFee(getDecimalValue(dr, "FORMULA_FEE"));
                    // FEE_CATEGORY and feeOperation are aliases from the join and are read by
                    // those alias names; renaming an alias in the query breaks these reads.
                    dtoObj.FeeCategory = getStringValue(dr, "FEE_CATEGORY");
                    dtoObj.FeeOperation = getStringValue(dr, "feeOperation");
                  // LAST_UPD_TS and LAST_UPD_USERID are not selected here, so the list DTOs leave
                  // them unset; rsToDto cannot be reused for this query because it reads those
                  // columns.
                  dtoObj.Office_id = getStringValue(dr, "OFFICE_ID");
                    //populating list 
                    resultList.Add(dtoObj);
                    //End of while..
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDefFeeDaoDb2sp.getPermitDefFeeDtoList()-Data[" + StringUtil.GiveStringOfParas(inputData) + "] " + e.Message, e);
                throw new DaoException("Exception in PermitDefFeeDaoDb2sp.getPermitDefFeeDtoList()" + e.Message, e);
            }
            finally
            {
                //closing objects...
                if (dr != null)
                    dr.Close();
                // Closing the connection also ends the command; dr is closed first so the reader
                // is released before its connection.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of PermitDefFeeDaoDb2sp.getPermitDefFeeDtoList()");
            //Ending of PermitDefFeeDaoDb2sp.getPermitDefFeeDtoList()

            return resultList;
		  }

        /// <summary>
        /// Method to convert resultset to dto object
        /// </summary>
        /// <param name="dr">DbDataReader Object</param>
        /// <returns>PermitDefFeeDto Object</returns>
        private PermitDefFeeDto rsToDto(DbDataReader dr)
            {
            // Returns null only when dr is null; otherwise it reads the current row, so the caller
            // must have called Read and got true.
            PermitDefFeeDto dtoObj = null;
            if (dr != null)
            {
            dtoObj = new  PermitDefFeeDto();
				dtoObj.setBaseJur(getStringValue(dr, "BASE_JUR"));
				dtoObj.setPermitCd(getStringValue(dr, "PERMIT_CD"));
				dtoObj.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
				dtoObj.setFeeType(getStringValue(dr, "FEE_TYPE"));
				dtoObj.setFeeCalLogic(getStringValue(dr, "FEE_CAL_LOGIC"));
				dtoObj.setDefFeeEffDt(getDateTimeValue(dr, "DEF_FEE_EFF_DT"));
				dtoObj.setDefFeeExpDt(getDateTimeValue(dr, "DEF_FEE_EXP_DT"));
				dtoObj.setAdminFee(getDecimalValue(dr, "ADM_FEE"));
				dtoObj.setFormulaFee(getDecimalValue(dr, "FORMULA_FEE"));
				// This reads all twelve columns named in CHECK_MCS_PERMIT_DEF_FEE; a query lacking
				// any of them cannot use this method.
				dtoObj.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
				dtoObj.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                dtoObj.setOffice_id(getStringValue(dr, "OFFICE_ID"));
            }
            return dtoObj;
            }


        //Query to check into MCS_PERMIT_DEF_FEE table

        private static string CHECK_MCS_PERMIT_DEF_FEE =
   @"SELECT 
            D1.BASE_JUR,
            D1.PERMIT_CD,
            D1.PERMIT_SEQ_NBR,
            D1.FEE_TYPE,
            D1.FEE_CAL_LOGIC,
            D1.DEF_FEE_EFF_DT,
            D1.DEF_FEE_EXP_DT,
            D1.ADM_FEE,
            D1.FORMULA_FEE,
            D1.LAST_UPD_TS,
            D1.LAST_UPD_USERID,
            D1.OFFICE_ID
            FROM coo.MCS_PERMIT_DEF_FEE D1
            WHERE D1.BASE_JUR = @BASE_JUR AND
                  D1.PERMIT_CD = @PERMIT_CD AND
                  D1.FEE_TYPE = @FEE_TYPE AND
                  D1.PERMIT_SEQ_NBR= (SELECT MAX(D2.PERMIT_SEQ_NBR) FROM coo.MCS_PERMIT_DEF_FEE D2
                                              WHERE D2.BASE_JUR  = D1.BASE_JUR AND
                                              D2.FEE_TYPE = D1.FEE_TYPE AND
                                              D2.PERMIT_CD = D1.PERMIT_CD)";
       
          /// <summary>
		  /// For the purpose of checking duplicate...
		  /// 
		  /// creteria is : baseJur, permitCode and feeType
		  /// </summary>
		  /// <param name="baseJur">string - Input</param>
		  /// <param name="permitCode">string - Input</param>
		  /// <param name="feeType">string - Input</param>
		  /// <returns>PermitDefFeeDto</returns>
		  public PermitDefFeeDto checkIntoPermitDefFee (string baseJur, string permitCode, string feeType)
        {
        // Returns only the row with the highest PERMIT_SEQ_NBR for this jurisdiction, permit code
        // and fee type, or null when none exists.
        logger.debug("Entering PermitDefFeeDaoDb2sp.checkIntoPermitDefFee()");
                PermitDefFeeDto dtoObj = null;
				DbConnection conn = null;
				DbCommand cmd = null;
				DbDataReader dr = null;
				try
				{
					conn = getDatabaseConnection();
					cmd = CreateDBCommand(conn, CHECK_MCS_PERMIT_DEF_FEE);
					// Slot order differs from the order in the query text; the parameters are
					// matched by name, so this works only while the provider binds by name.
					DbParameter[] param = CreateDBParameter(cmd, 3);                
				   //set 0th parameter as baseJur datatype is string
				    PopulateDBParameter(param[0], "BASE_JUR",baseJur );
                    //set 1nd parameter as feeType datatype is string
                    PopulateDBParameter(param[1], "FEE_TYPE", feeType);
               //set 2rd parameter as permitCode datatype is string
                    PopulateDBParameter(param[2], "PERMIT_CD", permitCode);
	
					cmd.Parameters.AddRange(param);
					dr = cmd.ExecuteReader();
					// Only the first row is read; the subquery keeps only rows with the maximum
					// sequence number, so several rows appear only if that number repeats for
					// these keys.
					if(dr.Read())
					{
    					dtoObj = rsToDto(dr);
					}
				}
				catch(Exception e)
				{
					logger.fatal("Exception in PermitDefFeeDaoDb2sp.checkIntoPermitDefFee()"+ e.Message, e);
					throw new DaoException("Exception : PermitDefFeeDaoDb2sp.checkIntoPermitDefFee(): "+ e.Message, e);
				}
				finally
				{
					//closing objects...
					if(dr != null)
						dr.Close();
					if(cmd != null)
						cmd.Dispose();
					if(conn != null)
						conn.Close();
				}
			logger.debug("Exiting PermitDefFeeDaoDb2sp.checkIntoPermitDefFee()");
				return dtoObj;
		 }

  //Query to Delete into MCS_PERMIT_DEF_FEE table

        private static string DELETE_PERMIT_DEF_FEE =
   @"DELETE FROM coo.MCS_PERMIT_DEF_FEE WHERE BASE_JUR=@BASE_JUR AND PERMIT_CD=@PERMIT_CD 
                                            AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR";
       
      
	  ///<summary>
	  ///deletePermitDefFee
	  ///<para>
	  ///This method Deletes PermitDefFeeDto from MCS_PERMIT_DEF_FEE
	  ///</para>
	  ///</summary>      
	  public void deletePermitDefFee(string baseJur,string permitCd,int permitSeqNbr)
        {
        // Removes every fee type for the given permit sequence number in a single statement;
        // deleting no rows does not raise an error.
        logger.debug("Entering in PermitDefFeeDaoDb2sp.deletePermitDefFee()");
        DbConnection conn = null;
        DbCommand cmd = null;
        try
        {
          conn = getDatabaseConnection();
          cmd = CreateDBCommand(conn, DELETE_PERMIT_DEF_FEE);
          DbParameter[] param = CreateDBParameter(cmd, 3);
				  int paramIndex = 0;
						//set BASE_JUR datatype is String
						PopulateDBParameter(param[paramIndex++], "BASE_JUR",baseJur);
						//set PERMIT_CD datatype is String
						PopulateDBParameter(param[paramIndex++], "PERMIT_CD",permitCd);
						//set PERMIT_SEQ_NBR datatype is int
						PopulateDBParameter(param[paramIndex++], "PERMIT_SEQ_NBR",permitSeqNbr);

					// Only DbException is wrapped; a null-argument problem from the parameter
					// helpers would propagate unchanged.
					cmd.Parameters.AddRange(param);
				  cmd.ExecuteNonQuery();
        }
        catch(DbException sqlException)
        {
            logger.fatal("Exception in PermitDefFeeDaoDb2sp.deletePermitDefFee()-Data["+baseJur +","+permitCd +","+permitSeqNbr +"]"+ sqlException.Message,sqlException);
            throw new DaoException("Exception in PermitDefFeeDaoDb2sp.deletePermitDefFee():"+ sqlException.Message,sqlException);
        }
        finally
        {
          //closing objects...
          if(cmd != null)
            cmd.Dispose();
          if(conn != null)
            conn.Close();
        }
        logger.debug("Ending of PermitDefFeeDaoDb2sp.deletePermitDefFee()");
      
			//Ending of PermitDefFeeDaoDb2sp.deletePermitDefFee()
		  }
  //Query to get data into MCS_PERMIT_DEF_FEE table

private static string GET_MCS_PERMIT_DEF_FEE_BY_FEE_TYPE = 
@"SELECT 
                D1.* FROM coo.MCS_PERMIT_DEF_FEE D1
                WHERE D1.BASE_JUR = @BASE_JUR AND
                      D1.PERMIT_CD = @PERMIT_CD AND
                      D1.FEE_TYPE = @FEE_TYPE AND
                      D1.PERMIT_SEQ_NBR= @PERMIT_SEQ_NBR ";
		  ///<summary>
		  ///getPermitDefFeeDto
		  ///<para>
		  ///This method returns the admin fee of the matching default fee
		  ///</para>
		  ///</summary>
		  ///<param name="baseJur">String</param>
		  ///<param name="permitCode">String</param>
		  ///<param name="feeType">String</param>
		  ///<param name="permitSeqNbr">int</param>
		  ///<returns>decimal admin fee</returns>
		  public decimal getPermitDefFeeDto(string baseJur, string permitCode, string feeType, int permitSeqNbr)
        {
        // The log and error texts name checkIntoPermitDefFee although this method reads the admin
        // fee.
        logger.debug("Entering PermitDefFeeDaoDb2sp.checkIntoPermitDefFee()");
                // 0 is returned both when no row matches and when the stored ADM_FEE maps to 0
                // through getDecimalValue; callers cannot tell the two apart.
                decimal ret = 0M;
				DbConnection conn = null;
				DbCommand cmd = null;
				DbDataReader dr = null;
				try
				{
					conn = getDatabaseConnection();
					cmd = CreateDBCommand(conn, GET_MCS_PERMIT_DEF_FEE_BY_FEE_TYPE);
					// The four parameters cover the full key, so at most the first matching row is
					// read below.
					DbParameter[] param = CreateDBParameter(cmd, 4);                
				   //set 0th parameter as baseJur datatype is string
				    PopulateDBParameter(param[0], "BASE_JUR",baseJur );
                   
               //set 1st parameter as permitCode datatype is string
                    PopulateDBParameter(param[1], "PERMIT_CD", permitCode);

                    //set 2nd parameter as feeType datatype is string
                    PopulateDBParameter(param[2], "FEE_TYPE", feeType);

                    //set 3rd parameter as permitSeqNbr datatype is int
                    PopulateDBParameter(param[3], "PERMIT_SEQ_NBR", permitSeqNbr);

                    cmd.Parameters.AddRange(param);
					dr = cmd.ExecuteReader();
					if(dr.Read())
					{
    					// Only ADM_FEE is read from the D1.* row; FORMULA_FEE and the other
    					// columns are ignored.
    					ret = getDecimalValue(dr,"ADM_FEE");
					}
				}
				catch(Exception e)
				{
					logger.fatal("Exception in PermitDefFeeDaoDb2sp.checkIntoPermitDefFee()"+ e.Message, e);
        throw new DaoException("Exception : PermitDefFeeDaoDb2sp.checkIntoPermitDefFee(): " + e.Message, e);
    }
				finally
				{
					//closing objects...
					if(dr != null)
						dr.Close();
					if(cmd != null)
						cmd.Dispose();
					if(conn != null)
						conn.Close();
				}
			logger.debug("Exiting PermitDefFeeDaoDb2sp.checkIntoPermitDefFee()");
				return ret;
        }
    }
}
