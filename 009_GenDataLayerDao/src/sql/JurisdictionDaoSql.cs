using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// <p>This class extends BasicDao and makes SQL database calls.</p>
    /// <p>It also implements JurisdictionDao interface.</p>
    /// <p>Note:  This document was originally created by a program. If
    /// "modifiability" is defined by how easy programs can
    /// be changed without breaking things, then this class
    /// cannot be considered very modifyable. The program relies
    /// on specific code structure and naming conventions.
    /// If changes are to be made, please make them
    /// gingerly and with caution and test afterwards.</p>
    /// </summary>
    public class JurisdictionDaoSql : BasicDaoSql, JurisdictionDao
    {
        private static AppLogger logger = new AppLogger(typeof(JurisdictionDaoSql));

        /// <summary>
        /// <p>This method gets all the jurisdiction</p>
        /// <p>It throws DaoException if database error occurs and wraps DbException in DaoException.</p>
        /// </summary>
        /// <returns>array of JurisdictionDto.</returns>
        public JurisdictionDto[] getAllJurisdiction()
        {

            logger.debug("Start of JurisdictionDao.getAllJurisdiction()");

            DbConnection jurisCon = null;
            DbDataReader jurisRs = null;
            List<JurisdictionDto> jurisDtoList = new List<JurisdictionDto>();

            try
            {
                jurisCon = getDatabaseConnection();


                // The command is created inline and never disposed; only the reader and the
                // connection are closed in the finally block.
                jurisRs = (CreateDBCommand(jurisCon, SQL_GET_ALL_JURISDICTION)).ExecuteReader();

                while (jurisRs.Read())
                {
                    JurisdictionDto expJurisDto = new JurisdictionDto();
                    expJurisDto.setJuriCode(getStringValue(jurisRs, "JUR"));
                    expJurisDto.setJurisdiction(getStringValue(jurisRs, "JUR_NAME"));
                    expJurisDto.setBaseJuriFlag(getStringValue(jurisRs,"BASE_JUR_F"));

                    jurisDtoList.Add(expJurisDto);
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in  JurisdictionDaoSql.getAllJurisdiction() - Exception @ " + sqlex);
                // Every failure is rethrown as DaoException with the original exception as the
                // inner exception, so callers only need to catch DaoException.
                throw new DaoException("DbException @ JurisdictionDaoSql.getAllJurisdiction() @ " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  JurisdictionDaoSql.getAllJurisdiction() - Exception @ " + ex);
                throw new DaoException("DbException @ JurisdictionDaoSql.getAllJurisdiction() @ " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before the reader. Both are null-checked, because
                // either may still be unassigned if getDatabaseConnection or ExecuteReader threw.
                if (jurisCon != null)
                {
                    jurisCon.Close();
                }

                if (jurisRs != null)
                {
                    jurisRs.Close();
                }

            }

            logger.debug("exiting JurisdictionDaoSql.getAllJurisdiction() ");
            // When the table has no rows, this returns an empty array, not null.
            return jurisDtoList.ToArray();
        }



        /// <summary>
        /// Returns one row per jurisdiction code: the subquery keeps only the row whose JUR_SRVC_TS
        /// is the latest for that code. If two rows share that maximum timestamp, both come back.
        /// </summary>
        private static string SQL_GET_ALL_JURISDICTION = @" SELECT JUR, JUR_NAME, BASE_JUR_F       
                     FROM dbo.CD_JUR  A       
                     WHERE JUR_SRVC_TS IN                
                    ( SELECT MAX(JUR_SRVC_TS)            
                     FROM dbo.CD_JUR          
                           WHERE JUR = A.JUR)            
                           ORDER BY JUR ASC";

        /// <summary>
        /// This query has no timestamp filter, so a code with several service rows can match more
        /// than one row. getJurName reads only the first row, so the rows are ordered by
        /// JUR_SRVC_TS descending to make that the most recent one.
        /// </summary>
        private static string GET_JUR_NAME = " SELECT JUR_NAME FROM                  dbo.CD_JUR WHERE JUR = @JUR_IN ORDER BY JUR_SRVC_TS DESC ";


         /// <summary>
        /// This method is used to get Jurisdiction Name 
        /// </summary>
        /// <param name="jurCode">Jurisdiction code</param>
        /// <returns>Jurisdiction Name</returns>
        public string getJurName(string jurCode)
        {
            logger.debug("Entering JurisdictionDaoSql.getIrpJurName()");

            DbConnection daoCon = null;
            DbCommand Cmd = null;
            DbDataReader dr = null;

            string irpJurName = null;

            Dictionary<string, object> inValues = new Dictionary<string, object>();
            // inValues is used only to write the input into the fatal log message when an
            // exception occurs.
            inValues.Add("jurCode", jurCode);

            try
            {

                daoCon = getDatabaseConnection();
                
                Cmd = CreateDBCommand(daoCon, GET_JUR_NAME);
                DbParameter[] irpJuParam = CreateDBParameter(Cmd, 1);

                // The parameter name JUR_IN must match the @JUR_IN placeholder in GET_JUR_NAME.
                PopulateDBParameter(irpJuParam[0], "JUR_IN", jurCode);
                Cmd.Parameters.AddRange(irpJuParam);

                dr = Cmd.ExecuteReader();

                if (dr.Read())
                {

                    irpJurName = getStringValue(dr, "JUR_NAME");

                }

            } 
            catch (DbException Ex)
            {
                logger.fatal("Exception in JurisdictionDaoSql.getIrpJurName()-Data[" +
                    AppUtil.GiveStringOfParas(inValues) + "]@" + Ex.Message, Ex);
                throw new DaoException("Exception in JurisdictionDaoSql.getIrpJurName()@" +
                   Ex.Message, Ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in JurisdictionDaoSql.getIrpJurName()-Data[" +
                        AppUtil.GiveStringOfParas(inValues) + "]@" + ex.Message, ex);
                throw new DaoException("Exception in JurisdictionDaoSql.getIrpJurName()@" +
                   ex.Message, ex);
            }
            finally
            {

                if (daoCon != null)
                    daoCon.Close();

                if (dr != null)
                    dr.Close();
            }

            // Returns null when no row matches the code.
            return irpJurName;

        }

        /// <summary>
        /// <p> This method returns JurisdictionDTO for a given jurisdiction.
        /// if given jurisdiction is not exist it returns null.</p>
        /// <p>It throws DaoException if database error occurs.</p>
        /// </summary>
        /// <param name="jurisCode"></param>
        /// <returns>whose base jurisdiction and jurisdiction code match</returns>
        public JurisdictionDto getJurisDtoByJurisCode(String jurisCode)
        {
            logger.debug("Entering JurisdictionDaoSql.getJurisDtoByJurisCode()");

            DbConnection jurCon = null;
            DbCommand jurPstmt = null;
            DbDataReader jurRs = null;
            JurisdictionDto jurisDto = null;

            Dictionary<string, object> inValues = new Dictionary<string, object>();
            inValues.Add("jurisCode", jurisCode);


            try
            {
                jurCon = getDatabaseConnection();

                jurPstmt = CreateDBCommand(jurCon, GET_JURIS_DTO_BY_JURIS_CODE);

                DbParameter[] jurParam = CreateDBParameter(jurPstmt, 1);

                // The name JUR binds to the @JUR placeholder in GET_JURIS_DTO_BY_JURIS_CODE.
                PopulateDBParameter(jurParam[0], "JUR", jurisCode);

                jurPstmt.Parameters.AddRange(jurParam);

                jurRs = jurPstmt.ExecuteReader();

                /* if no data returns then returns null */
                if (jurRs.Read())
                {
                    // Only a subset of the selected columns is copied into the DTO. The rest are
                    // read by the query but ignored here.
                    jurisDto = new JurisdictionDto();

                    jurisDto.setJuriCode(getStringValue(jurRs, "JUR"));
                    jurisDto.setJurisdiction(getStringValue(jurRs, "JUR_NAME"));
                    jurisDto.setBaseJuriFlag(getStringValue(jurRs, "BASE_JUR_F"));
                    jurisDto.setJurisMaxGrossWeight(getStringValue(jurRs, "MAX_WEIGHT"));
                    jurisDto.setCountryCode(getStringValue(jurRs, "COUNTRY_CODE_IND"));

                    jurisDto.setaddressLine1(getStringValue(jurRs, "JUR_ADDR_LINE1"));

                    jurisDto.setaddressLine2(getStringValue(jurRs, "JUR_ADDR_LINE2"));

                    jurisDto.setjurCity(getStringValue(jurRs, "JUR_CITY"));

                    jurisDto.setjurZip(getStringValue(jurRs, "JUR_ZIP"));

                    jurisDto.setjurFax(getStringValue(jurRs, "JUR_FAX"));

                    jurisDto.setjurPhone(getStringValue(jurRs, "JUR_PHONE"));

             
                }

            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in JurisdictionDaoSql.getJurisDtoByJurisCode()-Data[" + AppUtil.GiveStringOfParas(inValues) + "]@" + sqlex.Message, sqlex);
                // Unlike the other methods, this DaoException is created without the inner
                // exception or its message, so only the log keeps the cause.
                throw new DaoException("Exception in JurisdictionDaoSql.getJurisDtoByJurisCode()");
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in JurisdictionDaoSql.getJurisDtoByJurisCode()-Data[" + AppUtil.GiveStringOfParas(inValues) + "]@" + ex.Message, ex);
                throw new DaoException("Exception in JurisdictionDaoSql.getJurisDtoByJurisCode()");
            }
            finally
            {
                if (jurCon != null)
                    jurCon.Close();

                if (jurRs != null)
                    jurRs.Close();
            }
            logger.debug("Exiting JurisdictionDaoSql.getJurisDtoByJurisCode()");
            return jurisDto;
        }

        /// <summary>
        /// Ordered by JUR_SRVC_TS descending so that the single Read in getJurisDtoByJurisCode
        /// takes the most recent row for the code. Removing the ORDER BY would make the chosen row
        /// depend on the database.
        /// </summary>
        private string GET_JURIS_DTO_BY_JURIS_CODE =  @" Select JUR, JUR_SRVC_TS, JUR_ADDR_LINE1, JUR_ADDR_LINE2, JUR_CITY, JUR_ZIP, JUR_NAME,    
             JUR_CONTACT_NAME, JUR_FAX, JUR_PHONE,                                                   
             CLEARINGHOUSE_F, RECAP_F, ESTIMATED_MI, MAX_WEIGHT, HEADING_1_TXT, HEADING_2_TXT,       
             BASE_JUR_F, IFTA_JUR_F, BONDHOLDER_F,                                                   
             PRISM_F, PERMIT_F, EMAIL_ADDR, REN_EST_MI, TIN, COUNTRY_CODE_IND,                    
             LAST_UPD_TS, LAST_UPD_USERID, IRP_JUR_F                                                 
                      from dbo.CD_JUR                                                     
                                   where JUR = @JUR                                                  
                                   order by JUR_SRVC_TS desc";


    }
}
