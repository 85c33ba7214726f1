/*
 * Rolls the database back past the Belderex migration: EF Core runs Down when a rollback passes
 * this migration, and each DropTable call becomes one drop statement, run in the order written.
 * The statements run in sequence, so their order, not grouping by schema, decides whether a drop
 * meets a table that still references it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class Belderex : Migration {
        /// <summary>
        /// Reverses the initial migration by dropping every table in the ACCOUNTING, BELDEREX, FOREX
        /// and VPS schemas. Tables that other tables point to are dropped after the tables that
        /// point to them, so no foreign key blocks a drop.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only tables are dropped; nothing here drops the ACCOUNTING, BELDEREX, FOREX or VPS
            // schemas, so the empty schemas stay after Down.
            migrationBuilder.DropTable(
                name: "Account",
                schema: "ACCOUNTING");

            migrationBuilder.DropTable(
                name: "BankAccount",
                schema: "ACCOUNTING");

            migrationBuilder.DropTable(
                name: "CreditCard",
                schema: "ACCOUNTING");

            migrationBuilder.DropTable(
                name: "StripeCustomer",
                schema: "ACCOUNTING");

            migrationBuilder.DropTable(
                name: "Subscription",
                schema: "ACCOUNTING");

            migrationBuilder.DropTable(
                name: "Transaction",
                schema: "ACCOUNTING");

            // Only part of BELDEREX goes here; its other tables wait until the end, after FOREX
            // and VPS, so other tables that may point at them are already gone.
            migrationBuilder.DropTable(
                name: "AdminSettings",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "EmailFormat",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "GraphTemplate",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "ReportFormatRole",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "StartupSettings",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "UserAnswer",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "UserContract",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "UserProfile",
                schema: "BELDEREX");

            // Both a missing table and a table still referenced by a foreign key make its drop
            // fail, which stops the rollback partway.
            migrationBuilder.DropTable(
                name: "AccountEquity",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Balance",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Deal",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "ExpertAdvisor",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Order",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Period",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Position",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Script",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Signal",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Symbol",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Template",
                schema: "FOREX");

            // VPS is handled in one block, with none of its tables deferred to the end like the
            // BELDEREX and FOREX ones.
            migrationBuilder.DropTable(
                name: "MT4Server",
                schema: "VPS");

            migrationBuilder.DropTable(
                name: "MT4Terminal",
                schema: "VPS");

            migrationBuilder.DropTable(
                name: "TerminalErrorReport",
                schema: "VPS");

            migrationBuilder.DropTable(
                name: "Token",
                schema: "VPS");

            // ReportFormat follows ReportFormatRole; if ReportFormatRole references ReportFormat,
            // putting ReportFormat first would fail on that key.
            migrationBuilder.DropTable(
                name: "ReportFormat",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "SecurityQuestion",
                schema: "BELDEREX");

            // SecurityQuestion is dropped just before Country, and UserAnswer long before both, so
            // any row from those tables that could refer to them is already gone.
            migrationBuilder.DropTable(
                name: "Country",
                schema: "BELDEREX");

            // BELDEREX.Login and FOREX.Login are separate tables that happen to share a name, so
            // each drop has to name its schema.
            migrationBuilder.DropTable(
                name: "Login",
                schema: "BELDEREX");

            // State and Title come after UserProfile and the other profile tables above, which
            // keeps them last among the BELDEREX tables apart from Role.
            migrationBuilder.DropTable(
                name: "State",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "Title",
                schema: "BELDEREX");

            // FOREX.Login waits until every other FOREX table above has been dropped.
            migrationBuilder.DropTable(
                name: "Login",
                schema: "FOREX");

            // Role goes last, after ReportFormatRole and both Login tables, so any table that
            // could point at it is already gone.
            migrationBuilder.DropTable(
                name: "Role",
                schema: "BELDEREX");
        }
    }
}
