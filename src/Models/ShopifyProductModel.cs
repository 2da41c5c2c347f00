/*
 * Declares the ShopifyProduct model class, whose body declares no members.
 */
namespace DalteRio.Models
{
    public class ShopifyProduct
    {
    }
}
