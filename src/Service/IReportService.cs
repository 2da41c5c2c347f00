/*
 * Declares the reports screen: a paged list of reports, then for each report a method that returns
 * a ReportModel for display and a twin that returns the workbook as a byte array. Each Get has an
 * Export with the same parameters, so one sort choice and day window give both the table and its
 * file. Three reports, dead stock, stock forecasting and customer activity, also take a number of
 * days.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for the 25 reports: each report is shown as a sorted table (Get*) and exported as
    /// .xlsx bytes (Export*). The purchase order report is spelt Fullfilment for Get and Fulfilment
    /// for Export, as the controller calls them.
    /// </summary>
    public interface IReportService
    {
        /// <summary>
        /// The list page has the same page, search and page-size defaults as the blend, bottling
        /// and contact contracts.
        /// </summary>
        ReportContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);

        /// <summary>
        /// sortColumn is nullable, so a caller may pass no column. sortDirection is a non-nullable
        /// plain string, so the values it accepts are set by the implementation.
        /// </summary>
        ReportModel GetCustomerCreditUtilization(string? sortColumn, string sortDirection);
        ReportModel GetSupplierSpend(string? sortColumn, string sortDirection);
        ReportModel GetAccountPayableAging(string? sortColumn, string sortDirection);
        ReportModel GetAccountReceivableAging(string? sortColumn, string sortDirection);
        ReportModel GetSalesByProduct(string? sortColumn, string sortDirection);
        ReportModel GetSalesByCustomer(string? sortColumn, string sortDirection);
        ReportModel GetSalesByRegion(string? sortColumn, string sortDirection);
        /// <summary>
        /// Trend, conversion and rep performance each come as separate week and month methods
        /// rather than one method with a period parameter.
        /// </summary>
        ReportModel GetSalesTrendByMonth(string? sortColumn, string sortDirection);
        ReportModel GetSalesTrendByWeek(string? sortColumn, string sortDirection);
        ReportModel GetSalesConversionByWeek(string? sortColumn, string sortDirection);
        ReportModel GetSalesConversionByMonth(string? sortColumn, string sortDirection);
        ReportModel GetSalesRepPerformanceByWeek(string? sortColumn, string sortDirection);
        ReportModel GetSalesRepPerformanceByMonth(string? sortColumn, string sortDirection);
        ReportModel GetStockLevel(string? sortColumn, string sortDirection);
        ReportModel GetStockMovements(string? sortColumn, string sortDirection);
        ReportModel GetInventoryValuation(string? sortColumn, string sortDirection);
        /// <summary>
        /// days comes before the sort arguments here, in GetStockForecasting and
        /// GetCustomerActivity, and in the matching Export methods.
        /// </summary>
        ReportModel GetDeadStock(int days, string? sortColumn, string sortDirection);
        ReportModel GetStockForecasting(int days, string? sortColumn, string sortDirection);
        ReportModel GetPurchaseOrderFullfilment(string? sortColumn, string sortDirection);
        ReportModel GetCustomerActivity(int days, string? sortColumn, string sortDirection);
        ReportModel GetCustomerRetention(string? sortColumn, string sortDirection);
        ReportModel GetTopCustomers(string? sortColumn, string sortDirection);
        ReportModel GetSupplierPerformance(string? sortColumn, string sortDirection);
        ReportModel GetContactEngagement(string? sortColumn, string sortDirection);
        ReportModel GetCustomerCategory(string? sortColumn, string sortDirection);

        /// <summary>
        /// The Export list mirrors the Get list one for one and in the same order, and each returns
        /// the whole file in memory. Adding a report means adding a member to both lists.
        /// </summary>
        byte[] ExportCustomerCreditUtilization(string? sortColumn, string sortDirection);
        byte[] ExportSupplierSpend(string? sortColumn, string sortDirection);
        byte[] ExportAccountPayableAging(string? sortColumn, string sortDirection);
        byte[] ExportAccountReceivableAging(string? sortColumn, string sortDirection);
        byte[] ExportSalesByProduct(string? sortColumn, string sortDirection);
        byte[] ExportSalesByCustomer(string? sortColumn, string sortDirection);
        byte[] ExportSalesByRegion(string? sortColumn, string sortDirection);
        byte[] ExportSalesTrendByMonth(string? sortColumn, string sortDirection);
        byte[] ExportSalesTrendByWeek(string? sortColumn, string sortDirection);
        byte[] ExportSalesConversionByWeek(string? sortColumn, string sortDirection);
        byte[] ExportSalesConversionByMonth(string? sortColumn, string sortDirection);
        byte[] ExportSalesRepPerformanceByWeek(string? sortColumn, string sortDirection);
        byte[] ExportSalesRepPerformanceByMonth(string? sortColumn, string sortDirection);
        byte[] ExportStockLevel(string? sortColumn, string sortDirection);
        byte[] ExportStockMovements(string? sortColumn, string sortDirection);
        byte[] ExportInventoryValuation(string? sortColumn, string sortDirection);
        byte[] ExportDeadStock(int days, string? sortColumn, string sortDirection);
        byte[] ExportStockForecasting(int days, string? sortColumn, string sortDirection);
        byte[] ExportPurchaseOrderFulfilment(string? sortColumn, string sortDirection);
        byte[] ExportCustomerActivity(int days, string? sortColumn, string sortDirection);
        byte[] ExportCustomerRetention(string? sortColumn, string sortDirection);
        byte[] ExportTopCustomers(string? sortColumn, string sortDirection);
        byte[] ExportSupplierPerformance(string? sortColumn, string sortDirection);
        byte[] ExportContactEngagement(string? sortColumn, string sortDirection);
        byte[] ExportCustomerCategory(string? sortColumn, string sortDirection);
    }
}
