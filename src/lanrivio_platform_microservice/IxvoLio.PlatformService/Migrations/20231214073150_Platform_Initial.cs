using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using IxvoLio.PlatformService.EntityFrameworkCore;

#nullable disable

namespace IxvoLio.PlatformService.Migrations
{
    [Migration("20240321104248_Platform_Initial")]
    [DbContext(typeof(PlatformMigrationDbContext))]
    public partial class Platform_Initial : Migration
    {
    }
}
