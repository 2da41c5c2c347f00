/*
 * Declares the email layer. Parameterless Data methods each return a model for one template, and
 * send methods take such models and dispatch them. SendEmailAsync and SendEmailNoReplyAsync send
 * raw messages with optional CC, BCC and attachments. Check methods decide whether to send low
 * level alerts, purchase orders, invoices and feature newsletters, and broadcast methods mail all
 * users. Some senders return void and others Task, so only the Task ones can be awaited.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IEmailService
    {
        /// <summary>
        /// Many of these Data models are the same types that send methods further down take. For
        /// example, PaymentReminderData returns the PaymentReminderModel that PaymentReminderEmail
        /// accepts.
        /// </summary>
        TestEmailModel TestEmailData();
        StatementAccountEmailModel StatementAccountData();
        ProductionSummaryEmailModel ProductionSummaryData();
        NewPurchaseOrderEmailModel NewPurchaseOrderData();
        FeedbackRequestEmailModel FeedbackRequestData();
        SubscriptionRenewalEmailModel SubscriptionRenewalData();
        MonthlyInvoiceEmailModel MonthlyInvoiceData();
        BirthdayEmailModel BirthdayData();
        RaldaDexDemoEmailModel RaldaDexDemoData();
        EndYearEmailModel EndYearData();
        NewFeatureEmailModel NewFeatureData();
        CustomerOnBoardingEmailModel CustomerOnBoardingData();
        PaymentFailedEmailModel PaymentFailedData();
        Customer15daysEmailModel Customer15DaysData();
        CustomerExpiryTrialEmailModel CustomerExpiryTrialData();
        AppointmentFollowUpEmailModel AppointmentFollowUpData();
        AppointmentConfirmationReminderEmailModel AppointmentConfirmationReminderData();
        MonthlyReviewEmailModel MonthlyReviewData();
        SubscriptionCancellationEmailModel SubscriptionCancellationData();
        PaymentReminderModel PaymentReminderData();
        OverduePaymentReminderModel OverduePaymentReminderData();
        POSSummaryModel POSSummaryData();
        LowSellingProductAlertModel LowSellingProductData();
        StockMovementReportModel StockMovementReportData();
        PickingListReportModel PickingListReportData();
        ClientWinbackModel ClientWinbackData();
        LeadFollowUpModel LeadFollowUpData();
        NewOrderModel NewOrderData();
        NewOnlineReservationModel NewOnlineReservationData();
        OrderProcessingModel OrderProcessingData();
        OrderShippedModel OrderShippedData();
        POSReceiptEmailModel POSOrderEmailData();
        ProductionDashboardSnapshotModel ProductionDashboardSnapshotData();
        SendInvoiceModel SalesInvoiceData();
        NewTaskModel NewTaskData();
        void SendContactEmail(ContactUsEmailModel model);
        Task SendSupportEmail(SupportEmailModel model);
        void SendWelcomeEmail(WelcomeToRaldaDexEmailModel model);
        /// <summary>
        /// Takes the same model type as PaymentFailedEmail further down.
        /// </summary>
        void SendPaymentFailedEmail(PaymentFailedEmailModel model);
        void SendResetPasswordEmail(PasswordResetEmailModel model);
        void SendNewLeadEmail(NewLeadEmailModel model);
        void SendAppointmentConfirmationEmail(AppointmentConfirmationEmailModel model);
        /// <summary>
        /// Takes the email model together with the purchase order details content model.
        /// </summary>
        Task SendAutomatedPurchaseOrderEmailAsync(NewPurchaseOrderEmailModel model, PurchaseOrderDetailsContentModel poDetailModel);
        /// <summary>
        /// Takes only a purchase order id, while SendAutomatedPurchaseOrderEmailAsync takes
        /// ready-built models.
        /// </summary>
        Task CheckAndSendPurchaseOrderEmailAsync(int purchaseOrderId);
        /// <summary>
        /// CC, BCC and attachments default to null, so a plain call needs only the recipient,
        /// subject and body.
        /// </summary>
        Task SendEmailAsync(string toEmail, string subject, string body, string ccEmail = null, string BccEmail = null, List<EmailAttachment> attachments = null);
        /// <summary>
        /// Takes the same parameters and defaults as SendEmailAsync.
        /// </summary>
        Task SendEmailNoReplyAsync(string toEmail, string subject, string body, string ccEmail = null, string BccEmail = null, List<EmailAttachment> attachments = null);

        // Low Level Alert Methods
       
        Task<bool> IsBelowLowLevelAlertAsync(int productId, string productType, int companyId);
        /// <summary>
        /// Takes the same product id, product type and company id as IsBelowLowLevelAlertAsync.
        /// </summary>
        Task CheckAndSendLowLevelAlertAsync(int productId, string productType, int companyId);
        Task LowLevelAlertEmail(LowLevelAlertModel model);

        // System Update Email Methods
        Task SendTechnicalIssueEmail(TechnicalIssueEmailModel model);
        /// <summary>
        /// The ToAllUsersAsync variants take no model, unlike the single-email methods beside them.
        /// </summary>
        Task SendTechnicalIssueEmailToAllUsersAsync();
        Task SendMaintenanceEmail(MaintenanceEmailModel model);
        Task SendMaintenanceEmailToAllUsersAsync();
        Task SendResolutionEmail(ResolutionEmailModel model);
        Task SendResolutionEmailToAllUsersAsync();
        /// <summary>
        /// Returns a bool for a feature id.
        /// </summary>
        Task<bool> HasFeatureNewsletterBeenSentAsync(int featureId);
        Task SendFeatureNewsletterForLatestFeatureAsync();
        Task SendFeatureNewsletterEmail(FeatureNewsletterEmailModel model);

        // send payment reminder email
        Task PaymentReminderEmail(PaymentReminderModel model);

        // send overdue payment reminder email
        Task OverduePaymentReminderEmail(OverduePaymentReminderModel model);

        // send pos summary email
        Task POSSummaryEmail(POSSummaryModel model);

        // send low selling product email
        Task LowSellingProductEmail(LowSellingProductAlertModel model);
        Task StockMovementReportEmail(StockMovementReportModel model);
        Task PickingListReportEmail(PickingListReportModel model);
        Task ClientWinbackEmail(ClientWinbackModel model);
        Task LeadFollowUpEmail(LeadFollowUpModel model);
        /// <summary>
        /// Unlike the Task-returning report emails above, these order and POS emails return void
        /// and cannot be awaited.
        /// </summary>
        void NewOrderEmail(NewOrderModel model);
        void PaymentFailedEmail(PaymentFailedEmailModel model);
        void NewOnlineReservationEmail(NewOnlineReservationModel model);
        void OrderProcessingEmail(OrderProcessingModel model);
        void OrderShippedEmail(OrderShippedModel model);
        void POSOrderEmail(POSReceiptEmailModel model);
        Task ProductionDashboardSnapshotEmail(ProductionDashboardSnapshotModel model);

        // Sales Invoice Email Methods
        Task SendAutomatedOrderEmailAsync(SendInvoiceModel model, OrderDetailsContentModel orderDetailModel);
        Task SendAutomatedPickingListEmailAsync(SendPickingListModel model, PickingListModel pickingModel);
        /// <summary>
        /// Takes an order id and a recipient address, as SendPickingListEmailAsync does.
        /// </summary>
        Task CheckAndSendInvoiceEmailAsync(int orderId, string email);
        Task SendPickingListEmailAsync(int orderId, string email);
        void NewTaskEmail(NewTaskModel model);
    }
}
