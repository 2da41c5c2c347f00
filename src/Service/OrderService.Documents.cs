using System.Text.RegularExpressions;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class OrderService : IOrderService
    {
        /// <summary>
        /// The document variants of Quote by type; another type gives an invoice.
        /// </summary>
        private static readonly Dictionary<int, string> DocumentNames = new()
        {
            [1] = "Quote", [2] = "Invoice", [3] = "Pro Forma Invoice", [4] = "Delivery Note"
        };

        /// <summary>
        /// The printable document of an order: the order page's figures (DetailsPageContent) with
        /// the document name for the type, its number (the quote number for a quote, else the
        /// invoice number), addresses, sales rep, payment term and due date, totals, the company's
        /// logo and the kegs allocated to the order.
        /// </summary>
        public OrderDetailsContentModel Quote(int orderId, int type)
        {
            var model = DetailsPageContent(orderId);
            var order = model.Order;
            var contact = _database.Contact.FirstOrDefault(c => c.Id == order.ContactId && c.CompanyId == order.CompanyId) ?? new contact();
            var summary = Summary(contact);

            model.CompanySettings = _database.CompanySetting.First(c => c.Id == order.CompanyId);
            model.DocumentName = DocumentNames.GetValueOrDefault(type, "Invoice");
            model.OrderNumber = OrderNumber(order, contact.CompanyName, type == 1);
            model.SalesRepName = UserName(order.SalesRepresentative);
            model.PaymentTerm = summary.PaymentTermsName;
            model.DueDate = PaymentDate(contact.Id, order.DateCreated, summary.PaymentTermsName);
            model.ClientName = contact.CompanyName;
            model.SubTotal = model.NetTotal;
            model.OrderTotal = model.TotalPrice;
            // The billing address, contact person, phone and email serve for delivery when the
            // contact delivers to its billing address.
            var same = contact.DeliverySameAsBilling;
            model.BillingAddress = summary.BillingAddressFull;
            model.BillingContactPerson = summary.ContactPersonFullName.Trim();
            model.BillingPhone = contact.BillingPhone ?? "";
            model.BillingEmail = contact.BillingEmail ?? "";
            model.DeliveryAddress = same ? model.BillingAddress : summary.DeliveryAddressFull;
            model.DeliveryContactPerson = same ? model.BillingContactPerson : contact.DeliveryContactPerson;
            model.DeliveryPhone = same ? model.BillingPhone : contact.DeliveryPhone;
            model.DeliveryEmail = same ? model.BillingEmail : contact.DeliveryEmail;
            model.MasterCompanyName = model.CompanySettings.CompanyName;
            model.UnitSystem = model.CompanySettings.UnitSystem ?? "Metric";
            model.LogoUrl = model.CompanySettings.LogoUrl;
            model.InvoiceBarcodeUrl = model.CompanySettings.InvoiceBarcodeUrl;
            model.CompanyCurrencyName = _database.CountryCurrency.FirstOrDefault(c => c.Id == model.CompanySettings.CurrencyId)?.CurrencyCode;
            model.ExchangeRate = order.ExchangeRate ?? 0;
            model.CouriersName = _database.CourierName.Where(c => c.CompanyId == order.CompanyId).OrderBy(c => c.Name).ToList();
            model.Kegs = (from k in _database.OrderProductKeg
                          where k.OrderId == order.Id
                          join t in _database.ContainerTracking on k.ContainerTrackingId equals t.Id
                          join e in _database.Equipment on t.EquipmentId equals e.Id
                          select new KegInfo { Id = t.Id, Name = e.Name, Code = e.Code }).ToList();
            return model;
        }

        /// <summary>
        /// The document for an export order in its export currency: as Quote, with the amounts
        /// divided by the order's exchange rate (company currency per unit of export currency) and
        /// the export currency's symbol. Other orders, or a rate of 0, give Quote unchanged.
        /// </summary>
        public OrderDetailsContentModel QuoteExport(int orderId, int type)
        {
            var model = Quote(orderId, type);
            var rate = model.ExchangeRate;
            if (model.Order.IsExport != "Yes" || rate <= 0)
            {
                return model;
            }

            model.CurrencySymbol = _database.CountryCurrency.FirstOrDefault(c => c.Id == model.Order.ExportCurrency)?.CurrencySymbol ?? model.CurrencySymbol;
            foreach (var line in model.ProductDetails)
            {
                line.NetLineTotal = line.NetLineTotal / rate;
                line.DepositAmount = line.DepositAmount / rate;
            }

            model.NetTotal = model.NetTotal / rate;
            model.TotalDeposit = model.TotalDeposit / rate;
            model.VAT = model.VAT / rate;
            model.TotalPrice = model.TotalPrice / rate;
            model.SubTotal = model.NetTotal;
            model.OrderTotal = model.TotalPrice;
            return model;
        }

        /// <summary>
        /// The credit-note document: the credit amount as subtotal, VAT on it when its order
        /// carries VAT, the order's number, the client's addresses and the company's logo.
        /// </summary>
        public CreditNoteModel CreditNote(int creditNoteId)
        {
            var creditNote = CompanyCreditNote(creditNoteId);
            var order = _database.Order.FirstOrDefault(c => c.Id == creditNote.OrderId && c.CompanyId == creditNote.CompanyId) ?? new order();
            var contact = _database.Contact.FirstOrDefault(c => c.Id == order.ContactId && c.CompanyId == creditNote.CompanyId) ?? new contact();
            var company = _database.CompanySetting.First(c => c.Id == creditNote.CompanyId);
            var summary = Summary(contact);
            var same = contact.DeliverySameAsBilling;
            var model = new CreditNoteModel
            {
                PageSettings = Database.PageSettings("Orders"),
                CompanySettings = company,
                Order = order,
                OrderCreditNote = creditNote,
                OrderNumber = OrderNumber(order, contact.CompanyName),
                SalesRepName = UserName(order.SalesRepresentative),
                DueDate = creditNote.Date,
                ClientName = contact.CompanyName,
                SubTotal = creditNote.CreditAmount,
                VAT = order.VAT ? creditNote.CreditAmount * company.VATPercentage / 100 : 0,
                Status = creditNote.Status,
                CurrencySymbol = Database.CurrentCurrencySymbol(),
                LogoUrl = company.LogoUrl,
                BillingAddress = summary.BillingAddressFull,
                BillingContactPerson = summary.ContactPersonFullName.Trim(),
                BillingPhone = contact.BillingPhone ?? "",
                BillingEmail = contact.BillingEmail ?? "",
                DeliveryAddress = same ? summary.BillingAddressFull : summary.DeliveryAddressFull,
                DeliveryContactPerson = same ? summary.ContactPersonFullName.Trim() : contact.DeliveryContactPerson,
                DeliveryPhone = same ? contact.BillingPhone ?? "" : contact.DeliveryPhone,
                DeliveryEmail = same ? contact.BillingEmail ?? "" : contact.DeliveryEmail
            };
            model.OrderTotal = model.SubTotal + model.VAT;
            return model;
        }

        public PickingListModel PickingList(int id)
        {
            return PickingListOf(new List<order> { CompanyOrder(id) });
        }

        /// <summary>
        /// The picking list of the company's open orders (New or Processing), by delivery date.
        /// </summary>
        public PickingListModel PickingListExport(int CompanyId)
        {
            if (CompanyWithAccess() != CompanyId)
            {
                throw new ForbiddenException();
            }

            return PickingListOf(_database.Order.Where(c => c.CompanyId == CompanyId && (c.Status == "New" || c.Status == "Processing"))
                .OrderBy(c => c.DateDelivery).ThenBy(c => c.Id).ToList());
        }

        /// <summary>
        /// One statement of account for a client: its unpaid invoices in date order with a running
        /// balance, and what is owed, overdue and in the 30, 60, 90 and older buckets.
        /// </summary>
        public OrderStatementModel Statement(int clientId)
        {
            var contact = CompanyContact(clientId);
            var summary = Summary(contact);
            var model = StatementModel(contact.CompanyId);
            model.ClientId = contact.Id;
            model.ClientName = contact.CompanyName;
            model.ClientAddress = summary.BillingAddressFull;
            model.PaymentTerm = summary.PaymentTermsName;
            model.Invoices = UnpaidInvoices(contact);
            Ageing(model);
            return model;
        }

        /// <summary>
        /// The unpaid invoices of every client of the company, grouped by client (clients without
        /// one are left out), with each group's and the overall ageing.
        /// </summary>
        public OrderStatementModel GetUnpaidInvoicesForAllCustomers()
        {
            var companyId = CompanyWithAccess();
            var model = StatementModel(companyId);
            model.InvoicesGroupedByClient = _database.Contact.Where(c => c.CompanyId == companyId).OrderBy(c => c.CompanyName).ToList()
                .Select(contact =>
                {
                    var invoices = UnpaidInvoices(contact);
                    return new ClientGroupModel
                    {
                        ClientId = contact.Id,
                        ClientName = contact.CompanyName,
                        Invoices = invoices,
                        TotalOwed = invoices.Sum(c => c.Due),
                        TotalOverdue = Overdue(invoices, 1, int.MaxValue),
                        Dept30Days = Overdue(invoices, 1, 30),
                        Dept60Days = Overdue(invoices, 31, 60),
                        Dept90Days = Overdue(invoices, 61, 90),
                        DeptMoreDays = Overdue(invoices, 91, int.MaxValue)
                    };
                })
                .Where(c => c.Invoices.Count > 0)
                .ToList();
            model.Invoices = model.InvoicesGroupedByClient.SelectMany(c => c.Invoices).ToList();
            Ageing(model);
            return model;
        }

        /// <summary>
        /// The due date from the payment term's text (the client's own term when none is given):
        /// "N Days" adds N days to the order date; "End of Month" gives the last day of the order's
        /// month and "End of Next Month" that of the next, to which "N Days" is then added ("30 Days
        /// End of Month"). Text without either (e.g. "COD") gives the order date.
        /// </summary>
        public DateTime PaymentDate(int clientId, DateTime OrderDate, string PaymentTerm)
        {
            var term = (string.IsNullOrWhiteSpace(PaymentTerm)
                ? _database.Contact.Where(c => c.Id == clientId).Join(_database.PaymentTerms, c => c.PaymentTermsId, p => p.Id, (c, p) => p.Name).FirstOrDefault()
                : PaymentTerm)?.ToLower() ?? "";
            var date = OrderDate;
            if (term.Contains("end of next month") || term.Contains("end of month"))
            {
                var month = OrderDate.AddMonths(term.Contains("next") ? 1 : 0);
                date = new DateTime(month.Year, month.Month, DateTime.DaysInMonth(month.Year, month.Month));
            }

            var days = Regex.Match(term, @"(\d+)\s*day");
            return days.Success ? date.AddDays(int.Parse(days.Groups[1].Value)) : date;
        }

        /// <summary>
        /// The client's statement as an .xlsx: the invoices whose number or reference holds the
        /// search term, then the totals owed, overdue and by bucket.
        /// </summary>
        public byte[] ExportStatement(int contactId, string searchTerm = "")
        {
            var statement = Statement(contactId);
            var term = (searchTerm ?? "").ToLower();
            var rows = new List<string[]> { new[] { "Date", "Invoice Number", "Reference", "Due Date", "Amount", "Paid", "Due", "Balance" } };
            rows.AddRange(statement.Invoices
                .Where(c => (c.InvoiceNumber ?? "").ToLower().Contains(term) || (c.Reference ?? "").ToLower().Contains(term))
                .Select(c => new[] { c.Date.ToString("yyyy-MM-dd"), c.InvoiceNumber, c.Reference, c.DueDate.ToString("yyyy-MM-dd"), $"{c.Amount:0.00}", $"{c.Paid:0.00}", $"{c.Due:0.00}", $"{c.Balance:0.00}" }));
            rows.Add(new[] { "Owed", "Overdue", "30 Days", "60 Days", "90 Days", "Older", "", "" });
            rows.Add(new[] { statement.Owed, statement.Overdue, statement.Dept30Days, statement.Dept60Days, statement.Dept90Days, statement.DeptMoreDays }.Select(c => $"{c:0.00}").Concat(new[] { "", "" }).ToArray());
            return SpreadsheetWriter.Workbook("Statement", rows);
        }

        /// <summary>
        /// The client's unpaid invoices: its open orders as the contact summary counts them (New,
        /// Processing or Completed, payment not Completed), oldest first. Amount is the order's
        /// total, Paid its used credit notes, and Balance runs over Due.
        /// </summary>
        private List<StatementInvoiceModel> UnpaidInvoices(contact contact)
        {
            var orders = _database.Order.Where(o => o.CompanyId == contact.CompanyId && o.ContactId == contact.Id &&
                    (o.Status == "New" || o.Status == "Processing" || o.Status == "Completed") && o.StatusPayment != "Completed")
                .OrderBy(o => o.DateCreated).ThenBy(o => o.Id).ToList();
            var orderIds = orders.Select(o => o.Id).ToList();
            var lines = _database.OrderProduct.Where(c => orderIds.Contains(c.OrderId)).ToList();
            var credits = _database.OrderCreditNote.Where(c => c.OrderType == "Order" && c.Status == "Used" && orderIds.Contains(c.OrderId)).ToList();
            decimal balance = 0;
            return orders.Select(o =>
            {
                var amount = Math.Round(OrderFigures(o, lines.Where(c => c.OrderId == o.Id).ToList()).Total, 2);
                var paid = credits.Where(c => c.OrderId == o.Id).Sum(c => c.CreditAmount);
                balance += amount - paid;
                return new StatementInvoiceModel
                {
                    Date = o.DateCreated, ClientName = contact.CompanyName, InvoiceNumber = OrderNumber(o, contact.CompanyName), Reference = o.Reference,
                    DueDate = PaymentDate(contact.Id, o.DateCreated, ""), Amount = amount, Paid = paid, Due = amount - paid, Balance = balance
                };
            }).ToList();
        }

        /// <summary>
        /// Owed, overdue (past the due date) and the overdue amounts by days past due: 1-30, 31-60,
        /// 61-90 and more.
        /// </summary>
        private static void Ageing(OrderStatementModel model)
        {
            model.Owed = model.Invoices.Sum(c => c.Due);
            model.Overdue = Overdue(model.Invoices, 1, int.MaxValue);
            model.Dept30Days = Overdue(model.Invoices, 1, 30);
            model.Dept60Days = Overdue(model.Invoices, 31, 60);
            model.Dept90Days = Overdue(model.Invoices, 61, 90);
            model.DeptMoreDays = Overdue(model.Invoices, 91, int.MaxValue);
        }

        /// <summary>
        /// What is due on the invoices that are from to to days past their due date.
        /// </summary>
        private static decimal Overdue(List<StatementInvoiceModel> invoices, int from, int to)
        {
            return invoices.Where(c => (DateTime.Today - c.DueDate.Date).Days >= from && (DateTime.Today - c.DueDate.Date).Days <= to).Sum(c => c.Due);
        }

        private OrderStatementModel StatementModel(int companyId)
        {
            var company = _database.CompanySetting.First(c => c.Id == companyId);
            return new OrderStatementModel { PageSettings = Database.PageSettings("Orders"), CompanySettings = company, CurrencySymbol = Database.CurrentCurrencySymbol(), LogoUrl = company.LogoUrl };
        }

        private PickingListModel PickingListOf(List<order> orders)
        {
            var companyId = Database.CurrentCompanyId();
            var company = _database.CompanySetting.First(c => c.Id == companyId);
            var orderIds = orders.Select(c => c.Id).ToList();
            var lines = _database.OrderProduct.Where(c => orderIds.Contains(c.OrderId) && c.ProductId != 0).OrderBy(c => c.Id).ToList();
            var products = _database.Product.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var locations = _database.StockLocation.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.LocationName);
            var contacts = _database.Contact.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id);
            var couriers = _database.CourierName.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);

            var model = new PickingListModel { CompanySettings = company, CurrencySymbol = Database.CurrentCurrencySymbol(), LogoUrl = company.LogoUrl };
            model.Orders = orders.Select(o =>
            {
                var contact = contacts.GetValueOrDefault(o.ContactId);
                return new OrderViewModel
                {
                    Id = o.Id, OrderNumber = OrderNumber(o, contact?.CompanyName), CustomerName = contact?.CompanyName ?? "", Reference = o.Reference,
                    CourierName = couriers.GetValueOrDefault(o.CourierName, ""), TrackingNumberCourier = o.TrackingNumberCourier, DeliveryCost = o.DeliveryCost,
                    Status = o.Status, DateCreated = o.DateCreated, DateDelivery = o.DateDelivery,
                    OrderItems = lines.Where(c => c.OrderId == o.Id).Select(line =>
                    {
                        // A line without a location picks from the contact's default location, as the order page shows it.
                        var locationId = line.StockLocationId == 0 ? contact?.DefaultStockLocationId ?? 0 : line.StockLocationId;
                        var stock = StockAmount(line.ProductId, locationId);
                        return new OrderItem
                        {
                            ProductName = products.GetValueOrDefault(line.ProductId, line.Description), Quantity = line.Qty,
                            LocationName = locations.GetValueOrDefault(locationId, "No location"), CurrentStockQuantity = stock,
                            StockStatusMessage = stock >= line.Qty ? "In stock" : stock <= 0 ? "Out of stock" : $"Short by {line.Qty - stock}"
                        };
                    }).ToList()
                };
            }).ToList();
            model.OrdersByLocation = model.Orders.SelectMany(c => c.OrderItems).GroupBy(c => c.LocationName).ToList();
            return model;
        }

        /// <summary>
        /// The contact summary of a contact without an order.
        /// </summary>
        private OrderContactSummaryModel Summary(contact contact)
        {
            var model = new OrderDetailsContentModel();
            FillContactSummary(model, contact, contact.CompanyId);
            return model.ContactSummary;
        }

        private string UserName(int userId)
        {
            return _database.User.Where(c => c.Id == userId).Select(c => c.Name + " " + c.Surname).FirstOrDefault()?.Trim() ?? "";
        }
    }
}
