/*
 * Plain data holders for a dashboard: one model for the landing page, plus a headline-figures
 * model and several small row types for each area (main, orders, revenue, expenses, production,
 * leads, products). The classes contain no logic and validate nothing, so every figure arrives
 * already computed from the code that fills them. Every headline model except the lead one carries
 * CurrencySymbol, defaulting to "R", and ThemeColor, defaulting to empty, so a caller that never
 * sets them gets those values. Row types default their label to "N/A" and their numbers to zero,
 * so an unfilled row still has a placeholder label.
 */
namespace DalteRio.Models {
    /// <summary>
    /// Values for the dashboard landing page. Every string here starts empty rather than null.
    /// </summary>
    public class DashboardIndexModel {
        public string VersionNumber { get; set; } = "";
        public string NewFeatureTitle { get; set; } = "";
        public string CurrentUserName { get; set; } = "";
        /// <summary>
        /// On an int, new() yields 0, so SyncErrors starts at zero like the other counters.
        /// </summary>
        public int SyncErrors { get; set; } = new();
        /// <summary>
        /// PageSettings is a public field rather than a property. It is created for each instance,
        /// so it is not null unless something reassigns it.
        /// </summary>
        public PermissionModel PageSettings = new PermissionModel();
    }

    public class DashboardMainContentModel {
        /// <summary>
        /// Amounts carry no currency of their own, so this symbol stays "R" unless the caller
        /// overwrites it.
        /// </summary>
        public string CurrencySymbol { get; set; } = "R";
        public string ThemeColor { get; set; } = "";

        //Financial Model
        public decimal MTDExpenses { get; set; } = 0;
        public decimal YTDExpenses { get; set; } = 0;
        public decimal MTDRevenue { get; set; } = 0;
        public decimal YTDRevenue { get; set; } = 0;
        /// <summary>
        /// The margins are stored as supplied. Nothing here derives them from revenue and expenses
        /// or fixes whether they are fractions or percentages.
        /// </summary>
        public decimal MTDProfitMargin { get; set; } = 0;
        public decimal YTDProfitMargin { get; set; } = 0;
        public int MTDOrders { get; set; } = 0;
        public int YTDOrders { get; set; } = 0;
        public int ActiveLeads { get; set; } = 0;
        public int NewLeadsMonth { get; set; } = 0;
        /// <summary>
        /// These two have no initializer, but decimal defaults to 0, so they start the same as the
        /// fields around them.
        /// </summary>
        public decimal MTDProduction { get; set; }
        public decimal YTDProduction { get; set; }
        public decimal UnPaidInvoices { get; set; } = 0;
    }

    /// <summary>
    /// One row per month label. The three amounts are independent, and nothing checks that Profit
    /// equals SalesRevenue minus Expenses.
    /// </summary>
    public class RevenueVSProfitModel {
        public string Month { get; set; } = "N/A";
        public decimal SalesRevenue { get; set; }
        public decimal Profit { get; set; }
        public decimal Expenses { get; set; }
    }

    public class ItemsSoldPerCategoryModel {
        public string Name { get; set; } = "N/A";
        /// <summary>
        /// A plain decimal: nothing keeps it within 0 to 100 or makes a set of rows add up to 100.
        /// </summary>
        public decimal Percentage { get; set; }
    }

    /// <summary>
    /// Customers and Leads are separate counts for the same BusinessType label.
    /// </summary>
    public class TypeBusinessVSActiveLeadsModel {
        public string BusinessType { get; set; } = "N/A";
        public int Customers { get; set; }
        public int Leads { get; set; }
    }

    public class TopProductsBySalesModel {
        public string Name { get; set; } = "N/A";
        public int Volume { get; set; }
    }

    /// <summary>
    /// Headline figures for the orders area, holding both counts and money averages.
    /// </summary>
    public class DashboardOrderContentModel {
        public string CurrencySymbol { get; set; } = "R";
        public string ThemeColor { get; set; } = "";

        public int MTDOrders { get; set; } = 0;
        public int YTDOrders { get; set; } = 0;
        public decimal MTDAvgOrder { get; set; } = 0;
        public decimal YTDAvgOrder { get; set; } = 0;
        /// <summary>
        /// Stored as supplied, with no range check and no link to the order counts above.
        /// </summary>
        public decimal OrderFulfillmentRate { get; set; } = 0;
        public int NewCustomers { get; set; } = 0;
        public int ReturningCustomers { get; set; } = 0;
    }

    public class OrdersByBusinessTypeModel {
        public string Name { get; set; } = "N/A";
        public int Orders { get; set; }
    }

    public class OrderVolumeTrendModel {
        public string Month { get; set; } = "N/A";
        public int Orders { get; set; }
    }

    public class OrderStatusModel {
        public string Status { get; set; } = "N/A";
        /// <summary>
        /// Like the category percentages, these values are not normalised across the set of status
        /// rows.
        /// </summary>
        public decimal Percentage { get; set; }
    }

    public class AverageOrderValueTrendModel {
        public string Month { get; set; } = "N/A";
        public decimal OrderValue { get; set; }
    }

    public class TopCustomerSegmentsByOrderVolumeModel {
        public string Segment { get; set; } = "N/A";
        public int Volume { get; set; }
    }

    /// <summary>
    /// Headline figures for the revenue area. The per-customer amounts have matching name fields.
    /// </summary>
    public class DashboardRevenueContentModel {
        public string CurrencySymbol { get; set; } = "R";
        public string ThemeColor { get; set; } = "";

        public decimal MTDTotalRevenue { get; set; } = 0;
        public decimal YTDTotalRevenue { get; set; } = 0;
        /// <summary>
        /// A decimal that defaults to 0 like the other figures.
        /// </summary>
        public decimal RevenueGrowthDate { get; set; } = 0;
        public decimal MTDRevenuePerCustomer { get; set; } = 0;
        public decimal YTDRevenuePerCustomer { get; set; } = 0;
        /// <summary>
        /// Each name goes with the per-customer amount of the same period. "N/A" remains when no
        /// name is set, even if the amount is nonzero.
        /// </summary>
        public string MTDRevenuePerCustomerName { get; set; } = "N/A";
        public string YTDRevenuePerCustomerName { get; set; } = "N/A";
    }

    public class RevenueByProductCategoryModel {
        public string Category { get; set; } = "N/A";
        public decimal Revenue { get; set; }
    }

    public class RevenueVSCostGoodsSoldModel {
        public string Month { get; set; } = "N/A";
        public decimal Revenue { get; set; }
        /// <summary>
        /// COG sits beside Revenue for the same month. Nothing here computes a margin from the two.
        /// </summary>
        public decimal COG { get; set; }
    }

    public class RevenueTrendPerMonthModel {
        public string Month { get; set; } = "N/A";
        public decimal Revenue { get; set; }
    }

    public class TopRevenueProductModel {
        public string Product { get; set; } = "N/A";
        public decimal Revenue { get; set; }
    }

    public class RevenueByRegionModel {
        public string Country { get; set; } = "N/A";
        public decimal Revenue { get; set; }
    }

    /// <summary>
    /// Headline figures for the expense area. Growth and averages are precomputed values, not
    /// derived from the totals here.
    /// </summary>
    public class DashboardExpenseContentModel {
        public string CurrencySymbol { get; set; } = "R";
        public string ThemeColor { get; set; } = "";

        public decimal MTDExpenses { get; set; } = 0;
        public decimal YTDExpenses { get; set; } = 0;
        /// <summary>
        /// A caller that computes this from two months of expenses must handle a zero previous
        /// month itself, because the model accepts any decimal.
        /// </summary>
        public decimal MonthlyGrowthRate { get; set; } = 0;
        public decimal AvgOrderCost { get; set; } = 0;
        public decimal AvgProductUnitCost { get; set; } = 0;
    }

    public class ExpensesByCategoryModel {
        public string Category { get; set; } = "N/A";
        public decimal Amount { get; set; }
    }

    public class ExpenseTrendModel {
        public string Month { get; set; } = "N/A";
        public decimal Expenses { get; set; }
    }

    /// <summary>
    /// Splits one month's expenses into production and everything else. Nothing checks that the two
    /// add up to any total held elsewhere.
    /// </summary>
    public class ProductionVsOtherExpensesModel {
        public string Month { get; set; } = "N/A";
        public decimal ProductionCost { get; set; }
        public decimal OtherExpenses { get; set; }
    }

    public class DashboardProductionContentModel {
        public string CurrencySymbol { get; set; } = "R";
        public string ThemeColor { get; set; } = "";

        /// <summary>
        /// Volumes are decimals, so fractional amounts are allowed.
        /// </summary>
        public decimal MTDProductionVolume { get; set; } = 0;
        public decimal YTDProductionVolume { get; set; } = 0;
        public decimal ProducedUnitCost { get; set; } = 0;
    }

    public class ProductionVolumeByProductModel {
        public string Product { get; set; } = "N/A";
        public decimal Volume { get; set; }
    }

    public class ProductionTrendModel {
        public string Month { get; set; } = "N/A";
        public decimal Volume { get; set; }
    }

    /// <summary>
    /// Pairs completed and planned amounts under a metric label. Any ratio is left to the consumer,
    /// which must guard against Planned being 0, for example 5 completed against 0 planned.
    /// </summary>
    public class ProductionEfficiencyModel {
        public string Metric { get; set; } = "N/A";
        public decimal Completed { get; set; }
        public decimal Planned { get; set; }
    }

    /// <summary>
    /// Unlike the other headline models, this one has no CurrencySymbol, because every figure is a
    /// count or a rate.
    /// </summary>
    public class DashboardLeadContentModel {
        public string ThemeColor { get; set; } = "";

        public int TotalLeads { get; set; } = 0;
        public int LeadsWon { get; set; } = 0;
        public int LeadsLost { get; set; } = 0;
        /// <summary>
        /// Not derived from the counts here. With 4 won out of 20 leads it could hold 0.2 or 20
        /// depending on the filler, and a TotalLeads of 0 must be handled by whoever computes it.
        /// </summary>
        public decimal LeadConversionRate { get; set; } = 0;
    }

    public class LeadsBySourceModel {
        public string Source { get; set; } = "N/A";
        public int Leads { get; set; }
    }

    public class LeadConversionTrendModel {
        public string Month { get; set; } = "N/A";
        public decimal ConversionRate { get; set; }
    }

    public class LeadsByStatusModel {
        public string Status { get; set; } = "N/A";
        public int Leads { get; set; }
    }

    public class LeadsByCountryModel {
        public string Country { get; set; } = "N/A";
        public int Leads { get; set; }
    }

    public class DashboardProductContentModel {
        public string CurrencySymbol { get; set; } = "R";
        public string ThemeColor { get; set; } = "";

        /// <summary>
        /// Stays "N/A" when no product is set, while the numeric figures beside it stay 0.
        /// </summary>
        public string BestSellingProduct { get; set; } = "N/A";
        public int YTDUnitSold { get; set; } = 0;
        public decimal TopProductGrowthRate { get; set; } = 0;
        public decimal TotalProductAsset { get; set; } = 0;
    }

    public class TopProductPerformanceModel {
        public string Product { get; set; } = "N/A";
        public decimal Revenue { get; set; }
        public decimal Profit { get; set; }
    }

    /// <summary>
    /// Stock level per month label as a whole number, unlike the decimal production volumes.
    /// </summary>
    public class InventoryLevelModel {
        public string Month { get; set; } = "N/A";
        public int Inventory { get; set; }
    }
}
