/*
 * Declares a key-value store that also carries a success flag and a description. Its get method
 * takes an object key, while put takes a string key.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public interface CelticMap
    {
        object get(object key);
        void put(string key, object value);
        void setSuccessfulStatus();
        void setUnSuccessfulStatus(string description);
        bool isSuccessful();
        void setDescription(string description);
        string getDescription();
    }
}
