using System;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the Report table. This interface
/// defines the contract that has to be implemented for managing the Report table. The
/// data managed by this table is encapsulated in the ODReportDto class.
public interface ODReportDao {

  void insertReport(ODReportDto reportDto);
  /// <summary>
  /// Hands out the next report sequence, used as the key when a report is inserted.
  /// </summary>
  int getNewReportSeqId();
  ODReportDto getReport(int accountNbr);
}
}
