/*
 * Serves report pages and spreadsheet downloads built from IReportService data. Page turns a
 * display name such as "Sales by Region" into a view file name through GetReportFile, then into a
 * view subfolder through GetReportFolder. It asks the service for that report's data, sorted by
 * the requested column and direction, and renders the matching partial view. Export uses the same
 * display names to choose an export method and returns its bytes as an .xlsx download. A new
 * report needs its display name added to both switch expressions and to GetReportFile, and its
 * file name added to GetReportFolder.
 */
using Microsoft.AspNetCore.Mvc;
using DalteRio.Models;
using DalteRio.Service;

namespace DalteRio.Controllers
{
    public class ReportController : Controller
    {
        /// <summary>
        /// Set once by the constructor from dependency injection and used by every action.
        /// </summary>
        private IReportService ReportService { get; set; }
        public ReportController(IReportService reportService)
        {
            ReportService = reportService;
        }
        public IActionResult Index()
        {
            // The landing view gets whatever PageContent returns for these fixed arguments; no
            // request input reaches this call.
            return View(ReportService.PageContent(0, "", 10));
        }

        /// <summary>
        /// Returns a partial view fragment. A missing name gives 400 and an unknown name gives 404,
        /// and both checks run before any service call.
        /// </summary>
        [HttpGet]
        [Route("report/page")]
        public IActionResult Page(string report, string? sortColumn = null, string sortDirection = "asc")
        {
            // Both null and "" stop here, so GetReportFile is never called with null.
            if (string.IsNullOrEmpty(report))
                return BadRequest("Report name is required.");

            // The lookup is exact and case-sensitive because the dictionary uses the default
            // comparer, so "sales by region" returns null and leads to a 404.
            string? reportFile = GetReportFile(report);
            if (reportFile == null)
                return NotFound("Report not found.");

            // Every value GetReportFile can return is also a key in GetReportFolder, so folder is
            // not null for any report that passed the check above.
            string folder = GetReportFolder(reportFile);

            // For "Sales by Region": file SalesByRegion, folder Sales, path
            // ~/Views/Report/Sales/_SalesByRegion.cshtml. The leading ~/ makes the path relative
            // to the application root.
            var viewPath = $"~/Views/Report/{folder}/_{reportFile}.cshtml";

            // Make model and storing sort data in viewbag - all in one switch statement
            object model = report switch
            {
                "Customer Credit Utilization" => ReportService.GetCustomerCreditUtilization(sortColumn, sortDirection),
                "Supplier Spend" => ReportService.GetSupplierSpend(sortColumn, sortDirection),
                "Account Payable Aging" => ReportService.GetAccountPayableAging(sortColumn, sortDirection),
                "Account Receivable Aging" => ReportService.GetAccountReceivableAging(sortColumn, sortDirection),

                "Sales by Product" => ReportService.GetSalesByProduct(sortColumn, sortDirection),
                "Sales by Customer" => ReportService.GetSalesByCustomer(sortColumn, sortDirection),
                "Sales by Region" => ReportService.GetSalesByRegion(sortColumn, sortDirection),
                "Sales Trend By Month" => ReportService.GetSalesTrendByMonth(sortColumn, sortDirection),
                "Sales Trend By Week" => ReportService.GetSalesTrendByWeek(sortColumn, sortDirection),
                "Sales Conversion By Week" => ReportService.GetSalesConversionByWeek(sortColumn, sortDirection),
                "Sales Conversion By Month" => ReportService.GetSalesConversionByMonth(sortColumn, sortDirection),
                "Sales Representatives By Week" => ReportService.GetSalesRepPerformanceByWeek(sortColumn, sortDirection),
                "Sales Representatives By Month" => ReportService.GetSalesRepPerformanceByMonth(sortColumn, sortDirection),

                "Stock Levels" => ReportService.GetStockLevel(sortColumn, sortDirection),
                "Stock Movement" => ReportService.GetStockMovements(sortColumn, sortDirection),
                "Inventory Valuation" => ReportService.GetInventoryValuation(sortColumn, sortDirection),
                "Dead Stock" => ReportService.GetDeadStock(180, sortColumn, sortDirection),
                "Stock Forecasting" => ReportService.GetStockForecasting(90, sortColumn, sortDirection),
                "Purchase Order Fullfilment" => ReportService.GetPurchaseOrderFullfilment(sortColumn, sortDirection),

                "Customer Activity" => ReportService.GetCustomerActivity(180, sortColumn, sortDirection),
                "Customer Retention" => ReportService.GetCustomerRetention(sortColumn, sortDirection),
                "Top Customers" => ReportService.GetTopCustomers(sortColumn, sortDirection),
                "Supplier Performance" => ReportService.GetSupplierPerformance(sortColumn, sortDirection),
                "Contact Engagement" => ReportService.GetContactEngagement(sortColumn, sortDirection),
                "Customer Category" => ReportService.GetCustomerCategory(sortColumn, sortDirection),

                _ => new ReportModel()
            };

            // The sort values are echoed back unchanged, so the partial can read the sort that
            // produced its rows.
            ViewBag.SortColumn = sortColumn;
            ViewBag.SortDirection = sortDirection;

            // PartialView renders the fragment without the layout, for callers that insert it into
            // an existing page.
            return PartialView(viewPath, model);

        }

        /// <summary>
        /// Maps a display name to the base name of its view file, or to null if the name is not
        /// listed. The dictionary is rebuilt on each call.
        /// </summary>
        private string? GetReportFile(string report)
        {
            var reportMappings = new Dictionary<string, string>
            {
                { "Customer Credit Utilization", "CustomerCreditUtilization" },
                { "Supplier Spend", "SupplierSpend" },
                { "Account Payable Aging", "AccountPayableAging" },
                { "Account Receivable Aging", "AccountReceivableAging" },
                { "Sales by Product", "SalesByProduct" },
                { "Sales by Customer", "SalesByCustomer" },
                { "Sales by Region", "SalesByRegion" },
                { "Sales Trend By Month", "SalesTrendByMonth" },
                { "Sales Trend By Week", "SalesTrendByWeek" },
                { "Sales Conversion By Week", "SalesConversionByWeek" },
                { "Sales Conversion By Month", "SalesConversionByMonth" },
                { "Sales Representatives By Week", "SalesRepresentativesByWeek" },
                { "Sales Representatives By Month", "SalesRepresentativesByMonth" },
                { "Stock Levels", "StockLevels" },
                { "Stock Movement", "StockMovement" },
                { "Inventory Valuation", "InventoryValuation" },
                { "Dead Stock", "DeadStock" },
                { "Stock Forecasting", "StockForecasting" },
                { "Purchase Order Fullfilment", "PurchaseOrderFullfilment" },
                { "Customer Activity", "CustomerActivity" },
                { "Customer Retention", "CustomerRetention" },
                { "Top Customers", "TopCustomers" },
                { "Supplier Performance", "SupplierPerformance" },
                { "Contact Engagement", "ContactEngagement" },
                { "Customer Category", "CustomerCategory" }
            };

            // Null here is what makes Page return 404.
            return reportMappings.TryGetValue(report, out var file) ? file : null;
        }
        /// <summary>
        /// Puts each view file name into one of four view subfolders: Finance, Sales, Inventory or
        /// Customer. The keys are the values returned by GetReportFile, not display names.
        /// </summary>
        private string? GetReportFolder(string report)
        {
            var reportFolders = new Dictionary<string, string>
            {
                { "CustomerCreditUtilization", "Finance" },
                { "SupplierSpend", "Finance" },
                { "AccountPayableAging", "Finance" },
                { "AccountReceivableAging", "Finance" },
                { "SalesByProduct", "Sales" },
                { "SalesByCustomer", "Sales" },
                { "SalesByRegion", "Sales" },
                { "SalesTrendByMonth", "Sales" },
                { "SalesTrendByWeek", "Sales" },
                { "SalesConversionByWeek", "Sales" },
                { "SalesConversionByMonth", "Sales" },
                { "SalesRepresentativesByWeek", "Sales" },
                { "SalesRepresentativesByMonth", "Sales" },
                { "StockLevels", "Inventory" },
                { "StockMovement", "Inventory" },
                { "InventoryValuation", "Inventory" },
                { "DeadStock", "Inventory" },
                { "StockForecasting", "Inventory" },
                { "PurchaseOrderFullfilment", "Inventory" },
                { "CustomerActivity", "Customer" },
                { "CustomerRetention", "Customer" },
                { "TopCustomers", "Customer" },
                { "SupplierPerformance", "Customer" },
                { "ContactEngagement", "Customer" },
                { "CustomerCategory", "Customer" }
            };

            // Returns null for a name that is not in the map, though Page only passes names that
            // GetReportFile produced.
            return reportFolders.TryGetValue(report, out var folder) ? folder : null;
        }

        /// <summary>
        /// Unlike Page, there is no separate empty-name check. A null, empty or unknown name falls
        /// to the discard arm and ends in the 400 below.
        /// </summary>
        public IActionResult Export(string report, string? sortColumn = null, string sortDirection = "asc")
        {
            byte[] fileContent = report switch
            {
                "Customer Credit Utilization" => ReportService.ExportCustomerCreditUtilization(sortColumn, sortDirection),
                "Supplier Spend" => ReportService.ExportSupplierSpend(sortColumn, sortDirection),
                "Account Payable Aging" => ReportService.ExportAccountPayableAging(sortColumn, sortDirection),
                "Account Receivable Aging" => ReportService.ExportAccountReceivableAging(sortColumn, sortDirection),
                "Sales by Product" => ReportService.ExportSalesByProduct(sortColumn, sortDirection),
                "Sales by Customer" => ReportService.ExportSalesByCustomer(sortColumn, sortDirection),
                "Sales by Region" => ReportService.ExportSalesByRegion(sortColumn, sortDirection),
                "Sales Trend By Month" => ReportService.ExportSalesTrendByMonth(sortColumn, sortDirection),
                "Sales Trend By Week" => ReportService.ExportSalesTrendByWeek(sortColumn, sortDirection),
                "Sales Conversion By Week" => ReportService.ExportSalesConversionByWeek(sortColumn, sortDirection),
                "Sales Conversion By Month" => ReportService.ExportSalesConversionByMonth(sortColumn, sortDirection),
                "Sales Representatives By Week" => ReportService.ExportSalesRepPerformanceByWeek(sortColumn, sortDirection),
                "Sales Representatives By Month" => ReportService.ExportSalesRepPerformanceByMonth(sortColumn, sortDirection),
                "Stock Levels" => ReportService.ExportStockLevel(sortColumn, sortDirection),
                "Stock Movement" => ReportService.ExportStockMovements(sortColumn, sortDirection),
                "Inventory Valuation" => ReportService.ExportInventoryValuation(sortColumn, sortDirection),
                "Dead Stock" => ReportService.ExportDeadStock(180, sortColumn, sortDirection),
                "Stock Forecasting" => ReportService.ExportStockForecasting(90, sortColumn, sortDirection),
                "Purchase Order Fullfilment" => ReportService.ExportPurchaseOrderFulfilment(sortColumn, sortDirection),
                "Customer Activity" => ReportService.ExportCustomerActivity(180, sortColumn, sortDirection),
                "Customer Retention" => ReportService.ExportCustomerRetention(sortColumn, sortDirection),
                "Top Customers" => ReportService.ExportTopCustomers(sortColumn, sortDirection),
                "Supplier Performance" => ReportService.ExportSupplierPerformance(sortColumn, sortDirection),
                "Contact Engagement" => ReportService.ExportContactEngagement(sortColumn, sortDirection),
                "Customer Category" => ReportService.ExportCustomerCategory(sortColumn, sortDirection),
                _ => null
            };

            // This 400 also covers a listed report whose export method returned null.
            if (fileContent == null)
                return BadRequest("Invalid report type");

            // Only spaces are replaced: "Sales by Region" becomes "Sales_by_Region.xlsx".
            string fileName = report.Replace(" ", "_") + ".xlsx";

            // This is the standard MIME type for an Office Open XML workbook, so browsers treat
            // the response as an .xlsx download.
            return File(fileContent, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
        }
    }
}
