namespace DalteRio.Models
{
    public class SettingPageModel
    {
    }

    public class InvoicePreviewModel
    {
    }

    public class PreferenceUpdateModel
    {
    }

    public class StockLocationUpdateModel
    {
    }

    public class PrefferedSeatingModel
    {
    }

    public class ConfigDocumentModel
    {
    }
}
