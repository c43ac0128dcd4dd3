/*
 * Enumerates answer value kinds with explicit integer values 0 to 4, so stored numbers stay fixed
 * if members are reordered.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.SelfRegistration
{
    public enum AnswerDataType
    {
        [Description("String")]
        String = 0,
        [Description("Numeric")]
        Number = 1,
        [Display(Name = "Date")]
        Date = 2,
        [Description("Date Time")]
        DateTime = 3,
        [Description("Email")]
        Email = 4,
    }
}
