using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;


namespace GenDataLayer.Standard.Dao
{    
   /// <summary>
   /// Contract for miscellaneous service fees, keyed by account, session and service fee type, all
   /// passed as strings.
   /// </summary>
   public interface McsMiscellaneousFeeDao
   {
       void insertMcsMiscellaneousFeeDto(McsMiscellaneousFeeDto mcsMiscellaneousFeeDto);

       McsMiscellaneousFeeDto getMcsMiscellaneousFeeDto(string accountNbr, string sessionNbr, string srvcFeeType);

       /// <summary>
       /// To get only one row for letters and labs data for inquiry
       /// </summary>
       McsMiscellaneousFeeDto getMcsMiscellaneousFeeForInquiryDto(string accountNbr, string sessionNbr,string srvctype);

       void updateMcsMiscellaneousFeeDto(McsMiscellaneousFeeDto mcsMiscellaneousFeeDto);
        
       void deleteMcsMiscellaneousFeeDto(string accountNbr, string sessionNbr, string srvcFeeType);
        
       /// <summary>
       /// To get data with respect to session number for ledger
       /// </summary>
       List<McsMiscellaneousFeeDto> getMiscellaneousDtoForLedger(int sessionNo,int TransID);

       /// <summary>
       /// Report rows for a date range, filtered by location, user and fee type.
       /// </summary>
       DataSet getMiscellaneousDtoForReport(DateTime startDate, DateTime endDate, string locId, string userID, string feeType);

       /// <summary>
       /// Returns every fee row for an account, invoice and session.
       /// </summary>
       List<McsMiscellaneousFeeDto> getMcsMiscellaneousFeeDtoList(string AccountNumber, string Invoice, string SessionNbr);
    } // interface MCS_MISCELLANEOUS_FEEDao
}
