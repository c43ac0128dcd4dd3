/*
 * Contract for changing admin fee, service fee and exchange rate records through their DTOs. The
 * two AdminFee writers return a bool and the rest return nothing. Service-fee admin fee inserts
 * and exchange rate inserts also take a SessionContext, and one update is keyed by a separate
 * service expiry date.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IAdminFeeCommandService
    {
        bool InsertAdminFee(AdminFeeDto adminFeeDto);
        bool UpdateAdminFee(AdminFeeDto adminFeeDto);
        void insertAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto, SessionContext context);
        void updateAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto);
        void insertExchRate(ExchRateDto exchRateDto, SessionContext context);
        void updateExchRate(ExchRateDto exchRateDto);
        void deleteExchRate(ExchRateDto exchRateDto);
        void deleteServiceFee(ServiceFeeDto serviceFeeDto);
        void updateAdminFeesForServiceFeebySrviceExpDate(ServiceFeeDto serviceFeeDto, System.DateTime srvcExpDt);
    }
}
