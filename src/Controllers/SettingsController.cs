/*
 * Handles the company settings page and its AJAX calls. Most actions bind form or JSON data to a
 * model and return the matching ISettingsService call's bool or int result unchanged as the
 * response. GetViewData is the only action here that checks the current user, through
 * IDatabaseService, before rendering the navbar. ExportXlsx gets a workbook stream of all data
 * from IExportService.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;

namespace DalteRio.Controllers
{
    public class SettingsController : Controller
    {
        /// <summary>
        /// The three services are assigned once by the constructor from dependency injection.
        /// </summary>
        private IDatabaseService Database { get; set; }
        private ISettingsService Settings { get; set; }
        private IExportService Export { get; set; }

        public SettingsController(IDatabaseService databaseService, ISettingsService settingsService, IExportService exportService)
        {
            Database = databaseService;
            Settings = settingsService;
            Export = exportService;
        }
        public IActionResult Index()
        {
            return View(Settings.PageData());
        }

        /// <summary>
        /// The action returns void, so the client gets an empty 200 whatever Settings.Update does.
        /// Bool fields missing from the form bind as false.
        /// </summary>
        [HttpPost]
        [Route("settings/update")]
        public void UpdateCompanySettings(
            companysetting model,
            bool CompTel,
            bool CompEmail,
            bool CompWebsite,
            bool CompVAT,
            bool CompRegNumber,
            bool CompExporterCode,
            bool CompLicenseNumber,
            bool InvContactPerson,
            bool InvEmail,
            bool InvPhone,
            bool InvTo,
            bool DelPlanned,
            bool DelContactPerson,
            bool DelEmail,
            bool DelPhone,
            bool DelTo,
            string DisplayTextInvoice)
            {
            // All flags are passed by position and share the bool type, so this order must match
            // the parameter order of Update; a swap would still compile.
            Settings.Update(model,
                CompTel,
                CompEmail,
                CompWebsite,
                CompVAT,
                CompRegNumber,
                CompExporterCode,
                CompLicenseNumber,
                InvContactPerson,
                InvEmail,
                InvPhone,
                InvTo,
                DelPlanned,
                DelContactPerson,
                DelEmail,
                DelPhone,
                DelTo,
                DisplayTextInvoice);
        }

        [HttpPost]
        [Route("settings/updatepos")]
        public bool UpdatePOSSettings(companysetting model)
        {
            return Settings.UpdatePOS(model);
        }

        [HttpPost]
        [Route("settings/updateLogo")]
        public async Task<bool> UpdateLogo([FromForm] IFormFile file)
        {
            return await Settings.UploadLogo(file);
        }

        [HttpPost]
        [Route("settings/removeLogo")]
        public async Task<bool> RemoveLogo()
        {
            return await Settings.RemoveLogo();
        }
        [HttpPost]
        [Route("settings/updateBarcode")]
        public async Task<bool> UpdateBarcode([FromForm] IFormFile file)
        {
            return await Settings.UploadBarcode(file);
        }

        [HttpPost]
        [Route("settings/removeBarcode")]
        public async Task<bool> RemoveBarcode()
        {
            return await Settings.RemoveBarcode();
        }

        [HttpPost]
        [Route("settings/updateInvoice")]
        public async Task<bool> UpdateInvoiceBarcode([FromForm] IFormFile file)
        {
            return await Settings.UploadInvoiceBarcode(file);
        }

        [HttpPost]
        [Route("settings/removeInvoice")]
        public async Task<bool> RemoveInvoiceBarcode()
        {
            return await Settings.RemoveInvoiceBarcode();
        }

        [HttpPost]
        [Route("settings/removepreference")]
        public bool RemovePreferenceSettings(int id, string preferenceType)
        {
            return Settings.Delete(id, preferenceType);
        }
        [HttpPost]
        [Route("settings/updatepreference")]
        public bool UpdatePreference(PreferenceUpdateModel model)
        {
            return Settings.UpdatePreference(model);
        }

        [HttpPost]
        [Route("settings/updatestocklocation")]
        public bool UpdateStockLocation(StockLocationUpdateModel model)
        {
            return Settings.UpdateStockLocation(model);
        }

        [HttpPost]
        [Route("settings/createpreference")]
        public int CreatePreference(PreferenceUpdateModel model)
        {
            return Settings.CreatePreference(model);
        }

        [HttpPost]
        [Route("settings/createstocklocation")]
        public int CreateStockLocation(StockLocationUpdateModel model)
        {
            return Settings.CreateStockLocation(model);
        }

        [HttpGet]
        [Route("settings/load")]
        public ActionResult GetViewData(string page)
        {
            // A user id of 0 is treated as not logged in, and the navbar is not loaded.
            if (Database.CurrentUserId() == 0)
                return StatusCode(401, "Unauthorized");


            var data = Database.NavBarSettings(page);

            if (data == null)
            {                
                // The caller gets JSON here but HTML otherwise, so client code must handle both
                // response types.
                return Json(new { redirectUrl = "/Expired" });
            }

            return PartialView("_Navbar", data);
        }

        [HttpGet]
        [Route("settings/logout")]
        public void Logout()
        {
            // Removing this cookie is the only step here; the action returns an empty 200.
            Response.Cookies.Delete("CurrentUserId");
        }

        [HttpGet]
        [Route("settings/plan")]
        public IActionResult SettingPlan()
        {           
           
            // Uses the same PageData as Index but renders only the plan options partial.
            return PartialView("~/Views/Settings/_PlanOptions.cshtml", Settings.PageData());
        }

        [HttpGet]
        [Route("export/exportxlsx")]
        public IActionResult ExportXlsx()
        {
            // FileStreamResult writes the stream into the response and then disposes it.
            var stream = Export.ExportAllToExcelAsStream();

            return File(stream,
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                "AllData.xlsx");
        }

        [HttpPost]
        [Route("settings/automation/update")]
        public bool UpdateCompanySettingsAutomation(companysettingsautomation model)
        {
            return Settings.UpdateAutomationSettings(model);
        }

        [HttpPost]
        [Route("settings/reservations/save")]
        public bool SaveReservation(PrefferedSeatingModel model)
        {
            return Settings.SaveReservation(model);
        }
        [HttpGet]
        [Route("settings/switchplan")]
        public bool SwitchPlan(int planId)
        {
            return Settings.SwitchPlan(planId);
        }

        /// <summary>
        /// There is no Route attribute, so conventional routing reaches this action. The options
        /// come from the JSON body, and the returned preview model is rendered as a partial.
        /// </summary>
        [HttpPost]
        public IActionResult PreviewInvoice([FromBody] ConfigDocumentModel options)
        {
            var model = Settings.GetInvoicePreview(options);
            return PartialView("_InvoicePreviewPartial", model);
        }
    }
}
