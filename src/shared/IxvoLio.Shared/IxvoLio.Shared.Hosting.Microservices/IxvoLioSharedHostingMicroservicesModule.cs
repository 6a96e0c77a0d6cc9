/*
 * Makes MySQL the default provider for every ABP DbContext that has no configure action of its
 * own.
 */
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace IxvoLio.Shared.Hosting.Microservices;

public class IxvoLioSharedHostingMicroservicesModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.UseMySQL());
    }
}
