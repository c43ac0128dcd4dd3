/*
 * Declares one void renewal command. reinstatementInactiveDate defaults to default(DateTime),
 * which is DateTime.MinValue, so callers that omit it pass that value and never null.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IFleetSupplementCommandService
    {
        void straightRenewal(SessionContext irpSessionContext, string remoteAddr,
                                   AppErrors errors,
                                  SessionDocumentVo sessionDocumentVo, DateTime reinstatementInactiveDate = default(DateTime));
    }
}
