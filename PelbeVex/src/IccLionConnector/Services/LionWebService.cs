/*
 * Reads media profiles from a printer over a WCF SOAP channel. Both calls set the printer URI's
 * port to the configured PaperManagementWSPort and open a channel from ILionClientFactory. They
 * close it in finally through CloseChannel, whether or not the call succeeded.
 * GetProfileListRequest expands every medium into one CommonProfile per profiling ticket.
 * GetProfileAsync requests one profile's bytes using the medium id and selector key from such a
 * record. Communication errors are logged and answered with empty results, while other exceptions
 * reach the caller.
 */
using IccLionConnector.Contracts;
using IccLionConnector.Converters;
using IccLionConnector.Services;
using System.ServiceModel;
using IccSyncCommon.Contracts;
using IccSyncCommon.Services;
using IccSyncCommonModels.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace IccLionConnector.Services
{
    public class LionWebService : IWebServiceClient
    {
        private readonly ILogger<IWebServiceClient> m_logger;
        private readonly AppConstants m_options;
        private readonly ILionClientFactory m_lionClientFactory;

        public LionWebService(ILogger<IWebServiceClient> logger,
                              IOptions<AppConstants> options,
                              ILionClientFactory lionClientFactory)
        {
            m_logger = logger;
            m_options = options.Value;
            m_lionClientFactory = lionClientFactory;
        }

        public async Task<CommonProfile[]> GetProfileListRequest(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("Some parameter null");
            }

            UriBuilder uriBuilder = new(uri);
            // Only the port changes; the scheme, host and path of uri are kept.
            uriBuilder.Port = m_options.PaperManagementWSPort;

            CommonProfile[] result = [];
            List<Medium> mediumList = [];
            List<CommonProfile> commonProfilesList = [];
            ILionPaperManagement channel = null;

            try
            {
                channel = m_lionClientFactory.GetChannel(uriBuilder.Uri);
                var response = await channel.getMediumListAsync(new getMediumListRequest1(new GETMEDIUMLISTREQUEST()));

                // Any outcome other than OK leaves the medium list empty, which gives an empty
                // result without an error.
                mediumList = response.GETMEDIUMLISTRESPONSE.outcome.Equals(Outcome.OK) ? response.GETMEDIUMLISTRESPONSE.MediumList.Medium.ToList() : mediumList;

                foreach (Medium medium in mediumList)
                {
                    // Each ticket becomes its own profile. A medium with three tickets yields
                    // three profiles that share MediumId, CheckSum and Revision but each have
                    // their own IccName and key.
                    foreach (var ticket in medium.ProfilingTicket)
                    {
                        string p_iccName = ticket.iccName;

                        CommonProfile commonProfile = new CommonProfile();
                        commonProfile.MediumId = medium.MediumId;
                        // IccId is set to the medium id, so profiles from the same medium share
                        // it.
                        commonProfile.IccId = medium.MediumId;
                        commonProfile.IccName = p_iccName;
                        commonProfile.CheckSum = medium.MediaChecksum;
                        commonProfile.Revision = medium.Revision;

                        CommonProfilingKey commonProfilingKey = new CommonProfilingKey();
                        commonProfilingKey.MaximumDetail = ticket.Key.MaximumDetail;
                        commonProfilingKey.Econofast = ticket.Key.Econofast;
                        // Casts by numeric value between the two enum types.
                        commonProfilingKey.ColorSpace = (IccSyncCommonModels.Models.ColorSpacesEnum)ticket.Key.ColorSpace;
                        commonProfilingKey.ExtraPasses = ticket.Key.ExtraPasses;
                        commonProfilingKey.Quality = ticket.Key.Quality;
                        commonProfilingKey.Enhancer = ticket.Key.GlossEnhancer;
                        commonProfilingKey.IsColorSpaceSpecified = ticket.Key.ColorSpaceSpecified;

                        commonProfile.Selectors = commonProfilingKey;

                        commonProfilesList.Add(commonProfile);
                    }
                }
                // The result is assigned only after the whole loop, so an exception midway returns
                // an empty array rather than a partial list.
                result = commonProfilesList.ToArray();
            }
            catch (CommunicationException cEx)
            {
                // Only CommunicationException is caught here; other exceptions propagate after the
                // channel is closed.
                m_logger.LogWarning("Printer OffLine: " + cEx.Message);
            }
            finally
            {
                CloseChannel(channel);
            }

            return result;
        }

        public async Task<string> GetProfileListVersionRequest(Uri uri)
        {
            // This connector reports no list version and returns an empty string.
            return string.Empty;
        }
        public async Task<byte[]> GetProfileAsync(Uri uri, CommonProfile profile)
        {
            byte[] result = [];
            // profile itself must not be null, because its Selectors are read in this check.
            if (uri == null || profile.Selectors == null || string.IsNullOrEmpty(profile.MediumId))
            {
                throw new ArgumentNullException("Some parameter is null");
            }

            ILionPaperManagement client = null;
            try
            {
                UriBuilder uriBuilder = new(uri);
                uriBuilder.Port = m_options.PaperManagementWSPort;

                client = m_lionClientFactory.GetChannel(uriBuilder.Uri);
                // The colour space name, with underscores removed, is parsed as PublicIccEnum, so
                // a member named X_Y is looked up as XY. If parsing fails, profileId gets the
                // enum's default value.
                bool r = Enum.TryParse(profile.Selectors.ColorSpace.ToString().Replace("_", ""), out PublicIccEnum profileIdValue);
                var response = await client.getProfileAsync(new getProfileRequest1(new IccLionConnector.Services.GETPROFILEREQUEST
                {
                    MediumId = profile.MediumId,
                    Key = ModelConverters.ToProfilingKey(profile.Selectors),
                    profileIdSpecified = profile.Selectors.IsColorSpaceSpecified,
                    profileId = r ? profileIdValue : default
                }));

                // A non-OK outcome returns the empty array.
                result = response.GETPROFILERESPONSE.outcome.Equals(Outcome.OK) ? response.GETPROFILERESPONSE.ProfileContents : result;
            }
            catch (CommunicationException cEx)
            {
                m_logger.LogWarning("Request error: " + cEx.Message);
            }
            catch (System.Net.Sockets.SocketException sEx)
            {
                m_logger.LogWarning("Host disconnected: " + sEx.Message);
            }
            finally
            {
                CloseChannel(client);
            }

            return result;
        }

        private static void CloseChannel(ILionPaperManagement channel)
        {
            // A null channel, or one that is not an ICommunicationObject, is left alone.
            if (channel is ICommunicationObject communicationObject)
            {
                try
                {
                    // Close on a faulted WCF channel throws, so a faulted channel is aborted
                    // instead. If Close itself fails, Abort still releases the channel.
                    if (communicationObject.State == CommunicationState.Faulted)
                    {
                        communicationObject.Abort();
                    }
                    else
                    {
                        communicationObject.Close();
                    }
                }
                catch (Exception)
                {
                    communicationObject.Abort();
                }
            }
        }
    }
}
