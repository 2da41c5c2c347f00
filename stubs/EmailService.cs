// Stand-in for the e-mail service: no job in this slice sends mail; members do nothing and return empty models.
using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Every member does nothing: each data method returns a new, empty model, each send or check
    /// method returns at once (a completed task where it is async), and the two yes-or-no queries,
    /// IsBelowLowLevelAlertAsync and HasFeatureNewsletterBeenSentAsync, always answer false, so a
    /// caller that branches on them takes the "not below the alert level" and "not yet sent" paths.
    /// </summary>
    public class EmailService : IEmailService
    {
        public TestEmailModel TestEmailData() => new TestEmailModel();
        public StatementAccountEmailModel StatementAccountData() => new StatementAccountEmailModel();
        public ProductionSummaryEmailModel ProductionSummaryData() => new ProductionSummaryEmailModel();
        public NewPurchaseOrderEmailModel NewPurchaseOrderData() => new NewPurchaseOrderEmailModel();
        public FeedbackRequestEmailModel FeedbackRequestData() => new FeedbackRequestEmailModel();
        public SubscriptionRenewalEmailModel SubscriptionRenewalData() => new SubscriptionRenewalEmailModel();
        public MonthlyInvoiceEmailModel MonthlyInvoiceData() => new MonthlyInvoiceEmailModel();
        public BirthdayEmailModel BirthdayData() => new BirthdayEmailModel();
        public RaldaDexDemoEmailModel RaldaDexDemoData() => new RaldaDexDemoEmailModel();
        public EndYearEmailModel EndYearData() => new EndYearEmailModel();
        public NewFeatureEmailModel NewFeatureData() => new NewFeatureEmailModel();
        public CustomerOnBoardingEmailModel CustomerOnBoardingData() => new CustomerOnBoardingEmailModel();
        public PaymentFailedEmailModel PaymentFailedData() => new PaymentFailedEmailModel();
        public Customer15daysEmailModel Customer15DaysData() => new Customer15daysEmailModel();
        public CustomerExpiryTrialEmailModel CustomerExpiryTrialData() => new CustomerExpiryTrialEmailModel();
        public AppointmentFollowUpEmailModel AppointmentFollowUpData() => new AppointmentFollowUpEmailModel();
        public AppointmentConfirmationReminderEmailModel AppointmentConfirmationReminderData() => new AppointmentConfirmationReminderEmailModel();
        public MonthlyReviewEmailModel MonthlyReviewData() => new MonthlyReviewEmailModel();
        public SubscriptionCancellationEmailModel SubscriptionCancellationData() => new SubscriptionCancellationEmailModel();
        public PaymentReminderModel PaymentReminderData() => new PaymentReminderModel();
        public OverduePaymentReminderModel OverduePaymentReminderData() => new OverduePaymentReminderModel();
        public POSSummaryModel POSSummaryData() => new POSSummaryModel();
        public LowSellingProductAlertModel LowSellingProductData() => new LowSellingProductAlertModel();
        public StockMovementReportModel StockMovementReportData() => new StockMovementReportModel();
        public PickingListReportModel PickingListReportData() => new PickingListReportModel();
        public ClientWinbackModel ClientWinbackData() => new ClientWinbackModel();
        public LeadFollowUpModel LeadFollowUpData() => new LeadFollowUpModel();
        public NewOrderModel NewOrderData() => new NewOrderModel();
        public NewOnlineReservationModel NewOnlineReservationData() => new NewOnlineReservationModel();
        public OrderProcessingModel OrderProcessingData() => new OrderProcessingModel();
        public OrderShippedModel OrderShippedData() => new OrderShippedModel();
        public POSReceiptEmailModel POSOrderEmailData() => new POSReceiptEmailModel();
        public ProductionDashboardSnapshotModel ProductionDashboardSnapshotData() => new ProductionDashboardSnapshotModel();
        public SendInvoiceModel SalesInvoiceData() => new SendInvoiceModel();
        public NewTaskModel NewTaskData() => new NewTaskModel();
        public void SendContactEmail(ContactUsEmailModel model) { }
        public Task SendSupportEmail(SupportEmailModel model) => Task.CompletedTask;
        public void SendWelcomeEmail(WelcomeToRaldaDexEmailModel model) { }
        public void SendPaymentFailedEmail(PaymentFailedEmailModel model) { }
        public void SendResetPasswordEmail(PasswordResetEmailModel model) { }
        public void SendNewLeadEmail(NewLeadEmailModel model) { }
        public void SendAppointmentConfirmationEmail(AppointmentConfirmationEmailModel model) { }
        public Task SendAutomatedPurchaseOrderEmailAsync(NewPurchaseOrderEmailModel model, PurchaseOrderDetailsContentModel poDetailModel) => Task.CompletedTask;
        public Task CheckAndSendPurchaseOrderEmailAsync(int purchaseOrderId) => Task.CompletedTask;
        public Task SendEmailAsync(string toEmail, string subject, string body, string? ccEmail = null, string? BccEmail = null, List<EmailAttachment>? attachments = null) => Task.CompletedTask;
        public Task SendEmailNoReplyAsync(string toEmail, string subject, string body, string? ccEmail = null, string? BccEmail = null, List<EmailAttachment>? attachments = null) => Task.CompletedTask;
        public Task<bool> IsBelowLowLevelAlertAsync(int productId, string productType, int companyId) => Task.FromResult(false);
        public Task CheckAndSendLowLevelAlertAsync(int productId, string productType, int companyId) => Task.CompletedTask;
        public Task LowLevelAlertEmail(LowLevelAlertModel model) => Task.CompletedTask;
        public Task SendTechnicalIssueEmail(TechnicalIssueEmailModel model) => Task.CompletedTask;
        public Task SendTechnicalIssueEmailToAllUsersAsync() => Task.CompletedTask;
        public Task SendMaintenanceEmail(MaintenanceEmailModel model) => Task.CompletedTask;
        public Task SendMaintenanceEmailToAllUsersAsync() => Task.CompletedTask;
        public Task SendResolutionEmail(ResolutionEmailModel model) => Task.CompletedTask;
        public Task SendResolutionEmailToAllUsersAsync() => Task.CompletedTask;
        public Task<bool> HasFeatureNewsletterBeenSentAsync(int featureId) => Task.FromResult(false);
        public Task SendFeatureNewsletterForLatestFeatureAsync() => Task.CompletedTask;
        public Task SendFeatureNewsletterEmail(FeatureNewsletterEmailModel model) => Task.CompletedTask;
        public Task PaymentReminderEmail(PaymentReminderModel model) => Task.CompletedTask;
        public Task OverduePaymentReminderEmail(OverduePaymentReminderModel model) => Task.CompletedTask;
        public Task POSSummaryEmail(POSSummaryModel model) => Task.CompletedTask;
        public Task LowSellingProductEmail(LowSellingProductAlertModel model) => Task.CompletedTask;
        public Task StockMovementReportEmail(StockMovementReportModel model) => Task.CompletedTask;
        public Task PickingListReportEmail(PickingListReportModel model) => Task.CompletedTask;
        public Task ClientWinbackEmail(ClientWinbackModel model) => Task.CompletedTask;
        public Task LeadFollowUpEmail(LeadFollowUpModel model) => Task.CompletedTask;
        public void NewOrderEmail(NewOrderModel model) { }
        public void PaymentFailedEmail(PaymentFailedEmailModel model) { }
        public void NewOnlineReservationEmail(NewOnlineReservationModel model) { }
        public void OrderProcessingEmail(OrderProcessingModel model) { }
        public void OrderShippedEmail(OrderShippedModel model) { }
        public void POSOrderEmail(POSReceiptEmailModel model) { }
        public Task ProductionDashboardSnapshotEmail(ProductionDashboardSnapshotModel model) => Task.CompletedTask;
        public Task SendAutomatedOrderEmailAsync(SendInvoiceModel model, OrderDetailsContentModel orderDetailModel) => Task.CompletedTask;
        public Task SendAutomatedPickingListEmailAsync(SendPickingListModel model, PickingListModel pickingModel) => Task.CompletedTask;
        public Task CheckAndSendInvoiceEmailAsync(int orderId, string email) => Task.CompletedTask;
        public Task SendPickingListEmailAsync(int orderId, string email) => Task.CompletedTask;
        public void NewTaskEmail(NewTaskModel model) { }
    }
}
