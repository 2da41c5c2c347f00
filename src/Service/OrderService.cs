/*
 * Builds the view model for an order's details page. It first checks page access and that the
 * order belongs to the current company, then loads the order, its credit notes, its lines and its
 * contact, and works out the line, weight, margin, deposit and VAT totals. Each product line gets
 * a stock-location dropdown showing per-location stock from StockAmount, a list of status-2
 * container-tracking kegs with already-allocated ones preselected, and, when a Xero integration
 * row exists, a revenue-account dropdown. FillContactSummary adds the contact's details and credit
 * usage over open orders, but only when the contact belongs to the current company. The method
 * then fills the form dropdowns, file list, invoice number and email defaults.
 */
using Microsoft.EntityFrameworkCore;
using DalteRio.Models;
using DalteRio.Models.Database;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Net.Http;

namespace DalteRio.Service
{
    public partial class OrderService : IOrderService
    {
        /// <summary>
        /// Throws ForbiddenException when the page settings deny access or when the order is
        /// missing or belongs to another company. Otherwise it returns the filled model. Each call
        /// runs many separate queries, and the stock and keg queries repeat for every product line.
        /// </summary>
        public OrderDetailsContentModel DetailsPageContent(int orderId)
        {
            var companyId = Database.CurrentCompanyId();
            var model = new OrderDetailsContentModel() { PageSettings = Database.PageSettings("Orders") };

            // A missing order makes FirstOrDefault return null, and null never equals an int
            // company id, so an unknown id is rejected the same way as another company's order.
            if (!model.PageSettings.Access || _database.Order.FirstOrDefault(c => c.Id == orderId)?.CompanyId != companyId)
            {
                throw new ForbiddenException();
            }

            // First cannot throw here because the check above has already found a row with this
            // id.
            model.Order = _database.Order.First(c => c.Id == orderId);
            model.OrderCreditNotes = _database.OrderCreditNote.Where(c => c.OrderType == "Order" && c.OrderId == orderId).ToList();
            var users = _database.User.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            var distributionTypes = _database.DistributionType.OrderBy(c => c.Name).ToList();
            var courierNames = _database.CourierName.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            var orderStatuses = _database.OrderStatuses.OrderBy(c => c.Key).Select(c => c.Key).ToList();
            var paymentStatuses = _database.PaymentStatuses.OrderBy(c => c.Key).Select(c => c.Key).ToList();
            // Contacts are included from every company, with inactive ones kept only if they
            // belong to this order. The price list id below is read from this list.
            var contacts = _database.Contact.Where(c => c.Active || c.Id == model.Order.ContactId).ToList();
            // Unlike the contacts list above, this lookup also requires the current company. An
            // order whose contact is in another company leaves contact null, so no summary is
            // filled and later fallbacks such as "UNKNOWN" apply.
            var contact = _database.Contact.FirstOrDefault(c => c.Id == model.Order.ContactId && c.CompanyId == companyId);
            if (contact != null)
            {
                FillContactSummary(model, contact, companyId);
            }


            // The company settings row is looked up by the company id, and First throws if it is
            // missing. The VAT percentage and the currency symbol both come from it.
            var companySettings = _database.CompanySetting.First(c => c.Id == companyId);
            var products = _database.Product.Where(c => c.CompanyId == companyId).ToList();
            var orderProducts = _database.OrderProduct.Where(c => c.OrderId == orderId).ToList();
            var unitOfMeasures = _database.UnitOfMeasurement.ToList();
            decimal vat = companySettings.VATPercentage;
            var stockLocations = _database.StockLocation.Where(c => c.CompanyId == companyId).ToList();
            var rawProducts = _database.RawProduct.Where(c => c.CompanyId == companyId).ToList();
            model.CurrencySymbol = _database.CountryCurrency.First(c => c.Id == companySettings.CurrencyId).CurrencySymbol;
            // The contacts list always keeps the order's own contact, even when inactive, so First
            // throws only if no contact row with this id exists at all.
            var pricelistId = contacts.First(c => c.Id == model.Order.ContactId).PriceListId;
            // Only the presence of a Xero integration row is used. It sets HasXero, which decides
            // whether each line gets an account dropdown.
            var xero = _database.Integration.FirstOrDefault(c => c.CompanyId == companyId && c.Provider == "Xero");
            var chartAccounts = _database.ChartAccount
                .Where(c => c.CompanyId == companyId && c.Active)
                .OrderBy(c => c.Code)
                .ToList();
            model.HasXero = xero != null;

            // Adds (rounded sell − rounded cost) × qty for product lines only. Lines with
            // ProductId 0 add nothing, and the delivery cost is subtracted after the loop.
            decimal totalMargin = 0.00m; // Used to calculate total margin.

            foreach (var item in orderProducts)
            {
                var productDetails = new ProductDetailsModel();
                // Offers only chart accounts of class REVENUE with type REVENUE or SALES. UniqueId
                // includes the order line id, so each line's dropdown is distinct on the page.
                if (model.HasXero)
                {
                    productDetails.XeroAccounts = new CustomDropdownModel
                    {
                        UniqueId = "XeroAccountId-" + item.Id,
                        FieldName = "XeroAccountId",
                        FieldDisplayName = "Xero Account",
                        FieldIcon = "fa-solid fa-money-check",
                        Items = chartAccounts.Where(c => c.Class == "REVENUE" && (c.Type == "REVENUE" || c.Type == "SALES")).Select(account => new CustomDropdownItemModel()
                        {
                            Id = account.Id,
                            Name = account.Code + " " + account.Name
                        }).ToList(),
                        SelectedId = item.XeroAccountId
                    };
                }
                // ProductId 0 marks a line without a catalogue product. It gets only the line
                // itself and an unrounded SellPriceExcl × Qty total, with no weights, deposit,
                // margin, stock dropdown or kegs. For example, 12.345 × 2 gives 24.690.
                if (item.ProductId == 0)
                {
                    productDetails.OrderProduct = item;
                    productDetails.NetLineTotal = item.SellPriceExcl * item.Qty;
                    model.ProductDetails.Add(productDetails);
                }
                else
                {
                    var prod = products.First(c => c.Id == item.ProductId);
                    string unitOfMeasureName = unitOfMeasures.FirstOrDefault(c => c.Id == prod.UnitOfMeasureId)?.Name ?? "N/A";

                    productDetails.OrderProduct = item;
                    productDetails.Product = prod;
                    productDetails.ProductName = prod.Name;
                    productDetails.ABV = prod.ABV;
                    productDetails.Volume = prod.Volume;
                    productDetails.UOMName = unitOfMeasureName;
                    productDetails.Active = prod.Active;
                    // UnitPrice is set to the product's cost price, not the order's sell price.
                    productDetails.UnitPrice = prod.CostExcl;
                    // The sell price is rounded to two places before multiplying. Decimal
                    // Math.Round rounds midpoints to even, so 12.345 becomes 12.34, and 2 units
                    // give 24.68.
                    productDetails.NetLineTotal = Math.Round(item.SellPriceExcl, 2) * item.Qty;
                    productDetails.GrossUnitWeight = prod.GrossWeight;
                    // Line weights are the product's unit weights times Qty. The order totals
                    // further down divide the sums of these by 1000.
                    productDetails.GrossTotalWeight = prod.GrossWeight * item.Qty;
                    productDetails.NetUnitWeight = prod.NetWeight;
                    productDetails.NetTotalWeight = prod.NetWeight * item.Qty;
                    productDetails.RentedProduct = prod.Hire;
                    productDetails.DepositAmount = item.DepositExcl;

                    // Example: a sell price of 10.005 rounds to 10.00 and a cost of 6.499 rounds
                    // to 6.50, so qty 3 adds (10.00 − 6.50) × 3 = 10.50 to the margin.
                    totalMargin += (Math.Round(item.SellPriceExcl, 2) - Math.Round(prod.CostExcl, 2)) * item.Qty;
                    // The deposit is per unit and not rounded. It is summed over product lines
                    // only and is later added to the net total before VAT.
                    model.TotalDeposit += item.DepositExcl * item.Qty;

                    // A StockLocationId of 0 means no location is stored, so the contact's
                    // DefaultStockLocationId is preselected instead.
                    productDetails.StockLocations = new CustomDropdownModel
                    {
                        UniqueId = "StockLocationId-" + item.Id,
                        FieldName = "StockLocationId",
                        FieldDisplayName = "Stock Location",
                        FieldIcon = "fa-solid fa-box-open",
                        SelectedId = productDetails.OrderProduct.StockLocationId == 0 ? contact.DefaultStockLocationId : productDetails.OrderProduct.StockLocationId
                    };

                    // Each company stock location becomes an item labelled with this product's
                    // quantity there, e.g. "Main (24)". This makes one StockAmount call per
                    // location for every product line.
                    foreach (var sl in stockLocations)
                    {
                        int qty = StockAmount(prod.Id, sl.Id);
                        string locationDisplayName = $"{sl.LocationName} ({qty})";
                        productDetails.StockLocations.Items.Add(new CustomDropdownItemModel()
                        {
                            Id = sl.Id,
                            Name = locationDisplayName,
                        });
                    }

                    {
                        // The contact and product ids are copied into locals so the keg queries
                        // below compare against plain values.
                        var contactId = model.Order.ContactId;
                        var productId = item.ProductId;

                        // 1) Kegs in this order already allocated
                        var allocatedKegIds = _database.OrderProductKeg
                            .Where(opk =>
                                opk.OrderId == model.Order.Id &&
                                opk.OrderProductId == item.Id)
                            .Select(opk => opk.ContainerTrackingId)
                            .ToHashSet();

                        // 2) Kegs with status 2 for this contact+product
                        var inspectionKegs = (
                            from c in _database.ContainerTracking
                            where c.CompanyId == companyId &&
                                  c.ContactId == contactId &&
                                  c.ProductId == productId &&
                                  c.StatusId == 2
                            join e in _database.Equipment on c.EquipmentId equals e.Id
                            select new { c, e }
                        );

                        // Builds one row for each status-2 tracking record of this company,
                        // contact and product. The inner joins drop any record whose Equipment or
                        // Product row is missing. Id is the OrderProductKeg id already linking
                        // this line to the container, or 0 when there is none. Selected is true
                        // when the container id is in allocatedKegIds.
                        var kegs = (
                            from ce in inspectionKegs
                            join p in _database.Product
                                on ce.c.ProductId equals p.Id
                            select new orderproductkeg
                            {
                                // existing mapping
                                Id = _database.OrderProductKeg
                                    .Where(opk =>
                                        opk.OrderId == model.Order.Id &&
                                        opk.OrderProductId == item.Id &&
                                        opk.ContainerTrackingId == ce.c.Id)
                                    .Select(opk => opk.Id)
                                    .FirstOrDefault(),

                                CompanyId = companyId,
                                OrderId = model.Order.Id,
                                OrderProductId = item.Id,
                                ContainerTrackingId = ce.c.Id,
                                KegName = ce.e.Name,
                                KegCode = ce.e.Code,
                                LotNumber = ce.c.Lot,
                                ProductName = p.Name,

                                // pre-select if allocated
                                Selected = allocatedKegIds.Contains(ce.c.Id),
                            }
                        ).ToList();

                        // The line is added inside this block, so every product line is added
                        // exactly once, even when its keg list is empty.
                        productDetails.OrderProductKegs = kegs;
                        model.ProductDetails.Add(productDetails);
                    }
                }
            }

            // Add units of measure to product name
            foreach (var item in products)
            {
                // Changes the names of the loaded Product objects in memory, e.g. "Lager" with
                // Volume 330 and unit "ml" becomes "Lager - (330 ml)". productDetails.Product
                // points to these same objects, so Product.Name gets the suffix. ProductName was
                // copied before this loop and keeps the plain name.
                var unitOfMeasureName = unitOfMeasures.FirstOrDefault(c => c.Id == item.UnitOfMeasureId)?.Name ?? "N/A";

                if (item.Volume != 0)
                {
                    item.Name = $"{item.Name} - ({item.Volume} {unitOfMeasureName})";
                }
                else
                {
                    item.Name = $"{item.Name}";
                }
            }

            // The price list comes from the order's contact and falls back to "N/A" when no row
            // matches.
            model.PricelistName = _database.Pricelist.FirstOrDefault(c => c.Id == pricelistId)?.Name ?? "N/A";
            // Counts every line not marked as a discount, including lines with ProductId 0.
            model.TotalTypeProducts = orderProducts.Where(c => !c.IsDiscount).Count();
            // Weights are summed over all lines and divided by 1000. For example, line totals of
            // 12000 and 6000 give 18.
            model.TotalGrossWeight = model.ProductDetails.Sum(c => c.GrossTotalWeight) / 1000;
            model.TotalNetWeight = model.ProductDetails.Sum(c => c.NetTotalWeight) / 1000;
            // NetTotal adds the unrounded totals of ProductId 0 lines to the rounded-price totals
            // of product lines.
            model.NetTotal = model.ProductDetails.Sum(c => c.NetLineTotal);
            // The delivery cost, taken as 0 when null, is subtracted from the margin only. It is
            // not part of NetTotal or TotalPrice.
            model.TotalMargin = totalMargin - (model.Order.DeliveryCost ?? 0.00m);

            if (model.Order.VAT)
            {
                // Example with vat 15, NetTotal 100 and deposit 20: TotalPrice = 120 × 115 / 100 =
                // 138 and VAT = 18. Deposits are taxed together with the goods.
                model.TotalPrice = (model.NetTotal + model.TotalDeposit) * (vat + 100) / 100;
                model.VAT = model.TotalPrice - (model.NetTotal + model.TotalDeposit);
            }
            else
            {
                model.VAT = 0.00m;
                model.TotalPrice = model.NetTotal + model.TotalDeposit;
            }

            var stockMovements = _database.StockMovement.ToList();

            // Attached files are fetched by the record type "Order" and the order id.
            model.Files = AWSService.Files("Order", orderId); 

            // Unlike the earlier contacts query, this list is limited to the current company. An
            // inactive contact appears only if it is the order's own contact.
            model.Contacts = new CustomDropdownModel
            {
                UniqueId = "Order-Contact",
                FieldName = "ContactId",
                FieldDisplayName = "Contact *",
                FieldIcon = "fa-regular fa-user",
                Items = _database.Contact.Where(c => c.CompanyId == companyId && (c.Active || c.Id == model.Order.ContactId)).OrderBy(c => c.CompanyName).Select(item => new CustomDropdownItemModel()
                {
                    Id = item.Id,
                    Name = item.CompanyName
                }).ToList(),
                SelectedId = model.Order.ContactId,
                ErrorMessage = "No contacts available, please create one first.",
            };

            model.Users = new CustomDropdownModel
            {
                UniqueId = "Order-User",
                FieldName = "SalesRepresentative",
                FieldDisplayName = "Sales Representative *",
                FieldIcon = "fa-regular fa-user",
                Items = _database.User.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).Select(item => new CustomDropdownItemModel()
                {
                    Id = item.Id,
                    Name = item.Name
                }).ToList(),
                SelectedId = model.Order.SalesRepresentative,
            };

            model.DistributionTypes = new CustomDropdownModel
            {
                UniqueId = "Order-DistributionType",
                FieldName = "DistributionTypeId",
                FieldDisplayName = "Distribution Type *",
                FieldIcon = "fa-solid fa-truck-fast",
                Items = _database.DistributionType.OrderBy(c => c.Name).Select(item => new CustomDropdownItemModel()
                {
                    Id = item.Id,
                    Name = item.Name
                }).ToList(),
                SelectedId = model.Order.DistributionTypeId,
            };

            // The status choices here are a fixed list of strings, and the preselected value is
            // the order's stored Status string.
            model.OrderStatuses = new CustomDropdownStringModel
            {
                UniqueId = "Order-Status",
                FieldName = "Status",
                FieldDisplayName = "Order Status *",
                FieldIcon = "fa-regular fa-circle-check",
                Items = new List<string>() { "Cancelled", "Completed", "New", "On Hold", "Processing", "Quotation" },
                SelectedItem = model.Order.Status,
            };

            model.PaymentStatuses = new CustomDropdownStringModel
            {
                UniqueId = "Payment-Status",
                FieldName = "StatusPayment",
                FieldDisplayName = "Payment Status",
                FieldIcon = "fa-regular fa-circle-check",
                Items = new List<string>() { "Cancelled", "Completed", "Pending", "Refunding" },
                SelectedItem = model.Order.StatusPayment,
            };

            // Only the company's active products are offered, and nothing is preselected. The
            // query projects names straight from the database, so they lack the volume suffix
            // added to the loaded objects above.
            model.Products = new CustomDropdownModel
            {
                UniqueId = "Order-Product",
                FieldName = "ProductId",
                FieldDisplayName = "Product *",
                FieldIcon = "fa-solid fa-box-open",
                Items = _database.Product.Where(c => c.CompanyId == companyId && c.Active).OrderBy(c => c.Name).Select(item => new CustomDropdownItemModel()
                {
                    Id = item.Id,
                    Name = item.Name
                }).ToList(),
                ErrorMessage = "No products available, please create one first.",
            };

            // Currencies are grouped in memory by CurrencyCode, so a code shared by several
            // countries appears once, using the Id of the first row in its group. For example, two
            // EUR rows give a single EUR item.
            model.ExportCurrency = new CustomDropdownModel
            {
                UniqueId = "Order-ExportCurrency",
                FieldName = "ExportCurrency",
                FieldDisplayName = "Export Currency",
                FieldIcon = "fa-solid fa-globe",
                Items = _database.CountryCurrency
                    .AsEnumerable() // Move to client-side evaluation
                    .GroupBy(c => c.CurrencyCode)
                    .Select(g => g.First())
                    .OrderBy(c => c.CurrencyCode)
                    .Select(item => new CustomDropdownItemModel()
                    {
                        Id = item.Id,
                        Name = item.CurrencyCode,
                    })
                    .ToList(),
                SelectedId = model.Order.ExportCurrency,
            };

            // The label uses the page's TaxType, e.g. a TaxType of "GST" gives "GST applicable *".
            model.VATYesNo = new CustomDropdownBoolModel
            {
                UniqueId = "Order-VAT",
                FieldName = "VAT",
                FieldDisplayName = model.PageSettings.TaxType + " applicable *",
                FieldIcon = "fa-solid fa-money-bill",
                SelectedItem = model.Order.VAT
            };

            // IsExport is stored as a string, so the choices are the strings "Yes" and "No" rather
            // than a boolean dropdown.
            model.IsExport = new CustomDropdownStringModel
            {
                UniqueId = "Order-IsExport",
                FieldName = "IsExport",
                FieldDisplayName = "Is Export?",
                FieldIcon = "fa-solid fa-ship",
                Items = new List<string>() { "Yes", "No" },
                SelectedItem = model.Order.IsExport
            };

            model.CourierName = new CustomDropdownModel
            {
                UniqueId = "Order-CourierName",
                FieldName = "CourierName",
                FieldDisplayName = "Courier Name",
                FieldIcon = "fa-solid fa-truck-fast",
                Items = _database.CourierName.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).Select(item => new CustomDropdownItemModel()
                {
                    Id = item.Id,
                    Name = item.Name,
                }).ToList(),
                SelectedId = model.Order.CourierName,
                ErrorMessage = "No couriers available, please create one first.",
            };

            // When no contact was found, or its CompanyName is null, the name becomes "UNKNOWN"
            // and the prefix becomes UNKN.
            var contactName = contact?.CompanyName ?? "UNKNOWN";
            var invoicePrefix = contactName.Replace(" ", "");

            // The prefix is at most the first four characters of the name with spaces removed, in
            // upper case. "Ab Co" becomes ABCO, so order 57 gives INV-ABCO-57. Math.Min keeps
            // Substring within range for names shorter than four characters, and an empty name
            // gives "INV--57".
            model.InvoiceNumber = $"INV-{invoicePrefix.Substring(0, Math.Min(4, invoicePrefix.Length)).ToUpper()}-{model.Order.Id}";

            // The picking-list email comes from the company's automation settings and is empty
            // when there is no row.
            model.PickingListEmail = _database.CompanySettingsAutomation.FirstOrDefault(x => x.CompanyId == companyId)?.PickingListEmail ?? "";

            // The invoice email defaults to the contact's billing email. It is empty when there is
            // no contact or the contact has no billing email.
            model.InvoiceEmail = contact?.BillingEmail ?? "";

            return model;
        }

        /// <summary>
        /// The contact summary (phones, delivery windows, currency, terms, price list and credit
        /// usage over the contact's open orders), for DetailsPageContent and GetContactSummary.
        /// </summary>
        private void FillContactSummary(OrderDetailsContentModel model, contact contact, int companyId)
        {
            var deliveryWindows = new Dictionary<string, string>();
            // Phones are filtered by both contact and company. Only the first one returned is
            // used, for PrimaryPhone.
            var contactPhones = _database.ContactPhone.Where(c => c.ContactId == contact.Id && c.CompanyId == companyId).ToList();
            var contactDeliveryWindow = _database.ContactDeliveryWindow.FirstOrDefault(c => c.ContactId == contact.Id);
            // The currency code, payment terms, price list and both countries each fall back to
            // "N/A" when the referenced row is missing.
            var currency = _database.CountryCurrency.FirstOrDefault(c => c.Id == contact.CurrencyId);
            var currencyName = currency?.CurrencyCode ?? "N/A";
            var paymentTermsName = _database.PaymentTerms.FirstOrDefault(c => c.Id == contact.PaymentTermsId)?.Name ?? "N/A";
            var priceListName = _database.Pricelist.FirstOrDefault(c => c.Id == contact.PriceListId)?.Name ?? "N/A";
            var billingCountry = _database.CountryCurrency.FirstOrDefault(c => c.Id == contact.BillingCountryId)?.CountryName ?? "N/A";
            var deliveryCountry = _database.CountryCurrency.FirstOrDefault(c => c.Id == contact.DeliveryCountryId)?.CountryName ?? "N/A";

            // Without a delivery-window row the dictionary stays empty. Otherwise the days are
            // added Monday to Sunday, each formatted by FormatTimeDelivery.
            if (contactDeliveryWindow != null)
            {
                deliveryWindows.Add("Monday", FormatTimeDelivery(contactDeliveryWindow.MondayFromTime, contactDeliveryWindow.MondayToTime));
                deliveryWindows.Add("Tuesday", FormatTimeDelivery(contactDeliveryWindow.TuesdayFromTime, contactDeliveryWindow.TuesdayToTime));
                deliveryWindows.Add("Wednesday", FormatTimeDelivery(contactDeliveryWindow.WednesdayFromTime, contactDeliveryWindow.WednesdayToTime));
                deliveryWindows.Add("Thursday", FormatTimeDelivery(contactDeliveryWindow.ThursdayFromTime, contactDeliveryWindow.ThursdayToTime));
                deliveryWindows.Add("Friday", FormatTimeDelivery(contactDeliveryWindow.FridayFromTime, contactDeliveryWindow.FridayToTime));
                deliveryWindows.Add("Saturday", FormatTimeDelivery(contactDeliveryWindow.SaturdayFromTime, contactDeliveryWindow.SaturdayToTime));
                deliveryWindows.Add("Sunday", FormatTimeDelivery(contactDeliveryWindow.SundayFromTime, contactDeliveryWindow.SundayToTime));
            }

            // PrimaryPhone uses the first phone when its CountryCode is set, e.g. "+1 555 0100".
            // Otherwise it falls back to BillingPhone, then to "N/A". Address parts that are null
            // or whitespace are dropped before joining with ", ", so no empty segments appear. A
            // contact with DeliverySameAsBilling shows "Same as billing" instead of a delivery
            // address.
            model.ContactSummary = new OrderContactSummaryModel
            {
                ContactId = contact.Id,
                CompanyName = contact.CompanyName,
                ContactPersonFullName = $"{contact.ContactPersonName} {contact.ContactPersonSurname}",
                ContactPersonPosition = contact.ContactPersonPosition,
                Email = contact.Email,
                PrimaryPhone = contactPhones.FirstOrDefault()?.CountryCode == null ? contact.BillingPhone ?? "N/A" : $"+{contactPhones.First().CountryCode} {contactPhones.First().AreaCode} {contactPhones.First().Number}",
                BillingAddressFull = string.Join(", ", new[]
                {
                    contact.BillingAddress1,
                    contact.BillingAddress2,
                    contact.BillingAddress3,
                    contact.BillingAddress4,
                    contact.BillingAddress5,
                    contact.BillingCity,
                    contact.BillingRegion,
                    billingCountry
                }.Where(s => !string.IsNullOrWhiteSpace(s))),
                BillingEmail = contact.BillingEmail,
                BillingPhone = contact.BillingPhone,
                VAT = contact.VAT,
                PaymentTermsName = paymentTermsName,
                CurrencyName = currencyName,
                PriceListName = priceListName,
                DeliveryAddressFull = contact.DeliverySameAsBilling ? "Same as billing" : string.Join(", ", new[]
                {
                    contact.DeliveryAddress1,
                    contact.DeliveryAddress2,
                    contact.DeliveryAddress3,
                    contact.DeliveryAddress4,
                    contact.DeliveryAddress5,
                    contact.DeliveryCity,
                    contact.DeliveryRegion,
                    deliveryCountry
                }.Where(s => !string.IsNullOrWhiteSpace(s))),
                DeliveryContactPerson = contact.DeliveryContactPerson,
                DeliveryEmail = contact.DeliveryEmail,
                DeliveryPhone = contact.DeliveryPhone,
                DeliveryAdditionalInfo = contact.DeliveryAdditionalInfo,
                DeliveryInstructions = contactDeliveryWindow?.DeliveryInstructions,
                DeliveryWindows = deliveryWindows
            };

            // Open orders are this contact's orders in this company with status New, Processing or
            // Completed whose payment status is not Completed. Cancelled, On Hold and Quotation
            // orders are not counted.
            var openOrders = _database.Order.Where(o =>
                o.CompanyId == companyId &&
                o.ContactId == contact.Id &&
                (o.Status == "New" || o.Status == "Processing" || o.Status == "Completed") &&
                o.StatusPayment != "Completed"
            ).Select(o => o.Id).ToList();

            // Each line counts SellPriceExcl × Qty plus DepositExcl × Qty, rounded to two places
            // after loading, and no VAT rate is applied. Rows are grouped by the order's VAT flag,
            // so there are at most two groups. Each group adds its rounded line totals plus the
            // DeliveryCost of its first row. With no open orders the sum is 0.
            var openOrderValue = _database.OrderProduct
                .Join(_database.Order, op => op.OrderId, o => o.Id, (op, o) => new { op, o })
                .Where(x => openOrders.Contains(x.o.Id))
                .Select(x => new
                {
                    x.o.VAT,
                    x.o.DeliveryCost,
                    LineTotal = x.op.SellPriceExcl * x.op.Qty + x.op.DepositExcl * x.op.Qty
                })
                .AsEnumerable()
                .GroupBy(x => x.VAT)
                .Sum(g =>
                {
                    decimal deliveryCost = g.First().DeliveryCost ?? 0;
                    var netSum = g.Sum(x => Math.Round(x.LineTotal, 2));
                    return netSum + deliveryCost;
                });

            model.ContactSummary.CreditLimit = contact.CreditLimit;
            model.ContactSummary.CurrentCreditUsage = openOrderValue;

            // A limit of 0 or less is treated as no limit. Otherwise the text reads e.g. "Credit
            // Limit USD 1,250.00 / Max USD 5,000.00", with N2 formatting in the current culture.
            if (contact.CreditLimit > 0)
            {
                model.ContactSummary.CreditDisplay =
                    $"Credit Limit {currencyName} {openOrderValue:N2} / Max {currencyName} {contact.CreditLimit:N2}";
            }
            else
            {
                model.ContactSummary.CreditDisplay = "No credit limit set";
            }
        }
    }
}
