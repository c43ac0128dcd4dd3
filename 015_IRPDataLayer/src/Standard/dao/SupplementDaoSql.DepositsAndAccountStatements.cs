/*
 * Data-access methods that read supplement, account-payment, deposit, account-statement and
 * invoice records and hand them back as DataSets or lists of DTOs. Each public method starts from
 * a query constant and appends a filter clause only for the inputs that are supplied. It then asks
 * _daoImpl for a connection, a command and a parameter array sized to match those clauses, and
 * fills the parameters in the same order the clauses were added. Results are either filled into a
 * DataSet through a data adapter or read row by row from an IDataReader, using private mappers
 * that turn the current row into a DTO. Failures are logged as fatal and rethrown wrapped around
 * the original exception, and finally blocks release the command, reader and connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Summary description for SupplementDaoSql.
    /// </summary>
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
      /// <summary>
      /// method used to genrate Supplement Keyed By User Report
      /// </summary>
      /// <param name="StartDate"></param>
      /// <param name="EndDate"></param>
      /// <param name="fleetType"></param>
      /// <returns>DataSet</returns>
      public DataSet generateSupplementKeyedByUSer(DateTime StartDate,DateTime EndDate,string fleetType)
      {
        // Returns the rows of GET_SUPPLEMENT_KEYED_BY_USER for a start and end date, narrowed to
        // one fleet type when fleetType is non-blank. The result is filled into a DataSet in a
        // single call, with no paging.
        logger.debug("entering AccountHistDaoSql.generateSupplementKeyedByUSer()");
        IDbConnection oConn  =  null;
        IDbCommand osqlCmd  =  null;
        IDbDataParameter[] osqlParams = null;
        DataSet oDsResult = new DataSet();
        IDbDataAdapter oSqlDa  =  null;
        // Starts at two for the STARTDATE and ENDDATE placeholders. It rises to three only when
        // the fleet-type clause is appended, so the array created later has exactly one slot per
        // placeholder.
        int parameterCount=2;
        // Holds copies of the inputs only so the fatal log line can show what the call was made
        // with; it plays no part in the query.
        Dictionary<string,object>  dictForLog  =  new  Dictionary<string,object>();
        dictForLog.Add("STARTDATE",StartDate);
        dictForLog.Add("ENDDATE",EndDate);
        dictForLog.Add("CMV_FL_TYPE",fleetType);
        try  
        {
          string strQry  =  GET_SUPPLEMENT_KEYED_BY_USER;
           // The same null-and-blank test is repeated before the parameter is filled. Both tests
           // must stay identical, or the array gets an unfilled slot or an index past its end. An
           // empty or blank fleetType adds neither the clause nor the parameter.
           if(fleetType!=null && StringUtil.isNotBlank(fleetType))
           {
            // Appended to the end of the constant, so the constant must end where an AND condition
            // can follow.
            strQry += " AND F.CMV_FL_TYPE = @CMV_FL_TYPE";
            parameterCount++;
          }
          oConn  =  _daoImpl.getDatabaseConnection();
          osqlCmd  =  _daoImpl.CreateIDbCommand(oConn,strQry);
          oSqlDa =  _daoImpl.CreateIDbDataAdapter();
          osqlParams  =  _daoImpl.CreateIDbDataParameter(osqlCmd,parameterCount);
          int paramCount=0;
          _daoImpl.PopulateIDbDataParameter(osqlParams[paramCount++],"STARTDATE",StartDate);
          // The end bound is pushed one day later. For example, an EndDate at midnight of the 10th
          // is bound as midnight of the 11th, which lets rows from during the 10th fall inside the
          // range.
          _daoImpl.PopulateIDbDataParameter(osqlParams[paramCount++],"ENDDATE",EndDate.AddDays(1));
            
           if(fleetType!=null && StringUtil.isNotBlank(fleetType))
           {
            _daoImpl.PopulateIDbDataParameter(osqlParams[paramCount++],"CMV_FL_TYPE",fleetType);
           }
          // Parameters are attached only after every slot has been populated, so the command never
          // carries a half-filled array.
          _daoImpl.AddRange(osqlCmd,osqlParams);
          oSqlDa.SelectCommand  =  osqlCmd;
          // Fill runs the command and loads every returned table into oDsResult. On failure the
          // catch below rethrows, so the empty DataSet is never returned.
          oSqlDa.Fill(oDsResult);
        }
        catch (Exception oExp)
        {
          // The log uses the dictionary for context, and the rethrown exception keeps the original
          // as its inner exception for callers.
          logger.fatal("Exception in AccountHistDaoSql.generateSupplementKeyedByUSer() -Data[" + SerializationUtil.GiveStringOfParas(dictForLog).ToString() + "] Exception @ " +oExp.Message,oExp);
          throw new Exception("Exception @ AccountHistDaoSql.generateSupplementKeyedByUSer() @ "+ oExp.Message,oExp);
        }
        finally  
        {
          logger.debug("exiting AccountHistDaoSql.generateSupplementKeyedByUSer()");
          // Runs on success and failure alike. It disposes the command and closes the connection
          // obtained from _daoImpl.
          if(osqlCmd!=null)
            osqlCmd.Dispose();
          if(oConn!=null)
            oConn.Close();
        }
        return oDsResult;
      }
      /// <summary>
      /// Method used to fetch Account paid Dtos
      /// </summary>
      /// <param name="startDate"></param>
      /// <param name="endDate"></param>
      /// <param name="serviceLocation"></param>
      /// <returns>List of AccountPaidDto </returns>
      public List<AccountPaidDto> GetAccountPaidDtos(DateTime startDate,DateTime endDate , string serviceLocation)
      {
        // Reads paid-account rows between two dates into AccountPaidDto objects. Results are
        // limited to one office unless serviceLocation equals "O", compared without case.
        logger.debug("Entering SupplementDaoSql.GetAccountPaidDtos()");
        List<AccountPaidDto> dtos = new List<AccountPaidDto>();
        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader sqlDR = null;
        try
        {
          string qry = GetAccountPaidDtosQry;
          int paramCount = 2;
          IDbDataParameter[] parameters;
          int count;
          // GetAccountPaidDtosQry is used as a format string. Both branches fill its placeholder,
          // one with the office clause and one with an empty string, so the text sent to the
          // database never keeps the raw placeholder.
          if(!StringUtil.equalsIgnoreCase(serviceLocation,"O"))
          {
            qry = string.Format(qry, " and a.OFFICE_ID = @OfficeId");
            // The count goes to three only alongside the office clause. The second "O" test must
            // match this one so the OfficeId slot is filled exactly when @OfficeId is in the
            // query.
            paramCount++;
          }
          else
          {
            qry = string.Format(qry, string.Empty);
          }
          conn = _daoImpl.getDatabaseConnection();
          cmd = _daoImpl.CreateIDbCommand(conn, qry);
          // Sized to two or three slots, filled in order: StartDate, EndDate, then OfficeId if it
          // is present. Unlike the keyed-by-user report, the end date here is bound unchanged.
          parameters = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
          count=0;
          _daoImpl.PopulateIDbDataParameter(parameters[count++],"StartDate",startDate);
          _daoImpl.PopulateIDbDataParameter(parameters[count++],"EndDate",endDate);
          if(!StringUtil.equalsIgnoreCase(serviceLocation,"O"))
          {
          _daoImpl.PopulateIDbDataParameter(parameters[count++],"OfficeId",serviceLocation);
          }
          _daoImpl.AddRange(cmd, parameters);
          sqlDR=cmd.ExecuteReader();
          // Each Read advances to the next row and yields one new DTO, so the list length equals
          // the number of rows returned. No rows gives an empty list, not null.
          while (sqlDR.Read())
          {
            AccountPaidDto dto = new AccountPaidDto();
            // Every column is read by name through _daoImpl, so the query must return columns with
            // exactly these names.
            dto.AccountNbr = _daoImpl.getIntValue(sqlDR,"ACCOUNT_NBR");
            dto.FleetExpCCYY = _daoImpl.getIntValue(sqlDR,"FL_EXP_CCYY");
            dto.FleetExpMM = _daoImpl.getIntValue(sqlDR,"FL_EXP_MM");
            dto.FleetNbr = _daoImpl.getIntValue(sqlDR,"FL_NBR");
            dto.CartId = _daoImpl.getIntValue(sqlDR,"CART_ID");
            dto.InvoicePayStatus = _daoImpl.getStringValue(sqlDR,"INV_PAY_STAT");
            dto.FinancePayDate = _daoImpl.getDateTimeValue(sqlDR,"FIN_PAY_DT");
            dto.OfficeId = _daoImpl.getStringValue(sqlDR,"OFFICE_ID");
            dto.PaymentRefId = _daoImpl.getIntValue(sqlDR, "PAY_REF_ID");
            dto.InvoiceNbr = _daoImpl.getIntValue(sqlDR, "INV_ID");
            dto.FinancePayDate = _daoImpl.getDateTimeValue(sqlDR,"FIN_PAY_DT");
            dto.FinancialTrans = _daoImpl.getIntValue(sqlDR,"FINANCIAL_TRANS");
            dto.SupNbr = _daoImpl.getIntValue(sqlDR,"SUP_NBR");
            dto.FinPayAmtUsd = _daoImpl.getDecimalValue(sqlDR,"FIN_PAY_AMT_USD");
            dtos.Add(dto);
          }
        }
        catch (Exception e)
        {
          // Logs the whole exception text, then rethrows with the message and inner exception so
          // the caller sees the failing method.
          logger.fatal("Exception occured in SupplementDaoSql.GetAccountPaidDtos()-Data[" + e);
          throw new Exception("Exception @ SupplementDaoSql.GetAccountPaidDtos() @ " + e.Message, e);
        }
        finally
        {
          // Closes the connection, then the reader, then disposes the command, whether the read
          // finished or threw.
          if (conn != null)
          {
            conn.Close();
          }
          if (sqlDR != null)
          {
            sqlDR.Close();
          }
          if (cmd != null)
          {
            cmd.Dispose();
          }
        }

        // Reached only on success, because the catch block always rethrows.
        logger.debug("exiting SupplementDaoSql.GetAccountPaidDtos()");
        return dtos;
      }

      /// <summary>
      /// This method fetches supplement by suppliment type and supplement status 
      /// </summary>
      /// <param name="AccountNo"></param>
      /// <param name="FleetNo"></param>
      /// <param name="FleetExpYear"></param>
      /// <param name="FleetExpMonth"></param>
      /// <param name="suppType"></param>
      /// <param name="suppStatus"></param>
      /// <param name="Count"></param>
      /// <param name="SortDirection"></param>
      /// <param name="CurrentIndex"></param>
      /// <param name="sortExpression"></param>
      /// <param name="totalCount"></param>
      /// <returns></returns>
      public DataSet fetchRecordSupplementBySuppTypeAndSuppStatus(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, string[] suppType, string[] suppStatus, int Count, SortDirection SortDirection, int CurrentIndex, string sortExpression, ref int totalCount)
       {
         // Returns one page of rows from FETCH_SUPPLEMENT_BY_SUPPTYPE_BY_SUPPSTATUS. Rows can be
         // filtered by account, fleet, expiry year and expiry month, and by lists of supplement
         // type and status indicators, with the total row count handed back through totalCount.
         logger.debug("Entering in SupplementDaoSql.fetchRecordSupplementBySuppTypeAndSuppStatus()");
         IDbConnection oConn = null;
         IDbCommand oSqlCmd = null;
         IDbDataAdapter oSqlDa = null;
         DataSet oDSdata = new DataSet();
         string sqlQuery = string.Empty;
         // Only SortDirection.ASC gives "ASC"; any other value gives "DESC".
         string sortOrder = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
         List<SupplementDto> oSuppInvoice = new List<SupplementDto>();
         try
         {
           oSqlDa = _daoImpl.CreateIDbDataAdapter();
           oSqlDa = _daoImpl.CreateIDbDataAdapter();
           int paramCount = 0;
           int count = 0;
           sqlQuery = FETCH_SUPPLEMENT_BY_SUPPTYPE_BY_SUPPSTATUS;
           // A value of zero or below means no filter for that field. Each positive value appends
           // one clause with a named placeholder and raises paramCount by one.
           if (AccountNo > 0)
           {
             sqlQuery += " AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR ";
             paramCount++;
           }
           if (FleetNo > 0)
           {
             sqlQuery += " AND SUP.FL_NBR = @FL_NBR ";
             paramCount++;
           }
           if (FleetExpYear > 0)
           {
             sqlQuery += " AND SUP.FL_EXP_CCYY= @FL_EXP_CCYY ";
             paramCount++;
           }
           if (FleetExpMonth > 0)
           {
             sqlQuery += " AND SUP.FL_EXP_MM = @FL_EXP_MM ";
             paramCount++;
           }
           // The type and status lists are turned into SQL text by addQueryArray and do not raise
           // paramCount, so nothing for them is bound through osqlParams. An empty array adds no
           // condition, while a null array throws inside the try and comes back wrapped.
           if(suppType.Length>0)
           {
             sqlQuery = sqlQuery +  " AND " + _daoImpl.addQueryArray("SUP.SUP_TYPE_IND",suppType, true); 
           }
           if (suppStatus.Length>0)
           {
             sqlQuery = sqlQuery + " AND " + _daoImpl.addQueryArray("SUP.SUP_STAT_IND", suppStatus, true);  
           }
           oConn = _daoImpl.getDatabaseConnection();
           oSqlCmd = _daoImpl.CreateIDbCommand(oConn, sqlQuery);
           // The array is sized from paramCount but is not attached to oSqlCmd. It is handed to
           // givePagedCount and givePaged, which receive the query text and parameters separately.
           IDbDataParameter[] osqlParams = _daoImpl.CreateIDbDataParameter(oSqlCmd, paramCount);
           
           // Slots are filled in the order the clauses were appended: ACCOUNT_NBR, FL_NBR,
           // FL_EXP_CCYY, FL_EXP_MM. For example, with only AccountNo and FleetExpMonth positive,
           // paramCount is 2, slot 0 gets ACCOUNT_NBR and slot 1 gets FL_EXP_MM.
           if (AccountNo > 0)
           {
           
             _daoImpl.PopulateIDbDataParameter(osqlParams[count], "ACCOUNT_NBR", AccountNo);
             count++;
           }
           if (FleetNo > 0)
           {
           
             _daoImpl.PopulateIDbDataParameter(osqlParams[count], "FL_NBR", FleetNo);
             count++;
           }
           if (FleetExpYear > 0)
           {
           
             _daoImpl.PopulateIDbDataParameter(osqlParams[count], "FL_EXP_CCYY", FleetExpYear);
             count++;
           }
           if (FleetExpMonth > 0)
           {
           
             _daoImpl.PopulateIDbDataParameter(osqlParams[count], "FL_EXP_MM", FleetExpMonth);
             count++;
             }
         
         
           // The total is computed only when the caller passes zero or less. A caller asking for
           // later pages can pass back the earlier total and skip the count query; a stale
           // positive value is used as is.
           if (totalCount <= 0)
           {
             totalCount = _daoImpl.givePagedCount(oConn, osqlParams, sqlQuery);
           }
           // givePaged builds the page query from the same filtered text and parameters, plus the
           // start index, page size, sort expression, sort order and total. Its command becomes
           // the adapter's SelectCommand.
           oSqlDa.SelectCommand = _daoImpl.givePaged(oConn, osqlParams, sqlQuery, CurrentIndex, Count, sortExpression,sortOrder,totalCount);
         
           // Fill loads only the page chosen by givePaged into oDSdata.
           oSqlDa.Fill(oDSdata);
         
         }
         catch (Exception oExp)
         {
         
         
           logger.fatal("Exception in SupplementDaoSql.fetchRecordSupplementBySuppTypeAndSuppStatus()@" + oExp.Message, oExp);
           throw new Exception("Exception in SupplementDaoSql.fetchRecordSupplementBySuppTypeAndSuppStatus()@" + oExp.Message, oExp);
         
         
         }
         finally
         {
           if (oSqlCmd != null)
             oSqlCmd.Dispose();
           if (oConn != null)
             oConn.Close();
         }
         logger.debug("Exiting SupplementDaoSql.fetchRecordSupplementBySuppTypeAndSuppStatus()");
         return oDSdata;
       }

       /// <summary>
      /// This method fetches supplement for frm wrong offc ful trans xfr,wrong offc veh trans xfr and fleet reinstatement 
      /// </summary>
      /// <param name="AccountNo"></param>
      /// <param name="FleetNo"></param>
      /// <param name="FleetExpYear"></param>
      /// <param name="FleetExpMonth"></param>
      /// <param name="Count"></param>
      /// <param name="SortDirection"></param>
      /// <param name="CurrentIndex"></param>
      /// <param name="sortExpression"></param>
      /// <param name="totalCount"></param>
      /// <returns></returns>
      public DataSet fetchRecordForFTFXfrWOVehAandFltReinstatment(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, int Count, SortDirection SortDirection, int CurrentIndex, string sortExpression, ref int totalCount)
      {
        // Uses the same optional filters, ref totalCount and paging as the type-and-status fetch.
        // It runs over FETCH_SUPPLEMENT_FOR_FTF_WO_VEH_AND_FLEET_REINSTATEMENT and takes no type
        // or status lists.
        logger.debug("Entering in SupplementDaoSql.fetchRecordForFTFXfrWOVehAandFltReinstatment()");
        IDbConnection oConn = null;
        IDbCommand oSqlCmd = null;
        IDbDataAdapter oSqlDa = null;
        DataSet oDSdata = new DataSet();
        string sqlQuery = string.Empty;
        string sortOrder = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
        List<SupplementDto> oSuppInvoice = new List<SupplementDto>();
        try
        {
          oSqlDa = _daoImpl.CreateIDbDataAdapter();
          oSqlDa = _daoImpl.CreateIDbDataAdapter();
          // paramCount counts appended clauses; count tracks the next slot to fill. After the four
          // checks below, both hold the same value.
          int paramCount = 0;
          int count = 0;
          sqlQuery = FETCH_SUPPLEMENT_FOR_FTF_WO_VEH_AND_FLEET_REINSTATEMENT;
          if (AccountNo > 0)
          {
            sqlQuery += " AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR ";
            paramCount++;
          }
          if (FleetNo > 0)
          {
            sqlQuery += " AND SUP.FL_NBR = @FL_NBR ";
            paramCount++;
          }
          if (FleetExpYear > 0)
          {
            sqlQuery += " AND SUP.FL_EXP_CCYY= @FL_EXP_CCYY ";
            paramCount++;
          }
          if (FleetExpMonth > 0)
          {
            sqlQuery += " AND SUP.FL_EXP_MM = @FL_EXP_MM ";
            paramCount++;
          }

          oConn = _daoImpl.getDatabaseConnection();
          oSqlCmd = _daoImpl.CreateIDbCommand(oConn, sqlQuery);
          // Sized to the number of positive filters, which can be zero when no filter is given.
          IDbDataParameter[] osqlParams = _daoImpl.CreateIDbDataParameter(oSqlCmd, paramCount);

          // The fill order must mirror the append order above, because slots are taken
          // positionally from count.
          if (AccountNo > 0)
          {

            _daoImpl.PopulateIDbDataParameter(osqlParams[count], "ACCOUNT_NBR", AccountNo);
            count++;
          }
          if (FleetNo > 0)
          {

            _daoImpl.PopulateIDbDataParameter(osqlParams[count], "FL_NBR", FleetNo);
            count++;
          }
          if (FleetExpYear > 0)
          {

            _daoImpl.PopulateIDbDataParameter(osqlParams[count], "FL_EXP_CCYY", FleetExpYear);
            count++;
          }
          if (FleetExpMonth > 0)
          {

            _daoImpl.PopulateIDbDataParameter(osqlParams[count], "FL_EXP_MM", FleetExpMonth);
            count++;
          }


          // The total is taken before ORDER BY is appended, so the counting query gets the
          // unsorted filter text.
          if (totalCount <= 0)
          {
            totalCount = _daoImpl.givePagedCount(oConn, osqlParams, sqlQuery);
          }

          // The sortExpression passed by the caller is replaced with a fixed expiry ordering. The
          // caller's SortDirection still reaches givePaged as sortOrder.
          sortExpression = "FL_EXP_CCYY DESC,FL_EXP_MM";    
          // ORDER BY is added to the query text itself, and the same expression is also given to
          // givePaged as its sort argument.
          sqlQuery= sqlQuery + " ORDER BY " + sortExpression ;

          oSqlDa.SelectCommand = _daoImpl.givePaged(oConn, osqlParams, sqlQuery, CurrentIndex, Count, sortExpression, sortOrder, totalCount);

          oSqlDa.Fill(oDSdata);

        }
        catch (Exception oExp)
        {


          logger.fatal("Exception in SupplementDaoSql.fetchRecordForFTFXfrWOVehAandFltReinstatment()@" + oExp.Message, oExp);
          throw new Exception("Exception in SupplementDaoSql.fetchRecordForFTFXfrWOVehAandFltReinstatment()@" + oExp.Message, oExp);


        }
        finally
        {
          if (oSqlCmd != null)
            oSqlCmd.Dispose();
          if (oConn != null)
            oConn.Close();
        }
        logger.debug("Exiting SupplementDaoSql.fetchRecordForFTFXfrWOVehAandFltReinstatment()");
        return oDSdata;
      }

      /// <summary>
      /// method used to create Dto McsAavtDepositDto
      /// </summary>
      /// <param name="dr"></param>
      /// <returns>Dto McsAavtDepositDto</returns>
      private McsAavtDepositDto rsToDtoDeposit(IDataReader dr)
      {
        // Copies the reader's current row into a new McsAavtDepositDto without advancing the
        // reader. A null reader gives null instead of a DTO.
        logger.debug("entering McsAavtDepositDaoSql.rsToDtoDeposit()");
        McsAavtDepositDto oDto = null;
        if (dr!=null)
        {
          oDto = new McsAavtDepositDto();
          // Each field is read by column name, so the query feeding this reader must return all of
          // these names, including UID1 for Uid1.
          oDto.AavtAmt =_daoImpl.getDecimalValue(dr,"AAVT_AMT");
          oDto.BatchNbr = _daoImpl.getShortValue(dr,"BATCH_NBR");
          oDto.CheckAmt=_daoImpl.getDecimalValue(dr,"CHECK_AMT");
          oDto.CheckNo = _daoImpl.getStringValue(dr,"CHECK_NO");
          oDto.CheckRecieveDt = _daoImpl.getDateTimeValue(dr,"CHECK_RECIEVE_DT");
          oDto.CreateTs = _daoImpl.getDateTimeValue(dr,"CREATE_TS");
          oDto.CreateUserid = _daoImpl.getStringValue(dr,"CREATE_USERID");
          oDto.JurCd = _daoImpl.getStringValue(dr,"JUR_CD");
          oDto.LastUpdTs = _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
          oDto.LastUpdUserid = _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
          oDto.OfficeId = _daoImpl.getStringValue(dr,"OFFICE_ID");
          oDto.RegAmt = _daoImpl.getDecimalValue(dr,"REG_AMT");
          oDto.RegPerc = _daoImpl.getDecimalValue(dr,"REG_PERC");
          oDto.TransmittalAmt = _daoImpl.getDecimalValue(dr,"TRANSMITTAL_AMT");
          oDto.TransmittalFromDt = _daoImpl.getDateTimeValue(dr,"TRANSMITTAL_FROM_DT");
          oDto.TransmittalRecieveDt = _daoImpl.getDateTimeValue(dr,"TRANSMITTAL_RECIEVE_DT");
          oDto.TransmittalToDt = _daoImpl.getDateTimeValue(dr,"TRANSMITTAL_TO_DT");
          oDto.ForeignJurPostDt = _daoImpl.getDateTimeValue(dr,"FOREIGN_JUR_POST_DT");
          oDto.Uid1 = _daoImpl.getIntValue(dr,"UID1");
        }
        logger.debug("Exiting McsAavtDepositDaoSql.rsToDtoDeposit()");
        return oDto;
      }

      /// <summary>
      /// method used to fetch count 
      /// </summary>
      /// <param name="date"></param>
      /// <param name="accNo"></param>
      /// <returns>count</returns>
      public int getCountForTotSupInvoiceForAccUpdate(DateTime date, int accNo)
      {
        // Counts the rows returned by SQL_CHK_ACCOUNT_LOCK for one invoice date and account
        // number. It reads through the reader one row at a time instead of reading a count column,
        // and returns 0 when no row matches.
        int count=0;
        logger.debug("Entering McsAavtDepositDaoSql.getCountForTotSupInvoiceForAccUpdate()" );
        Dictionary<string, object> values=new Dictionary<string,object>();
        IDbConnection conn = null;
        IDbCommand sqlCmd = null;
        IDataReader sqlDR = null;
        string strQry = string.Empty;
        try
        {
          conn = _daoImpl.getDatabaseConnection();
          sqlCmd = _daoImpl.CreateIDbCommand(conn, SQL_CHK_ACCOUNT_LOCK);
          // Exactly two placeholders are bound: INVOICE_DT in slot 0 and ACCOUNT_NBR in slot 1.
          IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCmd, 2);
          _daoImpl.PopulateIDbDataParameter(parameters[0],"INVOICE_DT",date);
          _daoImpl.PopulateIDbDataParameter(parameters[1],"ACCOUNT_NBR",accNo);
          _daoImpl.AddRange(sqlCmd,parameters);
          sqlDR=sqlCmd.ExecuteReader();
          // Each successful Read adds one, so the result equals the number of rows, whatever their
          // contents.
          while(sqlDR.Read())
          {
            count++;
          }

        }
        catch (DbException ex)
        {
          logger.fatal("Exception in McsAavtDepositDaoSql.getCountForTotSupInvoiceForAccUpdate()-Data[" + SerializationUtil.GiveStringOfParas(values) + "]:" + ex.Message, ex);
          throw new Exception("Exception in McsAavtDepositDaoSql.getCountForTotSupInvoiceForAccUpdate():" + ex.Message, ex);
        }
        finally
        {
          // Disposes the command, closes the reader, then closes the connection.
          if(sqlCmd!=null) sqlCmd.Dispose();
          if(sqlDR!=null)sqlDR.Close();
          if (conn != null) conn.Close();
        }
        logger.debug("Exiting McsAavtDepositDaoSql.getCountForTotSupInvoiceForAccUpdate()");
        return count;
      }
        
      #region IRP DAO

      /// <summary>
      /// This method returns List of AgingReportVO
      /// </summary>
      /// <param name="supTypes"></param>
      /// <param name="fleettype"></param>
      /// <returns>List<AgingReportVO></returns>
      public List<AgingReportVO> getAccountStatementRecord(string supTypes,string fleettype)
      {
        // Builds AgingReportVO objects from FETCH_ACCOUNT_STATEMEN_RECORD. Two tests choose one of
        // four query tails, sorted by account, fleet, expiry month, expiry year and supplement
        // number.
        List<AgingReportVO> agingDtoList = new List<AgingReportVO>();
        logger.debug("entering SupplementDaoSql.getAccountStatementRecord()");
        IDbConnection conn = null;
        IDbCommand sqlCmd = null;
        IDataReader sqlDr = null;
        try
        {
           conn = _daoImpl.getDatabaseConnection();
           // The four cases: fleet type present with supTypes "AUD" gives in ('AUD') plus the
           // fleet filter; fleet type present with anything else gives not in('AUD') plus the
           // filter; fleet type blank gives the same two lists without the filter. The constant
           // must end right before the in / not in operand.
           if (StringUtil.isNotBlank(fleettype))
          {
           // Only the exact value "AUD", ignoring case, selects the in branch. Any other supTypes,
           // including a list of several types, selects not in('AUD').
           if(StringUtil.equalsIgnoreCase(supTypes,"AUD"))
          {

            sqlCmd = _daoImpl.CreateIDbCommand(conn, FETCH_ACCOUNT_STATEMEN_RECORD + @"in ('AUD') AND d.CMV_FL_TYPE = @CMV_FL_TYPE 
                            ORDER  BY ACCOUNT_NBR,
                                      FL_NBR,
                                      FL_EXP_MM,
                                      FL_EXP_CCYY,
                                      SUP_NBR
                                      ");
          }
          else
          {
            sqlCmd = _daoImpl.CreateIDbCommand(conn, FETCH_ACCOUNT_STATEMEN_RECORD + @"not in('AUD') AND d.CMV_FL_TYPE = @CMV_FL_TYPE 
                            ORDER  BY ACCOUNT_NBR,
                                      FL_NBR,
                                      FL_EXP_MM,
                                      FL_EXP_CCYY,
                                      SUP_NBR
                                      ");
          }
        }
          else
        {

           if(StringUtil.equalsIgnoreCase(supTypes,"AUD"))
          {

            sqlCmd = _daoImpl.CreateIDbCommand(conn, FETCH_ACCOUNT_STATEMEN_RECORD + @"in ('AUD') 
                            ORDER  BY ACCOUNT_NBR,
                                      FL_NBR,
                                      FL_EXP_MM,
                                      FL_EXP_CCYY,
                                      SUP_NBR
                                      ");
          }
          else
          {
            sqlCmd = _daoImpl.CreateIDbCommand(conn, FETCH_ACCOUNT_STATEMEN_RECORD + @"not in('AUD')
                            ORDER  BY ACCOUNT_NBR,
                                      FL_NBR,
                                      FL_EXP_MM,
                                      FL_EXP_CCYY,
                                      SUP_NBR
                                      ");
          }
        }
        // Uses the same blank test as the branch above, so the CMV_FL_TYPE parameter is added
        // exactly when its placeholder is in the query.
        if(StringUtil.isNotBlank(fleettype))
        {
        IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCmd, 1);
        _daoImpl.PopulateIDbDataParameter(parameters[0],"CMV_FL_TYPE",fleettype);
        _daoImpl.AddRange(sqlCmd,parameters);
        }
          sqlDr=sqlCmd.ExecuteReader();
          // One AgingReportVO is added per row, in the order set by the ORDER BY tail; no rows
          // gives an empty list.
          while(sqlDr.Read())
          {
            AgingReportVO agingDto = new AgingReportVO();
            agingDto.AccountNo = _daoImpl.getIntValue(sqlDr,"ACCOUNT_NBR");
            // Fleet number and expiry fields are read as short, while account and supplement
            // numbers are read as int.
            agingDto.FleetNo=_daoImpl.getShortValue(sqlDr,"FL_NBR");
            agingDto.FleetExpYear = _daoImpl.getShortValue(sqlDr,"FL_EXP_CCYY");
            agingDto.FleetExpMonth = _daoImpl.getShortValue(sqlDr,"FL_EXP_MM");
            agingDto.SupNo = _daoImpl.getIntValue(sqlDr,"SUP_NBR");
            agingDto.InvoiceNo = _daoImpl.getIntValue(sqlDr, "INVOICE_NBR");
            agingDto.InvoiceDate = _daoImpl.getDateTimeValue(sqlDr,"INVOICE_DT");
            agingDto.InvoiceDueAmt = _daoImpl.getDecimalValue(sqlDr,"INVOICE_AMT_DUE_USD");
            // FleetType is taken from FL_CARRIER_TYPE_IND, not from the CMV_FL_TYPE column used
            // for filtering.
            agingDto.FleetType = _daoImpl.getStringValue(sqlDr,"FL_CARRIER_TYPE_IND");
            agingDtoList.Add(agingDto);
          }
        }
        catch (Exception e)
        {
          logger.fatal("Exception in  SupplementDaoSql.getAccountStatementRecord() - Exception : ", e);
          // Failures here are rethrown as DaoException, whereas the other methods in this file
          // rethrow a plain Exception.
          throw new DaoException("SQLException : SupplementDaoSql.getAccountStatementRecord() : " + e.Message, e);
        }
        finally
        {
          logger.debug("exiting SupplementDaoSql.getAccountStatementRecord()");
          if(sqlDr!=null)
             sqlDr.Close();
          if (sqlCmd != null)
            sqlCmd.Dispose();
          if (conn != null)
          {
            conn.Close();
          }
        }
        return agingDtoList;
      }
      #endregion

      #region Enterprise Dao
      /// <summary>
      /// This method returns List of MvDepositDto
      /// </summary>
      /// <param name="depositDt"></param>
      /// <returns>List<MvDepositDto></returns>
      public List<MvDepositDto> getMvDepositListByDepositDtLocId(DateTime depositDt)
      {
        // Returns the deposits from SQL_GET_DEPOSIT_LIST_BY_DEPOSIT_ID inside a one-day window
        // starting at depositDt, each mapped by depositrsToDto. Only the two date bounds are
        // bound; no location value is passed.
        logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDtLocId()");
        List<MvDepositDto> dtos = new List<MvDepositDto>();
        IDbConnection conn = null;
        IDbCommand sqlCmd = null;
        IDataReader sqlDr = null;
        try
        {
          conn = _daoImpl.getDatabaseConnection();
          sqlCmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DEPOSIT_LIST_BY_DEPOSIT_ID);
          IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCmd, 2);
          int count=0;
          //1.make startparam parameter
          _daoImpl.PopulateIDbDataParameter(parameters[count++],"DEPOSIT_START_DT",depositDt);
          //2.make endparam parameter
          DateTime endDt= depositDt.AddDays(1);
          // The end bound is depositDt plus one day. A midnight depositDt covers that whole day,
          // while a depositDt carrying 14:00 moves both bounds, giving a window from 14:00 to
          // 14:00 the next day.
          _daoImpl.PopulateIDbDataParameter(parameters[count++], "DEPOSIT_END_DT", endDt);
          _daoImpl.AddRange(sqlCmd,parameters);
          sqlDr=sqlCmd.ExecuteReader();
          while(sqlDr.Read())
          {
            // The reader passed in is never null here, so every list entry is a filled DTO.
            dtos.Add(depositrsToDto(sqlDr));
          }
        }
        catch (Exception e)
        {
          logger.fatal("Exception in MvDepositDaoSql().getMvDepositListByDepositDtLocId():" + e);
          throw new Exception("Exception in MvDepositDaoSql().getMvDepositListByDepositDtLocId():" + e.Message, e);
        }
        finally
        {
          if(sqlCmd!=null)
            sqlCmd.Dispose();
          if(sqlDr!=null)
            sqlDr.Close();
          if (conn != null)
            conn.Close();
        }
        logger.debug("Exiting MvDepositDaoSql().getMvDepositListByDepositDtLocId()");
        return dtos;
      }

      /// <summary>
      /// This method returns MvDepositDto
      /// </summary>
      /// <param name="dr"></param>
      /// <returns>MvDepositDto</returns>
      private MvDepositDto depositrsToDto(IDataReader dr)
      {
        // Copies the current reader row into a new MvDepositDto, or returns null for a null
        // reader.
        logger.debug("entering MvDepositDaoSql().depositrsToDto()");
        MvDepositDto dto = null;
        if (dr != null)
        {
          dto = new MvDepositDto();
          dto.CreateTs =_daoImpl.getDateTimeValue(dr, "CREATE_TS");
          dto.CreateUserid =_daoImpl.getStringValue(dr, "CREATE_USERID");
          dto.DepId =_daoImpl.getIntValue(dr, "DEP_ID");
          dto.DepositDt =_daoImpl.getDateTimeValue(dr, "DEPOSIT_DT");
          // The CAD amount goes to EndFlAmtCad, and the USD column END_FL_AMT_USD goes to
          // USEndFlAmt.
          dto.EndFlAmtCad =_daoImpl.getDecimalValue(dr, "END_FL_AMT_CAD");
          dto.USEndFlAmt=_daoImpl.getDecimalValue(dr, "END_FL_AMT_USD");
          dto.LastUpdTs =_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
          dto.LastUpdUserid =_daoImpl.getStringValue(dr, "LAST_UPD_USERID");
          dto.LocId =_daoImpl.getStringValue(dr, "LOC_ID");
          dto.BusDt =_daoImpl.getDateTimeValue(dr, "BUS_DT");
          dto.WorkstationId =_daoImpl.getStringValue(dr, "WORKSTATION_ID");
          dto.OfficeId =_daoImpl.getStringValue(dr, "OFFICE_ID");
          // The deposit status sequence number and indicator are copied as read; no status is
          // derived here.
          dto.DepStatSeqNbr =_daoImpl.getIntValue(dr, "DEP_STAT_SEQ_NBR");
          dto.DepStatInd =_daoImpl.getStringValue(dr, "DEP_STAT_IND");
        }
        logger.debug("Exiting MvDepositDaoSql().depositrsToDto()");
        return dto;
      }

      /// <summary>
      /// This method returns List of Invoice dtos
      /// </summary>
      /// <param name="account_nbr"></param>
      /// <returns>List<EntInvoiceDto></returns>
      public List<EntInvoiceDto> fetchInvoicedAuditDetails(int account_nbr)
      {
        // Reads the invoices returned by SQL_FETCH_AUDIT_INVOICE_DETAILS for one account number.
        // Each row is mapped through invoicersToDto, giving an empty list when the account has
        // none.
        logger.debug("entering SupplementDaoSql().fetchInvoicedAuditDetails()");
        List<EntInvoiceDto> invoicedtlLst = new List<EntInvoiceDto>();
        IDbConnection sqlConn = null;
        IDbCommand sqlCmd = null;
        IDataReader sqlDR = null;
        try
        {
          sqlConn = _daoImpl.getDatabaseConnection();
          sqlCmd = _daoImpl.CreateIDbCommand(sqlConn, SQL_FETCH_AUDIT_INVOICE_DETAILS);
          // A single placeholder, ACCOUNT_NBR, is bound in slot 0.
          IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCmd, 1);
          int count=0;
          _daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",account_nbr);
          _daoImpl.AddRange(sqlCmd,parameters);
          sqlDR=sqlCmd.ExecuteReader();
          while (sqlDR.Read())
          {
            invoicedtlLst.Add(invoicersToDto(sqlDR));
          }
        }
        catch (Exception e)
        {
          // Wraps the failure with the method name and keeps the original as the inner exception.
          logger.fatal("Exception in SupplementDaoSql().fetchInvoicedAuditDetails():" + e);
          throw new Exception("Exception in SupplementDaoSql().fetchInvoicedAuditDetails():" + e.Message, e);
        }
        finally
        {
          if(sqlCmd!=null)
            sqlCmd.Dispose();
          if(sqlDR!=null)
            sqlDR.Close();
          if (sqlConn != null)
            sqlConn.Close();
        }
        logger.debug("Exiting SupplementDaoSql().fetchInvoicedAuditDetails()");
        return invoicedtlLst;
      }

      /// <summary>
      /// This method returns EntInvoiceDto
      /// </summary>
      /// <param name="dr"></param>
      /// <returns>EntInvoiceDto</returns>
      private EntInvoiceDto invoicersToDto(IDataReader dr)
      {
        // Copies the current reader row into a new EntInvoiceDto, or returns null for a null
        // reader.
        logger.debug("entering SupplementDaoSql().invoicersToDto()");
        EntInvoiceDto dto = null;
        if (dr != null)
        {
          dto = new EntInvoiceDto();
          dto.InvoiceNo = _daoImpl.getIntValue(dr, "INVOICE_NBR");
          // AccountNo comes from the column named CAN, not ACCOUNT_NBR, so the query must return
          // that name.
          dto.AccountNo = _daoImpl.getIntValue(dr, "CAN");
          dto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
          dto.InvoiceStatus = _daoImpl.getStringValue(dr, "INVOICE_STATUS");
          dto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
          dto.ProgramArea = _daoImpl.getStringValue(dr, "PROGRAM_AREA");
          dto.BatchFlg = _daoImpl.getStringValue(dr, "BATCH_F");
          // Original, due, rounded-due and adjustment amounts are each read in both CAD and USD,
          // except the rounded amount, which has only USD.
          dto.OriginalInvoiceAmtCad = _daoImpl.getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_CAD");
          dto.OriginalInvoiceAmtUsd = _daoImpl.getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_USD");
          dto.InvoiceAmtDueCad = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_CAD");
          dto.InvoiceAmtDueUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_USD");
          dto.InvoiceAmtDueRoundedUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_ROUNDED_USD");
          dto.InvoiceAdjAmtCad = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_CAD");
          dto.InvoiceAdjAmtUsd = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_USD");
          // Description is filled from PROGRAM_TXN_DATA, read as a string exactly as stored.
          dto.Description = _daoImpl.getStringValue(dr, "PROGRAM_TXN_DATA");
        }
        logger.debug("Exiting SupplementDaoSql().invoicersToDto()");
        return dto;
      }
      #endregion
    }
}
