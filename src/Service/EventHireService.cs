using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class EventHireService : IEventHireService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }
        private IHistoryService History { get; set; }

        public EventHireService(IDatabaseService databaseService, ApplicationDbContext database, IHistoryService historyService)
        {
            Database = databaseService;
            _database = database;
            History = historyService;
        }

        public EventHireContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            int companyId = Database.CurrentCompanyId();
            EventHireContentModel response = new EventHireContentModel()
            {
                PageSettings = Database.PageSettings("EventHire")
            };

            // Page access validation
            if (response.PageSettings.Access == false)
            {
                throw new ForbiddenException();
            }

            // The saved filters: statuses and product ids as comma-separated lists, the client as a
            // contact id. An empty list or a null client means no filter.
            var statuses = Values(response.PageSettings, "EventHireStatus");
            var productIds = Values(response.PageSettings, "ProductId");
            int? clientId = response.PageSettings.IntFilters.FirstOrDefault(c => c.ColumnName == "ClientId")?.SelectedValue;
            var rows = Rows(companyId).Where(c => (statuses.Count == 0 || statuses.Contains(c.EventHireStatus))
                                               && (productIds.Count == 0 || productIds.Contains(c.ProductId.ToString()))
                                               && (clientId == null || c.ContactId == clientId)).ToList();

            // The one active order-by column sorts the rows; none active keeps the order of creation.
            response.EventHire = response.PageSettings.OrderBy.FirstOrDefault(c => c.Active)?.ColumnName switch
            {
                "Rental From" => rows.OrderBy(c => c.RentalFrom).ToList(),
                "Product Rented" => rows.OrderBy(c => c.ProductName).ToList(),
                "Customer" => rows.OrderBy(c => c.ContactName).ToList(),
                "Status" => rows.OrderBy(c => c.EventHireStatus).ToList(),
                _ => rows
            };

            // Search runs before paging, so the page count reflects only matching rows.
            response.EventHire = Search(response.EventHire, searchTerm);

            response.Page = TableRows.PageNo(page, response.PageSettings);
            response.TotalPages = TableRows.TotalPages(response.EventHire, pageSize);
            response.EventHire = TableRows.Page(response.EventHire, response.Page, pageSize);
            response.SearchTerm = searchTerm;

            Database.UpdateLastPage("EventHire", response.Page);
            return response;
        }

        /// <summary>
        /// A saved string filter as a list: statuses and product ids are comma-separated.
        /// </summary>
        private static List<string> Values(PermissionModel settings, string name)
        {
            return (settings.StringFilters.FirstOrDefault(c => c.ColumnName == name)?.SelectedValue ?? "")
                .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        }

        /// <summary>
        /// The contact's orders of the current company, newest first, as the invoices a hire can be sold on.
        /// </summary>
        public List<InvoiceNumberModelEvent> Invoices(int contactId)
        {
            int companyId = Database.CurrentCompanyId();
            return _database.Order.Where(c => c.CompanyId == companyId && c.ContactId == contactId)
                .OrderByDescending(c => c.DateCreated)
                .Select(c => new InvoiceNumberModelEvent { OrderId = c.Id, InvoiceNumber = c.InvoiceNumber, OrderDate = c.DateCreated })
                .ToList();
        }

        /// <summary>
        /// Adds the hire to the current company as Planned.
        /// </summary>
        public bool Create(eventhire model)
        {
            model.CompanyId = Database.CurrentCompanyId();
            model.StatusId = 1;
            _database.EventHire.Add(model);
            // Saved first so model.Id exists for the history entry.
            _database.SaveChanges();
            History.Create("Event Hire", "Create", model.Id, "");
            return true;
        }

        public bool Update(eventhire model)
        {
            var hire = Find(model.Id);
            if (hire == null)
            {
                return false;
            }
            hire.ProductId = model.ProductId;
            hire.Quantity = model.Quantity;
            // The table's edit form carries no batch number: a hire edited without one keeps its own.
            hire.Lot = model.Lot ?? hire.Lot;
            hire.ContactId = model.ContactId;
            hire.OrderId = model.OrderId;
            hire.RentalFrom = model.RentalFrom;
            hire.RentalTo = model.RentalTo;
            hire.StatusId = model.StatusId;
            hire.Details = model.Details;
            _database.SaveChanges();
            History.Create("Event Hire", "Update", hire.Id, "");
            return true;
        }

        public bool StartEventHire(int eventhireId)
        {
            var hire = Find(eventhireId);
            if (hire == null)
            {
                return false;
            }
            hire.StatusId = 2;
            _database.SaveChanges();
            History.Create("Event Hire Start", "Update", hire.Id, "");
            return true;
        }

        /// <summary>
        /// Removes the hire only when it is linked to that order; the order itself stays.
        /// </summary>
        public bool DeleteEventHire(int eventhireId, int orderId)
        {
            var hire = Find(eventhireId);
            if (hire == null || hire.OrderId != orderId)
            {
                return false;
            }
            _database.EventHire.Remove(hire);
            _database.SaveChanges();
            History.Create("Event Hire", "Delete", eventhireId, $"Order {orderId}");
            return true;
        }

        public bool UpdateFilters(FilterUpdateModel model)
        {
            return Database.UpdateFilters("EventHire", model);
        }

        public bool CloseEventHire(eventhire model)
        {
            return Close(model, "Close");
        }

        public bool UpdateCloseEventHire(eventhire model)
        {
            return Close(model, "Update Close");
        }

        /// <summary>
        /// Builds an .xlsx in memory with one sheet, "EventHireData": a header row and one row per
        /// hire of the current company that matches the search term.
        /// </summary>
        public byte[] ExportToExcel(string searchTerm = "")
        {
            var rows = new List<string?[]>
            {
                new[] { "Product", "Quantity", "Batch Number", "Customer", "Rental From", "Rental To", "Invoice Number",
                    "Payment Status", "Item Returned", "Deposit Returned", "Status", "Details" }
            };
            rows.AddRange(Search(Rows(Database.CurrentCompanyId()), searchTerm).Select(h => new[]
            {
                h.ProductName, h.Quantity.ToString("0"), h.Lot, h.ContactName, SpreadsheetWriter.Date(h.RentalFrom), SpreadsheetWriter.Date(h.RentalTo), h.OrderNumber,
                h.OrderPaymentStatus, h.ReturnChecked ? "Yes" : "No", h.DepositReturned ? "Yes" : "No", h.EventHireStatus, h.Details
            }));
            return SpreadsheetWriter.Workbook("EventHireData", rows);
        }

        /// <summary>
        /// The current company's hires whose table rows match the search term, in order of creation.
        /// </summary>
        public List<eventhire> GetFilteredEventHire(string searchTerm)
        {
            int companyId = Database.CurrentCompanyId();
            var ids = Search(Rows(companyId), searchTerm).Select(c => c.Id).ToList();
            return _database.EventHire.Where(c => c.CompanyId == companyId && ids.Contains(c.Id)).OrderBy(c => c.Id).ToList();
        }

        /// <summary>
        /// Sets the return flags and marks the hire Completed. Another company's hire is not found.
        /// </summary>
        private bool Close(eventhire model, string action)
        {
            var hire = Find(model.Id);
            if (hire == null)
            {
                return false;
            }
            hire.ReturnChecked = model.ReturnChecked;
            hire.DepositReturned = model.DepositReturned;
            hire.StatusId = 3;
            _database.SaveChanges();
            History.Create("Event Hire", action, hire.Id, "");
            return true;
        }

        /// <summary>
        /// The hire with that id if it belongs to the current company, else null.
        /// </summary>
        private eventhire? Find(int eventhireId)
        {
            int companyId = Database.CurrentCompanyId();
            return _database.EventHire.FirstOrDefault(c => c.Id == eventhireId && c.CompanyId == companyId);
        }

        /// <summary>
        /// Every hire of the company as a table row, in order of creation, unfiltered and unpaged.
        /// </summary>
        private List<EventHireTableModel> Rows(int companyId)
        {
            var hires = _database.EventHire.Where(c => c.CompanyId == companyId).OrderBy(c => c.Id).ToList();
            var orderIds = hires.Select(c => c.OrderId).Distinct().ToList();
            var products = _database.Product.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var contacts = _database.Contact.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.CompanyName);
            var orders = _database.Order.Where(c => c.CompanyId == companyId && orderIds.Contains(c.Id))
                .Select(c => new { c.Id, c.InvoiceNumber, c.StatusPayment, c.DateCreated })
                .ToDictionary(c => c.Id);
            var statuses = _database.BottlingStatus.ToDictionary(c => c.Id, c => c.Name);

            return hires.Select(item => new EventHireTableModel
            {
                Id = item.Id,
                StatusId = item.StatusId,
                EventHireStatus = statuses.GetValueOrDefault(item.StatusId, ""),
                ProductId = item.ProductId,
                ProductName = products.GetValueOrDefault(item.ProductId, "n/a"),
                Lot = item.Lot ?? "",
                Quantity = item.Quantity,
                ContactId = item.ContactId,
                ContactName = contacts.GetValueOrDefault(item.ContactId, ""),
                RentalFrom = item.RentalFrom,
                RentalTo = item.RentalTo,
                OrderId = item.OrderId,
                OrderNumber = orders.GetValueOrDefault(item.OrderId)?.InvoiceNumber ?? "",
                OrderDate = orders.GetValueOrDefault(item.OrderId)?.DateCreated ?? DateTime.MinValue,
                OrderPaymentStatus = orders.GetValueOrDefault(item.OrderId)?.StatusPayment ?? "",
                ReturnChecked = item.ReturnChecked,
                DepositReturned = item.DepositReturned,
                Details = item.Details ?? ""
            }).ToList();
        }

        /// <summary>
        /// Keeps the rows whose texts contain the search term, compared in lower case, in their order.
        /// </summary>
        private static List<EventHireTableModel> Search(List<EventHireTableModel> rows, string searchTerm)
        {
            return TableRows.Search(rows, searchTerm, c => new[] { c.ProductName, c.Lot, c.ContactName, c.OrderNumber, c.OrderPaymentStatus, c.EventHireStatus, c.Details });
        }
    }
}
