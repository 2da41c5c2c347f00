namespace DalteRio.Models
{
    /// <summary>
    /// List page model for event hires. Page starts at 1 and TotalPages at 10 until the query
    /// sets the real count.
    /// </summary>
    public class EventHireContentModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        public List<EventHireTableModel> EventHire { get; set; } = new List<EventHireTableModel>();
    }

    /// <summary>
    /// One row of the event hire list: the rented product, the hiring contact and the order it
    /// was sold on. DateTime.MinValue in RentalFrom or RentalTo means not set.
    /// </summary>
    public class EventHireTableModel
    {
        public int Id { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// "Planned", "In Progress" or "Completed".
        /// </summary>
        public string EventHireStatus { get; set; } = "";
        public int ProductId { get; set; }
        public string ProductName { get; set; } = "";
        public string Lot { get; set; } = "";
        public decimal Quantity { get; set; }
        public int ContactId { get; set; }
        public string ContactName { get; set; } = "";
        public DateTime RentalFrom { get; set; }
        public DateTime RentalTo { get; set; }
        public int OrderId { get; set; }
        public string OrderNumber { get; set; } = "";
        public DateTime OrderDate { get; set; }
        public string OrderPaymentStatus { get; set; } = "";
        public bool ReturnChecked { get; set; }
        public bool DepositReturned { get; set; }
        public string Details { get; set; } = "";
    }

    /// <summary>
    /// One of a contact's orders, offered as the invoice a hire is sold on.
    /// </summary>
    public class InvoiceNumberModelEvent
    {
        public int OrderId { get; set; }
        public string InvoiceNumber { get; set; } = "";
        public DateTime OrderDate { get; set; }
    }
}
