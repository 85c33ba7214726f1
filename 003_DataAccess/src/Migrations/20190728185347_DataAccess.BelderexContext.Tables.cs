/*
 * Builds SQL Server table-creation steps for a migration. Each private static helper adds one
 * CreateTable operation to the MigrationBuilder it is given, so nothing reaches the database until
 * that builder's operations are applied. Every table begins with the same columns: an identity
 * integer key, creation, update and deletion timestamps, a deleted flag and a creator id. Each
 * table then adds its own numbered columns. No foreign keys link these tables, so the order of
 * calls only sets the order of the CREATE TABLE statements.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class DataAccessBelderexContext : Migration
    {
        /// <summary>
        /// The int and bool columns are non-nullable and get no default value here, so every insert
        /// must supply each NumberN and FlagN. The untyped string columns fall back to the
        /// provider's default string mapping.
        /// </summary>
        private static void CreateMT4TerminalTable(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "MT4Terminal",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CreatedAt = table.Column<DateTime>("datetime"),
                    UpdatedAt = table.Column<DateTime>("datetime", nullable: true),
                    DeletedAt = table.Column<DateTime>("datetime", nullable: true),
                    IsDeleted = table.Column<bool>(),
                    CreatedBy = table.Column<int>(),
                    Text1 = table.Column<string>(nullable: true),
                    Flag1 = table.Column<bool>(),
                    Number1 = table.Column<int>(),
                    Number2 = table.Column<int>(),
                    Text2 = table.Column<string>(nullable: true),
                    Number3 = table.Column<int>(),
                    Text3 = table.Column<string>(nullable: true),
                    Number4 = table.Column<int>(),
                    Number5 = table.Column<int>(),
                    Number6 = table.Column<int>(),
                    Text4 = table.Column<string>(nullable: true),
                    Number7 = table.Column<int>(),
                    Flag2 = table.Column<bool>(),
                    Flag3 = table.Column<bool>()
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MT4Terminal", x => x.Id);
                });
        }

        /// <summary>
        /// The single text column is pinned to varchar(max), a non-Unicode type unlike the other
        /// tables' untyped strings, so it holds long bodies with no length limit.
        /// </summary>
        private static void CreateTerminalErrorReportTable(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "TerminalErrorReport",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CreatedAt = table.Column<DateTime>("datetime"),
                    UpdatedAt = table.Column<DateTime>("datetime", nullable: true),
                    DeletedAt = table.Column<DateTime>("datetime", nullable: true),
                    IsDeleted = table.Column<bool>(),
                    CreatedBy = table.Column<int>(),
                    Number1 = table.Column<int>(),
                    Text1 = table.Column<string>("varchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalErrorReport", x => x.Id);
                });
        }

        /// <summary>
        /// Any table with this column layout can be created here. The key constraint name comes
        /// from the table name, so "Foo" gives "PK_Foo". Calling this twice with one name queues
        /// two CreateTable operations for the same table, and the database rejects the second when
        /// it runs.
        /// </summary>
        private static void CreateAuditedTable(MigrationBuilder migrationBuilder, string name)
        {
            migrationBuilder.CreateTable(
                name: name,
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CreatedAt = table.Column<DateTime>("datetime"),
                    UpdatedAt = table.Column<DateTime>("datetime", nullable: true),
                    DeletedAt = table.Column<DateTime>("datetime", nullable: true),
                    IsDeleted = table.Column<bool>(),
                    CreatedBy = table.Column<int>(),
                    Text1 = table.Column<string>(nullable: true),
                    Date1 = table.Column<DateTime>(nullable: true),
                    Date2 = table.Column<DateTime>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_" + name, x => x.Id);
                });
        }
    }
}
