/*
 * Deserializes a sample store order with Newtonsoft.Json to check that WooOrder maps the
 * snake_case JSON names onto its properties, including the nested shipping lines.
 */
using DalteRio.Models;
using Newtonsoft.Json;

namespace DalteRio.Tests;

public class WooCommerceTests
{
    [Fact]
    public void OrderReadsTheStoresSnakeCaseFields()
    {
        var json = """
            {"id": 7, "payment_method": "bacs", "payment_method_title": "Bank transfer", "transaction_id": "T-1", "customer_note": "Ring twice",
             "customer_id": 12, "total": "40.00", "discount_total": "5.00", "shipping_total": "8.50",
             "shipping_lines": [{"id": 1, "method_title": "Flat rate", "method_id": "flat_rate", "total": "8.50", "meta_data": []}]}
            """;

        var order = JsonConvert.DeserializeObject<WooOrder>(json)!;

        Assert.Equal(("bacs", "Bank transfer", "T-1", "Ring twice", 12), (order.PaymentMethod, order.PaymentMethodTitle, order.TransactionId, order.CustomerNote, order.CustomerId));
        // Money fields stay strings exactly as sent, e.g. "40.00", rather than being parsed to
        // numbers.
        Assert.Equal(("40.00", "5.00", "8.50"), (order.Total, order.DiscountTotal, order.ShippingTotal));
        var shipping = Assert.Single(order.ShippingLines);
        Assert.Equal(("Flat rate", "flat_rate"), (shipping.MethodTitle, shipping.MethodId));
        // An empty meta_data array must still give a non-null value.
        Assert.NotNull(shipping.MetaData);
    }
}
