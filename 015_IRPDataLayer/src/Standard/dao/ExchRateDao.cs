/*
 * Declares exchange-rate storage: lookups and changes that take and return ExchRateDto, a full
 * listing, and a decimal rate for a given date.
 */
using System;
using Utility.Standard.Dto.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface ExchRateDao
    {
        ExchRateDto getExchRate(ExchRateDto exchRateDto);

        ExchRateDto[] fetchExchRate();

        void updateExchRate(ExchRateDto exchRateDto);

        void insertExchRate(ExchRateDto exchRateDto);

        void deleteExchRate(ExchRateDto exchRateDto);

        ExchRateDto fetchExchForValidation(ExchRateDto exchRateDto);

        decimal getCurrentExchangeRate(DateTime currentDate);
    }
}
