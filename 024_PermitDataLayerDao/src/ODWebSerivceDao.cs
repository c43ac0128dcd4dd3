using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the WebSerivce table. This interface
/// defines the contract that has to be implemented for managing the WebSerivce table. The
/// data managed by this table is encapsulated in the ODWebServiceDto class.
public interface ODWebSerivceDao {

  List<ODWebServiceDto> getPermitsForCan(int accountNumber);
  ODWebServiceDto getPermitsForPermitNumber(string permitNumber);
}
}
