// Stand-in for ABP's IServiceCollection helpers: the application's configuration, and the
// pre-configure actions a module leaves for the module that builds those options.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;

namespace Microsoft.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static IConfiguration GetConfiguration(this IServiceCollection services)
    {
        return (IConfiguration)services.Last(d => d.ServiceType == typeof(IConfiguration) && d.ImplementationInstance != null)
            .ImplementationInstance;
    }

    public static void PreConfigure<TOptions>(this IServiceCollection services, Action<TOptions> configureOptions)
    {
        var actions = services.LastOrDefault(d => d.ServiceType == typeof(List<Action<TOptions>>))?.ImplementationInstance
            as List<Action<TOptions>>;
        if (actions == null)
        {
            services.AddSingleton(actions = new List<Action<TOptions>>());
        }
        actions.Add(configureOptions);
    }
}
