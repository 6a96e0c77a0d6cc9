using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Volo.Abp.EntityFrameworkCore.Modeling;
using IxvoLio.PlatformService.EntityFrameworkCore;

#nullable disable

namespace IxvoLio.PlatformService.Migrations
{
    [DbContext(typeof(PlatformMigrationDbContext))]
    [Migration("20240321104248_Platform_Initial")]
    public partial class Platform_Initial : Migration
    {
    }
}
