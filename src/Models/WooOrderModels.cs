/*
 * Declares six Woo model classes for order data, each with an empty body.
 */
namespace DalteRio.Models
{
    public class WooProduct
    {
    }

    public class WooBilling
    {
    }

    public class WooShipping
    {
    }

    public class WooFeeLine
    {
    }

    public class WooCouponLine
    {
    }

    public class WooMetaData
    {
    }
}
