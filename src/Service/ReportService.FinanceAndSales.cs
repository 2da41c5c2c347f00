/*
 * Builds the finance and sales reports as rows of object cells that line up with a header array,
 * then passes each to Report with the requested sort. The data comes from shared helpers for
 * orders, purchase orders, contacts, suppliers and users. Several sales reports hand SalesBy a
 * grouping key and a label builder. Week and month variants share Conversion and
 * SalesRepresentatives by passing the Week or Month function as the period. Aging splits dated
 * amounts into day buckets for both the payable and receivable reports.
 */
using System.Linq;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    /// <summary>
    /// The Finance and Sales reports.
    /// </summary>
    public partial class ReportService : IReportService
    {
        /// <summary>
        /// Customers with their credit limit and the value of their open orders; utilisation is
        /// blank without a limit.
        /// </summary>
        public ReportModel GetCustomerCreditUtilization(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            // Grouping all orders rather than only open ones keeps customers without open orders
            // in the report, with an open order value of 0.
            var rows = Orders().GroupBy(o => o.ContactId).Select(g =>
            {
                // The limit is null when the contact is not found or has no credit limit.
                decimal? limit = contacts.GetValueOrDefault(g.Key)?.CreditLimit;
                decimal value = Math.Round(g.Where(IsOpen).Sum(Value), 2);
                // The lifted comparison limit > 0 is false for both null and 0, so the utilisation
                // cell is then null rather than a division.
                return new object?[] { ContactName(contacts, g.Key), limit, value, limit > 0 ? Percent(value, limit.Value) : null };
            });
            return Report("Customer Credit Utilization", new[] { "Customer", "Credit Limit", "Open Order Value", "Utilisation %" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Every supplier gets a row; the lookup returns an empty sequence for a supplier with no
        /// purchase orders, giving 0 orders and 0 spend.
        /// </summary>
        public ReportModel GetSupplierSpend(string? sortColumn, string sortDirection)
        {
            var orders = PurchaseOrders().ToLookup(p => p.Order.SupplierId);
            var rows = Suppliers().Select(s => new object?[] { s.CompanyName, orders[s.Id].Count(), Math.Round(orders[s.Id].Sum(p => Amount(p.Lines)), 2) });
            return Report("Supplier Spend", new[] { "Supplier", "Purchase Orders", "Total Spend" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Unpaid purchase-order amounts per supplier by the age of the order.
        /// </summary>
        public ReportModel GetAccountPayableAging(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            // Only a payment status of exactly "Completed" is excluded. Age is counted in whole
            // days from the creation date to today, and the bounds 30, 60 and 90 make four
            // buckets, so a 45-day-old order falls in 31-60.
            var rows = PurchaseOrders().Where(p => p.Order.StatusPayment != "Completed").GroupBy(p => p.Order.SupplierId)
                .Select(g => Aging(ContactName(contacts, g.Key), g.Select(p => ((DateTime.Today - p.Order.DateCreated.Date).Days, Amount(p.Lines))), 30, 60, 90));
            return Report("Account Payable Aging", new[] { "Supplier", "0-30 Days", "31-60 Days", "61-90 Days", "Over 90 Days", "Total" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Unpaid sales per customer by the days past their due date
        /// (OrderService.PaymentDate under the customer's payment term, else the order date).
        /// </summary>
        public ReportModel GetAccountReceivableAging(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            // The due date comes from PaymentDate, and a due date still ahead gives negative days.
            // Bound 0 puts those days in Current, so an order due in 5 days (-5) is Current and
            // one 10 days overdue lands in 1-30.
            var rows = Orders().Where(o => IsSale(o) && o.StatusPayment != "Completed").GroupBy(o => o.ContactId)
                .Select(g => Aging(ContactName(contacts, g.Key), g.Select(o => ((DateTime.Today - OrderService.PaymentDate(o.ContactId, o.DateCreated, "").Date).Days, Value(o))), 0, 30, 60, 90));
            return Report("Account Receivable Aging", new[] { "Customer", "Current", "1-30 Days", "31-60 Days", "61-90 Days", "Over 90 Days", "Total" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// One aging row: the name, the amounts summed into buckets (each holds the days up to its
        /// bound, the first also everything below, the last everything over the last bound), the total.
        /// </summary>
        private static object?[] Aging(string? name, IEnumerable<(int Days, decimal Amount)> amounts, params int[] bounds)
        {
            // The amounts are materialised once because they are enumerated for every bucket and
            // again for the total.
            var items = amounts.ToList();
            var row = new List<object?> { name };
            // The loop runs bounds.Length + 1 times. Bucket i takes days above bounds[i-1] and up
            // to bounds[i]; with bounds 30, 60, 90, day 30 goes to bucket 0, day 31 to bucket 1
            // and day 91 to bucket 3.
            for (int i = 0; i <= bounds.Length; i++)
            {
                row.Add(Math.Round(items.Where(x => (i == 0 || x.Days > bounds[i - 1]) && (i == bounds.Length || x.Days <= bounds[i])).Sum(x => x.Amount), 2));
            }
            // Each bucket and the total are rounded separately from the unrounded amounts.
            row.Add(Math.Round(items.Sum(x => x.Amount), 2));
            return row.ToArray();
        }

        public ReportModel GetSalesByProduct(string? sortColumn, string sortDirection)
        {
            var products = Products().ToDictionary(c => c.Id, c => c.Name);
            // Lines with ProductId 0 or marked IsDiscount are skipped. Each line's revenue is
            // OrderFigures run on its order with that single line, and quantities are summed as
            // stored.
            var rows = Orders().Where(IsSale).SelectMany(o => o.OrderProducts.Where(l => l.ProductId != 0 && !l.IsDiscount).Select(l => (Line: l, OrderService.OrderFigures(o, new List<orderproduct> { l }).Total)))
                .GroupBy(x => x.Line.ProductId)
                .Select(g => new object?[] { products.GetValueOrDefault(g.Key), g.Sum(x => x.Line.Qty), Math.Round(g.Sum(x => x.Total), 2) });
            return Report("Sales by Product", new[] { "Product", "Quantity Sold", "Revenue" }, rows, sortColumn, sortDirection);
        }

        public ReportModel GetSalesByCustomer(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            // The row builder supplies only the customer label, and the Orders and Revenue headers
            // follow it.
            return Report("Sales by Customer", new[] { "Customer", "Orders", "Revenue" }, SalesBy(o => o.ContactId, id => new object?[] { ContactName(contacts, id) }), sortColumn, sortDirection);
        }

        /// <summary>
        /// The region is the customer's billing region, else its billing country.
        /// </summary>
        public ReportModel GetSalesByRegion(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            // Country names serve as the region when a customer has no billing region.
            var countries = _database.CountryCurrency.ToDictionary(c => c.Id, c => c.CountryName);
            return Report("Sales by Region", new[] { "Region", "Orders", "Revenue" }, SalesBy(o => Region(contacts.GetValueOrDefault(o.ContactId), countries), region => new object?[] { region }), sortColumn, sortDirection);
        }

        private static string? Region(contact? contact, Dictionary<int, string> countries)
        {
            // A missing contact has a null region and looks up country id 0. An unknown country id
            // yields a null region label.
            return string.IsNullOrEmpty(contact?.BillingRegion) ? countries.GetValueOrDefault(contact?.BillingCountryId ?? 0) : contact.BillingRegion;
        }

        public ReportModel GetSalesTrendByMonth(string? sortColumn, string sortDirection)
        {
            return Report("Sales Trend By Month", new[] { "Month", "Orders", "Revenue" }, SalesBy(o => Month(o.DateCreated), period => new object?[] { period }), sortColumn, sortDirection);
        }

        public ReportModel GetSalesTrendByWeek(string? sortColumn, string sortDirection)
        {
            return Report("Sales Trend By Week", new[] { "Week", "Orders", "Revenue" }, SalesBy(o => Week(o.DateCreated), period => new object?[] { period }), sortColumn, sortDirection);
        }

        public ReportModel GetSalesConversionByWeek(string? sortColumn, string sortDirection)
        {
            return Conversion("Sales Conversion By Week", "Week", Week, sortColumn, sortDirection);
        }

        public ReportModel GetSalesConversionByMonth(string? sortColumn, string sortDirection)
        {
            return Conversion("Sales Conversion By Month", "Month", Month, sortColumn, sortDirection);
        }

        /// <summary>
        /// Quotes (status Quotation or a quote number) by the period they were made, and how many
        /// of them are now sales.
        /// </summary>
        private ReportModel Conversion(string name, string periodName, Func<DateTime, string> period, string? sortColumn, string sortDirection)
        {
            // An order counts as a quote if its status is Quotation or it has a quote number. It
            // is grouped by its creation period, and converted counts those that IsSale accepts
            // now.
            var rows = Orders().Where(o => o.Status == "Quotation" || !string.IsNullOrEmpty(o.QuoteNumber)).GroupBy(o => period(o.DateCreated)).Select(g =>
            {
                int converted = g.Count(IsSale);
                return new object?[] { g.Key, g.Count(), converted, Percent(converted, g.Count()) };
            });
            return Report(name, new[] { periodName, "Quotes", "Converted", "Conversion %" }, rows, sortColumn, sortDirection);
        }

        public ReportModel GetSalesRepPerformanceByWeek(string? sortColumn, string sortDirection)
        {
            return SalesRepresentatives("Sales Representatives By Week", "Week", Week, sortColumn, sortDirection);
        }

        public ReportModel GetSalesRepPerformanceByMonth(string? sortColumn, string sortDirection)
        {
            return SalesRepresentatives("Sales Representatives By Month", "Month", Month, sortColumn, sortDirection);
        }

        private ReportModel SalesRepresentatives(string name, string periodName, Func<DateTime, string> period, string? sortColumn, string sortDirection)
        {
            int companyId = Database.CurrentCompanyId();
            // Names are "Name Surname" trimmed, so an empty surname leaves just the name.
            var users = _database.User.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => (c.Name + " " + c.Surname).Trim());
            // The composite key gives each sales representative one row per period.
            var rows = SalesBy(o => (Period: period(o.DateCreated), o.SalesRepresentative), key => new object?[] { key.Period, users.GetValueOrDefault(key.SalesRepresentative) });
            return Report(name, new[] { periodName, "Sales Representative", "Orders", "Revenue" }, rows, sortColumn, sortDirection);
        }
    }
}
