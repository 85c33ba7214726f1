using DataAccess.Repositories.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    public partial class Belderex : Migration
    {
        /// <summary>
        /// The Up() of this migration is not in the repository, so it cannot build the schema;
        /// Database.EnsureCreated() creates it from the model instead.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            throw new System.NotSupportedException("The Up() of migration 20191205184637_Belderex is missing; create the schema with Database.EnsureCreated().");
        }
    }
}
