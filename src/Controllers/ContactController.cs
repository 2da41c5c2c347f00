/*
 * Serves the contact list page through IContactService. It renders the page, reloads the table
 * partial with a page number and a search term, and saves filter changes, which it answers as
 * JSON.
 */
using Microsoft.AspNetCore.Mvc;
using DalteRio.Models;
using DalteRio.Service;

namespace DalteRio.Controllers
{
    public class ContactController : Controller
    {
        private IContactService ContactService { get; set; }
        public ContactController(IContactService contactService)
        {
            ContactService = contactService;
        }

        public IActionResult Index()
        {
            return View(ContactService.PageContent(0, "", 10));
        }

        [HttpGet]
        [Route("contact/table")]
        public IActionResult Table(int page = 0, string? searchTerm = "")
        {
            // No page size is passed here, unlike Index, so the service's default applies.
            return PartialView("_Table", ContactService.PageContent(page, searchTerm ?? ""));
        }

        /// <summary>
        /// [FromBody] binds the model from a JSON request body, unlike the blend and event hire
        /// filter actions, which bind from form or query values.
        /// </summary>
        [HttpPost]
        [Route("contact/updatefilter")]
        public IActionResult UpdateFilter([FromBody] FilterUpdateModel model)
        {
            return Json(ContactService.UpdateFilters(model));
        }
    }
}
