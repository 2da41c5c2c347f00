/*
 * Declares two classes without members; unlike newfeature, neither holds a title or version.
 */
namespace DalteRio.Models
{
    public class UpcomingFeatures
    {
    }

    public class UpcomingFeatureTableModel
    {
    }
}
