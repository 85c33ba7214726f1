using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DataAccess.Repositories.Contexts;

namespace DataAccess.Migrations
{
    [DbContext(typeof(BelderexContext))]
    [Migration("20190728185347_DataAccess.BelderexContext")]
    public partial class DataAccessBelderexContext : Migration
    {
        /// <summary>
        /// The Up() of this migration is not in the repository, so it cannot build the schema;
        /// Database.EnsureCreated() creates it from the model instead.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            throw new System.NotSupportedException("The Up() of migration 20190728185347_DataAccess.BelderexContext is missing; create the schema with Database.EnsureCreated().");
        }
    }
}
