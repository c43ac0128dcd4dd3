/*
 * Derives from IRPHeaderVM without adding anything, so every header member comes from that base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Configuration;


using Utility.Standard.Dto.OO;
using Utility.Standard.Extensions;
using Utility.Core.Util;

namespace Utility.Core.Models.OO
{
    public class PermitHeaderVM: IRPHeaderVM
    {
    }
}
