/*
 * Declares lead operations: paged listing, details, create, update and delete, filter updates with
 * a lead-specific model, Excel export and map markers.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface ILeadService
    {
        LeadContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        LeadDetailsContentModel DetailPageContent(int leadId);
        bool Delete(int leadId);
        /// <summary>
        /// Create and Update take the same LeadUpdateModel, but Create returns an int rather than a
        /// bool.
        /// </summary>
        int Create(LeadUpdateModel model);
        bool Update(LeadUpdateModel model);
        bool UpdateFilters(LeadFilterUpdateModel model);
        byte[] ExportToExcel(string searchTerm = "");
        List<lead> GetFilteredLead(string searchTerm);

        List<LeadMapMarkerModel> GetLeadMapMarkers();
    }
}
