/*
 * Maps each supported device model to its web service client: Dune to the Dune service and Atlas
 * to the Lion service. Both are registered once in the constructor.
 */
using IccDuneConnector.Services;
using IccLionConnector.Services;
using IccSyncCommon.Contracts;
using IccSyncCommon.Models;
using System;
using System.Collections.Generic;

namespace IccSyncService.Services
{
    public  class WebServicesStore: IWebServicesStore
    {
        private readonly IDictionary<DeviceModel, IWebServiceClient> m_mapping = new Dictionary<DeviceModel, IWebServiceClient>();

        public WebServicesStore(DuneWebService duneWebService, LionWebService lionWebService)
        {
            m_mapping.Add(DeviceModel.Dune, duneWebService);
            m_mapping.Add(DeviceModel.Atlas, lionWebService);
        }
        public IWebServiceClient GetWebService(DeviceModel model)
        {
            // Any model without a registered client throws PlatformNotSupportedException instead
            // of returning null.
            if (!m_mapping.TryGetValue(model, out var webService))
            {
                throw new PlatformNotSupportedException($"Model {model} not found in mapping");
            }
            return webService;
        }
    }
}
