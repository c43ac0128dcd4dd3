/*
 * Declares reads and writes for CdPermitFeeTypeDto records scoped by base jurisdiction. Besides
 * single insert, get and update, it has a batch update and a delete that report a Boolean result,
 * lists by jurisdiction or fee operation, and the two Boolean checks checkIntoPermitDefFee and
 * checkIntoPermitSupFee.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using GenUtil;
using GenUtil.Dto.OO;
using System.Data.Common;

namespace PermitDataLayer.Dao
{
	public interface CdPermitFeeTypeDao
	{
		void insertCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto);
		CdPermitFeeTypeDto getCdPermitFeeTypeDto(String baseJur, String feeType);
		void updateCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto);
        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(String baseJur, String feeOperation);
        /// <summary>
        /// Returns one sorted page of fee-type rows as a DataSet; the Int32 count method below
        /// takes the same jurisdiction without the sort and paging arguments.
        /// </summary>
        DataSet getFeeTypeTableRecordDS(String basejur, String sortexpression, SortDirection direction,
            Int32 pagesize, Int32 pageindex);
        Int32 getFeeTypeTableRecordDSCount(String basejur);
        Boolean updatePermitFeeType(List<CdPermitFeeTypeDto> dtoList);
        Boolean deleteFromPermitFeeType(String baseJur, String feeType);
        Boolean checkIntoPermitDefFee(String baseJur, String feeType);
        Boolean checkIntoPermitSupFee(String FeeCategory);
        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList(string baseJur);
    }
}
