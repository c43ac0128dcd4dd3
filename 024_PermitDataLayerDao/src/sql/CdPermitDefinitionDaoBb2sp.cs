/*
 * Reads and writes rows of coo.CD_PERMIT_DEF, where each row holds one property value of a permit
 * definition, keyed by jurisdiction, permit code, permit sequence number, property id and
 * definition sequence number. It can also remove one permit version from that table and its
 * related tables. Every public method gets its own connection from the base class, builds a
 * command from one of the static SQL strings, binds named parameters, and closes the reader,
 * command and connection in a finally block, so no reader or command outlives a call. Read methods
 * turn each row into a DTO through rsToDto. Caught exceptions are logged with the input values and
 * rethrown as DaoException wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using PermitGenUtil;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// SQL implementation of CdPermitDefinitionDao built on BasicDaoSql, whose helpers supply
    /// connections, commands, parameter binding and typed column reads. The class itself holds only
    /// static SQL text and a static logger, with no per-instance fields.
    /// </summary>
    public class CdPermitDefinitionDaoBb2sp : BasicDaoSql, CdPermitDefinitionDao
    {
        #region "variable declarations"
        private static AppLogger logger = new AppLogger(typeof(CdPermitDefinitionDaoBb2sp));
        /// <summary>
        /// Each placeholder carries the same name as its column, and insertCdPermitDefinition binds
        /// exactly these ten names. A column added here needs a matching parameter there and a
        /// larger parameter array.
        /// </summary>
        private static string INSERT_CD_PERMIT_DEF = @"INSERT INTO coo.CD_PERMIT_DEF
                (BASE_JUR,
                 PERMIT_CD,
                 PERMIT_SEQ_NBR,
                 PROP_ID,
                 DEF_SEQ_NBR,
                 PROP_VAL,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,
                 OFFICE_ID,
                 GENSVC_PERMIT_NAME)
                VALUES
                (@BASE_JUR,
                 @PERMIT_CD,
                 @PERMIT_SEQ_NBR,
                 @PROP_ID,
                 @DEF_SEQ_NBR,
                 @PROP_VAL,
                 @LAST_UPD_TS,
                 @LAST_UPD_USERID,@OFFICE_ID,@GENSVC_PERMIT_NAME)";

        /// <summary>
        /// Because MAX is an aggregate, this returns one row even when no definition matches the
        /// key, with SEQ_NBR set to NULL; getMaxPermitDefSeqNbr turns that case into -1.
        /// </summary>
        private static string GET_MAX_DEF_SEQ_NBR = @"SELECT MAX(DEF_SEQ_NBR) AS SEQ_NBR FROM coo.CD_PERMIT_DEF 
              WHERE BASE_JUR = @BASE_JUR AND
                    PERMIT_CD = @PERMIT_CD AND
                    PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND
                    PROP_ID = @PROP_ID";

        /// <summary>
        /// Returns every property row of one permit version, across all property ids and definition
        /// sequence numbers. With no ORDER BY, the row order is whatever the database produces.
        /// </summary>
        private static string GET_CD_PERMIT_DEF = @"SELECT BASE_JUR,
                         PERMIT_CD,
                         PERMIT_SEQ_NBR,
                         PROP_ID,
                         DEF_SEQ_NBR,
                         PROP_VAL,
                         LAST_UPD_TS,
                         LAST_UPD_USERID,
                         OFFICE_ID,
                         GENSVC_PERMIT_NAME    
                  FROM coo.CD_PERMIT_DEF
                  WHERE BASE_JUR = @BASE_JUR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// The correlated subquery picks the highest PERMIT_SEQ_NBR in CD_PERMIT_TYPE with
        /// TRANS_STAT_IND 'C' for the same jurisdiction and code. Example: type rows with seq 1
        /// ('C'), 2 ('C') and 3 (another status) make the query use seq 2. If no 'C' row exists,
        /// the subquery yields NULL, the equality is never true, and no rows come back.
        /// </summary>
        private static string GET_PERMIT_DEFINITION_DTO = @"SELECT  CPD.BASE_JUR,
                         CPD.PERMIT_CD,
                         CPD.PERMIT_SEQ_NBR,
                         CPD.PROP_ID,
                         CPD.DEF_SEQ_NBR,
                         CPD.PROP_VAL,
                         CPD.LAST_UPD_TS,
                         CPD.LAST_UPD_USERID,OFFICE_ID,GENSVC_PERMIT_NAME 
                  FROM coo.CD_PERMIT_DEF CPD
                  WHERE CPD.BASE_JUR = @BASE_JUR AND
                        CPD.PERMIT_CD = @PERMIT_CD AND
                        CPD.PROP_ID = @PROP_ID AND
                        CPD.PERMIT_SEQ_NBR = ( SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE
                                              WHERE BASE_JUR = CPD.BASE_JUR AND PERMIT_CD = CPD.PERMIT_CD  AND TRANS_STAT_IND='C' )";

        /// <summary>
        /// Same columns as the query above, but the permit sequence number comes from the caller.
        /// Several rows can match when one property has several DEF_SEQ_NBR values, and the caller
        /// keeps only the first.
        /// </summary>
        private static string GET_PERMIT_DEFINITION_DTO_BY_SEQ_NBR = @"SELECT  CPD.BASE_JUR,
                         CPD.PERMIT_CD,
                         CPD.PERMIT_SEQ_NBR,
                         CPD.PROP_ID,
                         CPD.DEF_SEQ_NBR,
                         CPD.PROP_VAL,
                         CPD.LAST_UPD_TS,
                         CPD.LAST_UPD_USERID,OFFICE_ID,GENSVC_PERMIT_NAME 
                  FROM coo.CD_PERMIT_DEF CPD
                  WHERE CPD.BASE_JUR = @BASE_JUR AND
                        CPD.PERMIT_CD = @PERMIT_CD AND
                        CPD.PROP_ID = @PROP_ID AND
                        CPD.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// Runs as one batch with two parameters, and every delete is keyed only by PERMIT_CD and
        /// PERMIT_SEQ_NBR, so matching rows under any BASE_JUR are removed. MCS_PERMIT_RULE is
        /// deleted before MCS_PERMIT_EDITS because the rule delete finds its rows only through the
        /// EXISTS join on EDITS; deleting edits first would leave that join nothing to match.
        /// CD_PERMIT_DEF and CD_PERMIT_TYPE come after the tables that hang off the permit.
        /// </summary>
        private static string BACKOUT_PERMIT_DEFINITION = @"
							--Conditiona Tab
							delete from coo.MCS_PERMIT_COND_LNK_DEF where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 

							--Fees and EDITS
							delete from coo.MCS_PERMIT_DEF_FEE where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 
							
							delete  from coo.MCS_PERMIT_RULE 
								where exists ( SELECT * FROM  coo.MCS_PERMIT_EDITS B where coo.MCS_PERMIT_RULE.RULESET_ID=b.RULESET_ID and coo.MCS_PERMIT_RULE.RULESET_VERSION=b.RULESET_VERSION
								and  PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR  )

							delete from coo.MCS_PERMIT_EDITS  where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 

							delete from coo.MCS_PERMIT_RULEPARAM where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 

							--General Tab  
							delete from coo.MCS_PERMIT_DEF_DOC where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR     
                            delete from coo.MCS_PERMIT_LOAD_CHART where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR                                 
                            delete from coo.MCS_PERMIT_SPL_FIELD where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR
                            delete from coo.CD_PERMIT_DEF where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 
                            delete from coo.CD_PERMIT_TYPE where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR

                        select * into #TempTable from coo.MCS_PERMIT_RULE 
								where exists ( SELECT * FROM  coo.MCS_PERMIT_EDITS B where coo.MCS_PERMIT_RULE.RULESET_ID=b.RULESET_ID and coo.MCS_PERMIT_RULE.RULESET_VERSION=b.RULESET_VERSION
								and  PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR  )

							delete from coo.MCS_PERMIT_EDITS  where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 

							delete  from coo.MCS_PERMIT_RULESET 
								where exists ( select * from  #TempTable  )

							delete from coo.MCS_PERMIT_RULEPARAM where PERMIT_CD=  @PERMIT_CD  AND PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR 

							drop table #TempTable
                       
";

        #endregion

        /// <summary>
        /// Writes one definition row exactly as the DTO carries it. DEF_SEQ_NBR is not computed
        /// here, so the caller must supply a number not yet used for the same jurisdiction, code,
        /// permit sequence and property.
        /// </summary>
        public void insertCdPermitDefinition(CdPermitDefinitionDto cdPermitDefinitionDto)
        {
            logger.debug("Entering in CdPermitDefinitionDaoBb2sp.insertCdPermitDefinition()");

            DbConnection connection = null;
            DbCommand command = null;

            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, INSERT_CD_PERMIT_DEF);

                // The array size must equal the number of PopulateDBParameter calls below, since
                // parameterCount walks the array slot by slot. Both branches of the property-id
                // test fill one slot, so the total stays at ten.
                DbParameter[] parameters = CreateDBParameter(command, 10);
                int parameterCount = 0;

                PopulateDBParameter(parameters[parameterCount++], "BASE_JUR",
                        cdPermitDefinitionDto.getBaseJur());
                PopulateDBParameter(parameters[parameterCount++], "PERMIT_CD",
                        cdPermitDefinitionDto.getPermitCd());
                PopulateDBParameter(parameters[parameterCount++], "PERMIT_SEQ_NBR",
                        cdPermitDefinitionDto.getPermitSeqNbr());
                PopulateDBParameter(parameters[parameterCount++], "PROP_ID",
                        cdPermitDefinitionDto.getPropertyId());
                PopulateDBParameter(parameters[parameterCount++], "DEF_SEQ_NBR",
                        cdPermitDefinitionDto.getDefinitionSeqNbr());
                // Property ids 145 and 146 have their value bound through
                // PopulateDBParameterNoCase; every other id goes through the plain
                // PopulateDBParameter.
                if (cdPermitDefinitionDto.PropertyId == 145 || cdPermitDefinitionDto.PropertyId == 146)
                {
                    PopulateDBParameterNoCase(parameters[parameterCount++], "PROP_VAL",
                        cdPermitDefinitionDto.getPropertyValue());
                }
                else
                {
                    PopulateDBParameter(parameters[parameterCount++], "PROP_VAL",
                        cdPermitDefinitionDto.getPropertyValue());
                }

                PopulateDBParameter(parameters[parameterCount++], "LAST_UPD_TS",
                        cdPermitDefinitionDto.getLastUpdTs());
                // The user id, office id and generic service permit name all go through the
                // ToUpper variant of the helper, unlike the key and value fields above.
                PopulateDBParameterToUpper(parameters[parameterCount++], "LAST_UPD_USERID",
                        cdPermitDefinitionDto.getLastUpdUserid());
                PopulateDBParameterToUpper(parameters[parameterCount++], "OFFICE_ID",
                        cdPermitDefinitionDto.getOffice_id());
                PopulateDBParameterToUpper(parameters[parameterCount++], "GENSVC_PERMIT_NAME",
                        cdPermitDefinitionDto.GenSvcPermitName);

                // Parameters are attached only after all ten are filled, so a failure while
                // populating leaves the command without parameters and it is never executed.
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // Only DbException is caught here; any other exception leaves unlogged and
                // unwrapped, though the finally block still releases the command and connection.
                // StringUtil.InvokeMethods renders the DTO into the log text so the failing row
                // can be identified.
                logger.fatal("Exception in CdPermitDefinitionDaoBb2sp.insertCdPermitDefinition()" + "-Data[" +
                        StringUtil.InvokeMethods(cdPermitDefinitionDto) + "]" + dbe.Message, dbe);
                throw new DaoException("Exception in CdPermitDefinitionDaoBb2sp.insertCdPermitDefinition():" +
                        dbe.Message, dbe);
            }
            finally
            {
                // Null checks are needed because getDatabaseConnection or CreateDBCommand may
                // throw before the variable is assigned. The command is disposed before its
                // connection is closed.
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Ending of CdPermitDefinitionDaoBb2sp.insertCdPermitDefinition()");
        }

        /// <summary>
        /// Returns the highest DEF_SEQ_NBR stored for the four-part key, or -1 when none exists.
        /// Example: existing rows with 1, 2 and 5 give 5; no rows give -1.
        /// </summary>
        public int getMaxPermitDefSeqNbr(String baseJuris, String permitCode,
           int permitSeqNbr, int propertyId)
        {
            logger.debug("Entering in CdPermitTypesDaoDb2sp.getMaxPermitDefSeqNbr()");
            // This dictionary is used only to list the inputs in the failure log message.
            Dictionary<string, Object> dcStr = new Dictionary<string, Object>();
            dcStr.Add("baseJuris", baseJuris);
            dcStr.Add("permitCode", permitCode);
            dcStr.Add("permitSeqNbr", permitSeqNbr);
            dcStr.Add("propertyId", propertyId);

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            // Stays -1 unless the query yields a non-NULL maximum.
            int returnStatus = -1;

            try
            {
                connection = this.getDatabaseConnection();
                cmd = CreateDBCommand(connection, GET_MAX_DEF_SEQ_NBR);
                DbParameter[] parameters = CreateDBParameter(cmd, 4);

                PopulateDBParameter(parameters[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[2], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(parameters[3], "PROP_ID", propertyId);
                cmd.Parameters.AddRange(parameters);

                rs = cmd.ExecuteReader();
                // The DBNull test is required because MAX returns a single NULL row, not an empty
                // result, when nothing matches; reading it as an int without the check would fail.
                if (rs.Read() && !(rs["SEQ_NBR"] is DBNull))
                {
                    returnStatus = getIntValue(rs, "SEQ_NBR");
                }
            }
            catch (Exception e)
            {
                // Catches every exception type, including failures inside getIntValue, and wraps
                // it in DaoException.
                logger.fatal("Exception in CdPermitTypesDaoDb2sp.getMaxPermitDefSeqNbr()" +
                    "-Data[" + StringUtil.GiveStringOfParas(dcStr) + "] " + e);
                throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getMaxPermitDefSeqNbr(): " + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed, then the connection is
                // closed, the reverse of the order they were created.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Ending of CdPermitTypesDaoDb2sp.getMaxPermitDefSeqNbr()");
            return returnStatus;
        }

        /// <summary>
        /// Returns all definition rows of one permit version as DTOs, or an empty list, never null,
        /// when none match or before any row is read.
        /// </summary>
        public List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCode, int permitSeqNbr)
        {
            logger.debug("Entering in CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDtoList()");

            List<CdPermitDefinitionDto> cdPermitDefinitionDtoList = new List<CdPermitDefinitionDto>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            Dictionary<string, Object> dcStr = new Dictionary<string, Object>();
            dcStr.Add("baseJuris", baseJuris);
            dcStr.Add("permitCode", permitCode);
            dcStr.Add("permitSeqNbr", permitSeqNbr);

            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_CD_PERMIT_DEF);
                DbParameter[] parameters = CreateDBParameter(command, 3);
                PopulateDBParameter(parameters[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[2], "PERMIT_SEQ_NBR", permitSeqNbr);

                command.Parameters.AddRange(parameters);

                rs = command.ExecuteReader();
                // Each row is converted through rsToDto in the order the reader returns them.
                while (rs.Read())
                {
                    cdPermitDefinitionDtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDtoList()" +
                    "-Data[" + StringUtil.GiveStringOfParas(dcStr) + "] " + e.Message, e);
                throw new DaoException("Exception in CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDtoList()" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Ending of CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDtoList()");
            return cdPermitDefinitionDtoList;
        }

        /// <summary>
        /// Looks up one property of a given permit version and returns null when no row matches.
        /// When several DEF_SEQ_NBR rows exist, only the first one the reader returns is used.
        /// </summary>
        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr)
        {
            logger.debug("Entering in CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDto()");
            CdPermitDefinitionDto cdPermitDefinitionDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            Dictionary<string, Object> dcStr = new Dictionary<string, Object>();
            dcStr.Add("baseJuris", baseJuris);
            dcStr.Add("permitCode", permitCode);
            dcStr.Add("propId", propId);
            // Index into the parameter array; the four calls below must fill exactly the four
            // slots created.
            int count = 0;

            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, GET_PERMIT_DEFINITION_DTO_BY_SEQ_NBR);
                DbParameter[] parameters = CreateDBParameter(command, 4);

                PopulateDBParameter(parameters[count++], "BASE_JUR", baseJuris);
                PopulateDBParameter(parameters[count++], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[count++], "PROP_ID", propId);
                PopulateDBParameter(parameters[count++], "PERMIT_SEQ_NBR", PermitSeqNbr);
                command.Parameters.AddRange(parameters);

                rs = command.ExecuteReader();

                // A single Read keeps only the first matching row; any further rows are ignored.
                if (rs.Read())
                {
                    cdPermitDefinitionDto = this.rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDto()" +
                    "-Data[" + StringUtil.GiveStringOfParas(dcStr) + "] " + e.Message, e);
                throw new DaoException("Exception in CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDto()" +
                    e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Ending of CdPermitDefinitionDaoBb2sp.getCdPermitDefinitionDto()");
            return cdPermitDefinitionDto;
        }

        /// <summary>
        /// Resolves the permit version itself through the subquery in GET_PERMIT_DEFINITION_DTO,
        /// rather than taking a sequence number. Unlike getCdPermitDefinitionDto, it returns an
        /// empty DTO instead of null when nothing matches, so callers cannot test for null to
        /// detect a missing row.
        /// </summary>
        public CdPermitDefinitionDto getCdPermitDefDto(string baseJuris, string permitCode, int propId)
        {
            logger.debug("Entering in CdPermitDefinitionDaoBb2sp.getCdPermitDefDtoList()");

            // This blank instance is what gets returned when the query yields no row.
            CdPermitDefinitionDto cdPermitDefinitionDto = new CdPermitDefinitionDto();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            Dictionary<string, Object> dcStr = new Dictionary<string, Object>();
            dcStr.Add("baseJuris", baseJuris);
            dcStr.Add("permitCode", permitCode);
            dcStr.Add("propId", propId);

            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_PERMIT_DEFINITION_DTO);
                DbParameter[] parameters = CreateDBParameter(command, 3);
                PopulateDBParameter(parameters[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[2], "PROP_ID", propId);

                command.Parameters.AddRange(parameters);

                rs = command.ExecuteReader();

                if (rs.Read())
                {
                    // Replaces the blank default with the mapped first row; any additional rows
                    // are ignored.
                    cdPermitDefinitionDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPermitDefinitionDaoBb2sp.getCdPermitDefDtoList()" +
                    "-Data[" + StringUtil.GiveStringOfParas(dcStr) + "] " + e.Message, e);
                throw new DaoException("Exception in CdPermitDefinitionDaoBb2sp.getCdPermitDefDtoList()" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Ending of CdPermitDefinitionDaoBb2sp.getCdPermitDefDtoList()");
            return cdPermitDefinitionDto;
        }

        /// <summary>
        /// Maps the current reader row to a new DTO by column name, reading strings, ints and a
        /// timestamp through the base-class helpers. Every query in this class selects all ten
        /// columns, so dropping one from a SELECT would break this mapping for that method. It
        /// returns null only for a null reader, which the callers never pass, since they call it
        /// right after a successful Read.
        /// </summary>
        private CdPermitDefinitionDto rsToDto(DbDataReader dr)
        {
            CdPermitDefinitionDto cdPermitDefinitionDto = null;

            if (dr != null)
            {
                cdPermitDefinitionDto = new CdPermitDefinitionDto();
                cdPermitDefinitionDto.setBaseJur(getStringValue(dr, "BASE_JUR"));
                cdPermitDefinitionDto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                cdPermitDefinitionDto.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
                cdPermitDefinitionDto.PropertyId = getIntValue(dr, "PROP_ID");
                cdPermitDefinitionDto.setDefinitionSeqNbr(getIntValue(dr, "DEF_SEQ_NBR"));
                cdPermitDefinitionDto.setPropertyValue(getStringValue(dr, "PROP_VAL"));
                cdPermitDefinitionDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                cdPermitDefinitionDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                cdPermitDefinitionDto.setOffice_id(getStringValue(dr, "OFFICE_ID"));
                cdPermitDefinitionDto.GenSvcPermitName = getStringValue(dr, "GENSVC_PERMIT_NAME");
            }
            return cdPermitDefinitionDto;
        }

        /// <summary>
        /// Deletes one permit version and its related rows across the tables listed in
        /// BACKOUT_PERMIT_DEFINITION, using only the code and sequence number. No transaction is
        /// opened in this method, and only DbException is logged and wrapped; other exceptions
        /// propagate unchanged.
        /// </summary>
        public void backoutPermitDefinition(String permitCd, int seqNbr)
        {
            logger.debug("Entering in CdPermitDefinitionDaoBb2sp.backoutPermitDefinition()");

            DbConnection connection = null;
            DbCommand command = null;

            try
            {
                connection = getDatabaseConnection();
                command = this.CreateDBCommand(connection, BACKOUT_PERMIT_DEFINITION);

                DbParameter[] parameters = CreateDBParameter(command, 2);
                int parameterCount = 0;

                PopulateDBParameter(parameters[parameterCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(parameters[parameterCount++], "PERMIT_SEQ_NBR", seqNbr);

                command.Parameters.AddRange(parameters);
                // The whole multi-statement batch is sent in a single ExecuteNonQuery call.
                command.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in CdPermitDefinitionDaoBb2sp.backoutPermitDefinition()" + dbe.Message, dbe);
                throw new DaoException("Exception in CdPermitDefinitionDaoBb2sp.backoutPermitDefinition():" +
                        dbe.Message, dbe);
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

            logger.debug("Ending of CdPermitDefinitionDaoBb2sp.backoutPermitDefinition()");
        }
    }//end of class CdPermitDefinitionDaoBb2sp
}//end of namespace PermitDataLayer.Dao.sql
