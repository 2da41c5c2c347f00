/*
 * Serves the event hire page through IEventHireService, which does all the work. The list uses the
 * same pattern as the other list pages: Index renders the page, then the table partial, the filter
 * update and the Excel export are called with the search term. The other actions are AJAX
 * endpoints that change one hire over its life (update, start, close, update after closing,
 * delete) or list a contact's invoices. Each of them returns the service's result as JSON.
 */
using Microsoft.AspNetCore.Mvc;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;

namespace DalteRio.Controllers
{
    public class EventHireController : Controller
    {
        private IEventHireService EventHireService { get; set; }
        public EventHireController(IEventHireService eventHireService)
        {
            EventHireService = eventHireService;
        }

        /// <summary>
        /// The page opens on the user's last page; it must be served at /eventhire, since the
        /// table's script posts to the relative 'eventhire/updatefilter'.
        /// </summary>
        public IActionResult Index()
        {
            return View(EventHireService.PageContent(0, "", 10));
        }

        [HttpGet]
        [Route("eventhire/table")]
        public IActionResult Table(int page = 0, string? searchTerm = "")
        {
            return PartialView("_Table", EventHireService.PageContent(page, searchTerm ?? "", 10));
        }

        [HttpPost]
        [Route("eventhire/updatefilter")]
        public IActionResult UpdateFilter(FilterUpdateModel model)
        {
            return Json(EventHireService.UpdateFilters(model));
        }

        [HttpGet]
        [Route("eventhire/exportxlsx")]
        public IActionResult ExportXlsx(string? searchTerm = "")
        {
            // A null search term is passed as "", the same as in Table.
            return File(EventHireService.ExportToExcel(searchTerm ?? ""), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "EventHireData.xlsx");
        }

        [HttpGet]
        [Route("eventhire/invoices")]
        public IActionResult Invoices(int contactId)
        {
            return Json(EventHireService.Invoices(contactId));
        }

        [HttpPost]
        [Route("eventhire/update")]
        public IActionResult Update(eventhire model)
        {
            return Json(EventHireService.Update(model));
        }

        [HttpPost]
        [Route("eventhire/start")]
        public IActionResult Start(int id)
        {
            return Json(EventHireService.StartEventHire(id));
        }

        [HttpPost]
        [Route("eventhire/delete")]
        public IActionResult Delete(int id, int orderId)
        {
            return Json(EventHireService.DeleteEventHire(id, orderId));
        }

        [HttpPost]
        [Route("eventhire/close")]
        public IActionResult Close(eventhire model)
        {
            return Json(EventHireService.CloseEventHire(model));
        }

        [HttpPost]
        [Route("eventhire/updateclose")]
        public IActionResult UpdateClose(eventhire model)
        {
            return Json(EventHireService.UpdateCloseEventHire(model));
        }
    }
}
