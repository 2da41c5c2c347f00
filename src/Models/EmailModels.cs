/*
 * Declares 49 classes in DalteRio.Models, and every one is empty: no properties, fields, methods
 * or base types. An instance therefore carries no data, and the classes share no state, so adding
 * a member to one changes only that class.
 */
namespace DalteRio.Models
{
    /// <summary>
    /// Classes appear in ordinal name order, with uppercase before lowercase, which is why
    /// POSReceiptEmailModel comes before PasswordResetEmailModel; nothing in the code depends on
    /// that order.
    /// </summary>
    public class AppointmentConfirmationEmailModel
    {
    }

    public class AppointmentConfirmationReminderEmailModel
    {
    }

    public class AppointmentFollowUpEmailModel
    {
    }

    public class BirthdayEmailModel
    {
    }

    public class ClientWinbackModel
    {
    }

    public class ContactUsEmailModel
    {
    }

    public class Customer15daysEmailModel
    {
    }

    public class CustomerExpiryTrialEmailModel
    {
    }

    public class CustomerOnBoardingEmailModel
    {
    }

    /// <summary>
    /// Has no members, so no file name, content or content type travels with an instance.
    /// </summary>
    public class EmailAttachment
    {
    }

    public class EndYearEmailModel
    {
    }

    public class FeatureNewsletterEmailModel
    {
    }

    public class FeedbackRequestEmailModel
    {
    }

    public class LeadFollowUpModel
    {
    }

    public class LowLevelAlertModel
    {
    }

    public class LowSellingProductAlertModel
    {
    }

    public class MaintenanceEmailModel
    {
    }

    public class MonthlyInvoiceEmailModel
    {
    }

    public class MonthlyReviewEmailModel
    {
    }

    public class NewFeatureEmailModel
    {
    }

    public class NewLeadEmailModel
    {
    }

    /// <summary>
    /// Holds none of the reservationbooking fields such as name, date or party size, so an instance
    /// says nothing about the booking.
    /// </summary>
    public class NewOnlineReservationModel
    {
    }

    public class NewOrderModel
    {
    }

    public class NewPurchaseOrderEmailModel
    {
    }

    public class NewTaskModel
    {
    }

    public class OrderProcessingModel
    {
    }

    public class OrderShippedModel
    {
    }

    public class OverduePaymentReminderModel
    {
    }

    public class POSReceiptEmailModel
    {
    }

    public class POSSummaryModel
    {
    }

    public class PasswordResetEmailModel
    {
    }

    public class PaymentFailedEmailModel
    {
    }

    public class PaymentReminderModel
    {
    }

    /// <summary>
    /// Is a separate empty class from SendPickingListModel below; neither holds the
    /// PickingListEmail address from companysettingsautomation.
    /// </summary>
    public class PickingListReportModel
    {
    }

    public class ProductionDashboardSnapshotModel
    {
    }

    public class ProductionSummaryEmailModel
    {
    }

    public class PurchaseOrderDetailsContentModel
    {
    }

    public class RaldaDexDemoEmailModel
    {
    }

    public class ResolutionEmailModel
    {
    }

    public class SendInvoiceModel
    {
    }

    public class SendPickingListModel
    {
    }

    public class StatementAccountEmailModel
    {
    }

    public class StockMovementReportModel
    {
    }

    public class SubscriptionCancellationEmailModel
    {
    }

    public class SubscriptionRenewalEmailModel
    {
    }

    public class SupportEmailModel
    {
    }

    public class TechnicalIssueEmailModel
    {
    }

    public class TestEmailModel
    {
    }

    public class WelcomeToRaldaDexEmailModel
    {
    }
}
