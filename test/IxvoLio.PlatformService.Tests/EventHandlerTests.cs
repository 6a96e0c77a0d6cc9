/*
 * Points Serilog's static logger at an in-memory sink and starts the host on a test database. It
 * then publishes a user-registration event through the distributed event bus and expects a log
 * line that names the same user id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Identity;
using Xunit;

namespace IxvoLio.PlatformService.Tests;

public class EventHandlerTests
{
    /// <summary>
    /// Keeps each event's rendered message text so the test can look for one exact line.
    /// </summary>
    private class CollectingSink : ILogEventSink
    {
        public List<string> Messages { get; } = new();

        public void Emit(LogEvent logEvent) => Messages.Add(logEvent.RenderMessage());
    }

    [Fact]
    public async Task A_published_IdentityUserRegisterEto_reaches_IdentityUserRegisterHandler()
    {
        using var database = new TestDatabase();
        var sink = new CollectingSink();
        // This is set before the host starts, so anything logged through the static logger during
        // the test lands in the sink.
        Log.Logger = new LoggerConfiguration().WriteTo.Sink(sink).CreateLogger();
        await using var app = await TestDatabase.StartAsync(database.Argument);
        var userId = Guid.NewGuid();

        await app.Services.GetRequiredService<IDistributedEventBus>().PublishAsync(new IdentityUserRegisterEto { Id = userId });

        // Assert.Contains needs one message equal to this whole string, not one that merely
        // contains it.
        Assert.Contains($"Distributed IdentityUserRegisterEto {userId}", sink.Messages);
    }
}
