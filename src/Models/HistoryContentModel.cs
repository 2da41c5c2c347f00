namespace DalteRio.Models
{
    public class HistoryContentModel
    {
    }
}
