/*
 * Declares 20 classes in DalteRio.Models with no members, base types or methods, so an instance
 * holds no data and no two of them share anything.
 */
namespace DalteRio.Models
{
    public class PosContentModel
    {
    }

    public class CreatePosOrderModel
    {
    }

    public class PosOrderSummaryModel
    {
    }

    public class AddPOSProductModel
    {
    }

    public class AddPOSCustomerModel
    {
    }

    public class AddPOSDiscountModel
    {
    }

    public class AddPOSNoteModel
    {
    }

    public class AddPOSPartyModel
    {
    }

    public class AddPOSTipModel
    {
    }

    /// <summary>
    /// Although its name calls it a result, it has no flag or message to return.
    /// </summary>
    public class ProductOptionsCheckResult
    {
    }

    public class PosCashUpContentModel
    {
    }

    /// <summary>
    /// This is a separate type from PosCashUpContentModel above; the two names differ in casing and
    /// suffix, so take care to pick the right one.
    /// </summary>
    public class POSCashUpModel
    {
    }

    public class PayoutModel
    {
    }

    public class PayoutTableModel
    {
    }

    public class PosHistoryContentModel
    {
    }

    public class PosReportContentModel
    {
    }

    public class PosReportDrawerTableModel
    {
    }

    public class PosReportPaymentTableModel
    {
    }

    public class PosReportProductTableModel
    {
    }

    public class PosReportStaffTableModel
    {
    }
}
