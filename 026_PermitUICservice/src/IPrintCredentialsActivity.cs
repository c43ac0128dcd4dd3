/*
 * Declares a WCF contract that returns a PDF for printing, given a request.
 */
using System.ServiceModel;
using GenUtil.Dto.vo;

namespace PermitUIC.service
{
    [ServiceContract]
    interface IPrintCredentialsActivity
    {
        [OperationContract]
        GetPDFResponse getPDFForPrinting(GetPDFRequest request);
    }
}
