// Stand-in for the generated WCF client of the project's own server service (contract IServerServices,
// service reference ServiceReference1). The server can't be had here, so this client reaches none:
// making and opening it succeed as they do for an HTTP binding, and every call fails as a call to an
// endpoint with nothing listening does (EndpointNotFoundException), leaving the client Faulted.
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;

namespace DorbeVio.ServiceReference1
{
    public class ServerServicesClient
    {
        private readonly string _address;

        public ServerServicesClient()
        {
        }

        public ServerServicesClient(Binding binding, EndpointAddress remoteAddress)
        {
            _address = remoteAddress?.Uri?.ToString();
        }

        public CommunicationState State { get; private set; } = CommunicationState.Created;

        public void Open()
        {
            if (State == CommunicationState.Faulted)
            {
                throw new CommunicationObjectFaultedException("The communication object, ServerServicesClient, cannot be used for communication because it is in the Faulted state.");
            }
            State = CommunicationState.Opened;
        }

        public string CommonMst(string spName, XElement input, string transType) => Fail<string>();

        public string CommonMstForSync(string spName, XElement input, string transType) => Fail<string>();

        public DataTable CommonList(string spName, XElement input, string transType) => Fail<DataTable>();

        public string UploadSyncData(DataTable tableResult, string spName) => Fail<string>();

        public DataTable GetDataTableByTypeForSync(DataTable typeData, string spName, string tableName) => Fail<DataTable>();

        private T Fail<T>()
        {
            if (State != CommunicationState.Opened && State != CommunicationState.Created)
            {
                throw new CommunicationObjectFaultedException("The communication object, ServerServicesClient, cannot be used for communication because it is in the Faulted state.");
            }
            State = CommunicationState.Faulted;
            throw new EndpointNotFoundException("There was no endpoint listening at " + (string.IsNullOrEmpty(_address) ? "the configured address" : _address) + " that could accept the message.");
        }
    }
}
