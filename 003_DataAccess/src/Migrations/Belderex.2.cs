using DataAccess.Repositories.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    [DbContext(typeof(BelderexContext))]
    [Migration("20191205184637_Belderex")]
    public partial class Belderex : Migration
    {
    }
}
