/*
 * Declares feature news reads: a paged, searchable list of new features and a table of upcoming
 * ones.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IFeatureUpdatesService
    {
        NewFeatureModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        UpcomingFeatureTableModel GetUpcomingFeature();
    }
}
