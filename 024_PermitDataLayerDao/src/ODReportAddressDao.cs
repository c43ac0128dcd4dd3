using System;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the ReportAddress table. This interface
/// defines the contract that has to be implemented for managing the ReportAddress table. The
/// data managed by this table is encapsulated in the ODReportAddressDto class.
public interface ODReportAddressDao {

  void insertReportAddress(ODReportAddressDto reportAddressDto);
  /// <summary>
  /// Keyed by account, report sequence and permit UID together.
  /// </summary>
  ODReportAddressDto getReportAddress(int can, int reportSeqNbr, int permitUID);
}
}
