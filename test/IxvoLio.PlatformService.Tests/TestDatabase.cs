/*
 * Gives each test its own MySQL-protocol database and a way to start the host against it. The
 * constructor takes the server from the test output's appsettings.json and gives the database a
 * random name. Argument hands that connection string to the host as a command-line value. Query
 * runs single statements for assertions, and Dispose drops the database.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IxvoLio.Shared.Hosting.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using MySqlConnector;
using Xunit;

// The tests share the static Serilog logger that Program.Main sets and closes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxvoLio.PlatformService.Tests;

/// <summary>A database of its own for one test, on the MariaDB that appsettings.json names; dropped afterwards.</summary>
public sealed class TestDatabase : IDisposable
{
    public TestDatabase()
    {
        var settings = new ConfigurationBuilder().AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json")).Build();
        ConnectionString = new MySqlConnectionStringBuilder(settings.GetConnectionString("Default"))
        {
            Database = "PlatformService_Test_" + Guid.NewGuid().ToString("N")[..8]
        }.ConnectionString;
    }

    public string ConnectionString { get; }

    public string Argument => "--ConnectionStrings:Default=" + ConnectionString;

    public object Query(string sql)
    {
        using var connection = new MySqlConnection(ConnectionString);
        connection.Open();
        // ExecuteScalar returns the first column of the first row, or null when there is no result
        // set, which is the case for the inserts.
        return new MySqlCommand(sql, connection).ExecuteScalar();
    }

    /// <summary>
    /// The caller owns the returned app and must dispose it. Unlike a plain build, this also runs
    /// the modules' post-initialization hooks through InitializeApplicationAsync.
    /// </summary>
    public static async Task<WebApplication> StartAsync(params string[] args)
    {
        var app = await ApplicationBuilderHelper.BuildApplicationAsync<PlatformServiceHttpApiHostModule>(args);
        await app.InitializeApplicationAsync();
        return app;
    }

    public void Dispose()
    {
        var server = new MySqlConnectionStringBuilder(ConnectionString) { Database = "" };
        using var connection = new MySqlConnection(server.ConnectionString);
        connection.Open();
        // IF EXISTS lets Dispose succeed for tests that never created the database, and the
        // backticks quote its name.
        new MySqlCommand($"DROP DATABASE IF EXISTS `{new MySqlConnectionStringBuilder(ConnectionString).Database}`", connection).ExecuteNonQuery();
    }
}
