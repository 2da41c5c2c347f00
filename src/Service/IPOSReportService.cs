/*
 * Declares POS reports: a summary plus paged payment, product, staff and drawer tables, and filter
 * updates.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IPOSReportService
    {
        PosReportContentModel ReportData();
        /// <summary>
        /// Each table report pages with a default of page 0 and ten rows.
        /// </summary>
        PosReportPaymentTableModel PaymentReport(int page = 0, int pageSize = 10);
        PosReportProductTableModel ProductReport(int page = 0, int pageSize = 10);
        PosReportStaffTableModel StaffReport(int page = 0, int pageSize = 10);
        PosReportDrawerTableModel DrawerReport(int page = 0, int pageSize = 10);
        bool UpdateReportFilters(FilterUpdateModel model);
    }
}
