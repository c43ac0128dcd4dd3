using System;
using System.Data;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the PermitVeh table. This interface
/// defines the contract that has to be implemented for managing the PermitVeh table. The
/// data managed by this table is encapsulated in the ODPermitVehDto class.
public interface ODPermitVehDao {

  void insertPermitVeh(ODPermitVehDto permitVehDto);
  /// <summary>
  /// Returns every vehicle on one supplement of a permit, since a permit can list many vehicles.
  /// </summary>
  ODPermitVehDto[] getPermitVehDto(int accountNbr, string permitCD, short permitCCYY, int seqNbr, short supNbr);
  int UpdatePermitVehicle(ODPermitVehDto oDPermitVehDto);
  ODPermitVehDto getsingleRecord(int accountno, string permitcode, short permityear, int seqno, short suppno, int vehId, int vehUId);
  /// <summary>
  /// Deletes only the vehicle that has the given unit number.
  /// </summary>
  void deleteOdowVehicle(int accountno, string permitcode, short permityear, int seqno, short suppno, string unitno);
  /// <summary>
  /// This overload has no unit number and deletes every vehicle on the supplement.
  /// </summary>
  void deleteOdowVehicle(int accountno, string permitcode, short permityear, int seqno, short suppno);
  /// <summary>
  /// Pages through rows starting at startIndex and returns count rows; fromPrg names the calling
  /// screen.
  /// </summary>
  DataSet fetchPermitVehicleForInquiryTree(int acctNbr, short permityear, int startIndex, string fromPrg, int count);
  int fetchPermitVehicleCountForInquiryTree(int acctNbr, short permityear, string fromPrg);
  ODPermitVehDto[] getPermitVehDtoForRenewal(int accountNbr, string permitCD, short permitCCYY, int seqNbr);
}
}
