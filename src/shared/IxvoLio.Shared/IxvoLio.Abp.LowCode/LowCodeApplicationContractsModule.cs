/*
 * An ABP module with no members, adding no services or configuration.
 */
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.LowCode;

public class LowCodeApplicationContractsModule : AbpModule
{
}
