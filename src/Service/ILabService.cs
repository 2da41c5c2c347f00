/*
 * Declares lab operations: paged listing, create, update, marking items sent and received,
 * deletion, filters and Excel export.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface ILabService
    {
        LabContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool Create(lab model);
        bool Update(lab model);
        bool UpdateSend(lab model);
        /// <summary>
        /// The received and delete steps return Task and must be awaited, unlike the sent update.
        /// </summary>
        Task<bool> UpdateReceived(UpdateLabReceivedModel model);
        Task<bool> DeleteLab(int labId);
        bool UpdateFilters(FilterUpdateModel model);
        byte[] ExportToExcel(string searchTerm = "");
        List<lab> GetFilteredLab(string searchTerm);
    }
}
