/*
 * Carries a list of address suggestions along with the zip, an argument string and the address
 * type they relate to.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.AddressSuggestion
{
    public class AddressSuggestionVM : BaseViewModel
    {
        public List<AddressSuggestionDto> addressSuggestionList { get; set; }
        public string zip { get; set; }
        public string Arguments { get; set; }
        public string AddressType { get; set; }
    }
}
