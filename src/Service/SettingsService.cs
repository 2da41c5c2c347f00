using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class SettingsService : ISettingsService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }

        public SettingsService(ApplicationDbContext database, IDatabaseService databaseService)
        {
            _database = database;
            Database = databaseService;
        }

        public SettingPageModel PageData() => throw new NotImplementedException();
        public bool Update(companysetting model, bool CompTel, bool CompEmail, bool CompWebsite, bool CompVAT, bool CompRegNumber, bool CompExporterCode, bool CompLicenseNumber, bool InvContactPerson, bool InvEmail, bool InvPhone, bool InvTo, bool DelPlanned, bool DelContactPerson, bool DelEmail, bool DelPhone, bool DelTo, string DisplayTextInvoice) => throw new NotImplementedException();
        public bool UpdatePOS(companysetting model) => throw new NotImplementedException();
        public Task<bool> UploadLogo(IFormFile file) => throw new NotImplementedException();
        public Task<bool> RemoveLogo() => throw new NotImplementedException();
        public Task<bool> UploadBarcode(IFormFile file) => throw new NotImplementedException();
        public Task<bool> RemoveBarcode() => throw new NotImplementedException();
        public Task<bool> UploadInvoiceBarcode(IFormFile file) => throw new NotImplementedException();
        public Task<bool> RemoveInvoiceBarcode() => throw new NotImplementedException();
        public bool Delete(int id, string preferenceType) => throw new NotImplementedException();
        public bool UpdatePreference(PreferenceUpdateModel model) => throw new NotImplementedException();
        public bool UpdateStockLocation(StockLocationUpdateModel model) => throw new NotImplementedException();
        public int CreatePreference(PreferenceUpdateModel model) => throw new NotImplementedException();
        public int CreateStockLocation(StockLocationUpdateModel model) => throw new NotImplementedException();
        public bool UpdateAutomationSettings(companysettingsautomation model) => throw new NotImplementedException();
        public bool SaveReservation(PrefferedSeatingModel model) => throw new NotImplementedException();
        public bool SwitchPlan(int planId) => throw new NotImplementedException();
        public InvoicePreviewModel GetInvoicePreview(ConfigDocumentModel options) => throw new NotImplementedException();
    }
}
