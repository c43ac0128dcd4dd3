using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using PermitGenUtil.Util;
using SortDirection = System.Web.UI.WebControls.SortDirection;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the WorkQueue table. This interface
/// defines the contract that has to be implemented for managing the WorkQueue table. The
/// data managed by this table is encapsulated in the ODWorkQueueDto class.
public interface ODWorkQueueDao {

  /// <summary>
  /// Reads the current highest queue id, which callers use to number a new queue entry.
  /// </summary>
  int GetMaxQueueId();

  void insertWorkQueue(ODWorkQueueDto workQueueDto);

  /// <summary>
  /// The ref totalCount gives the number of matches across all pages. The role list and view flags
  /// limit which queue entries the user can see.
  /// </summary>
  DataSet getDsForWorkQueue(int pageindex, int pagesize, string sortexpression, SortDirection direction, ref int totalCount, int accNo, int cvor, string NSCNo, string legalName, string dbaName, int appNo, DateTime appSubmitFromDate, DateTime appSubmitToDate, string permitVCENbr, DateTime permitFromEffDate, DateTime permitToEffDate, string createUser, string userType, string srvcloc, string PermitType, string applStatus, string WorkGroup, string PrimaryUser, string Approvalchk, string queuePriority, string queueType, List<MvRoleDto> roleDtoList, bool viewallrecordsinQueue, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem, string tagname);

  /// <summary>
  /// Count for the queue inquiry. Its parameter list is not the same as getDsForWorkQueue's, so the
  /// two totals can differ.
  /// </summary>
  int getWorkQueueDtosCountForInquiry(int accno, int applno, int cvor, string legalName, string srvcLoc, DateTime applDate, string applStatus, string qPriority, string qtype, string permitType, string primWrkgrp, string primUser, string createUser, string NscNo, string Approvalchk, List<MvRoleDto> roleDtoList, bool viewallRecordsinQueue, List<string> availableQTypes, List<string> defaultwrkgrp, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem);
    
  void updateWorkQueue(ODWorkQueueDto odWorkQueueDto);
  ODWorkQueueDto getWorkQueueDto(int queueId);
  List<ODWorkQueueDto> getWorkQueueDtoFromApplicationNbrs(List<int> applicationNbrs);
  /// <summary>
  /// Gives the next cycle number for queueid.
  /// </summary>
  int getNewWorkQueueCycle(int queueid);
  void deleteWorkQueueDto(int queueId);
  List<int> getHoldedQueueIdForApproval(DateTime date);
  /// <summary>
  /// Returns held queue ids, leaving out any in ExcludeQueueids.
  /// </summary>
  List<int> getHoldedQueueIdForSubmit(DateTime date , List<int> ExcludeQueueids);
  }
}
