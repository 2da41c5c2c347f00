using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for the dashboard figures.
    /// </summary>
    public interface IDashboardService
    {
        DashboardIndexModel DashboardIndexData();
        DashboardMainContentModel MainData();
        DashboardRevenueContentModel RevenueData();
        DashboardProductContentModel ProductData();
    }
}
