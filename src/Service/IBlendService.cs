using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for the blend table screen.
    /// </summary>
    public interface IBlendService
    {
        BlendContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool UpdateFilters(FilterUpdateModel model);
        byte[] ExportToExcel(string searchTerm = "");
    }
}
