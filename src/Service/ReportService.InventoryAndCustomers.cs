/*
 * Builds the inventory and customer reports as header arrays plus object rows, each handed to
 * Report with the requested sort. Stock movements are grouped or looked up by ProductType and
 * ProductId, where the code uses the types "Product" and "RawProduct". Items and Locations turn
 * those keys and location ids into names, and Stock turns a set of movements into a quantity. The
 * dead stock, forecasting and customer activity reports count their days window back from today's
 * midnight.
 */
using System.Linq;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    /// <summary>
    /// The Inventory and Customer reports.
    /// </summary>
    public partial class ReportService : IReportService
    {
        /// <summary>
        /// The names of the company's products and raw products, by stockmovement ProductType and id.
        /// </summary>
        private Dictionary<(string, int), string> Items()
        {
            // Putting the type string in the key keeps a product and a raw product with the same
            // id apart.
            return Products().Select(p => (Key: ("Product", p.Id), p.Name)).Concat(RawProducts().Select(r => (Key: ("RawProduct", r.Id), r.Name)))
                .ToDictionary(x => x.Key, x => x.Name);
        }

        /// <summary>
        /// Maps the company's stock location ids to names; an unknown id gives a null location
        /// cell.
        /// </summary>
        private Dictionary<int, string> Locations()
        {
            int companyId = Database.CurrentCompanyId();
            return _database.StockLocation.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.LocationName);
        }

        /// <summary>
        /// Stock per item and location, and whether it is at or below the product's low-level alert
        /// (blank where no alert is set).
        /// </summary>
        public ReportModel GetStockLevel(string? sortColumn, string sortDirection)
        {
            var items = Items();
            var locations = Locations();
            // Only products carry a low-level alert.
            var alerts = Products().ToDictionary(c => c.Id, c => c.LowLevelAlert);
            // Stock is computed separately for each item at each location.
            var rows = Movements().GroupBy(m => (m.ProductType, m.ProductId, m.StockLocationId)).Select(g =>
            {
                decimal stock = Stock(g);
                // Raw products get a null alert, so their Low Stock cell is blank. For a product,
                // stock 5 against alert 5 gives "Yes".
                decimal? alert = g.Key.ProductType == "Product" ? alerts.GetValueOrDefault(g.Key.ProductId) : null;
                return new object?[] { items.GetValueOrDefault((g.Key.ProductType, g.Key.ProductId)), locations.GetValueOrDefault(g.Key.StockLocationId), stock, alert == null ? null : stock <= alert ? "Yes" : "No" };
            });
            return Report("Stock Levels", new[] { "Item", "Location", "Stock", "Low Stock" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Lists one row per movement, without aggregation.
        /// </summary>
        public ReportModel GetStockMovements(string? sortColumn, string sortDirection)
        {
            var items = Items();
            var locations = Locations();
            var rows = Movements().Select(m => new object?[] { m.DateCreated, items.GetValueOrDefault((m.ProductType, m.ProductId)), locations.GetValueOrDefault(m.StockLocationId), m.AddSubtract, m.Qty });
            return Report("Stock Movement", new[] { "Date", "Item", "Location", "Add / Subtract", "Quantity" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Every product (at its cost) and raw product (at Price / Qty) with its stock and value.
        /// </summary>
        public ReportModel GetInventoryValuation(string? sortColumn, string sortDirection)
        {
            // A lookup miss returns an empty sequence, so items without movements still get a row.
            var movements = Movements().ToLookup(m => (m.ProductType, m.ProductId));
            var rows = Products().Select(p => (p.Name, Stock: Stock(movements[("Product", p.Id)]), Cost: p.CostExcl))
                .Concat(RawProducts().Select(r => (r.Name, Stock: Stock(movements[("RawProduct", r.Id)]), Cost: r.Qty == 0 ? 0 : r.Price / r.Qty)))
                .Select(x => new object?[] { x.Name, x.Stock, Math.Round(x.Cost, 2), Math.Round(x.Stock * x.Cost, 2) });
            return Report("Inventory Valuation", new[] { "Item", "Stock", "Unit Cost", "Value" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Products with stock and no Subtract movement in the last days days.
        /// </summary>
        public ReportModel GetDeadStock(int days, string? sortColumn, string sortDirection)
        {
            // A movement dated on or after since counts as within the window.
            DateTime since = DateTime.Today.AddDays(-days);
            var movements = Movements().ToLookup(m => (m.ProductType, m.ProductId));
            var rows = Products().Select(p => (p.Name, Movements: movements[("Product", p.Id)].ToList()))
                .Where(x => Stock(x.Movements) > 0 && !x.Movements.Any(m => m.AddSubtract == "Subtract" && m.DateCreated >= since))
                .Select(x => new object?[] { x.Name, Stock(x.Movements), x.Movements.Max(m => m.DateCreated) });
            return Report("Dead Stock", new[] { "Product", "Stock", "Last Movement" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Each product's stock, its average daily use over the last days days, and the days that
        /// stock lasts at that use (blank without use).
        /// </summary>
        public ReportModel GetStockForecasting(int days, string? sortColumn, string sortDirection)
        {
            DateTime since = DateTime.Today.AddDays(-days);
            var movements = Movements().ToLookup(m => (m.ProductType, m.ProductId));
            var rows = Products().Select(p =>
            {
                var productMovements = movements[("Product", p.Id)].ToList();
                decimal stock = Stock(productMovements);
                // Use is the Subtract quantity in the window divided by days, so days must be
                // above zero. For example, 30 units over 10 days is 3 a day, and stock 12 then
                // lasts 4 days.
                decimal use = productMovements.Where(m => m.AddSubtract == "Subtract" && m.DateCreated >= since).Sum(m => m.Qty) / days;
                return new object?[] { p.Name, stock, Math.Round(use, 2), use == 0 ? null : Math.Round(stock / use, 2) };
            });
            return Report("Stock Forecasting", new[] { "Product", "Stock", "Average Daily Use", "Days Of Stock Left" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Compares the quantity ordered and received on each purchase order by summing its lines,
        /// then passes both sums to Percent.
        /// </summary>
        public ReportModel GetPurchaseOrderFullfilment(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            var rows = PurchaseOrders().Select(p =>
            {
                decimal ordered = p.Lines.Sum(l => l.Qty);
                decimal received = p.Lines.Sum(l => l.QtyReceived);
                return new object?[] { p.Order.Id, ContactName(contacts, p.Order.SupplierId), p.Order.DateCreated, ordered, received, Percent(received, ordered) };
            });
            return Report("Purchase Order Fullfilment", new[] { "Purchase Order", "Supplier", "Date", "Quantity Ordered", "Quantity Received", "Fulfilled %" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Customers with their last sale and their sales in the last days days; Active when they have any.
        /// </summary>
        public ReportModel GetCustomerActivity(int days, string? sortColumn, string sortDirection)
        {
            DateTime since = DateTime.Today.AddDays(-days);
            var contacts = Contacts();
            var rows = Orders().Where(IsSale).GroupBy(o => o.ContactId).Select(g =>
            {
                // Only sales on or after since count as recent, and any recent sale makes the
                // customer Active.
                int recent = g.Count(o => o.DateCreated >= since);
                return new object?[] { ContactName(contacts, g.Key), g.Max(o => o.DateCreated), recent, recent > 0 ? "Active" : "Inactive" };
            });
            return Report("Customer Activity", new[] { "Customer", "Last Order", "Orders", "Status" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// One row per customer with sales, marked as a repeat customer when it has more than one
        /// sale.
        /// </summary>
        public ReportModel GetCustomerRetention(string? sortColumn, string sortDirection)
        {
            var contacts = Contacts();
            var rows = Orders().Where(IsSale).GroupBy(o => o.ContactId)
                .Select(g => new object?[] { ContactName(contacts, g.Key), g.Min(o => o.DateCreated), g.Max(o => o.DateCreated), g.Count(), g.Count() > 1 ? "Yes" : "No" });
            return Report("Customer Retention", new[] { "Customer", "First Order", "Last Order", "Orders", "Repeat Customer" }, rows, sortColumn, sortDirection);
        }

        public ReportModel GetTopCustomers(string? sortColumn, string sortDirection)
        {
            // Reuses the Sales by Customer rows unsorted, then orders them by Revenue, cell 2,
            // highest first before Report applies any requested sort. The cast requires that cell
            // to hold a decimal.
            var sales = GetSalesByCustomer(null, "asc");
            return Report("Top Customers", sales.Columns.ToArray(), sales.Rows.OrderByDescending(r => (decimal)r[2]!), sortColumn, sortDirection);
        }

        /// <summary>
        /// Per supplier: purchase orders, those received by their expected date, that share of the
        /// received ones, and the average days from order to receipt.
        /// </summary>
        public ReportModel GetSupplierPerformance(string? sortColumn, string sortDirection)
        {
            var orders = PurchaseOrders().Select(p => p.Order).ToList();
            var rows = Suppliers().Select(s =>
            {
                var received = orders.Where(p => p.SupplierId == s.Id && p.DateReceived != null).ToList();
                // Only calendar dates are compared. A received order without an expected date is
                // not on time but still counts among the received ones.
                int onTime = received.Count(p => p.DateExpected != null && p.DateReceived!.Value.Date <= p.DateExpected.Value.Date);
                return new object?[] { s.CompanyName, orders.Count(p => p.SupplierId == s.Id), onTime, Percent(onTime, received.Count),
                    received.Count == 0 ? null : Math.Round((decimal)received.Average(p => (p.DateReceived!.Value.Date - p.DateCreated.Date).Days), 2) };
            });
            return Report("Supplier Performance", new[] { "Supplier", "Purchase Orders", "Received On Time", "On-Time %", "Average Days To Receive" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Every contact with its orders, leads and lead notes, and the latest order or lead note date.
        /// </summary>
        public ReportModel GetContactEngagement(string? sortColumn, string sortDirection)
        {
            int companyId = Database.CurrentCompanyId();
            var orders = Orders().ToLookup(o => o.ContactId);
            var leads = _database.Lead.Where(c => c.CompanyId == companyId).ToList();
            // Notes are grouped by lead so each contact's notes can be collected through its
            // leads.
            var notes = _database.LeadNote.Where(c => c.CompanyId == companyId).ToList().ToLookup(c => c.LeadId);
            var rows = Contacts().Values.OrderBy(c => c.CompanyName).Select(c =>
            {
                var contactLeads = leads.Where(l => l.ContactId == c.Id).ToList();
                var contactNotes = contactLeads.SelectMany(l => notes[l.Id]).ToList();
                // The nullable Max returns null when the contact has neither orders nor lead
                // notes.
                DateTime? last = orders[c.Id].Select(o => o.DateCreated).Concat(contactNotes.Select(n => n.DateCreated)).Max(d => (DateTime?)d);
                return new object?[] { c.CompanyName, orders[c.Id].Count(), contactLeads.Count, contactNotes.Count, last };
            });
            return Report("Contact Engagement", new[] { "Contact", "Orders", "Leads", "Lead Notes", "Last Interaction" }, rows, sortColumn, sortDirection);
        }

        /// <summary>
        /// Contacts by their contact type, with the sales and revenue of those contacts.
        /// </summary>
        public ReportModel GetCustomerCategory(string? sortColumn, string sortDirection)
        {
            int companyId = Database.CurrentCompanyId();
            var types = _database.ContactType.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var sales = Orders().Where(IsSale).ToLookup(o => o.ContactId);
            // Contacts are grouped by BusinessTypeId, named through the contact type map; a type
            // id with no match gives a null label.
            var rows = Contacts().Values.GroupBy(c => c.BusinessTypeId).Select(g =>
            {
                // Contacts without sales add nothing to Orders or Revenue but still count under
                // Contacts.
                var typeSales = g.SelectMany(c => sales[c.Id]).ToList();
                return new object?[] { types.GetValueOrDefault(g.Key), g.Count(), typeSales.Count, Math.Round(typeSales.Sum(Value), 2) };
            });
            return Report("Customer Category", new[] { "Contact Type", "Contacts", "Orders", "Revenue" }, rows, sortColumn, sortDirection);
        }
    }
}
