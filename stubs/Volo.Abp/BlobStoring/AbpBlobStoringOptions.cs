// Stand-in for ABP's Volo.Abp.BlobStoring and Volo.Abp.BlobStoring.Minio: configuration only; nothing
// here stores a blob or talks to a Minio server.
using System;
using Volo.Abp.Modularity;

namespace Volo.Abp.BlobStoring
{
    public class AbpBlobStoringOptions
    {
        public BlobContainerConfigurations Containers { get; } = new();
    }

    public class BlobContainerConfigurations
    {
        public BlobContainerConfiguration Default { get; } = new();

        public BlobContainerConfigurations ConfigureDefault(Action<BlobContainerConfiguration> configureAction)
        {
            configureAction(Default);
            return this;
        }
    }

    public class BlobContainerConfiguration
    {
        public object ProviderConfiguration { get; set; }
    }
}

namespace Volo.Abp.BlobStoring.Minio
{
    public class AbpBlobStoringMinioModule : AbpModule
    {
    }

    public class MinioBlobProviderConfiguration
    {
        public string EndPoint { get; set; }

        public string AccessKey { get; set; }

        public string SecretKey { get; set; }

        public string BucketName { get; set; }

        public bool CreateBucketIfNotExists { get; set; }
    }

    public static class MinioBlobContainerConfigurationExtensions
    {
        public static BlobContainerConfiguration UseMinio(this BlobContainerConfiguration containerConfiguration,
            Action<MinioBlobProviderConfiguration> minioConfigureAction)
        {
            // This stub only keeps the settings object on ProviderConfiguration and sets no
            // provider type, whereas ABP's UseMinio also selects the Minio provider for the
            // container.
            minioConfigureAction((MinioBlobProviderConfiguration)(containerConfiguration.ProviderConfiguration ??= new MinioBlobProviderConfiguration()));
            return containerConfiguration;
        }
    }
}
