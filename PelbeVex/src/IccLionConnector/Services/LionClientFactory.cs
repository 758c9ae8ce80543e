/*
 * Opens WCF channels to ILionPaperManagement services. One ChannelFactory is built once with a
 * BasicHttpBinding whose open timeout comes from WebserviceTimeOut in milliseconds. GetChannel
 * reuses that factory for any target URI.
 */
using IccLionConnector.Contracts;
using IccSyncCommon.Services;
using Microsoft.Extensions.Options;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace IccLionConnector.Services
{
    public class LionClientFactory : ILionClientFactory
    {
        private readonly AppConstants m_constants;

        private readonly ChannelFactory<ILionPaperManagement> m_lionChannelFactory;

        public LionClientFactory(IOptions<AppConstants> constants)
        {
            // This must be assigned before the next line, because GetBinding reads the timeout
            // from m_constants.
            m_constants = constants.Value;
            m_lionChannelFactory = new(GetBinding(), new EndpointAddress(m_constants.PrinterLocalHost));
        }

        public ILionPaperManagement GetChannel(Uri uri)
        {
            // The given URI is used as both the endpoint address and the Via, so this replaces the
            // factory's PrinterLocalHost address for this channel.
            return m_lionChannelFactory.CreateChannel(new EndpointAddress(uri.AbsoluteUri), uri);
        }

        private BasicHttpBinding GetBinding()
        {
            // Setting MaxReceivedMessageSize to int.MaxValue removes the default size limit on
            // replies.
            var binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                OpenTimeout = TimeSpan.FromMilliseconds(m_constants.WebserviceTimeOut)
            };

            return binding;
        }
    }
}
