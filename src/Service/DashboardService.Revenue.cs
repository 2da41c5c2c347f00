/*
 * Builds a company's dashboard revenue figures from completed, paid orders and from point-of-sale
 * orders. RevenueData runs a separate query for each period (month to date, year to date, last
 * month and the month before it) and adds order revenue to point-of-sale revenue for each. It then
 * works out a month-on-month growth percentage and finds the top-spending customer for the current
 * month and year. Order lines are stored excluding VAT, so each is multiplied by a VAT factor from
 * the company settings, while point-of-sale orders already carry an inclusive total.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Text.Json;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class DashboardService : IDashboardService
    {
        #region RevenueData
        /// <summary>
        /// Fills a new model on every call for the current company and user; First throws if the
        /// user row or the company setting row is missing.
        /// </summary>
        public DashboardRevenueContentModel RevenueData()
        {
            DashboardRevenueContentModel RevenueData = new DashboardRevenueContentModel();
            var companyId = Database.CurrentCompanyId();
            user user = _database.User.First(c => c.Id == Database.CurrentUserId());
            UserSettingsModel userSettingsModel = JsonSerializer.Deserialize<UserSettingsModel>(user.Settings);
            companysetting companySetting = _database.CompanySetting.First(c => c.Id == companyId);
            // Turns the stored percentage into a multiplier: if VATPercentage is the decimal 15,
            // vat is 1.15, so a line of 2 at 10.00 excl. counts as 23.00.
            var vat = companySetting.VATPercentage / 100 + 1;
            RevenueData.CurrencySymbol = Database.CurrentCurrencySymbol();
            RevenueData.ThemeColor = userSettingsModel.Theme.NavbarBackgroundColor;
            // This is local server time. Only the Year and Month of these three dates are used
            // below, so AddMonths moving the day (31 March back to 28 or 29 February) never
            // changes which month is queried. Comparing Year as well makes January's last month
            // the previous December.
            var currentDate = DateTime.Now;
            var lastMonth = currentDate.AddMonths(-1);
            var monthBeforeLast = currentDate.AddMonths(-2);

            //MTD - Month To Date Revenue
            decimal mtdOrderRevenue = _database.Order
                .Where(o => o.CompanyId == companyId && o.Status == "Completed" && o.StatusPayment == "Completed" && o.DatePayment.HasValue &&
                o.DatePayment.Value.Year == currentDate.Year && o.DatePayment.Value.Month == currentDate.Month)
                .SelectMany(o => o.OrderProducts)
                .Sum(op => op.Qty * op.SellPriceExcl * vat);
            // Point-of-sale orders are matched by creation date rather than payment date, with no
            // status filter; ToList loads them before SalesTotalIncl is summed in memory.
            decimal mtdPOSOrders = _database.POSOrder.Where(po => po.CompanyId == companyId && po.DateCreated.Year == currentDate.Year
                && po.DateCreated.Month == currentDate.Month).ToList().Sum(po => po.SalesTotalIncl);
            // The month-to-date total is order revenue plus point-of-sale revenue.
            RevenueData.MTDTotalRevenue = mtdOrderRevenue + mtdPOSOrders;

            //YTD - Year To Date Revenue
            decimal ytdOrderRevenue = _database.Order
                .Where(o => o.CompanyId == companyId && o.Status == "Completed" && o.StatusPayment == "Completed" && o.DatePayment.HasValue &&
                o.DatePayment.Value.Year == currentDate.Year)
                .SelectMany(o => o.OrderProducts)
                .Sum(op => op.Qty * op.SellPriceExcl * vat);
            decimal ytdPOSOrders = _database.POSOrder.Where(po => po.CompanyId == companyId && po.DateCreated.Year == currentDate.Year).ToList()
                .Sum(po => po.SalesTotalIncl);
            RevenueData.YTDTotalRevenue = ytdOrderRevenue + ytdPOSOrders;

            //Revenue Growth Rate Last Month
            decimal lastMonthOrderRevenue = _database.Order
                .Where(o => o.CompanyId == companyId && o.Status == "Completed" && o.StatusPayment == "Completed" && o.DatePayment.HasValue &&
                o.DatePayment.Value.Year == lastMonth.Year && o.DatePayment.Value.Month == lastMonth.Month)
                .SelectMany(o => o.OrderProducts)
                .Sum(op => op.Qty * op.SellPriceExcl * vat);
            decimal lastMonthPOSOrders = _database.POSOrder.Where(po => po.CompanyId == companyId && po.DateCreated.Year == lastMonth.Year
                && po.DateCreated.Month == lastMonth.Month).ToList().Sum(po => po.SalesTotalIncl);
            decimal monthBeforeLastOrderRevenue = _database.Order.Where(o => o.CompanyId == companyId && o.Status == "Completed" && o.StatusPayment == "Completed" && o.DatePayment.HasValue && o.DatePayment.Value.Year == monthBeforeLast.Year && o.DatePayment.Value.Month == monthBeforeLast.Month)
                .SelectMany(o => o.OrderProducts)
                .Sum(op => op.Qty * op.SellPriceExcl * vat);
            decimal monthBeforeLastPOSOrders = _database.POSOrder.Where(po => po.CompanyId == companyId && po.DateCreated.Year == monthBeforeLast.Year
                && po.DateCreated.Month == monthBeforeLast.Month).ToList().Sum(po => po.SalesTotalIncl);
            decimal lastMonthRevenue = lastMonthOrderRevenue + lastMonthPOSOrders;
            decimal monthBeforeLastRevenue = monthBeforeLastOrderRevenue + monthBeforeLastPOSOrders;
            // Gives the percentage change from the month before last to last month, e.g. 1,000
            // then 1,100 gives (1,100 − 1,000) / 1,000 × 100 = 10; a zero base yields 0 instead of
            // dividing by zero.
            RevenueData.RevenueGrowthDate = monthBeforeLastRevenue != 0 ? (lastMonthRevenue - monthBeforeLastRevenue) / monthBeforeLastRevenue * 100 : 0;

            //MTD_Customer Name_Revenue
            var highestSpendingCustomersMTD = _database.OrderProduct
                 .Where(op => (_database.Order.Any(o => o.Id == op.OrderId &&
                 o.CompanyId == companyId &&
                 o.Status == "Completed" && o.StatusPayment == "Completed" && o.DatePayment.HasValue &&
                 o.DatePayment.Value.Year == currentDate.Year &&
                 o.DatePayment.Value.Month == currentDate.Month)))
                 .GroupBy(op => new { ContactId = _database.Order.Where(o => o.Id == op.OrderId).Select(o => o.ContactId).FirstOrDefault() })
                 .Select(g => new
                 {
                     ContactId = g.Key.ContactId,
                     TotalSpent = g.Sum(op => op.Qty * op.SellPriceExcl * vat)
                 })
                 .OrderByDescending(x => x.TotalSpent)
                 .Join(_database.Contact,
                   x => x.ContactId,
                   c => c.Id,
                   (x, c) => new
                   {
                       CompanyName = c.CompanyName,
                       TotalSpent = x.TotalSpent
                   })
                 .FirstOrDefault();
            // To find the top customer, the order lines of qualifying orders are grouped by their
            // order's ContactId, summed with VAT, ranked by spend and joined to Contact. The inner
            // join drops groups whose ContactId has no Contact row, and with no result the figures
            // fall back to 0 and "N/A". Only order revenue counts here, not point-of-sale orders.
            RevenueData.MTDRevenuePerCustomer = highestSpendingCustomersMTD?.TotalSpent ?? 0;
            RevenueData.MTDRevenuePerCustomerName = highestSpendingCustomersMTD?.CompanyName ?? "N/A";

            //YTD_Customer Name_Revenue
            var highestSpendingCustomersYTD = _database.OrderProduct
                 .Where(op => (_database.Order.Any(o => o.Id == op.OrderId &&
                 o.CompanyId == companyId &&
                 o.Status == "Completed" && o.StatusPayment == "Completed" && o.DatePayment.HasValue &&
                 o.DatePayment.Value.Year == currentDate.Year)))
                .GroupBy(op => new { ContactId = _database.Order.Where(o => o.Id == op.OrderId).Select(o => o.ContactId).FirstOrDefault() })
                 .Select(g => new
                 {
                     ContactId = g.Key.ContactId,
                     TotalSpent = g.Sum(op => op.Qty * op.SellPriceExcl * vat)
                 })
                 .OrderByDescending(x => x.TotalSpent)
                 .Join(_database.Contact,
                   x => x.ContactId,
                   c => c.Id,
                   (x, c) => new
                   {
                       CompanyName = c.CompanyName,
                       TotalSpent = x.TotalSpent
                   })
                 .FirstOrDefault();

            // Same ranking as the month-to-date customer, but over the whole current year.
            RevenueData.YTDRevenuePerCustomer = highestSpendingCustomersYTD?.TotalSpent ?? 0;
            RevenueData.YTDRevenuePerCustomerName = highestSpendingCustomersYTD?.CompanyName ?? "N/A";

            return RevenueData;
        }
        #endregion
    }
}
