/*
 * Declares six model classes in DalteRio.Models; none has members, so each instance carries no
 * data.
 */
namespace DalteRio.Models
{
    public class DistillationUpdateModel
    {
    }

    public class DistillationReadingsTableModel
    {
    }

    public class DistillationByProductInventoryModel
    {
    }

    public class DistillationByProductInventoryTableModel
    {
    }

    public class DistillationReadingModel
    {
    }

    public class DistillationTaskModel
    {
    }
}
