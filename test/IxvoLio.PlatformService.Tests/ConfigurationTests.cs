/*
 * Builds the host module's application from command-line arguments without initializing it, then
 * reads the options and database contexts it registered. The first test points the host at a
 * throwaway database and overrides one Minio value. The second gives it a content root with no
 * settings files, so the Minio options fail when they are first read.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IxvoLio.Abp.Wechat.EntityFrameworkCore;
using IxvoLio.Shared.Hosting.AspNetCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.BackgroundJobs.RabbitMQ;
using Volo.Abp.BlobStoring;
using Volo.Abp.BlobStoring.Minio;
using Volo.Abp.IdentityServer.EntityFrameworkCore;
using Xunit;

namespace IxvoLio.PlatformService.Tests;

public class ConfigurationTests
{
    [Fact]
    public async Task The_host_module_configures_minio_the_job_queues_and_the_mysql_contexts_from_its_settings()
    {
        using var database = new TestDatabase();
        await using var app = await ApplicationBuilderHelper.BuildApplicationAsync<PlatformServiceHttpApiHostModule>(
            [database.Argument, "--Minio:BucketName=bucket-from-arguments"]);

        var minio = (MinioBlobProviderConfiguration)app.Services.GetRequiredService<IOptions<AbpBlobStoringOptions>>()
            .Value.Containers.Default.ProviderConfiguration;
        // Only BucketName is passed in as an argument and must win; the other four values are not
        // passed in, so they come from the host itself.
        Assert.Equal(("localhost:9000", "platformservice", "platformservice-secret", "bucket-from-arguments", true),
            (minio.EndPoint, minio.AccessKey, minio.SecretKey, minio.BucketName, minio.CreateBucketIfNotExists));

        var jobs = app.Services.GetRequiredService<IOptions<AbpRabbitMqBackgroundJobOptions>>().Value;
        Assert.Equal("ixvolio-mic_platformservice_jobs.", jobs.DefaultQueueNamePrefix);
        Assert.Equal("ixvolio-mic_platformservice_jobs.delayed", jobs.DefaultDelayedQueueNamePrefix);

        // The contexts are resolved from a scope so they are disposed with it rather than held by
        // the root provider.
        using var scope = app.Services.CreateScope();
        // ProviderName reports the configured provider without opening a connection, so the test
        // database need not exist at this point.
        Assert.Equal("Pomelo.EntityFrameworkCore.MySql", scope.ServiceProvider.GetRequiredService<IdentityServerDbContext>().Database.ProviderName);
        Assert.Equal("Pomelo.EntityFrameworkCore.MySql", scope.ServiceProvider.GetRequiredService<WechatDbContext>().Database.ProviderName);
    }

    [Fact]
    public async Task A_missing_CreateBucketIfNotExists_fails_as_Boolean_Parse_does_when_the_options_are_read()
    {
        // A new, empty directory as the content root means no settings file is found there, so
        // every value the host reads is missing unless it is given as an argument.
        var contentRootWithoutSettings = Directory.CreateTempSubdirectory().FullName;
        await using var app = await ApplicationBuilderHelper.BuildApplicationAsync<PlatformServiceHttpApiHostModule>(
            ["--contentRoot", contentRootWithoutSettings]);

        // Resolving IOptions does not build the value; the configure actions run on the first read
        // of Value, which is where the failure surfaces.
        var options = app.Services.GetRequiredService<IOptions<AbpBlobStoringOptions>>();

        // Boolean.Parse given null throws ArgumentNullException, so a missing
        // CreateBucketIfNotExists appears as this exception instead of a false default.
        Assert.Throws<ArgumentNullException>(() => options.Value);
    }
}
