/*
 * Declares the same execute signature as the connector contract, taking a UICInput with a
 * SessionContext and returning a UICOutput.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace GenOutbound.Standard.UICService.Service.IQuery {
    public interface IUICConnectorQueryService {

        UICOutput execute(UICInput input, SessionContext sentContext);

    }
}
