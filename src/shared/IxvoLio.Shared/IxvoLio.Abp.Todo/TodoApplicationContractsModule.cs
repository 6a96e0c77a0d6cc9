/*
 * An ABP module with no members, adding no services or configuration.
 */
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Todo;

public class TodoApplicationContractsModule : AbpModule
{
}
