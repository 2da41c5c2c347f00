/*
 * Declares two model classes, SageAccountModel and SageContactModel, with empty bodies.
 */
namespace DalteRio.Models
{
    public class SageAccountModel
    {
    }

    public class SageContactModel
    {
    }
}
