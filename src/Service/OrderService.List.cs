/*
 * Builds the order list page and the order spreadsheet export. GetFilteredOrder runs the
 * company-scoped search, newest first, and both PageContent and ExportToExcel start from it.
 * PageContent reads the saved filter and sort choices from the "Orders" page settings. It then
 * narrows the searched orders by those filters and attaches each row's lookups, total and kegs. It
 * sorts, pages, and writes the page it used back through Database.UpdateLastPage. ExportToExcel
 * uses only the search, so page filters and sorting do not affect the export.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class OrderService : IOrderService
    {
        /// <summary>
        /// Bootstrap colours of the order and payment status badges.
        /// </summary>
        private static readonly Dictionary<string, string> OrderStatusColors = new()
        {
            ["Cancelled"] = "danger", ["Completed"] = "success", ["New"] = "primary", ["On Hold"] = "secondary", ["Processing"] = "warning", ["Quotation"] = "info"
        };
        /// <summary>
        /// These keys are the only payment statuses counted in PaymentStatusCount, and a row whose
        /// payment status is not a key gets the badge colour "secondary".
        /// </summary>
        private static readonly Dictionary<string, string> PaymentStatusColors = new()
        {
            ["Cancelled"] = "danger", ["Completed"] = "success", ["Pending"] = "warning", ["Refunding"] = "info"
        };

        /// <summary>
        /// The order list: the page's filters (IntFilters Contact, SalesRep, DistributionType;
        /// StringFilters Status, PaymentStatus) and the search, then ordering by the first active
        /// OrderBy column (Date Created newest first, Client, Status, Total; else the highest id first), then paging.
        /// The status counts cover all of the company's orders.
        /// </summary>
        public OrderContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            // Contacts, users, couriers and orders below are limited to this company id;
            // distribution types are read without a company filter.
            var companyId = CompanyWithAccess();
            // PageSettings supplies the saved IntFilters, StringFilters, OrderBy columns and
            // TaxType used throughout this method.
            var response = new OrderContentModel() { CompanyId = companyId, PageSettings = Database.PageSettings("Orders"), CurrencySymbol = Database.CurrentCurrencySymbol() };
            var settings = response.PageSettings;

            // Contacts and users are loaded once and serve both the dropdown items and the per-row
            // name lookups in TableData.
            var contacts = _database.Contact.Where(c => c.CompanyId == companyId).OrderBy(c => c.CompanyName).ToList();
            var users = _database.User.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            var distributionTypes = _database.DistributionType.OrderBy(c => c.Name).ToList();
            var couriers = _database.CourierName.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            // Only active contacts are offered in the dropdowns, but the full contacts list
            // resolves ClientName, so orders of inactive contacts still show a name.
            var contactItems = contacts.Where(c => c.Active).Select(c => new CustomDropdownItemModel { Id = c.Id, Name = c.CompanyName }).ToList();
            var userItems = users.Select(c => new CustomDropdownItemModel { Id = c.Id, Name = c.Name }).ToList();
            var distributionItems = distributionTypes.Select(c => new CustomDropdownItemModel { Id = c.Id, Name = c.Name }).ToList();

            // The three order-form dropdowns carry no selection, while the matching filter
            // dropdowns below preselect the saved filter value.
            response.Contacts = Dropdown("Order-Contact", "ContactId", "Contact *", "fa-regular fa-user", contactItems);
            response.Users = Dropdown("Order-User", "SalesRepresentative", "Sales Representative *", "fa-regular fa-user", userItems);
            response.DistributionTypes = Dropdown("Order-DistributionType", "DistributionTypeId", "Distribution Type *", "fa-solid fa-truck-fast", distributionItems);
            response.FilterContacts = Dropdown("Filter-Contact", "Contact", "Contact", "fa-regular fa-user", contactItems, IntFilter(settings, "Contact"));
            response.FilterUsers = Dropdown("Filter-SalesRep", "SalesRep", "Sales Representative", "fa-regular fa-user", userItems, IntFilter(settings, "SalesRep"));
            response.FilterDistributionTypes = Dropdown("Filter-DistributionType", "DistributionType", "Distribution Type", "fa-solid fa-truck-fast", distributionItems, IntFilter(settings, "DistributionType"));
            response.CourierName = Dropdown("Order-CourierName", "CourierName", "Courier Name", "fa-solid fa-truck-fast", couriers.Select(c => new CustomDropdownItemModel { Id = c.Id, Name = c.Name }).ToList());
            // Status choices are the OrderStatusColors keys, and the saved Status filter becomes
            // the selected item.
            response.OrderStatuses = new CustomDropdownStringModel { UniqueId = "Order-Status", FieldName = "Status", FieldDisplayName = "Order Status *", FieldIcon = "fa-regular fa-circle-check", Items = OrderStatusColors.Keys.ToList(), SelectedItem = StringFilter(settings, "Status") };
            // The label follows the page's tax type; for example, a TaxType of "VAT" gives "VAT
            // applicable *".
            response.VATYesNo = new CustomDropdownBoolModel { UniqueId = "Order-VAT", FieldName = "VAT", FieldDisplayName = settings.TaxType + " applicable *", FieldIcon = "fa-solid fa-money-bill" };

            // Counts come from every company order, ignoring the search and filters, so they do
            // not change when the list is narrowed.
            var allOrders = _database.Order.Where(c => c.CompanyId == companyId).ToList();
            // Each status gets its 1-based position in the dictionary as Id, and an order counts
            // under a key only on an exact, case-sensitive match.
            response.OrderStatusCount = OrderStatusColors.Select((c, i) => new CategoryCountModel { Id = i + 1, Name = c.Key, Color = c.Value, Count = allOrders.Count(o => o.Status == c.Key) }).ToList();
            response.PaymentStatusCount = PaymentStatusColors.Select((c, i) => new CategoryCountModel { Id = i + 1, Name = c.Key, Color = c.Value, Count = allOrders.Count(o => o.StatusPayment == c.Key) }).ToList();

            // The search runs first in the database, and the saved filters then apply in memory. A
            // null int filter or an empty string filter places no limit; a Contact filter of 7
            // keeps only orders with ContactId 7.
            var orders = GetFilteredOrder(searchTerm).Where(c =>
                (IntFilter(settings, "Contact") == null || c.ContactId == IntFilter(settings, "Contact")) &&
                (IntFilter(settings, "SalesRep") == null || c.SalesRepresentative == IntFilter(settings, "SalesRep")) &&
                (IntFilter(settings, "DistributionType") == null || c.DistributionTypeId == IntFilter(settings, "DistributionType")) &&
                (string.IsNullOrEmpty(StringFilter(settings, "Status")) || c.Status == StringFilter(settings, "Status")) &&
                (string.IsNullOrEmpty(StringFilter(settings, "PaymentStatus")) || c.StatusPayment == StringFilter(settings, "PaymentStatus"))).ToList();
            // The ids of the filtered orders limit both loads below, so only those orders' lines
            // and kegs are fetched.
            var orderIds = orders.Select(c => c.Id).ToList();
            var lines = _database.OrderProduct.Where(c => orderIds.Contains(c.OrderId)).ToList();
            // Inner joins drop any keg whose container tracking, equipment or product row is
            // missing; each projected keg is marked Selected.
            var kegs = (from k in _database.OrderProductKeg
                        where orderIds.Contains(k.OrderId)
                        join t in _database.ContainerTracking on k.ContainerTrackingId equals t.Id
                        join e in _database.Equipment on t.EquipmentId equals e.Id
                        join p in _database.Product on t.ProductId equals p.Id
                        select new orderproductkeg { Id = k.Id, CompanyId = k.CompanyId, OrderId = k.OrderId, OrderProductId = k.OrderProductId, ContainerTrackingId = k.ContainerTrackingId, KegName = e.Name, KegCode = e.Code, LotNumber = t.Lot, ProductName = p.Name, Selected = true }).ToList();

            // Each name lookup falls back to "" when no match exists, and Total comes from
            // OrderFigures over that order's own lines only.
            response.TableData = orders.Select(order => new OrderTableModel
            {
                UserCreatedName = users.FirstOrDefault(c => c.Id == order.UserCreatedId)?.Name ?? "",
                ClientId = order.ContactId,
                ClientName = contacts.FirstOrDefault(c => c.Id == order.ContactId)?.CompanyName ?? "",
                SalesRepId = order.SalesRepresentative,
                SalesRepName = users.FirstOrDefault(c => c.Id == order.SalesRepresentative)?.Name ?? "",
                Total = OrderFigures(order, lines.Where(c => c.OrderId == order.Id).ToList()).Total,
                DistributionTypeId = order.DistributionTypeId,
                DistributionTypeName = distributionTypes.FirstOrDefault(c => c.Id == order.DistributionTypeId)?.Name ?? "",
                CourierName = couriers.FirstOrDefault(c => c.Id == order.CourierName)?.Name ?? "",
                TrackingNumberCourier = order.TrackingNumberCourier,
                DeliveryCost = order.DeliveryCost,
                PaymentStatus = order.StatusPayment,
                PaymentStatusColor = PaymentStatusColors.GetValueOrDefault(order.StatusPayment ?? "", "secondary"),
                OrderStatus = order.Status,
                OrderStatusColor = OrderStatusColors.GetValueOrDefault(order.Status ?? "", "secondary"),
                CurrencySymbol = response.CurrencySymbol,
                PageSettings = settings,
                Order = order,
                OrderProductKegs = kegs.Where(c => c.OrderId == order.Id).ToList()
            }).ToList();

            // Only the first active OrderBy entry decides the sort, and an unknown or missing
            // column falls back to the highest id first. Because LINQ OrderBy is stable, ties keep
            // the newest-first order from GetFilteredOrder.
            response.TableData = settings.OrderBy.FirstOrDefault(c => c.Active)?.ColumnName switch
            {
                "Date Created" => response.TableData.OrderByDescending(c => c.Order.DateCreated).ToList(),
                "Client" => response.TableData.OrderBy(c => c.ClientName).ToList(),
                "Status" => response.TableData.OrderBy(c => c.OrderStatus).ToList(),
                "Total" => response.TableData.OrderBy(c => c.Total).ToList(),
                _ => response.TableData.OrderByDescending(c => c.Order.Id).ToList()
            };

            response.Page = TableRows.PageNo(page, settings);
            // TotalPages is computed from the full sorted list before the next line replaces
            // TableData with a single page, so this order of steps matters.
            response.TotalPages = TableRows.TotalPages(response.TableData, pageSize);
            response.TableData = TableRows.Page(response.TableData, response.Page, pageSize);
            response.SearchTerm = searchTerm;

            // The page number actually shown is stored under the "Orders" key.
            Database.UpdateLastPage("Orders", response.Page);
            return response;
        }

        /// <summary>
        /// Returns null both when no filter has this column name and when its value is null;
        /// callers treat null as no filter.
        /// </summary>
        private static int? IntFilter(PermissionModel settings, string name)
        {
            return settings.IntFilters.FirstOrDefault(c => c.ColumnName == name)?.SelectedValue;
        }

        /// <summary>
        /// Returns null when no filter has this column name; callers treat null or "" as no filter.
        /// </summary>
        private static string? StringFilter(PermissionModel settings, string name)
        {
            return settings.StringFilters.FirstOrDefault(c => c.ColumnName == name)?.SelectedValue;
        }

        /// <summary>
        /// selectedId defaults to null, which the order-form dropdowns rely on.
        /// </summary>
        private static CustomDropdownModel Dropdown(string uniqueId, string fieldName, string displayName, string icon, List<CustomDropdownItemModel> items, int? selectedId = null)
        {
            return new CustomDropdownModel { UniqueId = uniqueId, FieldName = fieldName, FieldDisplayName = displayName, FieldIcon = icon, Items = items, SelectedId = selectedId };
        }

        /// <summary>
        /// The company's orders, newest first, whose id, client, reference, status, payment status,
        /// invoice or quote number holds the search term (compared lower-cased).
        /// </summary>
        public List<order> GetFilteredOrder(string searchTerm)
        {
            var companyId = CompanyWithAccess();
            // A null search term becomes "", which matches every order of the company.
            var term = (searchTerm ?? "").ToLower();
            // The id must equal the term exactly, so "12" finds order 12 but not 120, while the
            // text fields match any substring. The client name is checked through a contact
            // subquery, and orders with the same creation date are ordered by id, highest first.
            return _database.Order.Where(c => c.CompanyId == companyId && (term == "" ||
                    c.Id.ToString() == term ||
                    _database.Contact.Any(p => p.Id == c.ContactId && p.CompanyName.ToLower().Contains(term)) ||
                    c.Reference.ToLower().Contains(term) ||
                    c.Status.ToLower().Contains(term) ||
                    c.StatusPayment.ToLower().Contains(term) ||
                    c.InvoiceNumber.ToLower().Contains(term) ||
                    c.QuoteNumber.ToLower().Contains(term)))
                .OrderByDescending(c => c.DateCreated).ThenByDescending(c => c.Id)
                .ToList();
        }

        /// <summary>
        /// The orders GetFilteredOrder finds as an .xlsx with one sheet, "Orders".
        /// </summary>
        public byte[] ExportToExcel(string searchTerm = "")
        {
            // The export keeps GetFilteredOrder's newest-first order and applies none of the
            // page's filters or sorting.
            var orders = GetFilteredOrder(searchTerm);
            // The company here comes from Database.CurrentCompanyId, not CompanyWithAccess.
            var companyId = Database.CurrentCompanyId();
            // A contact id missing from this map gives null to OrderNumber and "" in the Client
            // column.
            var contacts = _database.Contact.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.CompanyName);
            var orderIds = orders.Select(c => c.Id).ToList();
            var lines = _database.OrderProduct.Where(c => orderIds.Contains(c.OrderId)).ToList();

            // The header is the first row, and every order row below fills the same eight columns
            // in this order.
            var rows = new List<string[]> { new[] { "Order Number", "Date Created", "Client", "Reference", "Status", "Payment Status", "Delivery Date", "Total" } };
            // A DateDelivery of DateTime.MinValue counts as no delivery date and prints "N/A". The
            // total is formatted to two decimals, so 1234.5 becomes "1234.50".
            rows.AddRange(orders.Select(o => new[]
            {
                OrderNumber(o, contacts.GetValueOrDefault(o.ContactId)), o.DateCreated.ToString("yyyy-MM-dd"), contacts.GetValueOrDefault(o.ContactId, ""), o.Reference, o.Status, o.StatusPayment,
                o.DateDelivery != DateTime.MinValue ? o.DateDelivery.ToString("yyyy-MM-dd") : "N/A", $"{OrderFigures(o, lines.Where(c => c.OrderId == o.Id).ToList()).Total:0.00}"
            }));
            return SpreadsheetWriter.Workbook("Orders", rows);
        }
    }
}
