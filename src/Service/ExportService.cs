/*
 * Sets up the export service by storing an Entity Framework database context, a database service
 * and an order service, each passed to the constructor, for the class's members to use.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DalteRio.Models;
using DalteRio.Service;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace DalteRio.Service
{
    public partial class ExportService : IExportService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }
        private IOrderService OrderService { get; set; }
        /// <summary>
        /// Assigns each argument as given, without null checks.
        /// </summary>
        public ExportService(IDatabaseService databaseService, ApplicationDbContext database, IOrderService orderService)
        {
            Database = databaseService;
            _database = database;
            OrderService = orderService;
        }
    }
}
