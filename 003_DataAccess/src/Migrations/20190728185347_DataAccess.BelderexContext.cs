using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class DataAccessBelderexContext : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping every table it created, across the ACCOUNTING, BELDEREX,
        /// FOREX and VPS schemas. Each DropTable takes the table name, then its schema.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("Account", "ACCOUNTING");

            migrationBuilder.DropTable("BankAccount", "ACCOUNTING");

            migrationBuilder.DropTable("CreditCard", "ACCOUNTING");

            migrationBuilder.DropTable("StripeCustomer", "ACCOUNTING");

            migrationBuilder.DropTable("Subscription", "ACCOUNTING");

            migrationBuilder.DropTable("Transaction", "ACCOUNTING");

            migrationBuilder.DropTable("AdminSettings", "BELDEREX");

            migrationBuilder.DropTable("StartupSettings", "BELDEREX");

            migrationBuilder.DropTable("UserAnswer", "BELDEREX");

            migrationBuilder.DropTable("UserContract", "BELDEREX");

            migrationBuilder.DropTable("UserProfile", "BELDEREX");

            migrationBuilder.DropTable("ExpertAdvisor", "FOREX");

            // FOREX.Login and BELDEREX.Login are separate tables; the schema tells them apart.
            migrationBuilder.DropTable("Login", "FOREX");

            migrationBuilder.DropTable("Period", "FOREX");

            migrationBuilder.DropTable("Script", "FOREX");

            migrationBuilder.DropTable("Signal", "FOREX");

            migrationBuilder.DropTable("Symbol", "FOREX");

            migrationBuilder.DropTable("Template", "FOREX");

            migrationBuilder.DropTable("MT4Server", "VPS");

            migrationBuilder.DropTable("MT4Terminal", "VPS");

            migrationBuilder.DropTable("TerminalErrorReport", "VPS");

            migrationBuilder.DropTable("Token", "VPS");

            // SecurityQuestion, Country, Login, State, Title and Role in BELDEREX come last, after
            // the tables above them are gone. Dropping one earlier fails on SQL Server while any
            // remaining table still holds a foreign key to it.
            migrationBuilder.DropTable("SecurityQuestion", "BELDEREX");

            migrationBuilder.DropTable("Country", "BELDEREX");

            migrationBuilder.DropTable("Login", "BELDEREX");

            migrationBuilder.DropTable("State", "BELDEREX");

            migrationBuilder.DropTable("Title", "BELDEREX");

            migrationBuilder.DropTable("Role", "BELDEREX");
        }
    }
}
