using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class OrderService : IOrderService
    {
        /// <summary>
        /// The raw EF Core context; Database is the IDatabaseService wrapper for the signed-in user.
        /// </summary>
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }
        private AWSService AWSService { get; set; }

        /// <summary>
        /// Every dependency arrives through the constructor from the DI container. OrderService must
        /// not depend on IExportService, because ExportService already takes IOrderService.
        /// </summary>
        public OrderService(IDatabaseService databaseService, ApplicationDbContext database, AWSService awsService)
        {
            Database = databaseService;
            _database = database;
            AWSService = awsService;
        }

        public OrderContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            throw new NotImplementedException();
        }

        public int Create(order model)
        {
            throw new NotImplementedException();
        }

        public bool Update(order model)
        {
            throw new NotImplementedException();
        }

        public bool Delete(int orderId)
        {
            throw new NotImplementedException();
        }

        public bool OrderProductCreate(ItemsOnOrderModel model)
        {
            throw new NotImplementedException();
        }

        public bool OrderProductUpdate(orderproduct model)
        {
            throw new NotImplementedException();
        }

        public bool OrderProductDelete(int orderproductId)
        {
            throw new NotImplementedException();
        }

        public OrderStatementModel Statement(int clientId)
        {
            throw new NotImplementedException();
        }

        public OrderDetailsContentModel Quote(int orderId, int type)
        {
            throw new NotImplementedException();
        }

        public OrderDetailsContentModel QuoteExport(int orderId, int type)
        {
            throw new NotImplementedException();
        }

        public CreditNoteModel CreditNote(int creditNoteId)
        {
            throw new NotImplementedException();
        }

        public PickingListModel PickingList(int id)
        {
            throw new NotImplementedException();
        }

        public PickingListModel PickingListExport(int CompanyId)
        {
            throw new NotImplementedException();
        }

        public OrderStatementModel GetUnpaidInvoicesForAllCustomers()
        {
            throw new NotImplementedException();
        }

        public DateTime PaymentDate(int clientId, DateTime OrderDate, string PaymentTerm)
        {
            throw new NotImplementedException();
        }

        public bool UpdateFilters(FilterUpdateModel model)
        {
            throw new NotImplementedException();
        }

        public bool CreditNoteAdd(ordercreditnote model)
        {
            throw new NotImplementedException();
        }

        public bool CreditNoteDelete(int creditNoteId)
        {
            throw new NotImplementedException();
        }

        public bool MarkCreditNoteAsUsed(int creditNoteId)
        {
            throw new NotImplementedException();
        }

        public byte[] ExportToExcel(string searchTerm = "")
        {
            throw new NotImplementedException();
        }

        public List<order> GetFilteredOrder(string searchTerm)
        {
            throw new NotImplementedException();
        }

        public int CreateOrderCourier(string name)
        {
            throw new NotImplementedException();
        }

        public byte[] ExportStatement(int contactId, string searchTerm = "")
        {
            throw new NotImplementedException();
        }

        public bool AllocateOrderProductKegs(int orderId, int orderProductId, List<int> selectedKegIds)
        {
            throw new NotImplementedException();
        }

        public OrderDetailsContentModel GetContactSummary(int contactId)
        {
            throw new NotImplementedException();
        }

        public int DefaultSalesRepId(int contactId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Current stock of one product at one stock location, for the "Main (12)" dropdown labels.
        /// </summary>
        private int StockAmount(int productId, int stockLocationId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The text for one day of a contact's delivery window.
        /// </summary>
        private string FormatTimeDelivery(TimeSpan? from, TimeSpan? to)
        {
            throw new NotImplementedException();
        }
    }
}
