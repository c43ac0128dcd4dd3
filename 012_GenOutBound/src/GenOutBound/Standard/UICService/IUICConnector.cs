/*
 * Declares a single execute call that takes a UICInput together with the caller's SessionContext
 * and returns a UICOutput.
 */
using System.ServiceModel;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace GenOutbound.Standard.UICService {
    public interface IUICConnector {
        UICOutput execute(UICInput input, SessionContext sentContext);
    }
}
