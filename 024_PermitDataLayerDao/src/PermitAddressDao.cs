using System;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the PermitAddress table. This interface
/// defines the contract that has to be implemented for managing the PermitAddress table. The
/// data managed by this table is encapsulated in the PermitAddressDto class.
public interface PermitAddressDao {

  /// <summary>
  /// flNbr picks the fleet the address belongs to.
  /// </summary>
  PermitAddressDto getAddress(int accountNbr, string addrType, string appTypeInd, short flNbr);
  /// <summary>
  /// serviceTs is part of the key, so it has to match the stored value.
  /// </summary>
  void deleteFleetAddress(int accountNbr, short fleetNo, string appType, string addType, DateTime serviceTs);
}
}
