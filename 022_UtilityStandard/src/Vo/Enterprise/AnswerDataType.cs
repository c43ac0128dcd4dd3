/*
 * Kinds of value an answer can hold: text, number, date, date-time or email.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public enum AnswerDataType
    {
        String,
        Number,
        Date,
        DateTime,
        Email
    }
}
