using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Enterprise;
using PermitGenUtil.Util;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the Payment table. This interface
/// defines the contract that has to be implemented for managing the Payment table. The
/// data managed by this table is encapsulated in the PaymentDto class.
public interface PaymentDao {

  /// <summary>
  /// Hands out a new financial transaction id, which callers use as the key for a new payment.
  /// </summary>
  int getNewFinancialTransId();

  void insertPayment(PaymentDto paymentDto);

  /// <summary>
  /// Hands out a new payment reference id.
  /// </summary>
  int getNewPayRefId();

  PaymentDto getPayment(int financialTransId);
  
  List<PaymentDto> getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice);

  List<PostPaymentSearchDto> fetchPostPaymentSearchDtos(int PermitAccountNo, string PermitCode, int PermitNo, int PermitYear);
  /// <summary>
  /// Adds up the payment amounts under payrefNo; the result is a double.
  /// </summary>
  double getTotalAmount(int payrefNo);
    List<DailyPaymentLogVo> getDailyPaymentLogVos(DateTime payReceiptDate);
 List<DailyPaymentLogVo> getWklyRvnuVos(DateTime fromdate, DateTime todate);
}
}
