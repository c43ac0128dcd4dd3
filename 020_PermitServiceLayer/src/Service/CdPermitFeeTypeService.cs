/*
 * Declares the contract for maintaining permit fee types. It covers a paged DataSet search with
 * its Count method, insert, update, delete, a single lookup and a list lookup by base
 * jurisdiction. It also declares two bool checks against permit definition fees and supplement
 * fees. The write methods report their outcome as a bool.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
   public interface CdPermitFeeTypeService
    {
        /// <summary>
        /// isTimeOut must be assigned by every implementation because it is out. totalCount is ref,
        /// so the caller's value can be read and replaced. Unlike the similar searches in this
        /// layer, this one takes no permit month argument.
        /// </summary>
        System.Data.DataSet getFeeTypeRecordDS(int pageindex, int pagesize, string sortexpression,
            System.Web.UI.WebControls.SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba, 
            string Vinid, string platenbr, string titlenbr, string qType, string vehstatus, int invoiceno,
            out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, System.Collections.Generic.List<string> availableQTypes);
        int getFeeTypeRecordDSCount(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, System.Collections.Generic.List<string> availableQTypes);
        /// <summary>
        /// Updates a whole list of fee types in one call and returns a single bool for all of them.
        /// </summary>
        bool updatePermitFeeType(List<CdPermitFeeTypeDto> dtoList);
        bool deleteFromPermitFeeType(string baseJur,string feeType);
        bool insertIntoFeeType(CdPermitFeeTypeDto permitfeetypedto);
        CdPermitFeeTypeDto getFeeType(string baseJur, string feeType);
        /// <summary>
        /// Takes the same baseJur and feeType key as deleteFromPermitFeeType, so it can be called
        /// with that pair before a delete.
        /// </summary>
        bool checkIntoPermitDefFee(string baseJur, string feeType);
        bool checkIntoPermitSupFee( string FeeCategory);

        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList(string baseJur);
    }
}
