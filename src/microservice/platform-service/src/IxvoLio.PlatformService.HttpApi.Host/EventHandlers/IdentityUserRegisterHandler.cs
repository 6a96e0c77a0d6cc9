/*
 * Logs the id of each newly registered user when a registration event arrives on the distributed
 * event bus, and does nothing else with it.
 */
using Serilog;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Identity;

namespace IxvoLio.PlatformService.EventHandlers
{
    /// <summary>
    /// Registered as transient, so the dependency injection container resolves a fresh handler per
    /// event.
    /// </summary>
    public class IdentityUserRegisterHandler :
        IDistributedEventHandler<IdentityUserRegisterEto>,
        ITransientDependency
    {
        public async Task HandleEventAsync(IdentityUserRegisterEto eventData)
        {
            var userId = eventData.Id;
            Log.Information($"Distributed IdentityUserRegisterEto {userId}");
        }
    }
}
