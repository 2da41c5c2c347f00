/*
 * Builds the current company's report tables and their spreadsheet exports. PageContent checks the
 * "Reports" page access, then returns the report titles grouped by section. The private loaders
 * read one kind of company row each, filtered by Database.CurrentCompanyId(): orders with their
 * lines, contacts, suppliers, purchase orders with lines, stock movements, products and raw
 * products. Small helpers then derive order totals, stock on hand, percentages, and month and week
 * labels. Report sorts the finished rows by a named column, and Excel puts the column names in
 * front of the rows. Each Export method passes the model from its matching Get method through
 * Excel, so an export sorts the same way as the on-screen table for the same arguments.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    /// <summary>
    /// The 25 reports of the current company. Each Get* builds its rows and hands them to Report,
    /// which sorts them; each Export* writes the same table to an .xlsx through Excel.
    /// </summary>
    public partial class ReportService : IReportService
    {
        private readonly ApplicationDbContext _database;
        /// <summary>
        /// Supplies the company id that every loader below filters on, and the access settings that
        /// PageContent checks.
        /// </summary>
        private IDatabaseService Database { get; set; }
        private IOrderService OrderService { get; set; }

        public ReportService(IDatabaseService databaseService, ApplicationDbContext database, IOrderService orderService)
        {
            Database = databaseService;
            _database = database;
            OrderService = orderService;
        }

        public ReportContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            ReportContentModel response = new ReportContentModel { PageSettings = Database.PageSettings("Reports") };
            // The access check comes before any titles are built, so a user without Reports access
            // gets ForbiddenException and nothing else.
            if (!response.PageSettings.Access)
            {
                throw new ForbiddenException();
            }

            // Section name to report titles, each list in display order.
            response.Reports = new Dictionary<string, List<string>>
            {
                { "Finance", new List<string> { "Customer Credit Utilization", "Supplier Spend", "Account Payable Aging", "Account Receivable Aging" } },
                { "Sales", new List<string> { "Sales by Product", "Sales by Customer", "Sales by Region", "Sales Trend By Month", "Sales Trend By Week",
                    "Sales Conversion By Week", "Sales Conversion By Month", "Sales Representatives By Week", "Sales Representatives By Month" } },
                { "Inventory", new List<string> { "Stock Levels", "Stock Movement", "Inventory Valuation", "Dead Stock", "Stock Forecasting", "Purchase Order Fullfilment" } },
                { "Customer", new List<string> { "Customer Activity", "Customer Retention", "Top Customers", "Supplier Performance", "Contact Engagement", "Customer Category" } }
            };
            return response;
        }

        /// <summary>
        /// The report's table, its rows sorted by sortColumn (a column name) in sortDirection ("desc",
        /// else ascending). An empty or unknown column keeps the rows in the order given. Cells
        /// compare as their own type (numbers and dates as such); a blank cell comes first.
        /// </summary>
        private static ReportModel Report(string name, string[] columns, IEnumerable<object?[]> rows, string? sortColumn, string sortDirection)
        {
            // Array.IndexOf compares strings exactly, so a null sortColumn, or one differing only
            // in case, gives -1 and leaves the rows unsorted. For example, with columns Product,
            // Orders and Revenue, "Revenue" gives index 2 and "revenue" gives -1.
            int index = Array.IndexOf(columns, sortColumn);
            // The rows are materialised once, so a lazy sequence such as SalesBy's is enumerated a
            // single time, and both paths hand ReportModel a list.
            var sorted = rows.ToList();
            if (index >= 0)
            {
                // A null cell counts as smaller than any value, and two nulls are equal. Any other
                // cell is compared through its own IComparable. Ascending, the cells 5, null and 2
                // come out as null, 2, 5; descending, they come out as 5, 2, null.
                var comparer = Comparer<object?>.Create((a, b) => a == null ? (b == null ? 0 : -1) : b == null ? 1 : ((IComparable)a).CompareTo(b));
                // Only the exact string "desc" sorts descending; "DESC" or an empty string sorts
                // ascending. OrderBy and OrderByDescending are stable, so rows with equal keys
                // keep the order their loader produced.
                sorted = (sortDirection == "desc" ? sorted.OrderByDescending(r => r[index], comparer) : sorted.OrderBy(r => r[index], comparer)).ToList();
            }
            return new ReportModel { Name = name, Columns = columns.ToList(), Rows = sorted };
        }

        private static byte[] Excel(ReportModel model)
        {
            // The header row is the column names placed before the data, so the workbook has one
            // more row than the model. The report name and all the rows go to
            // SpreadsheetWriter.Workbook.
            return SpreadsheetWriter.Workbook(model.Name, model.Rows.Prepend(model.Columns.ToArray()).ToList());
        }

        private List<order> Orders()
        {
            int companyId = Database.CurrentCompanyId();
            // OrderProducts is included because Value needs each order's lines. Sorting by
            // DateCreated, then Id, gives a fixed order even when two orders share a timestamp.
            // GroupBy in SalesBy keeps the order in which keys first appear, so groups are listed
            // by their earliest order.
            return _database.Order.Include(o => o.OrderProducts).Where(o => o.CompanyId == companyId).OrderBy(o => o.DateCreated).ThenBy(o => o.Id).ToList();
        }

        /// <summary>
        /// An order's total as OrderService computes it, from the lines Orders loaded.
        /// </summary>
        private decimal Value(order order)
        {
            // The order's lines come from the Include in Orders. The total is not rounded here;
            // SalesBy rounds only the sum.
            return OrderService.OrderFigures(order, order.OrderProducts.ToList()).Total;
        }

        private static bool IsSale(order order)
        {
            // Every status other than these two counts as a sale, including New, Processing,
            // Completed and any other value. The comparison is case-sensitive.
            return order.Status != "Quotation" && order.Status != "Cancelled";
        }

        /// <summary>
        /// An open order, as in OrderService.DetailsPageContent: New, Processing or Completed, and not paid.
        /// </summary>
        private static bool IsOpen(order order)
        {
            // Both conditions must hold. A Completed order whose StatusPayment is "Completed" is
            // not open, and neither is an unpaid Cancelled or Quotation order.
            return (order.Status == "New" || order.Status == "Processing" || order.Status == "Completed") && order.StatusPayment != "Completed";
        }

        /// <summary>
        /// The company's sales grouped by key: the key's cells, then the orders and their revenue.
        /// </summary>
        private IEnumerable<object?[]> SalesBy<T>(Func<order, T> key, Func<T, object?[]> cells)
        {
            // Each row is the key's cells, then the order count, then the revenue rounded to 2
            // places with round-half-to-even. For example, two sales for one key with totals
            // 10.005 and 4.10 give a count of 2 and Math.Round(14.105, 2) = 14.10. If cells
            // returns k values, the rows have k + 2 cells, so the column list passed to Report
            // must match. Each call reloads the orders.
            return Orders().Where(IsSale).GroupBy(key).Select(g => cells(g.Key).Append(g.Count()).Append(Math.Round(g.Sum(Value), 2)).ToArray());
        }

        private Dictionary<int, contact> Contacts()
        {
            int companyId = Database.CurrentCompanyId();
            // Keyed by contact Id so that ContactName can look up any of the company's contacts
            // without another query.
            return _database.Contact.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id);
        }

        private string? ContactName(Dictionary<int, contact> contacts, int contactId)
        {
            // Returns null when the id is not among the company's contacts or the contact has no
            // CompanyName. Report sorts such a cell first.
            return contacts.GetValueOrDefault(contactId)?.CompanyName;
        }

        /// <summary>
        /// Suppliers are the contacts named by purchase orders or raw products.
        /// </summary>
        private List<contact> Suppliers()
        {
            int companyId = Database.CurrentCompanyId();
            // The two Any clauses become existence checks in the query, so a contact named by many
            // purchase orders or raw products still appears once. Results are ordered by
            // CompanyName.
            return _database.Contact.Where(c => c.CompanyId == companyId && (_database.PurchaseOrder.Any(p => p.SupplierId == c.Id) || _database.RawProduct.Any(r => r.SupplierId == c.Id)))
                .OrderBy(c => c.CompanyName).ToList();
        }

        private List<(purchaseorder Order, List<purchaseorderrawproduct> Lines)> PurchaseOrders()
        {
            int companyId = Database.CurrentCompanyId();
            // The orders and their lines are loaded in two queries, not one per order. The order
            // list is sorted by date, then Id.
            var orders = _database.PurchaseOrder.Where(c => c.CompanyId == companyId).OrderBy(c => c.DateCreated).ThenBy(c => c.Id).ToList();
            var lines = _database.PurchaseOrderRawProduct.Where(l => _database.PurchaseOrder.Any(p => p.Id == l.PurchaseOrderId && p.CompanyId == companyId)).ToList().ToLookup(l => l.PurchaseOrderId);
            // An ILookup returns an empty sequence for a missing key, so a purchase order without
            // lines gets an empty list and an Amount of 0.
            return orders.Select(o => (o, lines[o.Id].ToList())).ToList();
        }

        private static decimal Amount(List<purchaseorderrawproduct> lines)
        {
            // The sum of Qty × UnitCost over the lines, not rounded. For example, 3 × 2.50 plus 1
            // × 4.00 is 11.50.
            return lines.Sum(l => l.Qty * l.UnitCost);
        }

        private List<stockmovement> Movements()
        {
            int companyId = Database.CurrentCompanyId();
            // Sorted by date, then Id, so callers that walk the movements in time order see ties
            // in a fixed order.
            return _database.StockMovement.Where(c => c.CompanyId == companyId).OrderBy(c => c.DateCreated).ThenBy(c => c.Id).ToList();
        }

        private static decimal Stock(IEnumerable<stockmovement> movements)
        {
            // "Add" counts up, "Subtract" counts down, and any other value (case included) counts
            // 0. For example, Add 10, Subtract 3, Add 2 gives 9. The result can be negative.
            return movements.Sum(m => m.AddSubtract == "Add" ? m.Qty : m.AddSubtract == "Subtract" ? -m.Qty : 0);
        }

        private List<product> Products()
        {
            int companyId = Database.CurrentCompanyId();
            // Loaded in name order, so rows built from this list start out alphabetical before any
            // sort.
            return _database.Product.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
        }

        private List<rawproduct> RawProducts()
        {
            int companyId = Database.CurrentCompanyId();
            return _database.RawProduct.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
        }

        private static decimal? Percent(decimal part, decimal whole)
        {
            // Returns null instead of dividing by zero, which leaves a blank cell. For example, 1
            // of 3 gives 33.33, and 0 of 0 gives null.
            return whole == 0 ? null : Math.Round(part / whole * 100, 2);
        }

        private static string Month(DateTime date)
        {
            // A four-digit year, a dash and a two-digit month, so the labels also sort as text in
            // time order.
            return date.ToString("yyyy-MM");
        }

        private static string Week(DateTime date)
        {
            // Uses the ISO week-numbering year, not the calendar year, so days near the turn of
            // the year can fall in week 1 of the next year or in week 52 or 53 of the last. The
            // week is padded to two digits, so the labels sort as text.
            return $"{System.Globalization.ISOWeek.GetYear(date)}-W{System.Globalization.ISOWeek.GetWeekOfYear(date):00}";
        }

        /// <summary>
        /// Each Export method writes its Get method's table, already sorted by the same column and
        /// direction, as .xlsx bytes.
        /// </summary>
        public byte[] ExportCustomerCreditUtilization(string? sortColumn, string sortDirection)
        {
            return Excel(GetCustomerCreditUtilization(sortColumn, sortDirection));
        }
        public byte[] ExportSupplierSpend(string? sortColumn, string sortDirection)
        {
            return Excel(GetSupplierSpend(sortColumn, sortDirection));
        }
        public byte[] ExportAccountPayableAging(string? sortColumn, string sortDirection)
        {
            return Excel(GetAccountPayableAging(sortColumn, sortDirection));
        }
        public byte[] ExportAccountReceivableAging(string? sortColumn, string sortDirection)
        {
            return Excel(GetAccountReceivableAging(sortColumn, sortDirection));
        }
        public byte[] ExportSalesByProduct(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesByProduct(sortColumn, sortDirection));
        }
        public byte[] ExportSalesByCustomer(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesByCustomer(sortColumn, sortDirection));
        }
        public byte[] ExportSalesByRegion(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesByRegion(sortColumn, sortDirection));
        }
        public byte[] ExportSalesTrendByMonth(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesTrendByMonth(sortColumn, sortDirection));
        }
        public byte[] ExportSalesTrendByWeek(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesTrendByWeek(sortColumn, sortDirection));
        }
        public byte[] ExportSalesConversionByWeek(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesConversionByWeek(sortColumn, sortDirection));
        }
        public byte[] ExportSalesConversionByMonth(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesConversionByMonth(sortColumn, sortDirection));
        }
        public byte[] ExportSalesRepPerformanceByWeek(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesRepPerformanceByWeek(sortColumn, sortDirection));
        }
        public byte[] ExportSalesRepPerformanceByMonth(string? sortColumn, string sortDirection)
        {
            return Excel(GetSalesRepPerformanceByMonth(sortColumn, sortDirection));
        }
        public byte[] ExportStockLevel(string? sortColumn, string sortDirection)
        {
            return Excel(GetStockLevel(sortColumn, sortDirection));
        }
        public byte[] ExportStockMovements(string? sortColumn, string sortDirection)
        {
            return Excel(GetStockMovements(sortColumn, sortDirection));
        }
        public byte[] ExportInventoryValuation(string? sortColumn, string sortDirection)
        {
            return Excel(GetInventoryValuation(sortColumn, sortDirection));
        }
        /// <summary>
        /// days is passed unchanged to the Get method. The same holds for ExportStockForecasting
        /// and ExportCustomerActivity.
        /// </summary>
        public byte[] ExportDeadStock(int days, string? sortColumn, string sortDirection)
        {
            return Excel(GetDeadStock(days, sortColumn, sortDirection));
        }
        public byte[] ExportStockForecasting(int days, string? sortColumn, string sortDirection)
        {
            return Excel(GetStockForecasting(days, sortColumn, sortDirection));
        }
        public byte[] ExportPurchaseOrderFulfilment(string? sortColumn, string sortDirection)
        {
            return Excel(GetPurchaseOrderFullfilment(sortColumn, sortDirection));
        }
        public byte[] ExportCustomerActivity(int days, string? sortColumn, string sortDirection)
        {
            return Excel(GetCustomerActivity(days, sortColumn, sortDirection));
        }
        public byte[] ExportCustomerRetention(string? sortColumn, string sortDirection)
        {
            return Excel(GetCustomerRetention(sortColumn, sortDirection));
        }
        public byte[] ExportTopCustomers(string? sortColumn, string sortDirection)
        {
            return Excel(GetTopCustomers(sortColumn, sortDirection));
        }
        public byte[] ExportSupplierPerformance(string? sortColumn, string sortDirection)
        {
            return Excel(GetSupplierPerformance(sortColumn, sortDirection));
        }
        public byte[] ExportContactEngagement(string? sortColumn, string sortDirection)
        {
            return Excel(GetContactEngagement(sortColumn, sortDirection));
        }
        public byte[] ExportCustomerCategory(string? sortColumn, string sortDirection)
        {
            return Excel(GetCustomerCategory(sortColumn, sortDirection));
        }
    }
}
