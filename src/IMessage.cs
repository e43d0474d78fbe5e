/*
 * Common message identity made of three Guid identifiers plus a timestamp that keeps its UTC
 * offset.
 */
namespace EvteTo.UEM.Messaging
{
    using System;

    public interface IMessage
    {
        Guid CorrelationId { get; }

        Guid Id { get; }
        
        Guid TenantUuid { get; }

        DateTimeOffset Timestamp { get; }
    }
}
