/*
 * Declares event planning operations: list and detail pages, events with their products, proposal
 * items and costing, filters, Excel export, and creating an invoice from a proposal.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IEventPlannerService
    {
        EventPlannerContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        EventPlannerDetailsContentModel DetailsPageContent(int eventId);
        /// <summary>
        /// Create returns an int, while Update and Delete return bool.
        /// </summary>
        int Create(eventplanner model);
        bool Update(eventplanner model);
        bool Delete(int eventPlannerId);
        bool EventPlannerProductCreate(eventplannerproduct model);
        bool EventPlannerProductUpdate(eventplannerproduct model);
        bool EventPlannerProductDelete(int eventplannerproductId);
        bool UpdateEventPlannerCosting(eventplannercosting model);
        bool UpdateFilters(FilterUpdateModel model);
        byte[] ExportToExcel(string searchTerm = "");
        List<eventplanner> GetFilteredEventPlanner(string searchTerm);
        /// <summary>
        /// The item create and update methods take eventplannerproposal models.
        /// </summary>
        bool EventPlannerItemCreate(eventplannerproposal model);
        bool EventPlannerItemUpdate(eventplannerproposal model);
        bool EventPlannerItemDelete(int eventplanneritemId);
        /// <summary>
        /// Needs both a contact id and an event id.
        /// </summary>
        bool CreateInvoiceFromProposal(int contactId, int eventId);
    }
}
