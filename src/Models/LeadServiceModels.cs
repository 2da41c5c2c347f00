/*
 * Declares two model classes, both empty, so instances carry no values.
 */
namespace DalteRio.Models
{
    public class LeadFilterUpdateModel
    {
    }

    public class LeadMapMarkerModel
    {
    }
}
