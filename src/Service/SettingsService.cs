/*
 * Reads and saves the current company's settings. PageData gathers everything the settings page
 * shows. The other public methods each save one part: company fields with document options stored
 * as JSON, POS fields, images, the four preference lists, stock locations, automation, reservation
 * settings with seating, and the plan. Each method finds the company through
 * Database.CurrentCompanyId(), usually via CurrentCompany. Lookups of company-owned rows also
 * filter on CompanyId, so an unknown id or another company's id reads as not found. Changes are
 * made on tracked entities and written by one SaveChanges per call. DocumentSettings turns the
 * stored JSON back into ConfigDocumentModel for the page and for the invoice preview.
 */
using System.Text.Json;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class SettingsService : ISettingsService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }
        /// <summary>
        /// The file store that UploadImage and RemoveImage call. The URL returned by UploadFile is
        /// what the settings row keeps.
        /// </summary>
        private AWSService AWSService { get; set; }

        public SettingsService(ApplicationDbContext database, IDatabaseService databaseService, AWSService awsService)
        {
            _database = database;
            Database = databaseService;
            AWSService = awsService;
        }

        public SettingPageModel PageData()
        {
            int companyId = Database.CurrentCompanyId();
            var response = new SettingPageModel() { PageSettings = Database.PageSettings("Settings") };
            // Access is checked before any row is loaded, so a forbidden user triggers no further
            // queries.
            if (response.PageSettings.Access == false)
            {
                throw new ForbiddenException();
            }

            // First throws when the current company has no settings row; the rest of the page
            // depends on this row.
            response.CompanySettings = _database.CompanySetting.First(c => c.Id == companyId);
            // When no automation row exists yet, an unsaved empty one stands in, so the page never
            // sees null. UpdateAutomationSettings creates the stored row.
            response.Automation = _database.CompanySettingsAutomation.FirstOrDefault(c => c.CompanyId == companyId) ?? new companysettingsautomation();
            response.DocumentSettings = DocumentSettings(response.CompanySettings);
            response.ContactTypes = _database.ContactType.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            response.ProductCategories = _database.ProductCategory.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            response.CourierNames = _database.CourierName.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            response.PaymentTerms = _database.PaymentTerms.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            response.StockLocations = _database.StockLocation.Where(c => c.CompanyId == companyId).OrderBy(c => c.LocationName).ToList();
            // Plans are shared, not per company: all of them are listed, by category, then Id.
            response.Plans = _database.Plan.OrderBy(c => c.PlanCategory).ThenBy(c => c.Id).ToList();
            // Stays null when the company's PlanId matches no listed plan.
            response.CurrentPlan = response.Plans.FirstOrDefault(c => c.Id == response.CompanySettings.PlanId);
            var currency = _database.CountryCurrency.FirstOrDefault(c => c.Id == response.CompanySettings.CurrencyId);
            // An unknown CurrencyId gives empty code and symbol strings rather than null.
            response.CurrencyCode = currency?.CurrencyCode ?? "";
            response.CurrencySymbol = currency?.CurrencySymbol ?? "";
            // Until the first SaveReservation, this is an unsaved row without the token that
            // SaveReservation generates.
            response.Reservation = _database.Reservation.FirstOrDefault(c => c.CompanyId == companyId) ?? new reservation();
            // Ordered by Id, the same order GetSeatingOptions gives the booking widget.
            response.Seating = _database.ReservationSeating.Where(c => c.CompanyId == companyId).OrderBy(c => c.Id).ToList();
            return response;
        }

        /// <summary>
        /// Saves the editable company fields and the document choices (kept as JSON in DocumentSettings).
        /// </summary>
        public bool Update(companysetting model, bool CompTel, bool CompEmail, bool CompWebsite, bool CompVAT, bool CompRegNumber, bool CompExporterCode, bool CompLicenseNumber, bool InvContactPerson, bool InvEmail, bool InvPhone, bool InvTo, bool DelPlanned, bool DelContactPerson, bool DelEmail, bool DelPhone, bool DelTo, string DisplayTextInvoice)
        {
            // Only the fields assigned below are copied from model; the plan, image URLs and POS
            // fields keep their stored values.
            var company = CurrentCompany();
            company.CompanyName = model.CompanyName;
            company.CurrencyId = model.CurrencyId;
            company.VATPercentage = model.VATPercentage;
            company.UnitSystem = model.UnitSystem;
            company.TaxType = model.TaxType;
            company.Address = model.Address;
            company.Telephone = model.Telephone;
            company.Email = model.Email;
            company.Website = model.Website;
            company.VATNumber = model.VATNumber;
            company.RegistrationNumber = model.RegistrationNumber;
            company.ExporterCode = model.ExporterCode;
            company.LicenseNumber = model.LicenseNumber;
            // The whole JSON is replaced with this call's flags and text, so an option not passed
            // here falls back to its default on the next read.
            company.DocumentSettings = JsonSerializer.Serialize(new ConfigDocumentModel
            {
                CompTel = CompTel, CompEmail = CompEmail, CompWebsite = CompWebsite, CompVAT = CompVAT, CompRegNumber = CompRegNumber,
                CompExporterCode = CompExporterCode, CompLicenseNumber = CompLicenseNumber,
                InvContactPerson = InvContactPerson, InvEmail = InvEmail, InvPhone = InvPhone, InvTo = InvTo,
                DelPlanned = DelPlanned, DelContactPerson = DelContactPerson, DelEmail = DelEmail, DelPhone = DelPhone, DelTo = DelTo,
                DisplayTextInvoice = DisplayTextInvoice
            });
            _database.SaveChanges();
            return true;
        }

        public bool UpdatePOS(companysetting model)
        {
            // Only the two POS fields change; everything else on the company row is left as
            // stored.
            var company = CurrentCompany();
            company.POSTables = model.POSTables;
            company.POSReceiptText = model.POSReceiptText;
            _database.SaveChanges();
            return true;
        }

        public Task<bool> UploadLogo(IFormFile file)
        {
            // The section name becomes the property name LogoUrl, BarcodeUrl or InvoiceBarcodeUrl
            // in UploadImage and RemoveImage.
            return UploadImage(file, "Logo");
        }

        public Task<bool> RemoveLogo()
        {
            return RemoveImage("Logo");
        }

        public Task<bool> UploadBarcode(IFormFile file)
        {
            return UploadImage(file, "Barcode");
        }

        public Task<bool> RemoveBarcode()
        {
            return RemoveImage("Barcode");
        }

        public Task<bool> UploadInvoiceBarcode(IFormFile file)
        {
            return UploadImage(file, "InvoiceBarcode");
        }

        public Task<bool> RemoveInvoiceBarcode()
        {
            return RemoveImage("InvoiceBarcode");
        }

        public bool Delete(int id, string preferenceType)
        {
            // Returns false, with nothing removed, for an unknown type or a row belonging to
            // another company.
            var row = Preference(id, preferenceType);
            if (row == null)
            {
                return false;
            }

            // Removing through the context works on the untyped row, whichever of the four entity
            // types Preference returned.
            _database.Remove(row);
            _database.SaveChanges();
            return true;
        }

        public bool UpdatePreference(PreferenceUpdateModel model)
        {
            var row = Preference(model.Id, model.PreferenceType);
            if (row == null)
            {
                return false;
            }

            // The row is typed as object, so Name is set through the change tracker by property
            // name. Each of the four types has a Name, as CreatePreference shows.
            _database.Entry(row).Property("Name").CurrentValue = model.Name;
            // Only contact types have a colour, and a null Color keeps the stored one.
            if (row is contacttype contactType && model.Color != null)
            {
                contactType.Color = model.Color;
            }
            _database.SaveChanges();
            return true;
        }

        public bool UpdateStockLocation(StockLocationUpdateModel model)
        {
            int companyId = Database.CurrentCompanyId();
            // Filtering on CompanyId as well as Id makes another company's location count as not
            // found.
            var location = _database.StockLocation.FirstOrDefault(c => c.Id == model.Id && c.CompanyId == companyId);
            if (location == null)
            {
                return false;
            }

            location.LocationName = model.LocationName;
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// Answers the new row's id, or 0 for an unknown preference type.
        /// </summary>
        public int CreatePreference(PreferenceUpdateModel model)
        {
            int companyId = Database.CurrentCompanyId();
            object? row = model.PreferenceType switch
            {
                "ContactType" => new contacttype { CompanyId = companyId, Name = model.Name, Color = model.Color ?? "" },
                "ProductCategory" => new productcategory { CompanyId = companyId, Name = model.Name },
                "CourierName" => new couriername { CompanyId = companyId, Name = model.Name },
                "PaymentTerms" => new paymentterms { CompanyId = companyId, Name = model.Name },
                _ => null
            };
            if (row == null)
            {
                return 0;
            }

            _database.Add(row);
            _database.SaveChanges();
            // The generated Id is read through the change tracker after SaveChanges, because the
            // row's type is not known statically. A real id is never 0, so 0 stays free to mean an
            // unknown type.
            return (int)_database.Entry(row).Property("Id").CurrentValue!;
        }

        public int CreateStockLocation(StockLocationUpdateModel model)
        {
            var location = new stocklocation { CompanyId = Database.CurrentCompanyId(), LocationName = model.LocationName };
            _database.StockLocation.Add(location);
            _database.SaveChanges();
            // location.Id is filled in by SaveChanges, which is why it is read afterwards.
            return location.Id;
        }

        public bool UpdateAutomationSettings(companysettingsautomation model)
        {
            int companyId = Database.CurrentCompanyId();
            var automation = _database.CompanySettingsAutomation.FirstOrDefault(c => c.CompanyId == companyId);
            if (automation == null)
            {
                automation = new companysettingsautomation { CompanyId = companyId };
                _database.CompanySettingsAutomation.Add(automation);
            }

            // PickingListEmail is the only automation field copied from model.
            automation.PickingListEmail = model.PickingListEmail;
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// Saves the reservation settings (the widget token is made at the first save) and the
        /// seating options: posted ones with an Id are renamed, those with Id 0 are added, the rest removed.
        /// A posted option whose name is blank (the form's empty row) is no option.
        /// </summary>
        public bool SaveReservation(PrefferedSeatingModel model)
        {
            int companyId = Database.CurrentCompanyId();
            var settings = _database.Reservation.FirstOrDefault(c => c.CompanyId == companyId);
            if (settings == null)
            {
                // The token is made only when the reservation row is first created, so later saves
                // keep the same widget token. The "N" format gives 32 hexadecimal digits without
                // dashes.
                settings = new reservation { CompanyId = companyId, Token = Guid.NewGuid().ToString("N") };
                _database.Reservation.Add(settings);
            }

            settings.Active = model.Active;

            // Blank names are filtered out before the removal step, so clearing an existing
            // option's name deletes it. For example, if options 3, 4 and 5 are stored and the form
            // posts {3, "Patio"}, {0, "Bar"} and {5, ""}, then 4 and 5 are removed, 3 is renamed
            // and Bar is added.
            var posted = model.Seating.Where(s => !string.IsNullOrWhiteSpace(s.Name)).ToList();
            var seating = _database.ReservationSeating.Where(c => c.CompanyId == companyId).ToList();
            _database.ReservationSeating.RemoveRange(seating.Where(c => !posted.Any(s => s.Id == c.Id)));
            foreach (var option in posted)
            {
                // Matches only within this company's loaded options, so an Id of 0, or an Id that
                // is not one of this company's options, creates a new row.
                var row = seating.FirstOrDefault(c => c.Id == option.Id && option.Id != 0);
                if (row == null)
                {
                    row = new reservationseating { CompanyId = companyId };
                    _database.ReservationSeating.Add(row);
                }
                row.Name = option.Name;
                row.Capacity = option.Capacity;
            }
            // One SaveChanges writes the settings, the removals, the renames and the additions
            // together.
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// The company's plan becomes planId when that plan exists. The subscription end date is
        /// not touched: billing lies outside this program.
        /// </summary>
        public bool SwitchPlan(int planId)
        {
            // An unknown planId changes nothing and returns false.
            if (!_database.Plan.Any(c => c.Id == planId))
            {
                return false;
            }

            CurrentCompany().PlanId = planId;
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// Builds the preview from the posted options without saving them. Company contact fields
        /// whose option is off come back as null, while the name, address, tax type, logo and
        /// invoice barcode are always included.
        /// </summary>
        public InvoicePreviewModel GetInvoicePreview(ConfigDocumentModel options)
        {
            var company = CurrentCompany();
            return new InvoicePreviewModel
            {
                Options = options,
                CompanyName = company.CompanyName,
                Address = company.Address,
                Telephone = options.CompTel ? company.Telephone : null,
                Email = options.CompEmail ? company.Email : null,
                Website = options.CompWebsite ? company.Website : null,
                VATNumber = options.CompVAT ? company.VATNumber : null,
                RegistrationNumber = options.CompRegNumber ? company.RegistrationNumber : null,
                ExporterCode = options.CompExporterCode ? company.ExporterCode : null,
                LicenseNumber = options.CompLicenseNumber ? company.LicenseNumber : null,
                TaxType = company.TaxType,
                LogoUrl = company.LogoUrl,
                InvoiceBarcodeUrl = company.InvoiceBarcodeUrl,
                InvoiceText = options.DisplayTextInvoice ?? DocumentSettings(company).DisplayTextInvoice
            };
        }

        private companysetting CurrentCompany()
        {
            int companyId = Database.CurrentCompanyId();
            // First throws when the company has no settings row, so every caller assumes that row
            // exists.
            return _database.CompanySetting.First(c => c.Id == companyId);
        }

        private static ConfigDocumentModel DocumentSettings(companysetting company)
        {
            // A company that has never saved document options gets the model's default values.
            return company.DocumentSettings == null ? new ConfigDocumentModel() : JsonSerializer.Deserialize<ConfigDocumentModel>(company.DocumentSettings)!;
        }

        /// <summary>
        /// The company's row of one preference list, or null for an unknown type or another company's row.
        /// </summary>
        private object? Preference(int id, string preferenceType)
        {
            // Each lookup requires both the id and the current company, so a matching id from
            // another company returns null.
            int companyId = Database.CurrentCompanyId();
            return preferenceType switch
            {
                "ContactType" => _database.ContactType.FirstOrDefault(c => c.Id == id && c.CompanyId == companyId),
                "ProductCategory" => _database.ProductCategory.FirstOrDefault(c => c.Id == id && c.CompanyId == companyId),
                "CourierName" => _database.CourierName.FirstOrDefault(c => c.Id == id && c.CompanyId == companyId),
                "PaymentTerms" => _database.PaymentTerms.FirstOrDefault(c => c.Id == id && c.CompanyId == companyId),
                _ => null
            };
        }

        /// <summary>
        /// Stores an image (section "Logo", "Barcode" or "InvoiceBarcode") in the file store, in place
        /// of the one before, and keeps its URL in the settings row's {section}Url.
        /// </summary>
        private async Task<bool> UploadImage(IFormFile file, string section)
        {
            // A missing or empty file returns false before anything is deleted or changed.
            if (file == null || file.Length == 0)
            {
                return false;
            }

            var company = CurrentCompany();
            // The URL property is chosen by name at run time, so section must be one of the names
            // passed by the public wrappers.
            var url = _database.Entry(company).Property<string?>(section + "Url");
            if (url.CurrentValue != null)
            {
                // The old file is deleted before the new one is uploaded, so at most one image per
                // section stays in the store.
                AWSService.DeleteFile(url.CurrentValue);
            }
            // The new URL is saved only after the upload returns.
            url.CurrentValue = await AWSService.UploadFile(section, company.Id, file);
            _database.SaveChanges();
            return true;
        }

        /// <summary>
        /// The work runs synchronously and returns an already completed task. It also returns true
        /// when no image was stored.
        /// </summary>
        private Task<bool> RemoveImage(string section)
        {
            var company = CurrentCompany();
            var url = _database.Entry(company).Property<string?>(section + "Url");
            if (url.CurrentValue != null)
            {
                AWSService.DeleteFile(url.CurrentValue);
            }
            url.CurrentValue = null;
            _database.SaveChanges();
            return Task.FromResult(true);
        }
    }
}
