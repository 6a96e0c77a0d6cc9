// Stand-in for ABP's application bootstrap on ASP.NET Core: loads the module graph from [DependsOn]
// (dependencies first, each module once), registers ITransientDependency classes of the modules'
// assemblies, runs the modules' service configuration, and later their post-initialization.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;

namespace Microsoft.AspNetCore.Builder;

public static class AbpApplicationBuilderExtensions
{
    public static Task AddApplicationAsync<TStartupModule>(this WebApplicationBuilder builder)
        where TStartupModule : AbpModule
    {
        var services = builder.Services;
        var modules = new List<AbpModule>();
        LoadModule(typeof(TStartupModule), modules);
        services.AddSingleton<IConfiguration>(builder.Configuration);
        services.AddSingleton<IReadOnlyList<AbpModule>>(modules);
        services.AddSingleton<IDistributedEventBus, LocalDistributedEventBus>();

        var context = new ServiceConfigurationContext(services);
        foreach (var module in modules)
        {
            module.ServiceConfigurationContext = context;
            module.PreConfigureServices(context);
        }
        foreach (var type in modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
                     .Where(t => t.IsClass && !t.IsAbstract && typeof(ITransientDependency).IsAssignableFrom(t)))
        {
            services.AddTransient(type);
            foreach (var serviceType in type.GetInterfaces())
            {
                services.AddTransient(serviceType, type);
            }
        }
        foreach (var module in modules)
        {
            // ABP follows this loop with each module's PostConfigureServices, which this stub
            // never calls.
            module.ConfigureServices(context);
        }
        return Task.CompletedTask;
    }

    public static async Task InitializeApplicationAsync(this IApplicationBuilder app)
    {
        var context = new ApplicationInitializationContext(app.ApplicationServices);
        foreach (var module in app.ApplicationServices.GetRequiredService<IReadOnlyList<AbpModule>>())
        {
            // Only the post-initialization hook runs here, while ABP first runs each module's
            // pre-initialization and initialization hooks.
            await module.OnPostApplicationInitializationAsync(context);
        }
    }

    private static void LoadModule(Type moduleType, List<AbpModule> modules)
    {
        if (modules.Any(m => m.GetType() == moduleType))
        {
            return;
        }
        foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
        {
            LoadModule(dependency, modules);
        }
        modules.Add((AbpModule)Activator.CreateInstance(moduleType));
    }
}
