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
    }
}
