/*
 * Push stores a parameter and returns its token; Pop takes the parameter back by that token.
 */
namespace Lanmerio.Common.Common
{
    public interface IDataBroker
    {
        BrokerToken Push<T>(T data)
            where T : BrokeredParameter;

        T Pop<T>(BrokerToken tokenContainer)
            where T : BrokeredParameter;

        int RecordsCount { get; }
    }
}
