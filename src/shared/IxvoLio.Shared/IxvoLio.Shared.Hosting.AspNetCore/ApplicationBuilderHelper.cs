/*
 * Creates a web application for a given startup ABP module. Serilog becomes the host logger, the
 * module tree adds its services, and then the app is built.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Serilog;
using Volo.Abp.Modularity;

namespace IxvoLio.Shared.Hosting.AspNetCore;

public static class ApplicationBuilderHelper
{
    public static async Task<WebApplication> BuildApplicationAsync<TStartupModule>(string[] args)
        where TStartupModule : AbpModule
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Host.UseSerilog();
        // This must come before Build, because the service collection cannot be changed once the
        // app is built.
        await builder.AddApplicationAsync<TStartupModule>();
        return builder.Build();
    }
}
