/*
 * Builds the product panel of a dashboard for the current company. It takes the currency symbol
 * and the user's navbar colour, and finds the product with the most units sold across completed
 * web orders and point-of-sale orders. It then works out year-to-date units sold and that
 * product's growth against the previous year, and values the stock on hand at cost. The sales
 * figures are filled only when a best seller is found, while the stock value is always computed.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Text.Json;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class DashboardService : IDashboardService
    {
        public DashboardProductContentModel ProductData()
        {
            var content = new DashboardProductContentModel();
            var companyId = Database.CurrentCompanyId();
            content.CurrencySymbol = Database.CurrentCurrencySymbol();
            // First throws when no user row has the current user id, so the method cannot run
            // without a signed-in user.
            var currentUser = _database.User.First(c => c.Id == Database.CurrentUserId());
            var settings = JsonSerializer.Deserialize<UserSettingsModel>(currentUser.Settings);
            content.ThemeColor = settings.Theme.NavbarBackgroundColor;

            // Web-order lines count only when both payment status and order status are
            // "Completed", while point-of-sale lines need no status check. Rows with product id 0
            // are dropped, and the group with the largest summed quantity wins.
            var bestSellingProduct = _database.Order
                .Where(o => o.CompanyId == companyId && o.StatusPayment == "Completed" && o.Status == "Completed")
                .Join(_database.OrderProduct.Where(op => op.ProductId != 0),
                      o => o.Id,
                      op => op.OrderId,
                      (o, op) => op
                )
                .Select(op => new { op.ProductId, op.Qty })
                .Concat(_database.POSOrder
                    .Where(p => p.CompanyId == companyId)
                    .Join(_database.POSOrderProduct.Where(p => p.ProductId != 0),
                          po => po.Id,
                          pop => pop.PosOrderId,
                          (po, pop) => pop
                    )
                    .Select(pop => new { pop.ProductId, pop.Qty })
                )
                .GroupBy(x => x.ProductId)
                .Where(g => g.Key != 0)
                .Select(g => new { ProductId = g.Key, TotalQty = g.Sum(x => x.Qty) })
                .OrderByDescending(g => g.TotalQty)
                .FirstOrDefault();

            // Null when neither order source has a qualifying line for this company.
            if (bestSellingProduct != null)
            {
                content.BestSellingProduct = _database.Product
                    .Where(p => p.Id ==  bestSellingProduct.ProductId)
                    .Select(p => p.Name)
                    .FirstOrDefault(); 
                // Year-to-date totals cover every product, not just the best seller, and use the
                // calendar year of the server clock. The cast to int? makes Sum return null over
                // no rows, which then becomes 0.
                decimal ytdOrderUnitsSold = _database.Order
                    .Where(o => o.DateCreated.Year == DateTime.Now.Year && o.CompanyId == companyId && o.StatusPayment == "Completed" && o.Status == "Completed").Join(_database.OrderProduct, o => o.Id, op => op.OrderId, (o, op) => op).Sum(op => (int?)op.Qty) ?? 0;
                decimal ytdPosUnitsSold = _database.POSOrder
                    .Where(p => p.DateCreated.Year == DateTime.Now.Year && p.CompanyId == companyId)
                    .Join(_database.POSOrderProduct, po => po.Id, pop => pop.PosOrderId, (po, pop) => pop).Sum(pop => (int?)pop.Qty) ?? 0;
                // Adds the web and point-of-sale totals as decimals and casts the result back to
                // int.
                content.YTDUnitSold = (int)(ytdOrderUnitsSold + ytdPosUnitsSold);

                // Uses the same filters as the year-to-date totals, but counts only lines for the
                // best-selling product.
                decimal thisYearOrderQty = _database.Order
                  .Where(o => o.DateCreated.Year == DateTime.Now.Year && o.CompanyId == companyId && o.StatusPayment == "Completed" && o.Status == "Completed").Join(_database.OrderProduct, o => o.Id, op => op.OrderId, (o, op) => op).Where(op => op.ProductId == bestSellingProduct.ProductId).Sum(op => (int?)op.Qty) ?? 0;
                decimal thisYearPosQty = _database.POSOrder
                    .Where(po => po.DateCreated.Year == DateTime.Now.Year && po.CompanyId == companyId)
                  .Join(_database.POSOrderProduct, po => po.Id, pop => pop.PosOrderId, (po, pop) => pop).Where(pop => pop.ProductId == bestSellingProduct.ProductId).Sum(pop => (int?)pop.Qty) ?? 0;
                decimal thisYearQty = thisYearOrderQty + thisYearPosQty;

                // Uses the previous calendar year, so in any year it compares January–December of
                // both years.
                decimal lastYearOrderQty = _database.Order
                    .Where(o => o.DateCreated.Year == DateTime.Now.AddYears(-1).Year && o.CompanyId == companyId && o.StatusPayment == "Completed" && o.Status == "Completed").Join(_database.OrderProduct, o => o.Id, op => op.OrderId, (o, op) => op).Where(op => op.ProductId == bestSellingProduct.ProductId).Sum(op => (int?)op.Qty) ?? 0;
                decimal lastYearPosQty = _database.POSOrder
                    .Where(po => po.DateCreated.Year == DateTime.Now.AddYears(-1).Year && po.CompanyId == companyId)
                  .Join(_database.POSOrderProduct, po => po.Id, pop => pop.PosOrderId, (po, pop) => pop).Where(pop => pop.ProductId == bestSellingProduct.ProductId).Sum(pop => (int?)pop.Qty) ?? 0;
                decimal lastYearQty = lastYearOrderQty + lastYearPosQty;

                // With 40 units last year and 50 this year, the rate is (10 / 40) * 100 = 25. When
                // last year is 0, the rate is 100 even if this year is also 0.
                content.TopProductGrowthRate = lastYearQty == 0 ? 100 : ((thisYearQty - lastYearQty) / lastYearQty) * 100;
            }

            // Stock per active product is the sum of "Add" movements minus "Subtract" movements of
            // type "Product", and any other AddSubtract value counts as 0. For example, adding 10
            // and subtracting 3 at a CostExcl of 2 contributes 14.
            content.TotalProductAsset = _database.Product.Where(p => p.Active && p.CompanyId == companyId).Select(p => new { p.Id, p.CostExcl, TotalQty = _database.StockMovement.Where(sm => sm.ProductId == p.Id && sm.ProductType == "Product").Sum(sm => sm.AddSubtract == "Add" ? sm.Qty : (sm.AddSubtract == "Subtract" ? -sm.Qty : 0)) }).Sum(x => x.TotalQty * x.CostExcl);
            return content;
        }
    }
}
