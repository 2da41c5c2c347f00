/*
 * Stores the constructor-injected database context, host environment and four service dependencies
 * for the bottling service.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.EntityFrameworkCore;

namespace DalteRio.Service
{
	public partial class BottlingService : IBottlingService
	{
		private readonly ApplicationDbContext _database;
		private readonly IHostEnvironment _env;
		/// <summary>
		/// The Database property holds the IDatabaseService, while the _database field holds the
		/// ApplicationDbContext; the names differ only by case and underscore.
		/// </summary>
		private IDatabaseService Database { get; set; }
		private IHistoryService History { get; set; }
		private IEmailService Email { get; set; }
		private IContainerTrackingService ContainerTrackingService { get; set; }

		public BottlingService(IDatabaseService databaseService, ApplicationDbContext database, IHistoryService historyService, IEmailService emailService, IContainerTrackingService containerTrackingService, IHostEnvironment env)
		{
			Database = databaseService;
			_database = database;
			History = historyService;
			Email = emailService;
			ContainerTrackingService = containerTrackingService;
			_env = env;
		}
	}
}
