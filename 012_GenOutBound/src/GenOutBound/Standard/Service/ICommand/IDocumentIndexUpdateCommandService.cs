/*
 * Declares one string-returning call that takes a document id, a jurisdiction, fieldName and
 * fieldValue arrays, and user, password, location, token and preference strings.
 */
#pragma warning disable 1591

namespace GenOutbound.Standard.Service.ICommand
{
    public interface IDocumentIndexUpdateCommandService
    {
        string generateUpdateDocumentIndex(long documentId, string jurisdiction, string[] fieldName, string[] fieldValue, string userId, string password, string userLocation, string tokenId, string userPref);
    }
}
