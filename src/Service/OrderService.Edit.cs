using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class OrderService : IOrderService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }
        private AWSService AWSService { get; set; }
        private IHistoryService History { get; set; }

        public OrderService(IDatabaseService databaseService, ApplicationDbContext database, AWSService awsService, IHistoryService historyService)
        {
            Database = databaseService;
            _database = database;
            AWSService = awsService;
            History = historyService;
        }

        /// <summary>
        /// Sets the company, the creating user and the date, and the sales rep from
        /// DefaultSalesRepId when none is given; the texts a new order does not have yet start
        /// empty. Answers the new order id.
        /// </summary>
        public int Create(order model)
        {
            model.CompanyId = CompanyWithAccess();
            model.UserCreatedId = Database.CurrentUserId();
            model.DateCreated = DateTime.Now;
            model.AdditionalInfo = model.AdditionalInfo ?? "";
            model.Reference = model.Reference ?? "";
            model.TrackingNumberCourier = model.TrackingNumberCourier ?? "";
            model.InvoiceNumber = model.InvoiceNumber ?? "";
            model.QuoteNumber = model.QuoteNumber ?? "";
            model.XeroInvoiceId = model.XeroInvoiceId ?? "";
            model.XeroQuoteId = model.XeroQuoteId ?? "";
            model.SageInvoiceId = model.SageInvoiceId ?? "";
            model.SageQuoteId = model.SageQuoteId ?? "";
            model.SagePaymentId = model.SagePaymentId ?? "";
            model.IsExport = model.IsExport ?? "";
            if (model.SalesRepresentative == 0)
            {
                model.SalesRepresentative = DefaultSalesRepId(model.ContactId);
            }

            _database.Order.Add(model);
            _database.SaveChanges();
            History.Create("Orders", "Create", model.Id, "");
            return model.Id;
        }

        /// <summary>
        /// Saves the header fields the order page edits; the company, creator, creation date,
        /// document numbers and accounting ids stay.
        /// </summary>
        public bool Update(order model)
        {
            var order = CompanyOrder(model.Id);
            order.ContactId = model.ContactId;
            order.SalesRepresentative = model.SalesRepresentative;
            order.DistributionTypeId = model.DistributionTypeId;
            order.Status = model.Status;
            order.StatusPayment = model.StatusPayment;
            order.VAT = model.VAT;
            order.DateDelivery = model.DateDelivery;
            order.DateActualDelivery = model.DateActualDelivery;
            order.DatePayment = model.DatePayment;
            order.Reference = model.Reference ?? "";
            order.AdditionalInfo = model.AdditionalInfo ?? "";
            order.CourierName = model.CourierName;
            order.TrackingNumberCourier = model.TrackingNumberCourier ?? "";
            order.DeliveryCost = model.DeliveryCost;
            order.IsExport = model.IsExport;
            order.ExportCurrency = model.ExportCurrency;
            order.ExchangeRate = model.ExchangeRate;
            order.DateUpdated = DateTime.Now;
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// Deletes the order with its lines and their keg rows.
        /// </summary>
        public bool Delete(int orderId)
        {
            var order = CompanyOrder(orderId);
            _database.OrderProductKeg.RemoveRange(_database.OrderProductKeg.Where(c => c.OrderId == orderId));
            _database.OrderProduct.RemoveRange(_database.OrderProduct.Where(c => c.OrderId == orderId));
            _database.Order.Remove(order);
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// Adds a line by ItemType: "Product" (price from the contact's price list, else the
        /// product's own CostExcl, the one price a product holds; deposit for hire products),
        /// "Custom" (ProductId 0, description and price) or "Discount" (ProductId 0, IsDiscount, a
        /// negative price: DiscountType "Percentage" takes DiscountValue % of the order's net
        /// total, any other type takes DiscountValue as an amount). Another type answers false.
        /// </summary>
        public bool OrderProductCreate(ItemsOnOrderModel model)
        {
            var order = CompanyOrder(model.OrderId);
            var line = new orderproduct { CompanyId = order.CompanyId, OrderId = order.Id, Qty = model.Qty, Description = "" };

            if (model.ItemType == "Product")
            {
                var product = _database.Product.FirstOrDefault(c => c.Id == model.ProductId && c.CompanyId == order.CompanyId) ?? throw new ForbiddenException();
                var priceListId = _database.Contact.Where(c => c.Id == order.ContactId).Select(c => c.PriceListId).FirstOrDefault();
                var listPrice = _database.PricelistProduct.FirstOrDefault(c => c.PricelistId == priceListId && c.ProductId == product.Id);

                line.ProductId = product.Id;
                line.Description = product.Name;
                line.SellPriceExcl = listPrice?.SellPriceExcl ?? product.CostExcl;
                line.CostPriceExcl = product.CostExcl;
                line.DepositExcl = product.Hire ? product.DepositAmount : 0;
                line.XeroAccountId = product.XeroAccountId;
            }
            else if (model.ItemType == "Custom")
            {
                line.Description = model.CustomItemDescription ?? "";
                line.SellPriceExcl = model.CustomItemPrice;
            }
            else if (model.ItemType == "Discount")
            {
                var net = OrderFigures(order, _database.OrderProduct.Where(c => c.OrderId == order.Id && !c.IsDiscount).ToList()).Net;
                line.IsDiscount = true;
                line.Qty = 1;
                line.Description = model.DiscountDetails ?? "Discount";
                line.SellPriceExcl = -(model.DiscountType == "Percentage" ? Math.Round(net * model.DiscountValue / 100, 2) : model.DiscountValue);
            }
            else
            {
                return false;
            }

            _database.OrderProduct.Add(line);
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// Saves a line's quantity, prices, description, stock location and account.
        /// </summary>
        public bool OrderProductUpdate(orderproduct model)
        {
            var line = CompanyOrderLine(model.Id);
            line.Qty = model.Qty;
            line.SellPriceExcl = model.SellPriceExcl;
            line.DepositExcl = model.DepositExcl;
            line.Description = model.Description ?? line.Description;
            line.StockLocationId = model.StockLocationId;
            line.XeroAccountId = model.XeroAccountId;
            _database.SaveChanges();
            return true;
        }

        public bool OrderProductDelete(int orderproductId)
        {
            var line = CompanyOrderLine(orderproductId);
            _database.OrderProductKeg.RemoveRange(_database.OrderProductKeg.Where(c => c.OrderProductId == line.Id));
            _database.OrderProduct.Remove(line);
            _database.SaveChanges();
            return true;
        }

        public bool UpdateFilters(FilterUpdateModel model)
        {
            return Database.UpdateFilters("Orders", model);
        }

        /// <summary>
        /// A new credit note of the company: "Pending", dated now, numbered CN-{order}-{n} when it
        /// comes without a number.
        /// </summary>
        public bool CreditNoteAdd(ordercreditnote model)
        {
            var order = CompanyOrder(model.OrderId);
            model.CompanyId = order.CompanyId;
            model.OrderType ??= "Order";
            model.CreditNumber = string.IsNullOrEmpty(model.CreditNumber) ? $"CN-{order.Id}-{_database.OrderCreditNote.Count(c => c.OrderId == order.Id) + 1}" : model.CreditNumber;
            model.ReasonCredit ??= "";
            model.Status = "Pending";
            model.Date = model.DateUpdated = DateTime.Now;
            model.XeroCreditNoteId ??= "";
            model.SageCreditNoteId ??= "";
            _database.OrderCreditNote.Add(model);
            _database.SaveChanges();
            return true;
        }

        public bool CreditNoteDelete(int creditNoteId)
        {
            _database.OrderCreditNote.Remove(CompanyCreditNote(creditNoteId));
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// A used credit note counts as paid against its order on statements.
        /// </summary>
        public bool MarkCreditNoteAsUsed(int creditNoteId)
        {
            var creditNote = CompanyCreditNote(creditNoteId);
            creditNote.Status = "Used";
            creditNote.DateUpdated = DateTime.Now;
            _database.SaveChanges();
            return true;
        }

        public int CreateOrderCourier(string name)
        {
            var courier = new couriername { CompanyId = CompanyWithAccess(), Name = name };
            _database.CourierName.Add(courier);
            _database.SaveChanges();
            return courier.Id;
        }

        /// <summary>
        /// Makes the line's keg rows exactly the selected container-tracking ids of the company:
        /// missing ones are added, deselected ones removed.
        /// </summary>
        public bool AllocateOrderProductKegs(int orderId, int orderProductId, List<int> selectedKegIds)
        {
            var order = CompanyOrder(orderId);
            var line = CompanyOrderLine(orderProductId);
            if (line.OrderId != order.Id)
            {
                throw new ForbiddenException();
            }

            var selected = _database.ContainerTracking.Where(c => c.CompanyId == order.CompanyId && selectedKegIds.Contains(c.Id)).Select(c => c.Id).ToList();
            var allocated = _database.OrderProductKeg.Where(c => c.OrderId == orderId && c.OrderProductId == orderProductId).ToList();
            _database.OrderProductKeg.RemoveRange(allocated.Where(c => !selected.Contains(c.ContainerTrackingId)));
            _database.OrderProductKeg.AddRange(selected.Where(id => !allocated.Any(c => c.ContainerTrackingId == id)).Select(id => new orderproductkeg
            {
                CompanyId = order.CompanyId,
                OrderId = orderId,
                OrderProductId = orderProductId,
                ContainerTrackingId = id
            }));
            _database.SaveChanges();
            return true;
        }

        public OrderDetailsContentModel GetContactSummary(int contactId)
        {
            var model = new OrderDetailsContentModel() { PageSettings = Database.PageSettings("Orders") };
            FillContactSummary(model, CompanyContact(contactId), Database.CurrentCompanyId());
            return model;
        }

        /// <summary>
        /// The contact's sales rep, else the signed-in user.
        /// </summary>
        public int DefaultSalesRepId(int contactId)
        {
            var companyId = Database.CurrentCompanyId();
            var salesRepId = _database.Contact.Where(c => c.Id == contactId && c.CompanyId == companyId).Select(c => c.SalesRepId).FirstOrDefault();
            return salesRepId != 0 ? salesRepId : Database.CurrentUserId();
        }

        /// <summary>
        /// Current stock of one product at one stock location, for the "Main (12)" dropdown labels:
        /// the added less the subtracted quantity of its product movements, in whole units.
        /// </summary>
        private int StockAmount(int productId, int stockLocationId)
        {
            var companyId = Database.CurrentCompanyId();
            return (int)_database.StockMovement
                .Where(c => c.CompanyId == companyId && c.ProductType == "Product" && c.ProductId == productId && c.StockLocationId == stockLocationId)
                .Sum(c => c.AddSubtract == "Add" ? c.Qty : c.AddSubtract == "Subtract" ? -c.Qty : 0);
        }

        /// <summary>
        /// The text for one day of a contact's delivery window, e.g. "08:00 - 17:00"; a missing
        /// time means no delivery that day.
        /// </summary>
        private string FormatTimeDelivery(TimeSpan? from, TimeSpan? to)
        {
            return from == null || to == null ? "No delivery" : $"{from:hh\\:mm} - {to:hh\\:mm}";
        }

        /// <summary>
        /// The current company, after the Orders page access check.
        /// </summary>
        private int CompanyWithAccess()
        {
            if (!Database.PageSettings("Orders").Access)
            {
                throw new ForbiddenException();
            }

            return Database.CurrentCompanyId();
        }

        /// <summary>
        /// An order of the current company; an unknown id or another company's order is forbidden.
        /// </summary>
        private order CompanyOrder(int orderId)
        {
            var companyId = CompanyWithAccess();
            return _database.Order.FirstOrDefault(c => c.Id == orderId && c.CompanyId == companyId) ?? throw new ForbiddenException();
        }

        private orderproduct CompanyOrderLine(int orderProductId)
        {
            var companyId = CompanyWithAccess();
            return _database.OrderProduct.FirstOrDefault(c => c.Id == orderProductId && c.Order.CompanyId == companyId) ?? throw new ForbiddenException();
        }

        private ordercreditnote CompanyCreditNote(int creditNoteId)
        {
            var companyId = CompanyWithAccess();
            return _database.OrderCreditNote.FirstOrDefault(c => c.Id == creditNoteId && c.CompanyId == companyId) ?? throw new ForbiddenException();
        }

        private contact CompanyContact(int contactId)
        {
            var companyId = CompanyWithAccess();
            return _database.Contact.FirstOrDefault(c => c.Id == contactId && c.CompanyId == companyId) ?? throw new ForbiddenException();
        }

        /// <summary>
        /// An order's figures as DetailsPageContent computes them: product lines at the sell price
        /// rounded to 2 places times quantity, lines without a product (custom and discount) at
        /// price times quantity, deposits of product lines, and VAT at the company's percentage on
        /// net plus deposit when the order carries VAT.
        /// </summary>
        public (decimal Net, decimal Deposit, decimal VAT, decimal Total) OrderFigures(order order, List<orderproduct> lines)
        {
            var net = lines.Sum(c => c.ProductId == 0 ? c.SellPriceExcl * c.Qty : Math.Round(c.SellPriceExcl, 2) * c.Qty);
            var deposit = lines.Where(c => c.ProductId != 0).Sum(c => c.DepositExcl * c.Qty);
            // Find answers the tracked settings row after the first call, so a list asks the database once.
            var vat = _database.CompanySetting.Find(order.CompanyId)!.VATPercentage;
            var total = order.VAT ? (net + deposit) * (vat + 100) / 100 : net + deposit;
            return (net, deposit, total - (net + deposit), total);
        }

        /// <summary>
        /// The number documents show: the order's own invoice (or quote) number, else INV-{first 4
        /// letters of the client}-{id} (QUO-... for a quote) as on the order page.
        /// </summary>
        private static string OrderNumber(order order, string? contactName, bool quote = false)
        {
            var invoicePrefix = (contactName ?? "UNKNOWN").Replace(" ", "");
            var number = quote ? order.QuoteNumber : order.InvoiceNumber;
            return string.IsNullOrEmpty(number) ? $"{(quote ? "QUO" : "INV")}-{invoicePrefix.Substring(0, Math.Min(4, invoicePrefix.Length)).ToUpper()}-{order.Id}" : number;
        }
    }
}
