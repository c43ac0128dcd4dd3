/*
 * Declares data access for McsSmartCountyDto records, with a plain insert and a separate
 * insertMcsSmartCountyDtoToHist. The list read and delete both work on a fromDate to toDate range,
 * and the single fetch uses the account, admFeeType, expiry and supplement key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface McsSmartCountyDao
    {

        void insertMcsSmartCountyDto(McsSmartCountyDto mcsSmartCountyDto);
        void insertMcsSmartCountyDtoToHist(McsSmartCountyDto mcsSmartCountyDto);
        void deleteMcsSmartCountyDtosByDate(DateTime fromDate, DateTime toDate);
        McsSmartCountyDto getMcsSmartCountyDto(int accountNbr, string admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        List<McsSmartCountyDto> getMcsSmartCountyDtosByDate(DateTime fromDate, DateTime toDate);


    }
}
