/*
 * Serves the blend list page and hands every piece of work to IBlendService. Index renders the
 * full page, and the table partial is then reloaded with a page number and a search term. Filter
 * changes are posted back and answered as JSON, and the export sends the result as an Excel file.
 */
using Microsoft.AspNetCore.Mvc;
using DalteRio.Models;
using DalteRio.Service;

namespace DalteRio.Controllers
{
    public class BlendController : Controller
    {
        /// <summary>
        /// Set once in the constructor and used by each action.
        /// </summary>
        private IBlendService BlendService { get; set; }
        public BlendController(IBlendService blendService)
        {
            BlendService = blendService;
        }

        /// <summary>
        /// The page opens on the user's last page; it must be served at /blend, since the table's
        /// script posts to the relative 'blend/updatefilter'.
        /// </summary>
        public IActionResult Index()
        {
            return View(BlendService.PageContent(0, "", 10));
        }

        [HttpGet]
        [Route("blend/table")]
        public IActionResult Table(int page = 0, string? searchTerm = "")
        {
            // A null search term becomes "", so the service never receives null; the page size is
            // fixed at 10 rows, the same as in Index.
            return PartialView("_Table", BlendService.PageContent(page, searchTerm ?? "", 10));
        }

        [HttpPost]
        [Route("blend/updatefilter")]
        public IActionResult UpdateFilter(FilterUpdateModel model)
        {
            return Json(BlendService.UpdateFilters(model));
        }

        [HttpGet]
        [Route("blend/exportxlsx")]
        public IActionResult ExportXlsx(string? searchTerm = "")
        {
            // The MIME type for .xlsx, so browsers save the file under the name BlendData.xlsx.
            return File(BlendService.ExportToExcel(searchTerm ?? ""), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "BlendData.xlsx");
        }
    }
}
