/*
 * Declares the point of sale. It loads screen data and edits an order's products, discount, tip,
 * note, customer and party. It also removes lines, builds summaries, changes tables, checks
 * product options, logs drawer openings and finishes an order with payments.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IPOSService
    {
        bool Main();
        PosContentModel PointOfSalesData();
        /// <summary>
        /// Finishing takes the order id, a list of payment models and a receipt email address.
        /// </summary>
        bool FinishPOSOrder(int posOrderId, List<CreatePosOrderModel> payments, string receiptEmail);

        /// <summary>
        /// Each of these updates returns an int rather than a bool.
        /// </summary>
        int UpdatePOSOrderProduct(AddPOSProductModel model);
        int UpdatePOSOrderDiscount(AddPOSDiscountModel model);
        int UpdatePOSOrderTip(AddPOSTipModel model);
        int UpdatePOSOrderNote(AddPOSNoteModel model);
        int UpdatePOSOrderCustomer(AddPOSCustomerModel model);
        int UpdatePOSOrderParty(AddPOSPartyModel model);

        int RemoveProduct(int posOrderProductId, int posOrderId);

        /// <summary>
        /// The table number is optional and defaults to null.
        /// </summary>
        PosOrderSummaryModel GetOrderSummary(int posOrderId, int? table = null);

        PosOrderSummaryModel ChangeTable(int table);

        Task<ProductOptionsCheckResult> CheckProductOptionsAsync(int productId);

        bool CreateDrawerHistory(string openMethod);
    }
}
