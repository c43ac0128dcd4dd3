using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the SupplementFee table. This interface
/// defines the contract that has to be implemented for managing the SupplementFee table. The
/// data managed by this table is encapsulated in the ODSuppFeeDto class.
public interface ODSupplementFeeDao {

  void insertPermitSuppFee(ODSuppFeeDto suppFeeDto);
  /// <summary>
  /// adm_FeeType picks one fee row out of several on a supplement.
  /// </summary>
  ODSuppFeeDto getSupplementFee(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, string adm_FeeType, short permitMm);

  /// <summary>
  /// Deletes only the fee of type adm_FeeType.
  /// </summary>
  void deleteSupplementFee(int accountNumber, short permityear, int seqno, string permitcode, short suppNo, string adm_FeeType, short permitMm);
  /// <summary>
  /// Returns every fee row on the supplement.
  /// </summary>
  List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
}
}
