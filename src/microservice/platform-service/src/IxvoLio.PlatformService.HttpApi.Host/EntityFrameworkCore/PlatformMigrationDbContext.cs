using Microsoft.EntityFrameworkCore;

namespace IxvoLio.PlatformService.EntityFrameworkCore;

/// <summary>The context that the Platform module's migrations are made for.</summary>
public class PlatformMigrationDbContext(DbContextOptions<PlatformMigrationDbContext> options) : DbContext(options);
