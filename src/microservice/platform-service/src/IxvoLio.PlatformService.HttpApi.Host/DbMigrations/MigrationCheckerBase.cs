/*
 * Brings one EF Core context's database up to date and logs what was applied. A subclass fixes the
 * context type, and ABP registers each subclass as transient through ITransientDependency.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.PlatformService.DbMigrations;

public abstract class MigrationCheckerBase<TDbContext>(IServiceProvider serviceProvider) : ITransientDependency
    where TDbContext : DbContext
{
    public async Task CheckAndApplyDatabaseMigrationsAsync()
    {
        // The context is resolved in its own scope so that it is disposed once migrating ends.
        using var scope = serviceProvider.CreateScope();
        var database = scope.ServiceProvider.GetRequiredService<TDbContext>().Database;
        // Read before migrating, since afterwards the list is empty. Two pending migrations A and
        // B are logged as "applied 2 migration(s) A, B".
        var pendingMigrations = (await database.GetPendingMigrationsAsync()).ToList();
        await database.MigrateAsync();
        // Not reached if MigrateAsync throws.
        Log.Information($"{typeof(TDbContext).Name}: applied {pendingMigrations.Count} migration(s) {string.Join(", ", pendingMigrations)}");
    }
}
