/*
 * Declares a date lookup by batch code and a check of a driver-daily DTO that reports its result
 * as a string rather than AppErrors.
 */
using System;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IPermitDriverDailyQueryService
    {
        DateTime getFromDateforPermitCviewDaily(string BatchCode);
        String validateMandatoryFields(PermitDriverDailyDto permitDriverDailyDto);
    }
}
