/*
 * Declares the history log: paged listing, filter updates and adding entries.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IHistoryService
    {
        HistoryContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 15);
        /// <summary>
        /// Records a page name, an action and an item id, plus optional extra text.
        /// </summary>
        bool Create(string page, string action, int itemId, string other = "");
        bool UpdateFilters(FilterUpdateModel model);
    }
}
