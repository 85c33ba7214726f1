/*
 * Reverts an Entity Framework Core migration by dropping tables in the ACCOUNTING, BELDEREX, FOREX
 * and VPS schemas. Down runs only when this migration is rolled back. Each DropTable call becomes
 * one DROP TABLE statement, and the statements run in the order written, so the order of the calls
 * is the order the database sees. The schemas themselves are left in place.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class belderex : Migration
    {
        /// <summary>
        /// Every row in the listed tables is lost when this runs, because nothing here copies data
        /// elsewhere before the drops.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each call names its schema. Without the schema, the table would be looked up in the
            // provider's default schema rather than in ACCOUNTING.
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

            migrationBuilder.DropTable(
                name: "AdminSettings",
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

            migrationBuilder.DropTable(
                name: "ExpertAdvisor",
                schema: "FOREX");

            // A table named Login also exists in BELDEREX. The schema argument is what tells the two
            // apart, so it must not be omitted.
            migrationBuilder.DropTable(
                name: "Login",
                schema: "FOREX");

            migrationBuilder.DropTable(
                name: "Period",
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

            // These six BELDEREX tables are dropped after all the others. If an earlier table
            // holds a foreign key to one of them, the database refuses the drop while that key
            // exists. A new table that references them must therefore be dropped above this point.
            migrationBuilder.DropTable(
                name: "SecurityQuestion",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "Country",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "Login",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "State",
                schema: "BELDEREX");

            migrationBuilder.DropTable(
                name: "Title",
                schema: "BELDEREX");

            // Role is the last table removed, so any drop added below this call runs after Role is
            // already gone.
            migrationBuilder.DropTable(
                name: "Role",
                schema: "BELDEREX");
        }
    }
}
