/*
 * Builds the initial SQL Server schema for the context named in the attribute-bearing part of this
 * partial class: seven tables, three foreign keys and three indexes. Up creates the parent tables
 * first (Facility, MemberMedstarInforce, MemberMedstarInforceView, MenuTrack), then the child
 * tables whose foreign keys point at them, then the indexes on those key columns. The order
 * matters, because a foreign key or index can only be created against a table that already exists.
 * Each child row is tied to its parent by a cascading delete.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class belderex : Migration
    {
        /// <summary>
        /// Runs when this migration is applied to a database. Each builder call becomes one DDL
        /// statement, issued in the order written.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Facility is keyed by its name rather than by a generated number, so every insert
            // must supply a non-null FacilityName that is unique. The other columns are nullable
            // strings, so they may be left empty.
            migrationBuilder.CreateTable(
                name: "Facility",
                columns: table => new
                {
                    FacilityName = table.Column<string>(nullable: false),
                    Phone1 = table.Column<string>(nullable: true),
                    Phone2 = table.Column<string>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    Services = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // Constraint names such as PK_Facility become real database object names, so
                    // later migrations that drop or alter them must use these exact names.
                    table.PrimaryKey("PK_Facility", x => x.FacilityName);
                });

            // Every int column here is non-nullable with no database default. A row saved through
            // EF with an unset int property therefore stores 0, not NULL.
            migrationBuilder.CreateTable(
                name: "MemberMedstarInforce",
                columns: table => new
                {
                    MemberMedstarInforceID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ClientID = table.Column<int>(nullable: false),
                    InforcedYear = table.Column<int>(nullable: false),
                    InforcedMonth = table.Column<int>(nullable: false),
                    MonthsCovered = table.Column<int>(nullable: false),
                    NumberOfMonthsCopied = table.Column<int>(nullable: false),
                    MedstarMedsYearMonth = table.Column<string>(nullable: false),
                    MedstarMedsMemberNumber = table.Column<int>(nullable: false),
                    MedstarOriginalMemberNumber = table.Column<int>(nullable: false),
                    MONTHELIGIBLE = table.Column<int>(nullable: false),
                    InforcedYearMonth = table.Column<string>(nullable: false),
                    MemberMessage = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The identity annotation on MemberMedstarInforceID makes SQL Server assign
                    // the key, normally 1, 2, 3 and so on, so callers leave it unset on insert.
                    table.PrimaryKey("PK_MemberMedstarInforce", x => x.MemberMedstarInforceID);
                });

            // Although it has its own MemberMedstarInforceID column, this table declares no
            // foreign key. Its values are not checked against MemberMedstarInforce, and deleting a
            // parent row leaves these rows in place.
            migrationBuilder.CreateTable(
                name: "MemberMedstarInforceView",
                columns: table => new
                {
                    MemberMedstarInforceViewID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ClientID = table.Column<int>(nullable: false),
                    InforcedYear = table.Column<int>(nullable: false),
                    InforcedMonth = table.Column<int>(nullable: false),
                    MonthsCovered = table.Column<int>(nullable: false),
                    NumberOfMonthsCopied = table.Column<int>(nullable: false),
                    MemberMedstarInforceID = table.Column<int>(nullable: false),
                    MedstarMedsYearMonth = table.Column<string>(nullable: false),
                    MedstarMedsMemberNumber = table.Column<int>(nullable: false),
                    MedstarSummary = table.Column<string>(nullable: true),
                    MpiLastChanged = table.Column<string>(nullable: true),
                    Mpm = table.Column<int>(nullable: false),
                    InforcedYearMonth = table.Column<string>(nullable: false),
                    FTRemoved = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The key is the table's own identity column, not MemberMedstarInforceID.
                    // Several rows may therefore carry the same MemberMedstarInforceID.
                    table.PrimaryKey("PK_MemberMedstarInforceView", x => x.MemberMedstarInforceViewID);
                });

            // MenuTrack holds 24 non-nullable int columns: a Start and a Summary pair for each of
            // six Medstar letters (A, B, C, D, E, P) and six Menu letters (W, R, M, Y, C, K).
            migrationBuilder.CreateTable(
                name: "MenuTrack",
                columns: table => new
                {
                    MenuTrackID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    MedstarAStart = table.Column<int>(nullable: false),
                    MedstarASummary = table.Column<int>(nullable: false),
                    MedstarBStart = table.Column<int>(nullable: false),
                    MedstarBSummary = table.Column<int>(nullable: false),
                    MedstarCStart = table.Column<int>(nullable: false),
                    MedstarCSummary = table.Column<int>(nullable: false),
                    MedstarDStart = table.Column<int>(nullable: false),
                    MedstarDSummary = table.Column<int>(nullable: false),
                    MedstarEStart = table.Column<int>(nullable: false),
                    MedstarESummary = table.Column<int>(nullable: false),
                    MedstarPStart = table.Column<int>(nullable: false),
                    MedstarPSummary = table.Column<int>(nullable: false),
                    MenuWStart = table.Column<int>(nullable: false),
                    MenuWSummary = table.Column<int>(nullable: false),
                    MenuRStart = table.Column<int>(nullable: false),
                    MenuRSummary = table.Column<int>(nullable: false),
                    MenuMStart = table.Column<int>(nullable: false),
                    MenuMSummary = table.Column<int>(nullable: false),
                    MenuYStart = table.Column<int>(nullable: false),
                    MenuYSummary = table.Column<int>(nullable: false),
                    MenuCStart = table.Column<int>(nullable: false),
                    MenuCSummary = table.Column<int>(nullable: false),
                    MenuKStart = table.Column<int>(nullable: false),
                    MenuKSummary = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // MenuTrackID must exist as a primary key before Activity is created, because
                    // Activity's foreign key refers to it.
                    table.PrimaryKey("PK_MenuTrack", x => x.MenuTrackID);
                });

            // Activity is created after MenuTrack because its MenuTrackID column references that
            // table.
            migrationBuilder.CreateTable(
                name: "Activity",
                columns: table => new
                {
                    ActivityID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ActivityNumber = table.Column<int>(nullable: false),
                    MenuTrackID = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // ActivityNumber carries no unique constraint, so the same number may appear
                    // under one MenuTrack or under several.
                    table.PrimaryKey("PK_Activity", x => x.ActivityID);
                    // With a cascade, deleting a MenuTrack row also deletes every Activity row
                    // that points to it. For example, removing MenuTrack 5 removes all Activity
                    // rows whose MenuTrackID is 5.
                    table.ForeignKey(
                        name: "FK_Activity_MenuTrack_MenuTrackID",
                        column: x => x.MenuTrackID,
                        principalTable: "MenuTrack",
                        principalColumn: "MenuTrackID",
                        onDelete: ReferentialAction.Cascade);
                });

            // FacilityServices stores service entries as separate rows, each linked to a facility
            // by its name.
            migrationBuilder.CreateTable(
                name: "FacilityServices",
                columns: table => new
                {
                    FacilityServiceID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    FacilityName = table.Column<string>(nullable: false),
                    Services = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FacilityServices", x => x.FacilityServiceID);
                    // The key column is a string, so an insert succeeds only when FacilityName
                    // matches an existing Facility row. Deleting that facility cascades to all of
                    // its service rows.
                    table.ForeignKey(
                        name: "FK_FacilityServices_Facility_FacilityName",
                        column: x => x.FacilityName,
                        principalTable: "Facility",
                        principalColumn: "FacilityName",
                        onDelete: ReferentialAction.Cascade);
                });

            // MedsFile is non-nullable, so every copy row must carry file content or a file
            // reference, plus the MemberMedstarInforce row it belongs to.
            migrationBuilder.CreateTable(
                name: "MedsFileCopy",
                columns: table => new
                {
                    MedsFileCopyID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    MedsFile = table.Column<string>(nullable: false),
                    MemberMedstarInforceID = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MedsFileCopy", x => x.MedsFileCopyID);
                    // Deleting a MemberMedstarInforce row removes all of its MedsFileCopy rows in
                    // the same statement. Inserting a copy for a MemberMedstarInforceID that does
                    // not exist is rejected.
                    table.ForeignKey(
                        name: "FK_MedsFileCopy_MemberMedstarInforce_MemberMedstarInforceID",
                        column: x => x.MemberMedstarInforceID,
                        principalTable: "MemberMedstarInforce",
                        principalColumn: "MemberMedstarInforceID",
                        onDelete: ReferentialAction.Cascade);
                });

            // The three indexes on the foreign key columns are created last because each one needs
            // its table to exist. They speed up lookups of children by parent, and they make
            // cascading deletes find the child rows without scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Activity_MenuTrackID",
                table: "Activity",
                column: "MenuTrackID");

            // FacilityName is not unique in this index, so one facility can have any number of
            // service rows.
            migrationBuilder.CreateIndex(
                name: "IX_FacilityServices_FacilityName",
                table: "FacilityServices",
                column: "FacilityName");

            // This index lets all file copies for one MemberMedstarInforce row be found without a
            // full scan.
            migrationBuilder.CreateIndex(
                name: "IX_MedsFileCopy_MemberMedstarInforceID",
                table: "MedsFileCopy",
                column: "MemberMedstarInforceID");
        }
    }
}
