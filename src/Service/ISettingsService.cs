/*
 * Declares the company settings page. It covers reading the page data, saving the settings record
 * and its POS part, uploading and removing the logo and two barcode images, maintaining
 * preferences and stock locations, automation and reservation seating, switching plan, and
 * previewing an invoice.
 */
using DalteRio.Models;
using DalteRio.Models.Database;
using Microsoft.AspNetCore.Http;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for the company settings page.
    /// </summary>
    public interface ISettingsService
    {
        SettingPageModel PageData();
        /// <summary>
        /// Sixteen positional booleans and a text follow the record, so callers must keep the
        /// argument order exactly as declared.
        /// </summary>
        bool Update(companysetting model, bool CompTel, bool CompEmail, bool CompWebsite, bool CompVAT, bool CompRegNumber, bool CompExporterCode, bool CompLicenseNumber, bool InvContactPerson, bool InvEmail, bool InvPhone, bool InvTo, bool DelPlanned, bool DelContactPerson, bool DelEmail, bool DelPhone, bool DelTo, string DisplayTextInvoice);
        bool UpdatePOS(companysetting model);
        Task<bool> UploadLogo(IFormFile file);
        Task<bool> RemoveLogo();
        Task<bool> UploadBarcode(IFormFile file);
        Task<bool> RemoveBarcode();
        Task<bool> UploadInvoiceBarcode(IFormFile file);
        Task<bool> RemoveInvoiceBarcode();
        /// <summary>
        /// Delete picks the kind of preference by a string, while create and update take typed
        /// models. The create methods return an int rather than a bool.
        /// </summary>
        bool Delete(int id, string preferenceType);
        bool UpdatePreference(PreferenceUpdateModel model);
        bool UpdateStockLocation(StockLocationUpdateModel model);
        int CreatePreference(PreferenceUpdateModel model);
        int CreateStockLocation(StockLocationUpdateModel model);
        bool UpdateAutomationSettings(companysettingsautomation model);
        bool SaveReservation(PrefferedSeatingModel model);
        bool SwitchPlan(int planId);
        InvoicePreviewModel GetInvoicePreview(ConfigDocumentModel options);
    }
}
