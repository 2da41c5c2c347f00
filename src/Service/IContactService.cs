using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for the contact table screen (page "Contacts").
    /// </summary>
    public interface IContactService
    {
        ContactContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool UpdateFilters(FilterUpdateModel model);
    }
}
