/*
 * Methods of a partial client data-access class that run SQL against the transaction and code
 * schemas and return client lists, fleet contact lists, a single client, an account number or a
 * DataSet for batch jobs and lookups. Each method gets a connection and command from _daoImpl,
 * binds parameters from an array sized to match the conditions it adds, reads the rows and then
 * closes the reader, command and connection in finally. Several methods enrich each row by calling
 * other lookups of the same class while the outer reader is still open, so one row can trigger
 * several further queries. Most failures are logged as fatal and rethrown as a plain Exception
 * with the original kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Returns up to MaxCount active clients that have no matching MV_USER row yet. Each row is
        /// filled with its addresses and business client. Because MaxCount is an int rendered with
        /// ToString, the TOP value in the SQL text is always a plain number. The query has no ORDER
        /// BY, so which clients fill the limit is left to the database.
        /// </summary>
        public List<EntClientDto> getClientToCreateExternalUser(int MaxCount)
        {
            logger.debug("entering EntClientDaoSql.getClientToCreateExternalUser()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            List<EntClientDto> entClientDtos = new List<EntClientDto>();
            // The correlated subquery keeps only the highest UID1 version of each CAN. NOT EXISTS
            // builds the candidate user id in SQL by joining the web-user prefix to the CAN cast
            // as nvarchar, so CAN 1234 is compared as the prefix followed directly by 1234.
            String sqlClients = "SELECT TOP " + MaxCount.ToString() + " * FROM "+ SCHEMA_TRANS + ".MCS_CLIENT C\r\n" +
                "                WHERE C.UID1= (SELECT MAX(UID1) FROM "+ SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN=C.CAN)\r\n"+
                "                AND C.CLIENT_STATUS='A'\r\n"+
                "                AND NOT EXISTS (SELECT 1 FROM "+ SCHEMA_CD + ".MV_USER WHERE USER_ID='" + Utility.Standard.Util.Constants.WEB_USER_ID_PREFIX + "'+CAST(C.CAN AS nvarchar(50)))";
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlClients);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    EntClientDto clientDto = rsToEntClientDto(dr);
                    // Two further lookups run per row while this reader is still open, so a result
                    // of N clients costs 2N extra queries.
                    List<EntClientAddressDto> clientAddress = getAddrByCAN(clientDto.getCan());
                    clientDto.setAddress(clientAddress);
                    clientDto.setBussClient(getBusinessClientDtoByCan(clientDto.getCan()));
                    entClientDtos.Add(clientDto);
                }
            }
            catch (Exception e)
            {
                // The message is built from e.Message and the original exception is passed as the
                // inner exception, so callers keep the full stack.
                logger.fatal("Exception in EntClientDaoSql.getClientToCreateExternalUser()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getClientToCreateExternalUser()-" + e.Message, e);
            }
            finally
            {
                // Each resource is null-checked because the failure may come before it was
                // assigned, for example when the connection itself cannot be obtained.
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getClientToCreateExternalUser()");
            return entClientDtos;
        }


        /// <summary>
        /// Loads clients for the minimum-escrow notification batch. The {0} placeholder in
        /// SQL_FOR_MINIMUM_ESCROW_NOTIFICATION1 is filled either with an ESCROW_PAY_TYPE IN filter
        /// or with nothing. A null payTypes fails at Count inside the try and is rethrown wrapped.
        /// </summary>
        public List<EntClientDto> getDataForMinimumEscrowNotificationBatch(List<string> payTypes)
        {
            logger.debug("Entering in EntClientDaoSql.getDataForMinimumEscrowNotificationBatch()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            String query = SQL_FOR_MINIMUM_ESCROW_NOTIFICATION1;
            List<EntClientDto> entClientDtos = new List<EntClientDto>();
            EntClientDto entClientDto = null;
            BusinessClientDto busCltDto = null;
            try
            {
                List<string> payTypeParams = new List<string>();
                // Example: payTypes ["A","B"] yields @PAY_TYPE0 and @PAY_TYPE1, and the filter "
                // AND es.ESCROW_PAY_TYPE in (@PAY_TYPE0, @PAY_TYPE1)". With an empty list the
                // placeholder becomes "", so no pay-type filter is applied.
                for (int p = 0; p < payTypes.Count; p++)
                    payTypeParams.Add("@PAY_TYPE" + p);
                if (payTypeParams.Count > 0)
                    query = string.Format(query, " AND es.ESCROW_PAY_TYPE in (" + string.Join(", ", payTypeParams) + ")");
                else
                    query = string.Format(query, "");
                string sqlForClients = query;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlForClients);
                // The array has one slot per pay type. The names used here carry no '@' and are
                // matched by index to the placeholders built above, so both loops must keep the
                // same order and count.
                IDbDataParameter[] idbParam = _daoImpl.CreateIDbDataParameter(cmd, payTypes.Count);
                for (int p = 0; p < payTypes.Count; p++)
                    _daoImpl.PopulateIDbDataParameter(idbParam[p], "PAY_TYPE" + p, payTypes[p]);
                _daoImpl.AddRange(cmd, idbParam);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    entClientDto = rsToEntClientDto(dr);
                    // Only the business client is attached here. Addresses are not loaded for this
                    // batch.
                    busCltDto = getBusinessClientDtoByCan(entClientDto.can);
                    entClientDto.setBussClient(busCltDto);
                    entClientDtos.Add(entClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in EntClientDaoSql.getDataForMinimumEscrowNotificationBatch() @ " + ex.Message, ex);
                throw new Exception("Exception @ EntClientDaoSql.getDataForMinimumEscrowNotificationBatch() @ " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending in EntClientDaoSql.getDataForMinimumEscrowNotificationBatch() "); return entClientDtos;
        }


        /// <summary>
        /// Searches clients by business or DBA name with optional address, zip, county,
        /// jurisdiction and country filters, and appends the built fragment to
        /// SQL_SEARCH_CLIENT_BY_DBANAME_BUSNAME. An empty string means the filter is absent. A null
        /// argument throws at Length and is rethrown through the general catch.
        /// </summary>
        public EntClientDto[] getCANAccountDBA_BUSNAME(String DBAName, String BusName, String AddressLine1, String zipcode, String County, String Jur, String Country)
        {
            logger.debug("Entering in EntClientDaoSql.getCANAccountDBA_BUSNAME()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            EntClientDto entClientDto = null;
            List<EntClientDto> entClientDtos = new List<EntClientDto>();
            string sqlQuery = "";

            int parameterCount = 0;

            try
            {
                // With both names present, either name must match exactly. With only one, LIKE is
                // used, so wildcards in the caller's value take effect. Each branch opens
                // parentheses that are closed by " ))" below.
                if (DBAName.Length > 0 && BusName.Length > 0)
                {
                    sqlQuery = sqlQuery + " ((B.BUS_NAME = @BUS_NAME or B.DBA_NAME = @DBA_NAME) or (";
                    parameterCount = 2;
                }
                else
                {
                    if (BusName.Length > 0)
                    {
                        sqlQuery = sqlQuery + " (B.BUS_NAME LIKE @BUS_NAME or (";
                        parameterCount++;
                    }
                    if (DBAName.Length > 0)
                    {
                        sqlQuery = sqlQuery + " (B.DBA_NAME like @DBA_NAME or (";
                        parameterCount++;
                    }
                }
                // Example: BusName "ACME", zipcode "12345" and the rest empty build " (B.BUS_NAME
                // LIKE @BUS_NAME or ( 1=1 and c.ZIP = @ZIP ))", so a row matches on the name or on
                // the zip, with two parameters.
                if (AddressLine1.Length > 0)
                {
                    sqlQuery = sqlQuery + "  c.ADDR_LINE1 = @ADDR_LINE1";
                    parameterCount++;
                }
                else if (DBAName.Length > 0 || BusName.Length > 0)
                {
                    // When a name is given without an address, " 1=1" lets the following " and
                    // ..." clauses attach if any location filter exists. With none, " 1=0" makes
                    // the inner group false, so only the name test decides.
                    sqlQuery = sqlQuery + ((zipcode.Length > 0 || County.Length > 0 || Jur.Length > 0 || Country.Length > 0) ? " 1=1" : " 1=0");
                }
                if (zipcode.Length > 0)
                {
                    sqlQuery = sqlQuery + " and c.ZIP = @ZIP";
                    parameterCount++;
                }
                if (County.Length > 0)
                {
                    sqlQuery = sqlQuery + " and c.CNTY = @CNTY";
                    parameterCount++;
                }
                if (Jur.Length > 0)
                {
                    sqlQuery = sqlQuery + " and c.JUR = @JUR";
                    parameterCount++;
                }
                if (Country.Length > 0)
                {
                    sqlQuery = sqlQuery + " and c.COUNTRY = @COUNTRY";
                    parameterCount++;
                }
                if (DBAName.Length > 0 || BusName.Length > 0)
                {
                    sqlQuery = sqlQuery + " ))";
                }
                string sql = SQL_SEARCH_CLIENT_BY_DBANAME_BUSNAME + sqlQuery;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // parameterCount equals the number of non-empty arguments. The blocks below fill
                // slots 0 to count-1 in a fixed order (bus, DBA, address, zip, county,
                // jurisdiction, country), so their tests must stay the same as those used when
                // building the SQL.
                IDbDataParameter[] idbParam = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);
                int i = 0;
                if (BusName.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "BUS_NAME", BusName);
                }
                if (DBAName.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "DBA_NAME", DBAName);
                }
                if (AddressLine1.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "ADDR_LINE1", AddressLine1);
                }
                if (zipcode.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "ZIP", zipcode);
                }
                if (County.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "CNTY", County);
                }
                if (Jur.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "JUR", Jur);
                }
                if (Country.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "COUNTRY", Country);
                }
                _daoImpl.AddRange(cmd, idbParam);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Rows are mapped with the carrier-status-reporting mapper, not
                    // rsToEntClientDto, and no related lookups are made.
                    entClientDto = rsToEntClientDtoForCarrierStatusReporting(dr);
                    entClientDtos.Add(entClientDto);
                }

            }

            catch (System.Data.Common.DbException e)
            {
                // Database errors are logged with the exception rendered into the message text.
                // Other exceptions are logged with the exception object as well. Both are rethrown
                // with the same wrapped message.
                logger.fatal("Excepton EntClientDaoSql.getCANAccountDBA_BUSNAME() - Exception : " + e);
                throw new Exception("Exception in EntClientDaoSql.getCANAccountDBA_BUSNAME()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of IfClientDaoSql.getCANAccountDBA_BUSNAME() - Exception : " + e, e);
                throw new Exception("Exception in EntClientDaoSql.getCANAccountDBA_BUSNAME()-" + e.Message, e);
            }
            finally
            {
                // The exit message is logged in finally, so it appears on failure too, before the
                // rethrown exception leaves the method.
                logger.debug("exiting EntClientDaoSql.getCANAccountDBA_BUSNAME()");
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getCANAccountDBA_BUSNAME()");
            // An empty array is returned when nothing matches.
            return entClientDtos.ToArray();

        }

        /// <summary>
        /// Fills a DataSet from SQL_GET_SERVICE_PROVIDER_ACCOUNT_REPORT. The WHERE clause always
        /// starts with the join condition B.SRVC_PRVDR_ID = A.CAN, and the CAN and
        /// fleet-expiry-year filters are added only when their values are not blank. The data
        /// dictionary is used only to show the inputs in the error log.
        /// </summary>
        public DataSet getServiceProviderAccountService(String AccNo, String FlExpCCYY)
        {
            logger.debug("Entering EntClientDaoSql.getServiceProviderAccountService()");
            Dictionary<String, Object> data = new Dictionary<String, Object>();
            data.Add("AccountNo", AccNo);
            data.Add("FleetExpYear", FlExpCCYY);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            DataSet ds = new DataSet();
            try
            {
                string sSql = SQL_GET_SERVICE_PROVIDER_ACCOUNT_REPORT;
                string sSqlNonAuditedTable = " WHERE B.SRVC_PRVDR_ID = A.CAN ";
                int iNumOfConditionalBean = 0;

                // This test and the one for FlExpCCYY count the parameters. The same tests are
                // repeated when binding, and they must agree or the array size and the filled
                // slots diverge.
                if (AccNo != null && StringUtil.isNotBlank(AccNo.ToString()))
                {
                    sSqlNonAuditedTable = ConcateSqlQueryUtil.concateSqlQuery(sSqlNonAuditedTable, " A.CAN = @CAN ");
                    iNumOfConditionalBean++;
                }
                if (FlExpCCYY != null && StringUtil.isNotBlank(FlExpCCYY))
                {
                    sSqlNonAuditedTable = ConcateSqlQueryUtil.concateSqlQuery(sSqlNonAuditedTable, " B.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iNumOfConditionalBean++;
                }

                // The command becomes the adapter's SelectCommand and Fill loads every result
                // table into ds. No reader is used, so finally only disposes the command and
                // closes the connection.
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, (sSql + sSqlNonAuditedTable));

                IDbDataParameter[] idbParam = _daoImpl.CreateIDbDataParameter(cmd, iNumOfConditionalBean);
                int i = 0;

                if (AccNo != null && StringUtil.isNotBlank(AccNo))
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "CAN", AccNo);
                }
                if (FlExpCCYY != null && StringUtil.isNotBlank(FlExpCCYY))
                {
                    _daoImpl.PopulateIDbDataParameter(idbParam[i++], "FL_EXP_CCYY", FlExpCCYY);
                }
                _daoImpl.AddRange(cmd, idbParam);
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            catch (Exception e)
            {
                // The serialized inputs and e.Message are logged, without the exception object.
                // The original is still kept as the inner exception of the rethrown one.
                logger.fatal("Exception in EntClientDaoSql.getServiceProviderAccountService()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]:" + e.Message);
                throw new Exception("Exception in EntClientDaoSql.getServiceProviderAccountService():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting EntClientDaoSql.getServiceProviderAccountService()");
            return ds;
        }

        /// <summary>
        /// Collects email contacts for a blast from the enterprise, IRP and IFTA sources selected
        /// by the flags, combined with UNION. Each branch aliases its columns to EMAIL_ADDR,
        /// CONTACT_NAME and CAN, so the UNION columns line up and the row mapping below works for
        /// every source. UNION also drops rows repeated across sources.
        /// </summary>
        public List<FleetDto> getEmailBlastFleetDtos(Boolean isEnt, Boolean isIrp, Boolean isIfta)
        {
            logger.debug("Entering EntClientDaoSql.getEmailBlastFleetDtos()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            List<FleetDto> fds = new List<FleetDto>();
            String qFinal = "";

            // Only the newest UID1 business-client row with a non-blank email is taken per CAN.
            // The IRP and IFTA branches keep only active fleets (FL_STATUS_IND='A'), and IFTA
            // reads from IftaSCHEMA_TRANS.
            String qIsEnt = "select distinct EMAIL_ADDR, BUS_NAME as'CONTACT_NAME', CAN from "+ SCHEMA_TRANS + ".MCS_BUS_CLIENT b where b.EMAIL_ADDR!=' ' and b.UID1 = (select MAX(uid1) from "+ SCHEMA_TRANS + ".MCS_BUS_CLIENT where CAN=B.CAN and EMAIL_ADDR!=' ')";
            String qIsIrp = "select distinct EMAIL_ADDR,FL_CONTACT_NAME as'CONTACT_NAME', ACCOUNT_NBR as 'CAN' from "+ SCHEMA_TRANS + ".MCS_IR_FL a where a.FL_STATUS_IND='A' and EMAIL_ADDR!=' ' and a.FL_EXP_CCYY = (select max(FL_EXP_CCYY) from " + SCHEMA_TRANS + ".MCS_IR_FL  where ACCOUNT_NBR=a.ACCOUNT_NBR and \r\n"+
                                "                                FL_NBR=a.FL_NBR and FL_EXP_CCYY= a.FL_EXP_CCYY and FL_EXP_MM=a.FL_EXP_MM and FL_STATUS_IND='A')";
            String qIsIfta = "select distinct INTERNET_ADDR as'EMAIL_ADDR',FL_CONTACT_NAME as'CONTACT_NAME', CAN from " + IftaSCHEMA_TRANS + ".MCS_IF_FL a where a.FL_STATUS_IND='A' and INTERNET_ADDR!=' ' and a.FL_EXP_CCYY = (select max(FL_EXP_CCYY) from "+ IftaSCHEMA_TRANS + ".MCS_IF_FL  where can=a.CAN and \r\n"+
                                "                                FL_NBR=a.FL_NBR and FL_EXP_CCYY= a.FL_EXP_CCYY  and FL_STATUS_IND='A')";


            try
            {

                // The first selected query goes in bare and later ones are prefixed with " UNION
                // ". Example: isEnt false, isIrp and isIfta true gives qIsIrp + " UNION " +
                // qIsIfta.
                if (isEnt) { qFinal = qIsEnt; }
                if (isIrp) { qFinal += (qFinal.Trim() == "") ? qIsIrp : " UNION " + qIsIrp; }
                if (isIfta) { qFinal += (qFinal.Trim() == "") ? qIsIfta : " UNION " + qIsIfta; }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, qFinal);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    FleetDto fd = new FleetDto();
                    // These reads use _daoImpl's helpers, not this class's own getIntValue.
                    fd.AccountNbr = _daoImpl.getIntValue(dr, "CAN");
                    fd.EMailID = _daoImpl.getStringValue(dr, "EMAIL_ADDR");
                    fd.ContactName = _daoImpl.getStringValue(dr, "CONTACT_NAME");
                    fds.Add(fd);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Ending of EntClientDaoSql.getEmailBlastFleetDtos() - Exception : " + e, e);
                throw new Exception("Exception in EntClientDaoSql.getEmailBlastFleetDtos()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting EntClientDaoSql.getEmailBlastFleetDtos()");
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getEmailBlastFleetDtos()");
            return fds;
        }

        /// <summary>
        /// Loads the earlier version of a client from SQL_GET_ENT_PREV_DETAILS_BY_CAN_AND_LASTUPDTS
        /// and returns null when no row is found. Only the first row is used.
        /// </summary>
        public EntClientDto getEntClientPrevDtoByCANAndLastUpdTs(int CAN, DateTime LastUpdTs)
        {
            logger.debug("Entering in EntClientDaoSql.getEntClientPrevDtoByCANAndLastUpdTs()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            EntClientDto entClientDto = null;
            BusinessClientDto busCltDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ENT_PREV_DETAILS_BY_CAN_AND_LASTUPDTS);
                IDbDataParameter[] idbParam = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(idbParam[0], "CAN", CAN);
                _daoImpl.PopulateIDbDataParameter(idbParam[1], "LAST_UPD_TS", LastUpdTs);
                _daoImpl.AddRange(cmd, idbParam);

                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    entClientDto = rsToEntClientDto(dr);                    
                }
                if (entClientDto != null)
                {
                    // The business-client and address lookups are given the row's own timestamp
                    // plus one second. For example, a lastUpdTs of 10:15:30 is passed as 10:15:31.
                    // NSF checks are looked up by CAN and the row's uid instead. All three run
                    // while the reader is still open.
                    busCltDto = getBusinessClientDtoByCanAndLastUpdTs(entClientDto.can, entClientDto.lastUpdTs.AddSeconds(1));
                    entClientDto.setBussClient(busCltDto);
                    List<EntClientAddressDto> clientAddressDtos = getAddrByCANAndLastUpdTs(entClientDto.can, entClientDto.lastUpdTs.AddSeconds(1));
                    entClientDto.setAddress(clientAddressDtos);
                    List<EntNsfCheckDto> entNSFCheckDtos = getEntNSFCheckDtos(entClientDto.getCan(), entClientDto.uid);                    
                    entClientDto.setNSF(entNSFCheckDtos);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getEntClientPrevDtoByCANAndLastUpdTs()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getEntClientPrevDtoByCANAndLastUpdTs()-" + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getEntClientPrevDtoByCANAndLastUpdTs()");
            return entClientDto;
        }

        /// <summary>
        /// Returns the first client whose PARENT_RIN matches, or null. The single parameter is
        /// created through cmd.CreateParameter instead of the array helper. Only DbException is
        /// logged and wrapped. Other exceptions pass through unchanged, although finally still
        /// cleans up.
        /// </summary>
        public EntClientDto getEntClientDtoByParentRin(int parentRin)
        {
            logger.debug("Entering EntClientDaoSql().getEntClientDtoByParentRin()");
            EntClientDto entClientDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_BY_PARENT_RIN);

                IDbDataParameter idbParam = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(idbParam, "PARENT_RIN", parentRin);
                cmd.Parameters.Add(idbParam);
     
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    entClientDto = rsToEntClientDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in EntClientDaoSql().getEntClientDtoByParentRin():" + e);
                throw new Exception("Exception in EntClientDaoSql().getEntClientDtoByParentRin():" + e.Message, e);
            }
            finally
            {
                // Here the command is disposed before the reader is closed, the reverse of the
                // order used in the earlier methods.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting EntClientDaoSql().getEntClientDtoByParentRin()");
            return entClientDto;
        }

        /// <summary>
        /// Returns the CAN that SQL_GET_CAN_BY_LEGACY_NBR finds for a legacy IRP account number. It
        /// returns 0 when there is no row or the CAN is null, so 0 cannot be told apart from "not
        /// found". Only DbException is wrapped.
        /// </summary>
        public int getIrpAccountNbr(int LegacyAccounNo)
        {
            logger.debug("Entering EntClientDaoSql().getIrpAccountNbr()");
            int accNo = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CAN_BY_LEGACY_NBR);
                IDbDataParameter[] idbParam = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idbParam[i++], "LEGACY_IRP_NBR", LegacyAccounNo);
                _daoImpl.AddRange(cmd, idbParam);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    accNo = getIntValue(dr, "CAN");
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in EntClientDaoSql().getIrpAccountNbr():" + e);
                throw new Exception("Exception in EntClientDaoSql().getIrpAccountNbr():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting EntClientDaoSql().getIrpAccountNbr()");
            return accNo;
        }

        /// <summary>
        /// Reads a column by its trimmed name (" CAN " becomes "CAN") and maps null or DBNull to 0.
        /// Otherwise it converts with Convert.ToInt32, which throws on values that cannot be
        /// converted or are out of int range.
        /// </summary>
        protected int getIntValue(IDataReader rs, String fieldName)
        {
            return (rs[fieldName.Trim()] == null || rs[fieldName.Trim()] == System.DBNull.Value) ? 0 : Convert.ToInt32(rs[fieldName.Trim()]);
        }
    }
}
