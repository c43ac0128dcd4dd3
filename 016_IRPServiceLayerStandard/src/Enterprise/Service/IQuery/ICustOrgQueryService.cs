using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
   /// <summary>
   /// Query-side lookup of a customer organisation by its number.
   /// </summary>
   public interface ICustOrgQueryService
   {
       /// <summary>
       /// Same signature as the command service version; keep them matching.
       /// </summary>
       MvCustOrgDto getMvCutOrgDto(int can);
   }
}
