/*
 * Creates the SQL Server tables Login and Order as EF Core migration operations. Each table has an
 * identity int Id primary key and the same audit columns: a required CreatedDate, nullable
 * UpdatedDate and DeletedDate, and an IsDeleted flag. Each private static helper only adds a
 * CreateTable operation to the MigrationBuilder it is given; the table is built when the migration
 * runs.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class Belderex : Migration
    {
        /// <summary>
        /// Columns without nullable: true are NOT NULL, so every Login row needs UserId, LoginType,
        /// UserName, Password and IsActive. The first positional argument of Column&lt;T&gt; sets
        /// the store type, such as datetime or varchar(100).
        /// </summary>
        private static void CreateLoginTable(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "Login",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy",
                            SqlServerValueGenerationStrategy.IdentityColumn),
                    CreatedDate = table.Column<DateTime>("datetime"),
                    UpdatedDate = table.Column<DateTime>("datetime", nullable: true),
                    DeletedDate = table.Column<DateTime>("datetime", nullable: true),
                    IsDeleted = table.Column<bool>(),
                    UserId = table.Column<int>(),
                    LoginType = table.Column<int>(),
                    UserName = table.Column<string>("varchar(100)"),
                    Password = table.Column<string>("varchar(200)"),
                    IsActive = table.Column<bool>()
                },
                constraints: table =>
                {
                    // The identity annotation on Id makes SQL Server generate keys starting from
                    // the seed, so inserts leave Id out.
                    table.PrimaryKey("PK_Login", x => x.Id);
                });
        }

        /// <summary>
        /// CustomerId, ProductId, StatusId, PaymentTypeId and AddressId are plain int columns, with
        /// no foreign keys declared here.
        /// </summary>
        private static void CreateOrderTable(MigrationBuilder migrationBuilder)
        {
            // Price, discount, tax, shipping and total columns are SQL float, which is approximate
            // binary floating point. Note is the only optional business column.
            migrationBuilder.CreateTable(
                name: "Order",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy",
                            SqlServerValueGenerationStrategy.IdentityColumn),
                    CreatedDate = table.Column<DateTime>("datetime"),
                    UpdatedDate = table.Column<DateTime>("datetime", nullable: true),
                    DeletedDate = table.Column<DateTime>("datetime", nullable: true),
                    IsDeleted = table.Column<bool>(),
                    CustomerId = table.Column<int>(),
                    ProductId = table.Column<int>(),
                    Quantity = table.Column<int>(),
                    StatusId = table.Column<int>(),
                    PaymentTypeId = table.Column<int>(),
                    AddressId = table.Column<int>(),
                    UnitPrice = table.Column<double>("float"),
                    Discount = table.Column<double>("float"),
                    TaxRate = table.Column<double>("float"),
                    ShippingCost = table.Column<double>("float"),
                    TotalPrice = table.Column<double>("float"),
                    Note = table.Column<string>("varchar(200)", nullable: true),
                    OrderNumber = table.Column<string>("varchar(50)"),
                    Priority = table.Column<int>()
                },
                constraints: table =>
                {
                    // The primary key is the only constraint, so nothing here makes OrderNumber
                    // unique.
                    table.PrimaryKey("PK_Order", x => x.Id);
                });
        }
    }
}
