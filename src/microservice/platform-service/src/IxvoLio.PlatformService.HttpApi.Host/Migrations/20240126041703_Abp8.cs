using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using IxvoLio.PlatformService.EntityFrameworkCore;

#nullable disable

namespace IxvoLio.PlatformService.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(PlatformServiceDbContext))]
    [Migration("20240126041703_Abp8")]
    public partial class Abp8 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
