/*
 * An ABP module that registers IdentityServerDbContext through AddAbpDbContext, so the context
 * takes its provider and connection from AbpDbContextOptions when resolved.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.IdentityServer.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.IdentityServer.EntityFrameworkCore;

public class IdentityServerEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<IdentityServerDbContext>();
    }
}
