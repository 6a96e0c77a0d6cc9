using Microsoft.EntityFrameworkCore;

namespace IxvoLio.PlatformService.EntityFrameworkCore;

/// <summary>The context that the IdentityServer tables' migrations are made for.</summary>
public class IdentityServerMigrationDbContext(DbContextOptions<IdentityServerMigrationDbContext> options) : DbContext(options);
