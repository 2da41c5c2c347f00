/*
 * Configures and starts the web app. It registers MVC, the HTTP context accessor, a PostgreSQL
 * ApplicationDbContext and scoped application services, and creates the database schema at startup
 * if it is absent. It then sets up a middleware that maps ForbiddenException to a 403, ahead of
 * static files and controller routing.
 */
using DalteRio;
using DalteRio.Service;
using Microsoft.EntityFrameworkCore;

// The code stores DateTime.Now: keep DateTime as "timestamp without time zone".
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews();
builder.Services.AddHttpContextAccessor();
builder.Services.AddDbContext<ApplicationDbContext>(options => options.UseNpgsql(builder.Configuration.GetConnectionString("DefaultConnection")));

// Scoped registrations give one instance per request, so these services share that request's
// ApplicationDbContext, which AddDbContext also registers as scoped.
builder.Services.AddScoped<IDatabaseService, DatabaseService>();
builder.Services.AddScoped<IHistoryService, HistoryService>();
builder.Services.AddScoped<IExciseService, ExciseService>();
builder.Services.AddScoped<IContainerTrackingService, ContainerTrackingService>();
builder.Services.AddScoped<IEmailService, EmailService>();
builder.Services.AddScoped<AWSService>();
builder.Services.AddScoped<IBottlingService, BottlingService>();
builder.Services.AddScoped<IDashboardService, DashboardService>();
builder.Services.AddScoped<IOrderService, OrderService>();
builder.Services.AddScoped<IExportService, ExportService>();
builder.Services.AddScoped<ISettingsService, SettingsService>();

builder.Services.AddScoped<IReservationService, ReservationService>();
builder.Services.AddScoped<IContactService, ContactService>();
builder.Services.AddScoped<IBlendService, BlendService>();
builder.Services.AddScoped<IReportService, ReportService>();
builder.Services.AddScoped<IEventHireService, EventHireService>();
var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the schema only when the database does not exist, and it applies no
    // migrations to an existing one.
    scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.EnsureCreated();
}

// A page without access, or another company's record, answers 403.
app.Use(async (context, next) =>
{
    try
    {
        await next();
    }
    catch (ForbiddenException)
    {
        context.Response.StatusCode = StatusCodes.Status403Forbidden;
    }
});

app.UseStaticFiles();
app.UseRouting();
// Requests need a controller segment and the action defaults to Index, so "/Blend" reaches the
// Index action of BlendController.
app.MapControllerRoute(name: "default", pattern: "{controller}/{action=Index}/{id?}");

app.Run();
