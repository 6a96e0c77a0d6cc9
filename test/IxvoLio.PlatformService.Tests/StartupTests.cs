/*
 * Starts the host against real databases to check migrations and failure at startup. The first
 * test starts a fresh database twice. After the first start it expects the IdentityServer tables
 * and three migration ids, writes Chinese text into two of those tables and reads it back, and
 * after the second start it expects the history unchanged. The second test aims the connection
 * string at a loopback port that nothing listens on and expects Program.Main to return 1.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace IxvoLio.PlatformService.Tests;

public class StartupTests
{
    /// <summary>
    /// GROUP_CONCAT with ORDER BY joins every applied migration id into one sorted, comma-separated
    /// string, so a single scalar compares the whole history.
    /// </summary>
    private const string History = "SELECT GROUP_CONCAT(MigrationId ORDER BY MigrationId) FROM __EFMigrationsHistory";

    [Fact]
    public async Task Start_brings_a_fresh_database_up_to_date_and_a_second_start_applies_nothing()
    {
        using var database = new TestDatabase();

        await (await TestDatabase.StartAsync(database.Argument)).DisposeAsync();

        // COUNT(*) comes back as a boxed long, hence 39L; an int 39 would not equal it.
        Assert.Equal(39L, database.Query(
            "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name LIKE 'Ids%'"));
        // The timestamp prefixes make this order match the sort that GROUP_CONCAT applies.
        const string applied = "20240126041703_Abp8,20240321104248_Platform_Initial,20240321104333_IdentityServer_Initial";
        Assert.Equal(applied, database.Query(History));

        // The values come back unchanged only if the columns and the connection hold these
        // characters; otherwise the read returns other text or the insert fails.
        database.Query("INSERT INTO IdsApiResources (Id, Enabled, Name, DisplayName, Description, ShowInDiscoveryDocument, NonEditable, CreationTime) " +
                       "VALUES ('orders', 1, 'orders', '订单接口', '订单服务的接口', 1, 0, NOW())");
        Assert.Equal("订单接口 订单服务的接口", database.Query("SELECT CONCAT(DisplayName, ' ', Description) FROM IdsApiResources"));
        database.Query("INSERT INTO IdsPersistedGrants (`Key`, Type, SubjectId, SessionId, Data, ClientId, Description, Expiration, CreationTime) " +
                       "VALUES ('k', 'refresh_token', 's', 'x', '{\"name\":\"张三\"}', 'web', '张三的令牌', NOW(), NOW())");
        Assert.Equal("{\"name\":\"张三\"} 张三的令牌", database.Query("SELECT CONCAT(Data, ' ', Description) FROM IdsPersistedGrants"));

        // The second start must find every migration already recorded and leave the history string
        // as it was.
        await (await TestDatabase.StartAsync(database.Argument)).DisposeAsync();

        Assert.Equal(applied, database.Query(History));
    }

    [Fact]
    public async Task Main_returns_1_when_the_database_cannot_be_reached()
    {
        // Port 0 lets the OS pick a free port, and stopping the listener leaves that port closed,
        // so a connection attempt there is refused.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        // The urls value with port 0 lets the OS choose the port, so the host cannot clash with a
        // fixed one if it gets far enough to listen.
        var exitCode = await Program.Main([
            $"--ConnectionStrings:Default=Server=127.0.0.1;Port={closedPort};Database=PlatformService;User=platformservice;Password=platformservice",
            "--urls", "http://127.0.0.1:0"
        ]);

        Assert.Equal(1, exitCode);
    }
}
