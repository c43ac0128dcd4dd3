/*
 * Declares an empty subclass of PageHeaderModel that adds no members or behavior.
 */
using Microsoft.AspNetCore.Http;

using Utility.Core.Models.OO;
using Utility.Core.Util;

namespace Utility.Core.Models.OO
{
    public class OOPageHeaderModel : PageHeaderModel
    {
    }
}
