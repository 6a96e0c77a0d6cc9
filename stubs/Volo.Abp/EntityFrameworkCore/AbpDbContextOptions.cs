// Stand-in for ABP's Volo.Abp.EntityFrameworkCore: per-DbContext and default provider configuration,
// UseMySQL (handed on to Pomelo.EntityFrameworkCore.MySql), and registering a DbContext with them.
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore
{
    public class AbpDbContextOptions
    {
        internal Action<AbpDbContextConfigurationContext> DefaultConfigureAction { get; private set; }

        internal Dictionary<Type, Action<AbpDbContextConfigurationContext>> ConfigureActions { get; } = new();

        public void Configure(Action<AbpDbContextConfigurationContext> configureAction)
        {
            DefaultConfigureAction = configureAction;
        }

        public void Configure<TDbContext>(Action<AbpDbContextConfigurationContext> configureAction)
            where TDbContext : DbContext
        {
            ConfigureActions[typeof(TDbContext)] = configureAction;
        }
    }

    public class AbpDbContextConfigurationContext(string connectionString, DbContextOptionsBuilder dbContextOptions)
    {
        public string ConnectionString { get; } = connectionString;

        public DbContextOptionsBuilder DbContextOptions { get; } = dbContextOptions;
    }

    public static class AbpDbContextOptionsMySQLExtensions
    {
        public static void UseMySQL(this AbpDbContextOptions options)
        {
            options.Configure(context => context.UseMySQL());
        }

        public static DbContextOptionsBuilder UseMySQL(this AbpDbContextConfigurationContext context)
        {
            return context.DbContextOptions.UseMySql(context.ConnectionString, ServerVersion.AutoDetect(context.ConnectionString),
                mySql => mySql.SchemaBehavior(MySqlSchemaBehavior.Ignore));
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpEfCoreServiceCollectionExtensions
    {
        public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services)
            where TDbContext : DbContext
        {
            return services.AddDbContext<TDbContext>((serviceProvider, builder) =>
            {
                var options = serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value;
                // This stub always reads the "Default" connection string, whatever the context.
                // ABP looks up a name tied to the context first and falls back to "Default".
                var connectionString = new DefaultConnectionStringResolver(serviceProvider.GetRequiredService<IConfiguration>()).Resolve();
                var configureAction = options.ConfigureActions.GetValueOrDefault(typeof(TDbContext)) ?? options.DefaultConfigureAction;
                // When no action is configured, this stub leaves the builder unconfigured. ABP
                // instead throws, saying that no configuration was found for the DbContext.
                configureAction?.Invoke(new AbpDbContextConfigurationContext(connectionString, builder));
            });
        }
    }
}

namespace Volo.Abp.Data
{
    public class DefaultConnectionStringResolver(IConfiguration configuration)
    {
        public string Resolve()
        {
            return configuration.GetConnectionString("Default");
        }
    }
}
