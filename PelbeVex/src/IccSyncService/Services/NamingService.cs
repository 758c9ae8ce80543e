/*
 * Builds a profile file name from a queue name and an ICC name. The ICC name is the profile's
 * IccName with special characters replaced, or its MediumId when IccName is null. The pair is
 * shortened until it fits the length limit.
 */
using IccSyncCommon.Contracts;
using IccSyncCommon.Utilities;
using IccSyncService.Contracts;

namespace IccSyncService.Services
{
    public class NamingService : INamingService
    {
         private const int WINDOWS_MAX_CHAR_FILENAME = 250;
        private const int ICC_DIR_LENGHT = 39;
        private const int MAX_CHAR_NAME = WINDOWS_MAX_CHAR_FILENAME - ICC_DIR_LENGHT; // 211 

        private readonly ISelectorsConverter m_selectorsConverter;

        public NamingService(ISelectorsConverter selectorsConverter)
        {
            m_selectorsConverter = selectorsConverter;
        }

        public string GetFileName(string qname, IccSyncCommonModels.Models.CommonProfile profile)
        {
            var iccName = GetIccName(profile);
            var validName = ValidName(qname, iccName);
            return string.Join("_", validName);
        }

        public string GetIccName(IccSyncCommonModels.Models.CommonProfile profile)
        {
            return profile.IccName == null || profile == null ? profile.MediumId : profile.IccName.ReplaceSpecialCharacters();
        }

        /// <summary>
        /// Removes one character per call from the longer name, or from the ICC name on a tie,
        /// until the combined length is under 211. For example, 150 and 70 sum to 220, so the queue
        /// name drops to 140 and the joined result has 211 characters.
        /// </summary>
        private string ValidName(string qName, string iccName)
        {
            if (qName.Length + iccName.Length < MAX_CHAR_NAME)
            {
                return qName + "_" + iccName;
            }

            return qName.Length > iccName.Length 
                ? ValidName(qName.Remove(qName.Length - 1), iccName)
                : ValidName(qName, iccName.Remove(iccName.Length - 1));
        }

    }
}
