/*
 * Declares two model classes without members, so instances carry no data.
 */
namespace DalteRio.Models
{
    public class HarvestPressingContentModel
    {
    }

    public class HarvestPressingUpdateContentModel
    {
    }
}
