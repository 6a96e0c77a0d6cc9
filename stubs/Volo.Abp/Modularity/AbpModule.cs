// Stand-in for ABP's Volo.Abp.Modularity: the module base class, [DependsOn], and the contexts
// handed to a module while services are configured and after the application is initialized,
// and the marker of classes registered by convention.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity
{
    public abstract class AbpModule
    {
        internal ServiceConfigurationContext ServiceConfigurationContext { get; set; }

        public virtual void PreConfigureServices(ServiceConfigurationContext context)
        {
        }

        public virtual void ConfigureServices(ServiceConfigurationContext context)
        {
        }

        public virtual Task OnPostApplicationInitializationAsync(ApplicationInitializationContext context)
        {
            return Task.CompletedTask;
        }

        protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
        {
            ServiceConfigurationContext.Services.Configure(configureOptions);
        }

        protected void PreConfigure<TOptions>(Action<TOptions> configureOptions)
        {
            ServiceConfigurationContext.Services.PreConfigure(configureOptions);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
    }
}

namespace Volo.Abp
{
    public class ApplicationInitializationContext(IServiceProvider serviceProvider)
    {
        public IServiceProvider ServiceProvider { get; } = serviceProvider;
    }
}

namespace Volo.Abp.DependencyInjection
{
    /// <summary>Classes in a loaded module's assembly that carry this are registered (transient) as themselves and their interfaces.</summary>
    public interface ITransientDependency
    {
    }
}
