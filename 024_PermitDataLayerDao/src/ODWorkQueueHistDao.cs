using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the WorkQueueHist table. This interface
/// defines the contract that has to be implemented for managing the WorkQueueHist table. The
/// data managed by this table is encapsulated in the ODWorkQueueHistDto class.
public interface ODWorkQueueHistDao {

  /// <summary>
  /// Reads the current highest history id, which callers use to number a new history row.
  /// </summary>
  int GetMaxHistoryId();

  void insertWorkQueueHist(ODWorkQueueHistDto workQueueHistDto);
  List<ODWorkQueueHistDto> getWorkQueueHistDto(int queueId);
  /// <summary>
  /// The ref totalCount carries the total number of rows for the queue.
  /// </summary>
  DataSet getDsWorkQueueHistForInquiry(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, ref int totalCount, int queueid);
  int getWorkQueueHistDtosCountForInquiry(int can, int permitno, string permitStatus, int usdot, string plateNo, string permitstr, string clerkName, string issuedTo);
  List<string> getUsersInQueue(int queueId);
  void deleteWorkQueueHistDtoByHistryUid(int histryUId);
  DataSet getQueueLastUpdatedDT(int applicationNo);
}
}
