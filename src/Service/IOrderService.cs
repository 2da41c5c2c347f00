/*
 * Declares order operations: listing and details, order lines, quotes, statements, credit notes,
 * picking lists and payment dates. It also covers filters, Excel exports, couriers, keg
 * allocation, contact summaries and a default sales rep. OrderFigures returns net, deposit, VAT
 * and total as one tuple.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IOrderService
    {
        OrderContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        OrderDetailsContentModel DetailsPageContent(int orderId);
        int Create(order model);
        bool Update(order model);
        bool Delete(int orderId);
        /// <summary>
        /// Creating a line takes an ItemsOnOrderModel, while updating takes an orderproduct.
        /// </summary>
        bool OrderProductCreate(ItemsOnOrderModel model);
        bool OrderProductUpdate(orderproduct model);
        bool OrderProductDelete(int orderproductId);
        OrderStatementModel Statement(int clientId);
        /// <summary>
        /// Quote and QuoteExport take an int type alongside the order id.
        /// </summary>
        OrderDetailsContentModel Quote(int orderId, int type);
        OrderDetailsContentModel QuoteExport(int orderId, int type);
        CreditNoteModel CreditNote(int creditNoteId);
        PickingListModel PickingList(int id);
        /// <summary>
        /// The export form takes a company id, while PickingList takes a single id.
        /// </summary>
        PickingListModel PickingListExport(int CompanyId);
        OrderStatementModel GetUnpaidInvoicesForAllCustomers();
        /// <summary>
        /// Takes the client, the order date and a payment term string, and returns a DateTime.
        /// </summary>
        DateTime PaymentDate(int clientId, DateTime OrderDate, string PaymentTerm);
        bool UpdateFilters(FilterUpdateModel model);
        bool CreditNoteAdd(ordercreditnote model);
        bool CreditNoteDelete(int creditNoteId);
        bool MarkCreditNoteAsUsed(int creditNoteId);
        byte[] ExportToExcel(string searchTerm = "");
        List<order> GetFilteredOrder(string searchTerm);
        int CreateOrderCourier(string name);
        byte[] ExportStatement(int contactId, string searchTerm = "");
        /// <summary>
        /// Takes the order id, the order line id and the list of chosen keg ids.
        /// </summary>
        bool AllocateOrderProductKegs(int orderId, int orderProductId, List<int> selectedKegIds);
        OrderDetailsContentModel GetContactSummary(int contactId);
        int DefaultSalesRepId(int contactId);
        /// <summary>
        /// An order's net, deposit, VAT and total over the given lines, as the order page totals them.
        /// </summary>
        (decimal Net, decimal Deposit, decimal VAT, decimal Total) OrderFigures(order order, List<orderproduct> lines);
    }
}
