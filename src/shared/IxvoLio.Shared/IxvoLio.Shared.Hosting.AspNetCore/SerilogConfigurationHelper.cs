/*
 * Replaces Serilog's global logger with one that writes Information and above to the console,
 * raises EF Core sources to Warning, and tags every event with the application name.
 */
using Serilog;
using Serilog.Events;

namespace IxvoLio.Shared.Hosting.AspNetCore;

public static class SerilogConfigurationHelper
{
    public static void Configure(string applicationName)
    {
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Information()
            .MinimumLevel.Override("Microsoft.EntityFrameworkCore", LogEventLevel.Warning)
            .Enrich.WithProperty("Application", applicationName)
            .WriteTo.Console()
            .CreateLogger();
    }
}
