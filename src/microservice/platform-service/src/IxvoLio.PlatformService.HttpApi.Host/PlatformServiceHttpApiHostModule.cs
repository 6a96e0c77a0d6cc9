/*
 * Configures the host module of the platform microservice on ABP's module lifecycle.
 * PreConfigureServices sets IdentityServer builder options before ConfigureServices registers
 * services. ConfigureServices backs the default blob container with Minio settings from
 * configuration, points the IdentityServer and Wechat contexts at MySQL, sets RabbitMQ job queue
 * prefixes and registers three DbContexts. After the application starts, four migration checkers
 * run one after another.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.BackgroundJobs.RabbitMQ;
using IxvoLio.Abp.Licenses;
using Volo.Abp.Modularity;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.BlobStoring;
using Volo.Abp.BlobStoring.Minio;
using IxvoLio.PlatformService.DbMigrations;
using Volo.Abp.IdentityServer;
using IxvoLio.Shared.Hosting.Microservices;
using Volo.Abp.IdentityServer.EntityFrameworkCore;
using IxvoLio.Abp.IdentityServer;
using IxvoLio.Abp.IdentityServer.EntityFrameworkCore;
using IxvoLio.Abp.Platform;
using IxvoLio.Abp.Platform.EntityFrameworkCore;
using IxvoLio.Abp.Wechat.EntityFrameworkCore;
using IxvoLio.PlatformService.EntityFrameworkCore;

namespace IxvoLio.PlatformService;

[DependsOn(
    typeof(AbpBlobStoringMinioModule),
    typeof(PlatformApplicationModule),
    typeof(PlatformEntityFrameworkCoreModule),
    typeof(PlatformHttpApiModule),
    typeof(IdentityServerApplicationModule), 
    typeof(IdentityServerEntityFrameworkCoreModule), 
    typeof(IdentityServerHttpApiModule),
    typeof(IxvoLio.Abp.Todo.TodoApplicationContractsModule),
    typeof(IxvoLio.Abp.LowCode.LowCodeApplicationContractsModule),
    typeof(IxvoLioSharedHostingMicroservicesModule),
    typeof(WechatEntityFrameworkCoreModule),
    typeof(IxvoLioAbpLicensesInternalModule)
)]
public class PlatformServiceHttpApiHostModule : AbpModule
{
    /// <summary>
    /// Lower-cased and joined with appName to build the RabbitMQ queue prefixes in the private
    /// Configure method.
    /// </summary>
    private readonly string serviceName = "PlatformService";
    private readonly string appName = "IxvoLio-Mic";
    private void ConfigureBlobStoring(IConfiguration configuration)
    {
        Configure<AbpBlobStoringOptions>(options =>
        {
            options.Containers.ConfigureDefault(container =>
            {
                container.UseMinio(minio =>
                {
                    // Each Minio value comes straight from configuration, and a missing key gives
                    // null.
                    minio.EndPoint = configuration["Minio:EndPoint"];
                    minio.AccessKey = configuration["Minio:AccessKey"];
                    minio.SecretKey = configuration["Minio:SecretKey"];
                    minio.BucketName = configuration["Minio:BucketName"];
                    // Boolean.Parse throws when the key is missing or holds anything other than
                    // true or false, so startup fails here on a bad setting.
                    minio.CreateBucketIfNotExists = Boolean.Parse(configuration["Minio:CreateBucketIfNotExists"]);
                });
            });
        });
    }

    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<AbpIdentityServerBuilderOptions>(options =>
        {
            // Setting this before the IdentityServer builder is created keeps the builder from
            // changing ABP's claim type mapping.
            options.UpdateAbpClaimTypes = false;
        });
    }


    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        ConfigureBlobStoring(context.Services.GetConfiguration());
        ConfigureDbContext();
        // The method group names the private Configure overload at the end of this class, not the
        // base generic Configure.
        Configure<AbpRabbitMqBackgroundJobOptions>(Configure);
        context.Services.AddAbpDbContext<PlatformMigrationDbContext>();
        context.Services.AddAbpDbContext<IdentityServerMigrationDbContext>();
        context.Services.AddAbpDbContext<PlatformServiceDbContext>();
    }

    private void ConfigureDbContext()
    {
        Configure<AbpDbContextOptions>(options =>
        {
            // Only the IdentityServer and Wechat contexts are switched to MySQL here.
            options.Configure<IdentityServerDbContext>(c =>
            {
                c.UseMySQL();
            });
            options.Configure<WechatDbContext>(c =>
            {
                c.UseMySQL();
            });
        });
    }

    public override async Task OnPostApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        // Each checker is awaited before the next starts, so migrations run in this order. An
        // exception stops the remaining checkers and startup.
        await context.ServiceProvider.GetRequiredService<PlatformMigrationChecker>()
            .CheckAndApplyDatabaseMigrationsAsync();
        
        await context.ServiceProvider.GetRequiredService<AuditLoggingMigrationChecker>()
            .CheckAndApplyDatabaseMigrationsAsync();
        
        await context.ServiceProvider.GetRequiredService<IdentityServerMigrationChecker>()
            .CheckAndApplyDatabaseMigrationsAsync();
        
        await context.ServiceProvider.GetRequiredService<WechatDatabaseMigrationChecker>()
            .CheckAndApplyDatabaseMigrationsAsync();
    }
        
    private void Configure(AbpRabbitMqBackgroundJobOptions options)
    {
        // For example, "IxvoLio-Mic" and "PlatformService" give
        // "ixvolio-mic_platformservice_jobs.".
        options.DefaultQueueNamePrefix = appName.ToLower() + "_" + serviceName.ToLower() + "_jobs.";
        // The same example gives "ixvolio-mic_platformservice_jobs.delayed". Unlike the regular
        // prefix, it has no trailing dot.
        options.DefaultDelayedQueueNamePrefix = appName.ToLower() + "_" + serviceName.ToLower() + "_jobs.delayed";
    }
}
