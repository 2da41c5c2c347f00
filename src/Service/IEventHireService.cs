/*
 * Declares event hire operations: paged listing, invoices for a contact, and creating, updating,
 * starting, closing and deleting hires. It also handles filter updates and Excel export.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IEventHireService
    {
        EventHireContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        List<InvoiceNumberModelEvent> Invoices(int contactId);
        bool Create(eventhire model);
        bool Update(eventhire model);
        bool StartEventHire(int eventhireId);
        /// <summary>
        /// Deletion takes both the hire id and an order id.
        /// </summary>
        bool DeleteEventHire(int eventhireId, int orderId);
        bool UpdateFilters(FilterUpdateModel model);
        /// <summary>
        /// Both close methods take the whole eventhire model, not just an id.
        /// </summary>
        bool CloseEventHire(eventhire model);
        bool UpdateCloseEventHire(eventhire model);
        byte[] ExportToExcel(string searchTerm = "");
        List<eventhire> GetFilteredEventHire(string searchTerm);

    }
}
