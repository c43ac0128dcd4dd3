/*
 * Declares a bulk update of refund transactions that takes an array and returns a bool, plus a
 * delete by refund transaction id.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
  public interface IRefundTransCommandService
    {
        Boolean updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal, SessionContext context);

        void deleteMcsRefundTransDto(int refundTransId);
    }
}
