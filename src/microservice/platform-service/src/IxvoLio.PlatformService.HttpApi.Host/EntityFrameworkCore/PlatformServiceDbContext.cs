using Microsoft.EntityFrameworkCore;

namespace IxvoLio.PlatformService.EntityFrameworkCore;

/// <summary>The service's own context (its Abp8 migration), whose migrations AuditLoggingMigrationChecker applies.</summary>
public class PlatformServiceDbContext(DbContextOptions<PlatformServiceDbContext> options) : DbContext(options);
