using System;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the ODPrismCensus table. This interface
/// defines the contract that has to be implemented for managing the ODPrismCensus table. The
/// data managed by this table is encapsulated in the ODPrismCensusDto class.
public interface ODPrismCensusDao {

  ODPrismCensusDto checkPrismCensus(int US_DOT_NBR, string TIN_NBR);
  /// <summary>
  /// The TIN here is an int, while checkPrismCensus takes it as a string.
  /// </summary>
  ODPrismCarrierDto checkPrismCarrier(int usdotNo, int tinNo);
  ODPrismVehicleDto checkPrismVehicle(int USDOT_NBR, string VIN);
}
}
