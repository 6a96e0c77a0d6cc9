using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using IxvoLio.PlatformService.EntityFrameworkCore;

#nullable disable

namespace IxvoLio.PlatformService.Migrations
{
    [DbContext(typeof(PlatformMigrationDbContext))]
    [Migration("20240321104248_Platform_Initial")]
    public partial class Platform_Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
