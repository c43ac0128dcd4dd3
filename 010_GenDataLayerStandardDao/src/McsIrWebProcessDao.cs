/*
 * Declares data access for McsIrWebProcessDto records. Insert and update take the whole dto, while
 * lookup and delete take key fields. The interface also has a maximum-uid query, two paged DataSet
 * searches, supplement and location lookups, and updates for the assignee and location fields.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;


namespace GenDataLayer.Standard.Dao
{
    public interface McsIrWebProcessDao
    {

        /// <summary>
        /// Returns void, so failures reach the caller only as exceptions.
        /// </summary>
        void insertMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);

        /// <summary>
        /// Keyed by accountNbr, flExpCcyy, flNbr, supNbr and webUserid, with no fleet month.
        /// </summary>
        McsIrWebProcessDto getMcsIrWebProcessDto(int accountNbr, Int16 flExpCcyy,
            Int16 flNbr, Int16 supNbr, string webUserid);

        void updateMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);

        /// <summary>
        /// Needs createTs, flExpMm and uid1 as well as the keys the getter uses.
        /// </summary>
        void deleteMcsIrWebProcessDto(int accountNbr, DateTime createTs, Int16 flExpCcyy, Int16 flExpMm,
                                             Int16 flNbr, Int16 supNbr, int uid1, string webUserid);

        /// <summary>
        /// Takes no filter arguments.
        /// </summary>
        int getMaxUid();

        /// <summary>
        /// CurrentIndex and BlockSize come first and ref totalCount last. serviceProviderId narrows
        /// the list in addition to the account and fleet fields.
        /// </summary>
        DataSet getMcsIrWebProcessDtoList(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int accountNbr, Int16 fleetNbr, Int16 fleetCcyy, Int16 flExpMm, Int16 supNbr, string legalName, int serviceProviderId, ref int totalCount);

        /// <summary>
        /// Here currentindex comes after the filters. isExcludeClosed, SupplementStatus and
        /// AssignUserId follow ref totalCount.
        /// </summary>
        DataSet getGridForPending(int accNo, string suppType, string status, DateTime fromDate, DateTime toDate, string servLoc,
         string cmvFltType, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count,
         ref int totalCount, bool isExcludeClosed, string SupplementStatus, string AssignUserId);

        #region Methods to get Suppliment number,assigned user for new 
        /// <summary>
        /// To Get SupplimentNo
        /// </summary>
        string getSupplementForPending(int accountNbr, int fltExpYear, int flNbr, int supNbr);

        /// <summary>
        /// To update Suppliment number,assigned user for new 
        /// </summary>
        void updateAssigneeUserInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);
        #endregion
        /// <summary>
        /// To Get location data for new
        /// </summary>
        DataSet getLocationData(int accountNbr, int flNbr, int fltExpMonth, int fltExpYear, int supNbr);

        /// <summary>
        /// To update data for new
        /// </summary>
        void updateLocationInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);

    } // interface MCS_IR_WEB_PROCESSDao

}
