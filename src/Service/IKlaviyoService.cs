/*
 * Declares the Klaviyo integration: syncing one contact or all of a company's contacts, reading
 * and removing a company's connection data, and saving API setup keys.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IKlaviyoService
    {
        Task<string> SyncContactToKlaviyo(contact localContact);
        Task SyncAllContactsToKlaviyo(int companyId);
        KlaviyoConnectModel GetKlaviyoData(int companyId);
        bool DisconnectKlaviyo(int companyId);
        /// <summary>
        /// Unlike the other members, setup takes no company id.
        /// </summary>
        Task SaveKlaviyoSetup(string privateApiKey, string accountId, string publicApiKey);
    }
}
