-- Stand-in for signing in, which lies outside this slice. It makes one company (its settings row,
-- with a currency) and one user of that company whose Settings hold a PermissionModel for every
-- page that a job reads. A request names that user with the cookie CurrentUserId=<the id printed>.
-- The company's SubscriptionEndDate stays unset: the navbar answers /Expired, as for any company
-- whose subscription has not been paid.
WITH currency AS (
    INSERT INTO "CountryCurrency" ("CountryName", "CurrencyCode", "CurrencySymbol")
    VALUES ('South Africa', 'ZAR', 'R') RETURNING "Id"
), company AS (
    INSERT INTO "CompanySetting" ("CurrencyId", "VATPercentage", "UnitSystem", "CompanyName", "TaxType")
    SELECT "Id", 15, 'Metric', 'Demo Drinks', 'VAT' FROM currency RETURNING "Id"
)
INSERT INTO "User" ("CompanyId", "Name", "Surname", "Settings")
SELECT "Id", 'Demo', 'User', '{
  "Theme": {"NavbarBackgroundColor": "#1f3b57"},
  "Permissions": [
    {"Name": "Dashboard", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1, "LastVersion": ""},
    {"Name": "Bottling", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1,
     "OrderBy": [{"ColumnName": "Product Name", "Active": false}, {"ColumnName": "Output Tank", "Active": false},
                 {"ColumnName": "Start Date", "Active": true}, {"ColumnName": "Status", "Active": false}]},
    {"Name": "Orders", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1,
     "OrderBy": [{"ColumnName": "Date Created", "Active": true}, {"ColumnName": "Client", "Active": false},
                 {"ColumnName": "Status", "Active": false}, {"ColumnName": "Total", "Active": false}]},
    {"Name": "Reports", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1},
    {"Name": "Settings", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1},
    {"Name": "Blend", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1,
     "Columns": [{"ColumnName": "Blend", "Active": true}, {"ColumnName": "Recipe", "Active": true},
                 {"ColumnName": "Total Volume", "Active": true}, {"ColumnName": "Dates", "Active": true},
                 {"ColumnName": "Additional Info", "Active": true}, {"ColumnName": "Status", "Active": true}],
     "OrderBy": [{"ColumnName": "Product Name", "Active": false}, {"ColumnName": "Output Tank", "Active": false},
                 {"ColumnName": "Start Date", "Active": true}, {"ColumnName": "Status", "Active": false}]},
    {"Name": "EventHire", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1,
     "Columns": [{"ColumnName": "Product Rented", "Active": true}, {"ColumnName": "Customer & Rental Dates", "Active": true},
                 {"ColumnName": "Order Details", "Active": true}, {"ColumnName": "Item Returned", "Active": true},
                 {"ColumnName": "Details", "Active": true}, {"ColumnName": "Status", "Active": true}],
     "OrderBy": [{"ColumnName": "Rental From", "Active": true}, {"ColumnName": "Product Rented", "Active": false},
                 {"ColumnName": "Customer", "Active": false}, {"ColumnName": "Status", "Active": false}]},
    {"Name": "Contacts", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1,
     "IntFilters": [{"ColumnName": "BusinessType", "SelectedValue": null}]},
    {"Name": "History", "Access": true, "CreateEdit": true, "Remove": "All", "PageNo": 1}
  ]}'
FROM company RETURNING "Id" AS "CurrentUserId", "CompanyId";
