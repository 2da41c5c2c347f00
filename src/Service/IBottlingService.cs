/*
 * Declares the bottling table page, creating a run from a bottling record, starting a run by id,
 * and exporting the table as .xlsx bytes.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for filling (bottling) runs.
    /// </summary>
    public interface IBottlingService
    {
        BottlingContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool Create(bottling model);
        bool StartBottling(int bottlingId);
        byte[] ExportToExcel(string searchTerm = "");
    }
}
