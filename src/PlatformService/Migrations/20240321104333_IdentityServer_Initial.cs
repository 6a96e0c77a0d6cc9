using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using IxvoLio.PlatformService.EntityFrameworkCore;

namespace IxvoLio.PlatformService.Migrations;

/// <inheritdoc />
[DbContext(typeof(IdentityServerMigrationDbContext))]
[Migration("20240321104333_IdentityServer_Initial")]
public partial class IdentityServer_Initial : Migration
{
}
