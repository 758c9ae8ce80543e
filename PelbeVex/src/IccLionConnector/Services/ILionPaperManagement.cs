using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace IccLionConnector.Services
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.bpo.hp.com/PaperManagementService", ConfigurationName="PaperManagementService")]
    public interface ILionPaperManagement
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getServiceVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getServiceVersionResponse1 getServiceVersion(getServiceVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getServiceVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<getServiceVersionResponse1> getServiceVersionAsync(getServiceVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getSupportedPrintmodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getSupportedPrintmodesResponse1 getSupportedPrintmodes(getSupportedPrintmodesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getSupportedPrintmodes", ReplyAction="*")]
        System.Threading.Tasks.Task<getSupportedPrintmodesResponse1> getSupportedPrintmodesAsync(getSupportedPrintmodesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/newCustomMedium", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        newCustomMediumResponse1 newCustomMedium(newCustomMediumRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/newCustomMedium", ReplyAction="*")]
        System.Threading.Tasks.Task<newCustomMediumResponse1> newCustomMediumAsync(newCustomMediumRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/deleteCustomMedium", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        deleteCustomMediumResponse1 deleteCustomMedium(deleteCustomMediumRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/deleteCustomMedium", ReplyAction="*")]
        System.Threading.Tasks.Task<deleteCustomMediumResponse1> deleteCustomMediumAsync(deleteCustomMediumRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setMediumProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setMediumPropertiesResponse1 setMediumProperties(setMediumPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setMediumProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<setMediumPropertiesResponse1> setMediumPropertiesAsync(setMediumPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getMediumList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getMediumListResponse1 getMediumList(getMediumListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getMediumList", ReplyAction="*")]
        System.Threading.Tasks.Task<getMediumListResponse1> getMediumListAsync(getMediumListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getMediumCategoryList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getMediumCategoryListResponse1 getMediumCategoryList(getMediumCategoryListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getMediumCategoryList", ReplyAction="*")]
        System.Threading.Tasks.Task<getMediumCategoryListResponse1> getMediumCategoryListAsync(getMediumCategoryListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getMediumListVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getMediumListVersionResponse1 getMediumListVersion(getMediumListVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getMediumListVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<getMediumListVersionResponse1> getMediumListVersionAsync(getMediumListVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getProfileResponse1 getProfile(getProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<getProfileResponse1> getProfileAsync(getProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setProfileResponse1 setProfile(setProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<setProfileResponse1> setProfileAsync(setProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/deleteProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        deleteProfileResponse1 deleteProfile(deleteProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/deleteProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<deleteProfileResponse1> deleteProfileAsync(deleteProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getProfileList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getProfileListResponse1 getProfileList(getProfileListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getProfileList", ReplyAction="*")]
        System.Threading.Tasks.Task<getProfileListResponse1> getProfileListAsync(getProfileListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getCurrentLoadedMedia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getCurrentLoadedMediaResponse1 getCurrentLoadedMedia(getCurrentLoadedMediaRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getCurrentLoadedMedia", ReplyAction="*")]
        System.Threading.Tasks.Task<getCurrentLoadedMediaResponse1> getCurrentLoadedMediaAsync(getCurrentLoadedMediaRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getCurrentICCProfilerStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getCurrentICCProfilerStatusResponse getCurrentICCProfilerStatus(getCurrentICCProfilerStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getCurrentICCProfilerStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<getCurrentICCProfilerStatusResponse> getCurrentICCProfilerStatusAsync(getCurrentICCProfilerStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/restoreICCProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        restoreICCProfileResponse1 restoreICCProfile(restoreICCProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/restoreICCProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<restoreICCProfileResponse1> restoreICCProfileAsync(restoreICCProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setDefaultPaperPreset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setDefaultPaperPresetResponse1 setDefaultPaperPreset(setDefaultPaperPresetRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setDefaultPaperPreset", ReplyAction="*")]
        System.Threading.Tasks.Task<setDefaultPaperPresetResponse1> setDefaultPaperPresetAsync(setDefaultPaperPresetRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setIdentificationProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setIdentificationPropertiesResponse1 setIdentificationProperties(setIdentificationPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/setIdentificationProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<setIdentificationPropertiesResponse1> setIdentificationPropertiesAsync(setIdentificationPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getIdentificationProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getIdentificationPropertiesResponse1 getIdentificationProperties(getIdentificationPropertiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.bpo.hp.com/PaperManagement/getIdentificationProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<getIdentificationPropertiesResponse1> getIdentificationPropertiesAsync(getIdentificationPropertiesRequest1 request);
    }
}
