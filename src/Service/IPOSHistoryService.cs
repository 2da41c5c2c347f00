/*
 * Declares POS order history: paged data, filters, deleting an order, issuing a credit note and
 * Excel export.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IPOSHistoryService
    {
        PosHistoryContentModel HistoryData(int page = 0, int pageSize = 10);
        bool UpdateHistoryFilters(FilterUpdateModel model);
        bool Delete(int posorderId);
        /// <summary>
        /// Takes the POS order id, a reason, an amount, a discount flag and a credit type string.
        /// </summary>
        bool CreatePosCreditNote(int posOrderId, string reasonCredit, decimal creditAmount, bool isDiscount, string creditType);
        byte[] ExportToExcel();
    }
}
