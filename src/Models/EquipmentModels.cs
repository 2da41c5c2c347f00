/*
 * Declares two model classes without members; instances carry no equipment data.
 */
namespace DalteRio.Models
{
    public class EquipmentContentModel
    {
    }

    public class EquipmentMaintenanceTableModel
    {
    }
}
