// Stand-in for ABP's option classes that the host configures: the IdentityServer builder options,
// IdentityServer's DbContext (no entities here), and the RabbitMQ background job queue prefixes.
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.IdentityServer
{
    public class AbpIdentityServerBuilderOptions
    {
        public bool UpdateAbpClaimTypes { get; set; } = true;
    }
}

namespace Volo.Abp.IdentityServer.EntityFrameworkCore
{
    /// <summary>
    /// Maps no entity sets, unlike ABP's context.
    /// </summary>
    public class IdentityServerDbContext(DbContextOptions<IdentityServerDbContext> options) : DbContext(options);
}

namespace Volo.Abp.BackgroundJobs.RabbitMQ
{
    public class AbpRabbitMqBackgroundJobOptions
    {
        public string DefaultQueueNamePrefix { get; set; }

        public string DefaultDelayedQueueNamePrefix { get; set; }
    }
}
