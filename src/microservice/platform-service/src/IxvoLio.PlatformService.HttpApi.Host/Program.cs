/*
 * Configures Serilog, then builds, initializes and runs the application from
 * PlatformServiceHttpApiHostModule, returning 0 on normal shutdown and 1 after logging a fatal
 * error.
 */
using Microsoft.AspNetCore.Builder;
using Serilog;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Volo.Abp.Data;
using IxvoLio.Shared.Hosting.AspNetCore;

namespace IxvoLio.PlatformService;

public class Program
{
    public async static Task<int> Main(string[] args)
    {
        var assemblyName = typeof(Program).Assembly.GetName().Name;
        // Logging is configured before the try block so startup failures can be logged.
        SerilogConfigurationHelper.Configure(assemblyName);
        try
        {
            Log.Information($"Starting {assemblyName}.");
            var app = await ApplicationBuilderHelper.BuildApplicationAsync<PlatformServiceHttpApiHostModule>(args);
            await app.InitializeApplicationAsync();
            await app.RunAsync();
            return 0;
        }
        catch (Exception ex) when (!(ex is HostAbortedException) &&
                                   ex.GetType().Name != "StopTheHostException")
        {
            // Host-abort exceptions are excluded by the filter and propagate instead.
            Log.Fatal(ex, $"{assemblyName} terminated unexpectedly!");
            return 1;
        }
        finally
        {
            // Flushes buffered log events on every exit path.
            Log.CloseAndFlush();
        }
    }
}
