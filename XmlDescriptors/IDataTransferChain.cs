/*
 * Defines a node of a value transfer chain; ValueTransferChainLinkNodes subscribes one node's
 * handler methods to another node's events.
 */
using System;

using drameNia.Data;

namespace XmlDescriptors
{
    public interface IDataTransferChain
    {
        event ValueChangeHandler OnValueSetRequest;
        event ValueChangeHandler OnValueResponse;
        event ValueRequestHandler OnValueQuery;

        void ValueSetRequest(object value);
        void ValueResponse(object value);
        void ValueQuery();

        Type TransmissionDataType { get; }

        void CreateDataTransferLink(Type dataType);
    }
}
