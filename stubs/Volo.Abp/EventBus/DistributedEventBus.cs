// Stand-in for ABP's distributed event bus with no transport module configured: a published event is
// delivered in-process to every registered IDistributedEventHandler of its type.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EventBus;

namespace Volo.Abp.EventBus
{
    public interface IEventHandler
    {
    }
}

namespace Volo.Abp.EventBus.Distributed
{
    public interface IDistributedEventHandler<in TEvent> : IEventHandler
    {
        Task HandleEventAsync(TEvent eventData);
    }

    public interface IDistributedEventBus
    {
        Task PublishAsync<TEvent>(TEvent eventData) where TEvent : class;
    }

    public class LocalDistributedEventBus(IServiceScopeFactory serviceScopeFactory) : IDistributedEventBus
    {
        public async Task PublishAsync<TEvent>(TEvent eventData) where TEvent : class
        {
            using var scope = serviceScopeFactory.CreateScope();
            foreach (var handler in scope.ServiceProvider.GetServices<IDistributedEventHandler<TEvent>>())
            {
                await handler.HandleEventAsync(eventData);
            }
        }
    }
}

namespace Volo.Abp.Identity
{
    public class IdentityUserRegisterEto
    {
        public Guid Id { get; set; }
    }
}
