/*
 * An ABP module that registers WechatDbContext, so the Wechat migration checker can resolve it.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Wechat.EntityFrameworkCore;

public class WechatEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<WechatDbContext>();
    }
}
