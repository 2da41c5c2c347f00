/*
 * Maps the program's database tables to entity classes through EF Core and fixes part of their
 * content. Each DbSet gives the services one table to query and save, and the constructor takes
 * its provider and connection from the options that dependency injection supplies. OnModelCreating
 * runs once, when EF builds the model. It keeps product's StockMovements member out of the mapping
 * and seeds lookup rows with fixed ids: bottling statuses, units of measurement with their litre
 * factors, and two filling tasks. Other records store these ids as plain numbers, so renumbering a
 * seeded row changes what existing records point to.
 */
using DalteRio.Models.Database;
using Microsoft.EntityFrameworkCore;

namespace DalteRio;

/// <summary>
/// The EF Core database context. Each set is named as the services use it (e.g. _database.Order)
/// and holds the lower-case entity class of the same name.
/// </summary>
public class ApplicationDbContext : DbContext
{
    /// <summary>
    /// Nothing is configured here; the options object already names the provider and connection
    /// string, and the base class keeps it.
    /// </summary>
    public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : base(options) { }

    public DbSet<blend> Blend { get; set; }
    public DbSet<blendtype> BlendType { get; set; }
    public DbSet<bottling> Bottling { get; set; }
    public DbSet<bottlingjob> BottlingJob { get; set; }
    public DbSet<bottlingjobmaterial> BottlingJobMaterial { get; set; }
    public DbSet<bottlingjobprocess> BottlingJobProcess { get; set; }
    public DbSet<bottlingstatus> BottlingStatus { get; set; }
    public DbSet<chartaccount> ChartAccount { get; set; }
    public DbSet<companysetting> CompanySetting { get; set; }
    public DbSet<companysettingsautomation> CompanySettingsAutomation { get; set; }
    public DbSet<contact> Contact { get; set; }
    public DbSet<contactdeliverywindow> ContactDeliveryWindow { get; set; }
    public DbSet<contactphone> ContactPhone { get; set; }
    public DbSet<contacttype> ContactType { get; set; }
    public DbSet<containertracking> ContainerTracking { get; set; }
    public DbSet<countrycurrency> CountryCurrency { get; set; }
    public DbSet<couriername> CourierName { get; set; }
    public DbSet<distributiontype> DistributionType { get; set; }
    public DbSet<equipment> Equipment { get; set; }
    public DbSet<eventhire> EventHire { get; set; }
    public DbSet<expense> Expense { get; set; }
    public DbSet<history> History { get; set; }
    public DbSet<integration> Integration { get; set; }
    public DbSet<lead> Lead { get; set; }
    public DbSet<leadnote> LeadNote { get; set; }
    public DbSet<lot> Lot { get; set; }
    public DbSet<newfeature> NewFeature { get; set; }
    /// <summary>
    /// The set is named Order while its entity class is the lower-case order, so both names can be
    /// used side by side without a clash.
    /// </summary>
    public DbSet<order> Order { get; set; }
    public DbSet<ordercreditnote> OrderCreditNote { get; set; }
    public DbSet<orderproduct> OrderProduct { get; set; }
    /// <summary>
    /// The keg allocation entity is DalteRio.Models.orderproductkeg; its display-only members are
    /// [NotMapped].
    /// </summary>
    public DbSet<DalteRio.Models.orderproductkeg> OrderProductKeg { get; set; }
    public DbSet<orderstatuses> OrderStatuses { get; set; }
    public DbSet<paymentstatuses> PaymentStatuses { get; set; }
    public DbSet<paymentterms> PaymentTerms { get; set; }
    public DbSet<plan> Plan { get; set; }
    public DbSet<posorder> POSOrder { get; set; }
    public DbSet<posorderproduct> POSOrderProduct { get; set; }
    public DbSet<pricelist> Pricelist { get; set; }
    public DbSet<pricelistproduct> PricelistProduct { get; set; }
    public DbSet<product> Product { get; set; }
    public DbSet<productcategory> ProductCategory { get; set; }
    public DbSet<productionrecipecosting> ProductionRecipeCosting { get; set; }
    public DbSet<productiontasks> ProductionTasks { get; set; }
    public DbSet<purchaseorder> PurchaseOrder { get; set; }
    public DbSet<purchaseorderrawproduct> PurchaseOrderRawProduct { get; set; }
    public DbSet<rawproduct> RawProduct { get; set; }
    public DbSet<recipe> Recipe { get; set; }
    public DbSet<recipecosting> RecipeCosting { get; set; }
    public DbSet<reservation> Reservation { get; set; }
    public DbSet<reservationseating> ReservationSeating { get; set; }
    public DbSet<reservationbooking> ReservationBooking { get; set; }
    public DbSet<stocklocation> StockLocation { get; set; }
    public DbSet<stockmovement> StockMovement { get; set; }
    public DbSet<synclog> SyncLog { get; set; }
    public DbSet<unitofmeasurement> UnitOfMeasurement { get; set; }
    public DbSet<user> User { get; set; }

    /// <summary>
    /// EF Core calls this once while building the model and caches the result, so these rules apply
    /// to every context instance and not per request.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // stockmovement.ProductId holds product and raw product ids (ProductType tells which), so
        // it is no foreign key of product.
        modelBuilder.Entity<product>().Ignore(c => c.StockMovements);

        // HasData rows need explicit keys, and EF compares them with the last migration, so
        // editing a name or an id here takes effect only through a new migration.
        modelBuilder.Entity<bottlingstatus>().HasData(
            new bottlingstatus { Id = 1, Name = "Planned" },
            new bottlingstatus { Id = 2, Name = "In Progress" },
            new bottlingstatus { Id = 3, Name = "Completed" });

        // Each factor is the number of litres in one unit, as the seeded values show: 750
        // Millilitre × 0.001 = 0.75 L, and 2 Gallon (US) × 3.785411784 = 7.570823568 L. The ids
        // are not in size order, with Litre at 4, so code must look up factors by id and never by
        // position.
        modelBuilder.Entity<unitofmeasurement>().HasData(
            new unitofmeasurement { Id = 1, Name = "Millilitre", LitreFactor = 0.001m },
            new unitofmeasurement { Id = 2, Name = "Centilitre", LitreFactor = 0.01m },
            new unitofmeasurement { Id = 3, Name = "Gallon (US)", LitreFactor = 3.785411784m },
            new unitofmeasurement { Id = 4, Name = "Litre", LitreFactor = 1m },
            new unitofmeasurement { Id = 5, Name = "Hectolitre", LitreFactor = 100m },
            new unitofmeasurement { Id = 6, Name = "Gallon (UK)", LitreFactor = 4.54609m });

        // Description is set to an empty string rather than left null, so the seeded rows are
        // complete for any column that does not allow nulls.
        modelBuilder.Entity<productiontasks>().HasData(
            new productiontasks { Id = 1, ProductionStage = "Filling", Name = "Clean filler", Description = "" },
            new productiontasks { Id = 2, ProductionStage = "Filling", Name = "Label check", Description = "" });
    }
}
