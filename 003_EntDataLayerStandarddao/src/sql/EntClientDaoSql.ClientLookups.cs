/*
 * Read-only lookups of enterprise client data: client rows by CAN or TIN, business names,
 * place-of-business addresses, invoice amounts, county addresses and CAN lists built from TINs.
 * Every public method follows one pattern: get a fresh connection from _daoImpl, build a command
 * from a SQL constant, bind named parameters, read either the first row or all rows into DTOs,
 * then close the reader and the connection in a finally block. Row-to-DTO mapping is inline or
 * goes through the rsTo* helpers. Any failure is logged as fatal and rethrown as a new Exception
 * that names the method and carries the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Builds the WHERE condition at run time from whichever of the two keys is non-zero and
        /// returns the first matching client, or null when no row matches. Zero means the key is
        /// not supplied.
        /// </summary>
        public EntClientDto searchEntClientByTINorCAN(int tin, int can)
        {
            logger.debug("Entering in EntClientDaoSql.searchEntClientByTINorCAN() ");

            IDbConnection objConnection = null;
            IDbCommand objCmd = null;

            IDataReader rs = null;
            EntClientDto objClientDto = null;
            try
            {
                // Counts how many conditions are appended, and so how many parameters the array
                // below must hold.
                int counter = 0;
                String finalQuery = SEARCH_ENTCLIENT_BY_CAN_OR_TIN;
                // Worked example: can=5, tin=0 appends " CAN = @CAN" and counter ends at 1. can=5,
                // tin=9 appends " CAN = @CAN OR TIN = @TIN" and counter ends at 2. The appended
                // text follows the constant directly, so the leading space is the only separator.
                if (can != 0)
                {
                    finalQuery += " CAN = @CAN";
                    counter++;
                }
                if (tin != 0)
                {
                    // "OR" is written only when a CAN condition is already in the text. Otherwise
                    // the TIN condition would begin with a dangling OR.
                    if (can != 0)
                    {
                        finalQuery += " OR TIN = @TIN";
                    }
                    else
                    {
                        finalQuery += " TIN = @TIN";
                    }
                    counter++;
                }
                // The connection is opened only after the query text is final, because the command
                // is created from the finished string.
                objConnection = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(objConnection, (finalQuery));
                IDbDataParameter[] objParam = new IDbDataParameter[counter];
                // counter is reset and reused as the write index. Parameters are filled in the
                // same CAN-then-TIN order and under the same non-zero checks as the text, so the
                // array has no empty slots.
                counter = 0;
                if (can != 0)
                {
                    objParam[counter] = objCmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(objParam[counter++], "CAN", can);
                }

                if (tin != 0)
                {
                    objParam[counter] = objCmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(objParam[counter++], "TIN", tin);
                }
                _daoImpl.AddRange(objCmd, objParam);

                rs = objCmd.ExecuteReader();
                // Only the first row is mapped, even when both keys are given and each matches a
                // different client. Which row comes first depends on the query's ordering.
                if (rs.Read())
                {
                    objClientDto = new EntClientDto();
                    objClientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                    objClientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                    objClientDto.setTinType(_daoImpl.getStringValue(rs, "TIN_TYPE"));
                    objClientDto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                    objClientDto.setClientAppType(_daoImpl.getStringValue(rs, "CLIENT_APP_TYPE"));
                    objClientDto.setClientStatus(_daoImpl.getStringValue(rs, "CLIENT_STATUS"));
                    objClientDto.setUsdotNo(_daoImpl.getIntValue(rs, "DUP_CAN"));
                    objClientDto.setClientType(_daoImpl.getStringValue(rs, "CLIENT_TYPE"));
                    objClientDto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    objClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    objClientDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    // The DBNull test runs before Trim, so a null comment becomes "" instead of
                    // being trimmed.
                    objClientDto.setComment(rs["MCS_COMMENT"] == DBNull.Value ? "" : _daoImpl.getStringValue(rs, "MCS_COMMENT").Trim());
                    objClientDto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                    // A null RECORD_RETENTION_F becomes "". Otherwise the raw column value is
                    // turned into a string with Convert.ToString.
                    objClientDto.setRecordRetentionF(rs["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(rs["RECORD_RETENTION_F"]));
                    // A null retention date is stored as DateTime.MinValue, so callers must test
                    // for that value and not for null.
                    objClientDto.setRetentionDate(rs["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                    // A null NSF_F becomes "", the same way as the retention flag.
                    objClientDto.setNSFFlag(rs["NSF_F"] == DBNull.Value ? "" : Convert.ToString(rs["NSF_F"]));
                    objClientDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                    objClientDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    objClientDto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");

                }

            }
            catch (Exception e)
            {
                // Logged as fatal here, then wrapped so the caller's message names this method.
                // The original exception stays available as InnerException.
                logger.fatal("Exception in  EntClientDaoSql.searchEntClientByTINorCAN()-" + e.Message, e);
                throw new Exception("Exception @ EntClientDaoSql.searchEntClientByTINorCAN()-" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its connection. Both checks allow for a failure that
                // happened before either object was created.
                if (rs != null)
                    rs.Close();
                if (objConnection != null)
                    objConnection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.searchEntClientByTINorCAN() ");

            return objClientDto;
        }
        /// <summary>
        /// For each client id, runs three lookups on one shared connection: the client row, the
        /// business name and the first place-of-business address. It returns the clients found, in
        /// the order of clientIds.
        /// </summary>
        public EntClientDto[] getEntClientPlaceOfBusiness(int[] clientIds)
        {
            logger.debug("Entering in EntClientDaoSql.getEntClientPlaceOfBusiness() ");

            IDbConnection dbconnection = null;
            
            IDbCommand EntClient_cmd = null;
            IDbCommand ClientAdrss_Cmd = null;
            IDbCommand BussClient_Cmd = null;

            IDataReader result = null;
            IDataReader resultEntClient = null;
            IDataReader resultAddr = null;

            EntClientDto objEntClientDto = null;
            // Only clients whose detail row exists are added. Ids with no row leave nothing in the
            // result, so the output can be shorter than the input.
            List<EntClientDto> entClientList = new List<EntClientDto>();
            List<EntClientAddressDto> addressList = null;
            EntClientAddressDto objEntClientAddressDto = null;
            BusinessClientDto objBusinessClient = null;
            try
            {
                // One connection serves all three commands for every id, so each reader must be
                // closed before the next command runs.
                dbconnection = _daoImpl.getDatabaseConnection();

                //EntClient Details
                EntClient_cmd = _daoImpl.CreateIDbCommand(dbconnection, SQL_GET_ENT_CLIENT_DETAILS_FOR_AUDIT);

                // Parameter objects are created once, outside the loop. On each pass they are
                // given new values and attached to the command again.
                IDbDataParameter[] entClientPrms = new IDbDataParameter[2];
                for (int idx = 0; idx < entClientPrms.Length; idx++)
                {
                    entClientPrms[idx] = EntClient_cmd.CreateParameter();
                }

                //Client Address Details
                ClientAdrss_Cmd = _daoImpl.CreateIDbCommand(dbconnection, SQL_GET_CLIENT_ADDRESS_FOR_AUDIT);
                IDbDataParameter[] ClientAdrsPrms = new IDbDataParameter[2];
                for (int idx = 0; idx < ClientAdrsPrms.Length; idx++)
                {
                    ClientAdrsPrms[idx] = ClientAdrss_Cmd.CreateParameter();
                }

                //Business Client Details
                BussClient_Cmd = _daoImpl.CreateIDbCommand(dbconnection, SQL_GET_BUS_NAME_FOR_AUDIT);
                // The business query takes a single parameter, so one object is reused instead of
                // an array.
                IDbDataParameter BusClientPrms = BussClient_Cmd.CreateParameter();


                // For each id the order is client row, then business name, then address. Business
                // and address data attach only to the DTO built in the same pass.
                foreach (int entClientId in clientIds)
                {
                    // Resetting both at the start of each pass keeps one id's client or address
                    // from carrying over into the next id.
                    objEntClientDto = null;
                    addressList = null;
                    //Loading EntClient Info to EntClientDto
                    _daoImpl.PopulateIDbDataParameter(entClientPrms[0], "CAN", entClientId);
                    _daoImpl.PopulateIDbDataParameter(entClientPrms[1], "CAN_IN", entClientId);

                    _daoImpl.AddRange(EntClient_cmd, entClientPrms);
                    resultEntClient = EntClient_cmd.ExecuteReader();
                    if (resultEntClient.Read())
                    {
                        objEntClientDto = rsToEntClientInfoDto(resultEntClient);
                        // Duplicate ids in clientIds produce duplicate DTOs, because each id is
                        // queried and added on its own.
                        entClientList.Add(objEntClientDto);
                    }

                    ////Loading BussClient Info to EntClientDto
                    EntClient_cmd.Parameters.Clear();
                    // The reader is closed here, inside the loop, so the business command can run
                    // on the shared connection.
                    if (resultEntClient != null) resultEntClient.Close();

                    // The business name is looked up even when no client row was found. The result
                    // is then dropped by the null-conditional call below.
                    _daoImpl.PopulateIDbDataParameter(BusClientPrms, "CAN_BUS", entClientId);
                    BussClient_Cmd.Parameters.Add(BusClientPrms);

                    result = BussClient_Cmd.ExecuteReader();
                    if (result.Read())
                    {
                        objBusinessClient = rsToBusinessClientDto(result);
                        // The null-conditional matters here. objEntClientDto is reset for each id,
                        // so a missing client row leaves it null and the business name and address
                        // are skipped for that id.
                        objEntClientDto?.setBussClient(objBusinessClient);
                    }

                    ////Loading Address Info to EntClientDto
                    BussClient_Cmd.Parameters.Clear();
                    // Closed before the address command runs, for the same shared-connection
                    // reason as the client reader.
                    if (result != null) result.Close();

                    _daoImpl.PopulateIDbDataParameter(ClientAdrsPrms[0], "CAN_ADR", entClientId);
                    // The address type is fixed at "P", so only that type of address is fetched.
                    _daoImpl.PopulateIDbDataParameter(ClientAdrsPrms[1], "ADDR_TYPE", "P");

                    _daoImpl.AddRange(ClientAdrss_Cmd, ClientAdrsPrms);
                    resultAddr = ClientAdrss_Cmd.ExecuteReader();
                    // Only the first address row is kept. When no row is found, addressList stays
                    // null for this id.
                    if (resultAddr.Read())
                    {
                        addressList = new List<EntClientAddressDto>();
                        objEntClientAddressDto = new EntClientAddressDto();
                        // The DTO created on the line above is replaced at once by the one the
                        // mapper returns.
                        objEntClientAddressDto = rsToEntClientAddressDto(resultAddr);
                        addressList.Add(objEntClientAddressDto);
                    }
                    // Attaches either a one-element list or null. No row ever produces an empty
                    // list here.
                    objEntClientDto?.setAddress(addressList);

                    // Cleared for the same reason as the other two commands, so the next id starts
                    // with no parameters attached.
                    ClientAdrss_Cmd.Parameters.Clear();
                    if (resultAddr != null) resultAddr.Close();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in EntClientDaoSql.getEntClientPlaceOfBusiness()-" + e.Message, e);
                throw new Exception("Exception @ EntClientDaoSql.getEntClientPlaceOfBusiness()-" + e.Message, e);
            }
            finally
            {
                // These closes cover an exception thrown mid-loop, while one of the readers is
                // still open.
                if (result != null) result.Close();
                if (resultEntClient != null) resultEntClient.Close();
                if (resultAddr != null) resultAddr.Close();

                // All three commands are disposed before the shared connection is closed.
                if (EntClient_cmd != null) EntClient_cmd.Dispose();
                if (ClientAdrss_Cmd != null) ClientAdrss_Cmd.Dispose();
                if (BussClient_Cmd != null) BussClient_Cmd.Dispose();

                if (dbconnection != null) dbconnection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getEntClientPlaceOfBusiness() ");

            return entClientList.ToArray();
        }

        /// <summary>
        /// Runs its constant query with no parameters bound and maps every returned row with the
        /// shared client mapper. The result is an empty array when nothing matches.
        /// </summary>
        public EntClientDto[] getClientsForApplType(string ApplicationType)
        {
            logger.debug("Entering of EntClientDaoSql.getClientsForApplType() ");

            IDbConnection dbconnection = null;
            IDataReader result = null;
            IDbCommand cmd = null;
            EntClientDto objEntClientDto = null;
            List<EntClientDto> entClientList = new List<EntClientDto>();
            try
            {
                dbconnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbconnection, SQL_GET_ENT_CLIENT_DETAILS_FOR_REFUND);
                result = cmd.ExecuteReader();

                // Each row becomes its own DTO, in the reader's row order.
                while (result.Read())
                {
                    objEntClientDto = rsToEntClientInfoDto(result);
                    entClientList.Add(objEntClientDto);
                }
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getClientsForApplType()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getClientsForApplType()-" + e.Message, e);
            }
            finally
            {
                // Only the reader and the connection are closed here. The command is not disposed.
                if (result != null)
                    result.Close();

                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getClientsForApplType() ");

            return entClientList.ToArray();
        }

        /// <summary>
        /// Returns one business DTO for each row of the reporting-service query, or an empty list
        /// when no rows come back. No parameters are bound.
        /// </summary>
        public List<BusinessClientDto> getRepServProviderClients(string ApplicationType)
        {
            logger.debug("Entering of EntClientDaoSql.getRepServProviderClients() ");

            IDbConnection dbconnection = null;
            IDataReader result = null;
            IDbCommand cmd = null;
            BusinessClientDto objBusClientDto = null;
            List<BusinessClientDto> busClientList = new List<BusinessClientDto>();
            try
            {
                dbconnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbconnection, SQL_GET_ENT_CLIENT_DETAILS_FOR_REPORTING_SERVICE);
                result = cmd.ExecuteReader();

                while (result.Read())
                {
                    objBusClientDto = rsToBusinessClientDto(result);
                    busClientList.Add(objBusClientDto);
                }
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getRepServProviderClients()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getRepServProviderClients()-" + e.Message, e);
            }
            finally
            {
                if (result != null)
                    result.Close();

                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getRepServProviderClients() ");

            return busClientList;
        }

        /// <summary>
        /// Runs the single-CAN form of the reporting-service query and returns the first matching
        /// business, or null when there is none.
        /// </summary>
        public BusinessClientDto getRepServProviderClients(string ApplicationType, int can)
        {
            logger.debug("Entering of EntClientDaoSql.getRepServProviderClients() ");

            IDbConnection dbconnection = null;
            IDataReader result = null;
            IDbCommand cmd = null;
            BusinessClientDto objBusClientDto = null;
            try
            {
                dbconnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbconnection, SQL_GET_ENT_CLIENT_DETAILS_FOR_REPORTING_SERVICE_CAN);
                // The helper is asked for one parameter, which is then bound as CAN.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "CAN", can);
                _daoImpl.AddRange(cmd, paramArray);
                result = cmd.ExecuteReader();

                // Only the first row is read, so a CAN that matches several rows still yields a
                // single DTO.
                if (result.Read())
                {
                    objBusClientDto = rsToBusinessClientDto(result);
                }
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getRepServProviderClients()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getRepServProviderClients()-" + e.Message, e);
            }
            finally
            {
                if (result != null)
                    result.Close();

                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getRepServProviderClients() ");

            return objBusClientDto;
        }

        /// <summary>
        /// Binds both the business name and the TIN, given as strings, to a single query. It maps
        /// each row into a client DTO with its business details and returns the last one read, or
        /// null when nothing matches.
        /// </summary>
        public EntClientDto getEntClientDtosForTinOrBussinessName(string TIN, string bussName)
        {
            logger.debug("Entering in EntClientDaoSql.getEntClientDtosForTinOrBussinessName()");
            EntClientDto objentClientDto = null;
            IDbConnection objConnection = null;
            IDbCommand objCmd = null;
            IDataReader rs = null;
            try
            {
                objConnection = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(objConnection, (SQL_GET_ENTCLIENT_FOR_TIN_OR_BUSSNAME));

                // Parameters are created before binding so that index 0 is always BUS_NAME and
                // index 1 is always TIN.
                IDbDataParameter[] paraArray = new IDbDataParameter[2];
                for (int i = 0; i < paraArray.Length; i++)
                {
                    paraArray[i] = objCmd.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(paraArray[0], "BUS_NAME", bussName);
                _daoImpl.PopulateIDbDataParameter(paraArray[1], "TIN", TIN);

                _daoImpl.AddRange(objCmd, paraArray);

                rs = objCmd.ExecuteReader();
                // Each pass replaces objentClientDto, so with several matching rows only the last
                // one survives.
                while (rs.Read())
                {
                    // The same row feeds two mappers: one for the client columns and one for the
                    // business columns, which are then linked.
                    objentClientDto = rsToClientDto(rs);

                    BusinessClientDto business = rsToBusinessClientDto(rs);
                    objentClientDto.setBussClient(business);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getEntClientDtosForTinOrBussinessName()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getEntClientDtosForTinOrBussinessName()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (objCmd != null)
                    objCmd.Dispose();
                if (objConnection != null)
                    objConnection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getEntClientDtosForTinOrBussinessName()");
            return objentClientDto;
        }


        /// <summary>
        /// Maps the current reader row into a balance DTO holding account number, uid, current and
        /// previous balances, audit fields and application type. It returns null when the reader is
        /// null, and reads no further rows.
        /// </summary>
        private EntClientBalDto rsToDto(IDataReader rs)
        {
            EntClientBalDto OEntclientBalDto = null;
            if (rs != null)
            {
                OEntclientBalDto = new EntClientBalDto();
                OEntclientBalDto.setClientAccountNbr(_daoImpl.getIntValue(rs, "CAN"));
                OEntclientBalDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                OEntclientBalDto.setCurrentBal(_daoImpl.getDecimalValue(rs, "CURRENT_BAL"));
                OEntclientBalDto.setPreviousBal(_daoImpl.getDecimalValue(rs, "PREVIOUS_BAL"));
                OEntclientBalDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                OEntclientBalDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                OEntclientBalDto.setApplicationType(_daoImpl.getStringValue(rs, "APPLICATION_TYPE"));
            }
            return OEntclientBalDto;
        }

        /// <summary>
        /// Binds account, fl number, expiry year and month, and supplement number, then returns
        /// INVOICE_AMT_DUE from the first row. It returns 0 when no row matches.
        /// </summary>
        public int InvoicedAmoumt(int accountno, short flnbr, short expyear, short expmm, short supnbr)
      {
        logger.debug("Entering in EntClientDaoSql.InvoicedAmoumt()");
         IDbConnection objConnection = null;
         IDbCommand objCmd = null;
        IDataReader rs = null;
        int invoiceAmt = 0;
        try
        {
          
          objConnection = _daoImpl.getDatabaseConnection();
          objCmd = _daoImpl.CreateIDbCommand(objConnection, FETCH_INVOICE_AMOUNT);
          IDbDataParameter[] objParam = new IDbDataParameter[5];
          // Five parameters are created first and then bound by index, so the order of the names
          // below fixes each slot.
          for(Int32 i = 0; i < objParam.Length; i++)
          {
            objParam[i] = objCmd.CreateParameter();
          }
          _daoImpl.PopulateIDbDataParameter(objParam[0], "ACCOUNT_NBR_IN", accountno);
          _daoImpl.PopulateIDbDataParameter(objParam[1], "FL_NBR_IN", flnbr);
          _daoImpl.PopulateIDbDataParameter(objParam[2], "FL_EXP_CCYY_IN", expyear);
          _daoImpl.PopulateIDbDataParameter(objParam[3], "FL_EXP_MM_IN", expmm); 
          _daoImpl.PopulateIDbDataParameter(objParam[4], "SUP_NBR_IN", supnbr); 
          _daoImpl.AddRange(objCmd, objParam);
          rs = objCmd.ExecuteReader();
          if(rs.Read())
          {
           // The amount is read as an int, so it comes back in the integer form produced by the
           // helper.
           invoiceAmt = _daoImpl.getIntValue(rs, "INVOICE_AMT_DUE");
          }          
        }
        catch (Exception e)
        {
          logger.fatal("Exception in EntClientDaoSql.InvoicedAmoumt()-" + e.Message, e);
          throw new Exception("Exception in EntClientDaoSql.InvoicedAmoumt()-" + e.Message, e);
        }
        finally
        {
          if (rs != null)
            rs.Close();
          if (objConnection != null)
            objConnection.Close();
        }
        logger.debug("Exiting from EntClientDaoSql.InvoicedAmoumt()");
        return invoiceAmt;
      }
      /// <summary>
      /// Returns every address row for the given county, or every row of the base query when
      /// countyDesc is "". The list is empty, not null, when nothing matches.
      /// </summary>
      public List<EntClientAddressDto> getAddressForCounty(string countyDesc)
      {
        logger.debug("Entering in EntClientDaoSql.getAddressForCounty()");
        List<EntClientAddressDto> EntClientAddressDtoList = new List<EntClientAddressDto>();
        IDbConnection objConnection = null;
        IDbCommand objCmd = null;
        IDataReader rs = null;

        string finalQuery = "";
        try
        {
           
          objConnection = _daoImpl.getDatabaseConnection();
           objCmd = _daoImpl.CreateIDbCommand(objConnection, SQL_GET_ADDRESS_FOR_COUNTY);
          // The filter text starts from the same constant the command was created with, so the
          // final text is the base query plus an optional filter.
          finalQuery = SQL_GET_ADDRESS_FOR_COUNTY;
          // Example: countyDesc "X" produces base + " AND CNTY = @CNTY" with one CNTY parameter.
          // For "" the base query runs unchanged with no parameters.
          if(countyDesc != "")
          {
            finalQuery = finalQuery + " AND CNTY = @CNTY";
            IDbDataParameter objParam = objCmd.CreateParameter();
            _daoImpl.PopulateIDbDataParameter(objParam, "CNTY", countyDesc);
            objCmd.Parameters.Add(objParam);
          }
          
          // The command text is reassigned after the parameter is added, because the command was
          // created with the unfiltered text.
          objCmd.CommandText = finalQuery;
          objCmd.CommandType = CommandType.Text;
          rs = objCmd.ExecuteReader();
          
          while(rs.Read())
          {
            // The new DTO is replaced at once by the mapper's result.
            EntClientAddressDto EntClientAddressDtoObj = new EntClientAddressDto();
            EntClientAddressDtoObj = rsToEntClientAddressDto(rs);
            EntClientAddressDtoList.Add(EntClientAddressDtoObj);
          }
        }
        
      
        catch (Exception e)
        {
          logger.fatal("Exception in EntClientDaoSql.getAddressForCounty()-" + e.Message, e);
          throw new Exception("Exception in EntClientDaoSql.getAddressForCounty()-" + e.Message, e);
        }
        finally
        {
          if (rs != null)
            rs.Close();
          if (objConnection != null)
            objConnection.Close();
        }
        logger.debug("Exiting from EntClientDaoSql.getAddressForCounty()");
        return EntClientAddressDtoList;
      }

      /// <summary>
      /// Orders two search results by invoice amount: the sign of the difference decides the order.
      /// Example: 150 and 100 give 50, so obj1 sorts after obj2. Equal amounts give 0. The
      /// difference is cast to int before it is returned.
      /// </summary>
      public int Compare(SearchAccountDto obj1, SearchAccountDto obj2)
       {
            int temp = 0;
            temp = (int)(obj1.getInvoiceAmt() -  obj2.getInvoiceAmt());
            return temp;           

      }
      /// <summary>
      /// Looks up the business name for one CAN. It returns "" when no row matches or when BUS_NAME
      /// is null, so the caller never gets null.
      /// </summary>
      public string getEntClientName(int can)
      {
        logger.debug("Entering in EntClientDaoSql.getEntClientName()");

         IDbConnection objConnection = null;
         IDbCommand objCmd = null;

        IDataReader rs = null;
        string companyName = string.Empty;
        string query = "";
        try
        {
          query = SQL_GET_BUS_NAME;
          objConnection = _daoImpl.getDatabaseConnection();
          objCmd = _daoImpl.CreateIDbCommand(objConnection, query);
          IDbDataParameter objParam = objCmd.CreateParameter();
          // The parameter is named CAN_BUS, the same name the place-of-business lookup uses for
          // its business query.
          _daoImpl.PopulateIDbDataParameter(objParam, "CAN_BUS", can);
          objCmd.Parameters.Add(objParam);
          rs = objCmd.ExecuteReader();
          if (rs.Read())
          {
            companyName = rs["BUS_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["BUS_NAME"]);
          }
        }
        catch (Exception e)
        {
          logger.fatal("Exception in EntClientDaoSql.getEntClientName()-" + e.Message, e);
          throw new Exception("Exception in EntClientDaoSql.getEntClientName()-" + e.Message, e);
        }
        finally
        {
          if (rs != null)
            rs.Close();
          if (objConnection != null)
            objConnection.Close();
        }
        logger.debug("Exiting from EntClientDaoSql.getEntClientName()");
        return companyName;
      }

      /// <summary>
      /// Fetches one client by CAN through the shared row mapper. It returns null when the CAN has
      /// no row.
      /// </summary>
      public EntClientDto getEntClientDto(int can)
      {
        logger.debug("Entering in EntClientDaoSql.getEntClientDto()");
        
        IDbConnection objConnection = null;
        IDbCommand objCmd = null;
        
        IDataReader rs = null;

        EntClientDto objClientDto = null;
        
        try
        {
         
          objConnection = _daoImpl.getDatabaseConnection();
          objCmd = _daoImpl.CreateIDbCommand(objConnection, GET_ENT_CLIENT );
          IDbDataParameter objParam = objCmd.CreateParameter();
          _daoImpl.PopulateIDbDataParameter(objParam, "CAN", can);
          objCmd.Parameters.Add(objParam);
          rs = objCmd.ExecuteReader();
          
          if (rs.Read())
          {
            objClientDto = rsToClientDto(rs);
          }
          
        }
        catch (Exception e)
        {
          logger.fatal("Exception in EntClientDaoSql.getEntClientDto()-" + e.Message, e);
          throw new Exception("Exception in EntClientDaoSql.getEntClientDto()-" + e.Message, e);
        }
        finally
        {
          if (rs != null)
            rs.Close();
          if (objConnection != null)
            objConnection.Close();
        }
        logger.debug("Exiting from EntClientDaoSql.getEntClientDto()");
        return objClientDto;
      }

      /// <summary>
      /// Turns each TIN into a client id with a scalar query on one shared connection. The output
      /// has exactly one entry per input TIN, in the same order, duplicates included.
      /// </summary>
      public List<int> getClientIDsFromTins(List<int> tinList )
      {
        logger.debug("Entering in EntClientDaoSql @ getClientIDsFromTins()");

        IDbConnection objConnection = null;
        IDbCommand objCmd = null;
        List<int> clientIdList = new List<int>();

        try
        {
          objConnection = _daoImpl.getDatabaseConnection();
          objCmd = _daoImpl.CreateIDbCommand(objConnection, GET_CAN_FROM_TIN);
          foreach(int tin in tinList)
          {
            // A new parameter object is made for each TIN. The collection is cleared at the end of
            // each pass.
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            for (int i = 0; i < objParam.Length; i++)
            {
              objParam[i] = objCmd.CreateParameter();
            }

            _daoImpl.PopulateIDbDataParameter(objParam[0], "TIN", tin);

            _daoImpl.AddRange(objCmd, objParam);

            // ExecuteScalar returns the first column of the first row, or null when there are no
            // rows. Convert.ToInt32(null) gives 0, so an unmatched TIN adds 0 to the list.
            int clientId = Convert.ToInt32(objCmd.ExecuteScalar());

            clientIdList.Add(clientId);

            // Clearing here keeps exactly one TIN parameter on the command for the next pass.
            objCmd.Parameters.Clear();

          }

        }
        catch (Exception e)
        {
          logger.fatal("Exception in EntClientDaoSql @ getClientIDsFromTins()-" + e.Message, e);
          throw new Exception("Exception in EntClientDaoSql @ getClientIDsFromTins()-" + e.Message, e);
        }
        finally
        {
          // Only the connection is closed here. There is no reader to close, and the command is
          // not disposed.
          if (objConnection != null)
            objConnection.Close();
        }
        logger.debug("Exiting from EntClientDaoSql @ getClientIDsFromTins()");
        return clientIdList;
      }

            /// <summary>
            /// Binds CAN and TIN_IN to one query and maps the first row, with DBNull guards on the
            /// comment, retention and NSF columns. It returns null when no row matches.
            /// </summary>
            public EntClientDto searchTinEntClientDao(int tin, int can)
            {
                logger.debug("Entering of EntClientDaoSql.searchTinEntClientDao() ");

                IDbConnection dbconnection = null;
                IDbCommand cmd = null;
                IDataReader result = null;
                EntClientDto objEntClientDto = null;

                try
                {
                    dbconnection = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(dbconnection, SEARCH_TIN_CAN);
                    IDbDataParameter[] arrayParam = new IDbDataParameter[2];

                    arrayParam[0] = cmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(arrayParam[0], "CAN", can);

                    arrayParam[1] = cmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(arrayParam[1], "TIN_IN", tin);

                    _daoImpl.AddRange(cmd, arrayParam);
                    result = cmd.ExecuteReader();

                    // This mapping sets neither OwnerRin nor the carrier and registration types,
                    // which the single-TIN overload does set.
                    if (result.Read())
                    {
                        objEntClientDto = new EntClientDto();
                        objEntClientDto.setCan(_daoImpl.getIntValue(result, "CAN"));
                        objEntClientDto.setUid(_daoImpl.getIntValue(result, "UID1"));
                        objEntClientDto.setTinType(_daoImpl.getStringValue(result, "TIN_TYPE"));
                        objEntClientDto.setTin(_daoImpl.getIntValue(result, "TIN"));
                        objEntClientDto.setClientAppType(_daoImpl.getStringValue(result, "CLIENT_APP_TYPE"));
                        objEntClientDto.setClientStatus(_daoImpl.getStringValue(result, "CLIENT_STATUS"));
                        objEntClientDto.setUsdotNo(_daoImpl.getIntValue(result, "DUP_CAN"));
                        objEntClientDto.setClientType(_daoImpl.getStringValue(result, "CLIENT_TYPE"));
                        objEntClientDto.setUsdotNo(_daoImpl.getIntValue(result, "USDOT_NBR"));
                        objEntClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(result, "LAST_UPD_TS"));
                        objEntClientDto.setLastUpdUserId(_daoImpl.getStringValue(result, "LAST_UPD_USERID"));
                        // A null comment becomes "" before Trim is called, the same way as in the
                        // CAN-or-TIN search.
                        objEntClientDto.setComment(result["MCS_COMMENT"] == DBNull.Value ? "" : _daoImpl.getStringValue(result, "MCS_COMMENT").Trim());
                        objEntClientDto.setIrpLegacyNbr(_daoImpl.getIntValue(result, "LEGACY_IRP_NBR"));
                        objEntClientDto.setRecordRetentionF(result["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(result["RECORD_RETENTION_F"]));
                        // A null retention date becomes DateTime.MinValue.
                        objEntClientDto.setRetentionDate(result["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(result, "RETENTION_DT"));
                        objEntClientDto.setNSFFlag(result["NSF_F"] == DBNull.Value ? "" : Convert.ToString(result["NSF_F"]));
                        objEntClientDto.CredLangPref = _daoImpl.getStringValue(result, "CRED_LANG_PREF");
                        objEntClientDto.OfficeId = _daoImpl.getStringValue(result, "OFFICE_ID");
                    }

                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  EntClientDaoSql.searchTinEntClientDao()-" + e.Message, e);
                    throw new Exception("Exception in EntClientDaoSql.searchTinEntClientDao()-" + e.Message, e);
                }
                finally
                {
                    if (result != null) result.Close();
                    if (dbconnection != null) dbconnection.Close();
                }
                logger.debug("Exiting from EntClientDaoSql.searchTinEntClientDao() ");
                return objEntClientDto;
            }

            /// <summary>
            /// Looks up a client by TIN alone and maps the first row, including owner, carrier type
            /// and registration type. It returns null when the TIN has no row.
            /// </summary>
            public EntClientDto searchTinEntClientDao(int tin)
            {
                logger.debug("Entering of EntClientDaoSql.searchTinEntClientDao() ");

                IDbConnection dbconnection = null;
                IDbCommand cmd = null;
                IDataReader result = null;
                EntClientDto objEntClientDto = null;

                try
                {
                    dbconnection = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(dbconnection, SEARCH_TIN);

                    IDbDataParameter obParam = cmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(obParam, "TIN", tin);
                    cmd.Parameters.Add(obParam);

                    result = cmd.ExecuteReader();

                    if (result.Read())
                    {
                        objEntClientDto = new EntClientDto();
                        objEntClientDto.setCan(_daoImpl.getIntValue(result, "CAN"));
                        objEntClientDto.setUid(_daoImpl.getIntValue(result, "UID1"));
                        objEntClientDto.setTinType(_daoImpl.getStringValue(result, "TIN_TYPE"));
                        objEntClientDto.setTin(_daoImpl.getIntValue(result, "TIN"));
                        objEntClientDto.setClientAppType(_daoImpl.getStringValue(result, "CLIENT_APP_TYPE"));
                        objEntClientDto.setClientStatus(_daoImpl.getStringValue(result, "CLIENT_STATUS"));
                        objEntClientDto.setUsdotNo(_daoImpl.getIntValue(result, "DUP_CAN"));
                        objEntClientDto.setClientType(_daoImpl.getStringValue(result, "CLIENT_TYPE"));
                        objEntClientDto.setUsdotNo(_daoImpl.getIntValue(result, "USDOT_NBR"));
                        objEntClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(result, "LAST_UPD_TS"));
                        objEntClientDto.setLastUpdUserId(_daoImpl.getStringValue(result, "LAST_UPD_USERID"));
                        // Unlike the two-key overload, these columns are read straight through the
                        // helpers, with no DBNull test and no Trim.
                        objEntClientDto.setComment(_daoImpl.getStringValue(result, "MCS_COMMENT"));
                        objEntClientDto.setIrpLegacyNbr(_daoImpl.getIntValue(result, "LEGACY_IRP_NBR"));
                        objEntClientDto.setRecordRetentionF(_daoImpl.getStringValue(result, "RECORD_RETENTION_F"));
                        objEntClientDto.setRetentionDate(_daoImpl.getDateTimeValue(result, "RETENTION_DT"));
                        objEntClientDto.setNSFFlag(_daoImpl.getStringValue(result, "NSF_F"));
                        objEntClientDto.CredLangPref = _daoImpl.getStringValue(result, "CRED_LANG_PREF");
                        objEntClientDto.OfficeId = _daoImpl.getStringValue(result, "OFFICE_ID");
                        objEntClientDto.OwnerRin = _daoImpl.getIntValue(result, "OWNER_RIN");
                        // The carrier and registration types are set only by this overload of the
                        // search.
                        objEntClientDto.carrierType = _daoImpl.getStringValue(result, "CARRIER_TYPE");
                        objEntClientDto.regType = _daoImpl.getStringValue(result, "REG_TYPE");
                    }

                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  EntClientDaoSql.searchTinEntClientDao()-" + e.Message, e);
                    throw new Exception("Exception in EntClientDaoSql.searchTinEntClientDao()-" + e.Message, e);
                }
                finally
                {
                    // This finally block also disposes the command, between closing the reader and
                    // closing the connection.
                    if (result != null)
                        result.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (dbconnection != null)
                        dbconnection.Close();
                }
                logger.debug("Exiting from EntClientDaoSql.searchTinEntClientDao() ");
                return objEntClientDto;
            }
        }
}
