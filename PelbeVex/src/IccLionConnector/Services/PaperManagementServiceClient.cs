namespace IccLionConnector.Services {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PaperManagementServiceClient : System.ServiceModel.ClientBase<ILionPaperManagement>, ILionPaperManagement {
        
        public PaperManagementServiceClient() {
        }
        
        public PaperManagementServiceClient(string endpointConfigurationName) : 
                base(GetBindingForEndpoint(endpointConfigurationName), new System.ServiceModel.EndpointAddress(GetEndpointAddress(endpointConfigurationName))) {
        }
        
        public PaperManagementServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfigurationName), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public PaperManagementServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfigurationName), remoteAddress) {
        }
        
        public PaperManagementServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(string endpointConfigurationName) {
            if ((endpointConfigurationName == "BasicHttpBinding")) {
                return new System.ServiceModel.BasicHttpBinding();
            }
            if ((endpointConfigurationName == "NetTcpBinding")) {
                return new System.ServiceModel.NetTcpBinding();
            }
            throw new System.InvalidOperationException(string.Format("Unknown binding: {0}", endpointConfigurationName));
        }
        
        private static string GetEndpointAddress(string endpointConfigurationName) {
            System.UriBuilder address = new System.UriBuilder("http://localhost:8080/Service");
            address.Scheme = GetBindingForEndpoint(endpointConfigurationName).Scheme;
            return address.Uri.ToString();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getServiceVersionResponse1 ILionPaperManagement.getServiceVersion(getServiceVersionRequest1 request) {
            return base.Channel.getServiceVersion(request);
        }
        
        public GETSERVICEVERSIONRESPONSE getServiceVersion(GETSERVICEVERSIONREQUEST GETSERVICEVERSIONREQUEST) {
            getServiceVersionRequest1 inValue = new getServiceVersionRequest1();
            inValue.GETSERVICEVERSIONREQUEST = GETSERVICEVERSIONREQUEST;
            getServiceVersionResponse1 retVal = ((ILionPaperManagement)(this)).getServiceVersion(inValue);
            return retVal.GETSERVICEVERSIONRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getServiceVersionResponse1> ILionPaperManagement.getServiceVersionAsync(getServiceVersionRequest1 request) {
            return base.Channel.getServiceVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<getServiceVersionResponse1> getServiceVersionAsync(GETSERVICEVERSIONREQUEST GETSERVICEVERSIONREQUEST) {
            getServiceVersionRequest1 inValue = new getServiceVersionRequest1();
            inValue.GETSERVICEVERSIONREQUEST = GETSERVICEVERSIONREQUEST;
            return ((ILionPaperManagement)(this)).getServiceVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSupportedPrintmodesResponse1 ILionPaperManagement.getSupportedPrintmodes(getSupportedPrintmodesRequest1 request) {
            return base.Channel.getSupportedPrintmodes(request);
        }
        
        public GETSUPPORTEDPRINTMODESRESPONSE getSupportedPrintmodes(GETSUPPORTEDPRINTMODESREQUEST GETSUPPORTEDPRINTMODESREQUEST) {
            getSupportedPrintmodesRequest1 inValue = new getSupportedPrintmodesRequest1();
            inValue.GETSUPPORTEDPRINTMODESREQUEST = GETSUPPORTEDPRINTMODESREQUEST;
            getSupportedPrintmodesResponse1 retVal = ((ILionPaperManagement)(this)).getSupportedPrintmodes(inValue);
            return retVal.GETSUPPORTEDPRINTMODESRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getSupportedPrintmodesResponse1> ILionPaperManagement.getSupportedPrintmodesAsync(getSupportedPrintmodesRequest1 request) {
            return base.Channel.getSupportedPrintmodesAsync(request);
        }
        
        public System.Threading.Tasks.Task<getSupportedPrintmodesResponse1> getSupportedPrintmodesAsync(GETSUPPORTEDPRINTMODESREQUEST GETSUPPORTEDPRINTMODESREQUEST) {
            getSupportedPrintmodesRequest1 inValue = new getSupportedPrintmodesRequest1();
            inValue.GETSUPPORTEDPRINTMODESREQUEST = GETSUPPORTEDPRINTMODESREQUEST;
            return ((ILionPaperManagement)(this)).getSupportedPrintmodesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        newCustomMediumResponse1 ILionPaperManagement.newCustomMedium(newCustomMediumRequest1 request) {
            return base.Channel.newCustomMedium(request);
        }
        
        public NEWCUSTOMMEDIUMRESPONSE newCustomMedium(NEWCUSTOMMEDIUMREQUEST NEWCUSTOMMEDIUMREQUEST) {
            newCustomMediumRequest1 inValue = new newCustomMediumRequest1();
            inValue.NEWCUSTOMMEDIUMREQUEST = NEWCUSTOMMEDIUMREQUEST;
            newCustomMediumResponse1 retVal = ((ILionPaperManagement)(this)).newCustomMedium(inValue);
            return retVal.NEWCUSTOMMEDIUMRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<newCustomMediumResponse1> ILionPaperManagement.newCustomMediumAsync(newCustomMediumRequest1 request) {
            return base.Channel.newCustomMediumAsync(request);
        }
        
        public System.Threading.Tasks.Task<newCustomMediumResponse1> newCustomMediumAsync(NEWCUSTOMMEDIUMREQUEST NEWCUSTOMMEDIUMREQUEST) {
            newCustomMediumRequest1 inValue = new newCustomMediumRequest1();
            inValue.NEWCUSTOMMEDIUMREQUEST = NEWCUSTOMMEDIUMREQUEST;
            return ((ILionPaperManagement)(this)).newCustomMediumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCustomMediumResponse1 ILionPaperManagement.deleteCustomMedium(deleteCustomMediumRequest1 request) {
            return base.Channel.deleteCustomMedium(request);
        }
        
        public DELETECUSTOMMEDIUMRESPONSE deleteCustomMedium(DELETECUSTOMMEDIUMREQUEST DELETECUSTOMMEDIUMREQUEST) {
            deleteCustomMediumRequest1 inValue = new deleteCustomMediumRequest1();
            inValue.DELETECUSTOMMEDIUMREQUEST = DELETECUSTOMMEDIUMREQUEST;
            deleteCustomMediumResponse1 retVal = ((ILionPaperManagement)(this)).deleteCustomMedium(inValue);
            return retVal.DELETECUSTOMMEDIUMRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<deleteCustomMediumResponse1> ILionPaperManagement.deleteCustomMediumAsync(deleteCustomMediumRequest1 request) {
            return base.Channel.deleteCustomMediumAsync(request);
        }
        
        public System.Threading.Tasks.Task<deleteCustomMediumResponse1> deleteCustomMediumAsync(DELETECUSTOMMEDIUMREQUEST DELETECUSTOMMEDIUMREQUEST) {
            deleteCustomMediumRequest1 inValue = new deleteCustomMediumRequest1();
            inValue.DELETECUSTOMMEDIUMREQUEST = DELETECUSTOMMEDIUMREQUEST;
            return ((ILionPaperManagement)(this)).deleteCustomMediumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setMediumPropertiesResponse1 ILionPaperManagement.setMediumProperties(setMediumPropertiesRequest1 request) {
            return base.Channel.setMediumProperties(request);
        }
        
        public SETMEDIUMPROPERTIESRESPONSE setMediumProperties(SETMEDIUMPROPERTIESREQUEST SETMEDIUMPROPERTIESREQUEST) {
            setMediumPropertiesRequest1 inValue = new setMediumPropertiesRequest1();
            inValue.SETMEDIUMPROPERTIESREQUEST = SETMEDIUMPROPERTIESREQUEST;
            setMediumPropertiesResponse1 retVal = ((ILionPaperManagement)(this)).setMediumProperties(inValue);
            return retVal.SETMEDIUMPROPERTIESRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setMediumPropertiesResponse1> ILionPaperManagement.setMediumPropertiesAsync(setMediumPropertiesRequest1 request) {
            return base.Channel.setMediumPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<setMediumPropertiesResponse1> setMediumPropertiesAsync(SETMEDIUMPROPERTIESREQUEST SETMEDIUMPROPERTIESREQUEST) {
            setMediumPropertiesRequest1 inValue = new setMediumPropertiesRequest1();
            inValue.SETMEDIUMPROPERTIESREQUEST = SETMEDIUMPROPERTIESREQUEST;
            return ((ILionPaperManagement)(this)).setMediumPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMediumListResponse1 ILionPaperManagement.getMediumList(getMediumListRequest1 request) {
            return base.Channel.getMediumList(request);
        }
        
        public GETMEDIUMLISTRESPONSE getMediumList(GETMEDIUMLISTREQUEST GETMEDIUMLISTREQUEST) {
            getMediumListRequest1 inValue = new getMediumListRequest1();
            inValue.GETMEDIUMLISTREQUEST = GETMEDIUMLISTREQUEST;
            getMediumListResponse1 retVal = ((ILionPaperManagement)(this)).getMediumList(inValue);
            return retVal.GETMEDIUMLISTRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getMediumListResponse1> ILionPaperManagement.getMediumListAsync(getMediumListRequest1 request) {
            return base.Channel.getMediumListAsync(request);
        }
        
        public System.Threading.Tasks.Task<getMediumListResponse1> getMediumListAsync(GETMEDIUMLISTREQUEST GETMEDIUMLISTREQUEST) {
            getMediumListRequest1 inValue = new getMediumListRequest1();
            inValue.GETMEDIUMLISTREQUEST = GETMEDIUMLISTREQUEST;
            return ((ILionPaperManagement)(this)).getMediumListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMediumCategoryListResponse1 ILionPaperManagement.getMediumCategoryList(getMediumCategoryListRequest1 request) {
            return base.Channel.getMediumCategoryList(request);
        }
        
        public GETMEDIUMCATEGORYLISTRESPONSE getMediumCategoryList(GETMEDIUMCATEGORYLISTREQUEST GETMEDIUMCATEGORYLISTREQUEST) {
            getMediumCategoryListRequest1 inValue = new getMediumCategoryListRequest1();
            inValue.GETMEDIUMCATEGORYLISTREQUEST = GETMEDIUMCATEGORYLISTREQUEST;
            getMediumCategoryListResponse1 retVal = ((ILionPaperManagement)(this)).getMediumCategoryList(inValue);
            return retVal.GETMEDIUMCATEGORYLISTRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getMediumCategoryListResponse1> ILionPaperManagement.getMediumCategoryListAsync(getMediumCategoryListRequest1 request) {
            return base.Channel.getMediumCategoryListAsync(request);
        }
        
        public System.Threading.Tasks.Task<getMediumCategoryListResponse1> getMediumCategoryListAsync(GETMEDIUMCATEGORYLISTREQUEST GETMEDIUMCATEGORYLISTREQUEST) {
            getMediumCategoryListRequest1 inValue = new getMediumCategoryListRequest1();
            inValue.GETMEDIUMCATEGORYLISTREQUEST = GETMEDIUMCATEGORYLISTREQUEST;
            return ((ILionPaperManagement)(this)).getMediumCategoryListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMediumListVersionResponse1 ILionPaperManagement.getMediumListVersion(getMediumListVersionRequest1 request) {
            return base.Channel.getMediumListVersion(request);
        }
        
        public GETMEDIUMLISTVERSIONRESPONSE getMediumListVersion(GETMEDIUMLISTVERSIONREQUEST GETMEDIUMLISTVERSIONREQUEST) {
            getMediumListVersionRequest1 inValue = new getMediumListVersionRequest1();
            inValue.GETMEDIUMLISTVERSIONREQUEST = GETMEDIUMLISTVERSIONREQUEST;
            getMediumListVersionResponse1 retVal = ((ILionPaperManagement)(this)).getMediumListVersion(inValue);
            return retVal.GETMEDIUMLISTVERSIONRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getMediumListVersionResponse1> ILionPaperManagement.getMediumListVersionAsync(getMediumListVersionRequest1 request) {
            return base.Channel.getMediumListVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<getMediumListVersionResponse1> getMediumListVersionAsync(GETMEDIUMLISTVERSIONREQUEST GETMEDIUMLISTVERSIONREQUEST) {
            getMediumListVersionRequest1 inValue = new getMediumListVersionRequest1();
            inValue.GETMEDIUMLISTVERSIONREQUEST = GETMEDIUMLISTVERSIONREQUEST;
            return ((ILionPaperManagement)(this)).getMediumListVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProfileResponse1 ILionPaperManagement.getProfile(getProfileRequest1 request) {
            return base.Channel.getProfile(request);
        }
        
        public GETPROFILERESPONSE getProfile(GETPROFILEREQUEST GETPROFILEREQUEST) {
            getProfileRequest1 inValue = new getProfileRequest1();
            inValue.GETPROFILEREQUEST = GETPROFILEREQUEST;
            getProfileResponse1 retVal = ((ILionPaperManagement)(this)).getProfile(inValue);
            return retVal.GETPROFILERESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getProfileResponse1> ILionPaperManagement.getProfileAsync(getProfileRequest1 request) {
            return base.Channel.getProfileAsync(request);
        }
        
        public System.Threading.Tasks.Task<getProfileResponse1> getProfileAsync(GETPROFILEREQUEST GETPROFILEREQUEST) {
            getProfileRequest1 inValue = new getProfileRequest1();
            inValue.GETPROFILEREQUEST = GETPROFILEREQUEST;
            return ((ILionPaperManagement)(this)).getProfileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setProfileResponse1 ILionPaperManagement.setProfile(setProfileRequest1 request) {
            return base.Channel.setProfile(request);
        }
        
        public SETPROFILERESPONSE setProfile(SETPROFILEREQUEST SETPROFILEREQUEST) {
            setProfileRequest1 inValue = new setProfileRequest1();
            inValue.SETPROFILEREQUEST = SETPROFILEREQUEST;
            setProfileResponse1 retVal = ((ILionPaperManagement)(this)).setProfile(inValue);
            return retVal.SETPROFILERESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setProfileResponse1> ILionPaperManagement.setProfileAsync(setProfileRequest1 request) {
            return base.Channel.setProfileAsync(request);
        }
        
        public System.Threading.Tasks.Task<setProfileResponse1> setProfileAsync(SETPROFILEREQUEST SETPROFILEREQUEST) {
            setProfileRequest1 inValue = new setProfileRequest1();
            inValue.SETPROFILEREQUEST = SETPROFILEREQUEST;
            return ((ILionPaperManagement)(this)).setProfileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteProfileResponse1 ILionPaperManagement.deleteProfile(deleteProfileRequest1 request) {
            return base.Channel.deleteProfile(request);
        }
        
        public DELETEPROFILERESPONSE deleteProfile(DELETEPROFILEREQUEST DELETEPROFILEREQUEST) {
            deleteProfileRequest1 inValue = new deleteProfileRequest1();
            inValue.DELETEPROFILEREQUEST = DELETEPROFILEREQUEST;
            deleteProfileResponse1 retVal = ((ILionPaperManagement)(this)).deleteProfile(inValue);
            return retVal.DELETEPROFILERESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<deleteProfileResponse1> ILionPaperManagement.deleteProfileAsync(deleteProfileRequest1 request) {
            return base.Channel.deleteProfileAsync(request);
        }
        
        public System.Threading.Tasks.Task<deleteProfileResponse1> deleteProfileAsync(DELETEPROFILEREQUEST DELETEPROFILEREQUEST) {
            deleteProfileRequest1 inValue = new deleteProfileRequest1();
            inValue.DELETEPROFILEREQUEST = DELETEPROFILEREQUEST;
            return ((ILionPaperManagement)(this)).deleteProfileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProfileListResponse1 ILionPaperManagement.getProfileList(getProfileListRequest1 request) {
            return base.Channel.getProfileList(request);
        }
        
        public GETPROFILELISTRESPONSE getProfileList(GETPROFILELISTREQUEST GETPROFILELISTREQUEST) {
            getProfileListRequest1 inValue = new getProfileListRequest1();
            inValue.GETPROFILELISTREQUEST = GETPROFILELISTREQUEST;
            getProfileListResponse1 retVal = ((ILionPaperManagement)(this)).getProfileList(inValue);
            return retVal.GETPROFILELISTRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getProfileListResponse1> ILionPaperManagement.getProfileListAsync(getProfileListRequest1 request) {
            return base.Channel.getProfileListAsync(request);
        }
        
        public System.Threading.Tasks.Task<getProfileListResponse1> getProfileListAsync(GETPROFILELISTREQUEST GETPROFILELISTREQUEST) {
            getProfileListRequest1 inValue = new getProfileListRequest1();
            inValue.GETPROFILELISTREQUEST = GETPROFILELISTREQUEST;
            return ((ILionPaperManagement)(this)).getProfileListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCurrentLoadedMediaResponse1 ILionPaperManagement.getCurrentLoadedMedia(getCurrentLoadedMediaRequest1 request) {
            return base.Channel.getCurrentLoadedMedia(request);
        }
        
        public GETCURRENTLOADEDMEDIARESPONSE getCurrentLoadedMedia(GETCURRENTLOADEDMEDIAREQUEST GETCURRENTLOADEDMEDIAREQUEST) {
            getCurrentLoadedMediaRequest1 inValue = new getCurrentLoadedMediaRequest1();
            inValue.GETCURRENTLOADEDMEDIAREQUEST = GETCURRENTLOADEDMEDIAREQUEST;
            getCurrentLoadedMediaResponse1 retVal = ((ILionPaperManagement)(this)).getCurrentLoadedMedia(inValue);
            return retVal.GETCURRENTLOADEDMEDIARESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCurrentLoadedMediaResponse1> ILionPaperManagement.getCurrentLoadedMediaAsync(getCurrentLoadedMediaRequest1 request) {
            return base.Channel.getCurrentLoadedMediaAsync(request);
        }
        
        public System.Threading.Tasks.Task<getCurrentLoadedMediaResponse1> getCurrentLoadedMediaAsync(GETCURRENTLOADEDMEDIAREQUEST GETCURRENTLOADEDMEDIAREQUEST) {
            getCurrentLoadedMediaRequest1 inValue = new getCurrentLoadedMediaRequest1();
            inValue.GETCURRENTLOADEDMEDIAREQUEST = GETCURRENTLOADEDMEDIAREQUEST;
            return ((ILionPaperManagement)(this)).getCurrentLoadedMediaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCurrentICCProfilerStatusResponse ILionPaperManagement.getCurrentICCProfilerStatus(getCurrentICCProfilerStatusRequest request) {
            return base.Channel.getCurrentICCProfilerStatus(request);
        }
        
        public GETCURRENTICCPROFILRSTATUSRESPONSE getCurrentICCProfilerStatus(GETCURRENTICCPROFILRSTATUSREQUEST GETCURRENTICCPROFILRSTATUSREQUEST) {
            getCurrentICCProfilerStatusRequest inValue = new getCurrentICCProfilerStatusRequest();
            inValue.GETCURRENTICCPROFILRSTATUSREQUEST = GETCURRENTICCPROFILRSTATUSREQUEST;
            getCurrentICCProfilerStatusResponse retVal = ((ILionPaperManagement)(this)).getCurrentICCProfilerStatus(inValue);
            return retVal.GETCURRENTICCPROFILRSTATUSRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCurrentICCProfilerStatusResponse> ILionPaperManagement.getCurrentICCProfilerStatusAsync(getCurrentICCProfilerStatusRequest request) {
            return base.Channel.getCurrentICCProfilerStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<getCurrentICCProfilerStatusResponse> getCurrentICCProfilerStatusAsync(GETCURRENTICCPROFILRSTATUSREQUEST GETCURRENTICCPROFILRSTATUSREQUEST) {
            getCurrentICCProfilerStatusRequest inValue = new getCurrentICCProfilerStatusRequest();
            inValue.GETCURRENTICCPROFILRSTATUSREQUEST = GETCURRENTICCPROFILRSTATUSREQUEST;
            return ((ILionPaperManagement)(this)).getCurrentICCProfilerStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        restoreICCProfileResponse1 ILionPaperManagement.restoreICCProfile(restoreICCProfileRequest1 request) {
            return base.Channel.restoreICCProfile(request);
        }
        
        public RESTOREICCPROFILERESPONSE restoreICCProfile(RESTOREICCPROFILEREQUEST RESTOREICCPROFILEREQUEST) {
            restoreICCProfileRequest1 inValue = new restoreICCProfileRequest1();
            inValue.RESTOREICCPROFILEREQUEST = RESTOREICCPROFILEREQUEST;
            restoreICCProfileResponse1 retVal = ((ILionPaperManagement)(this)).restoreICCProfile(inValue);
            return retVal.RESTOREICCPROFILERESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<restoreICCProfileResponse1> ILionPaperManagement.restoreICCProfileAsync(restoreICCProfileRequest1 request) {
            return base.Channel.restoreICCProfileAsync(request);
        }
        
        public System.Threading.Tasks.Task<restoreICCProfileResponse1> restoreICCProfileAsync(RESTOREICCPROFILEREQUEST RESTOREICCPROFILEREQUEST) {
            restoreICCProfileRequest1 inValue = new restoreICCProfileRequest1();
            inValue.RESTOREICCPROFILEREQUEST = RESTOREICCPROFILEREQUEST;
            return ((ILionPaperManagement)(this)).restoreICCProfileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setDefaultPaperPresetResponse1 ILionPaperManagement.setDefaultPaperPreset(setDefaultPaperPresetRequest1 request) {
            return base.Channel.setDefaultPaperPreset(request);
        }
        
        public SETDEFAULTPAPERPRESETRESPONSE setDefaultPaperPreset(SETDEFAULTPAPERPRESETREQUEST SETDEFAULTPAPERPRESETREQUEST) {
            setDefaultPaperPresetRequest1 inValue = new setDefaultPaperPresetRequest1();
            inValue.SETDEFAULTPAPERPRESETREQUEST = SETDEFAULTPAPERPRESETREQUEST;
            setDefaultPaperPresetResponse1 retVal = ((ILionPaperManagement)(this)).setDefaultPaperPreset(inValue);
            return retVal.SETDEFAULTPAPERPRESETRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setDefaultPaperPresetResponse1> ILionPaperManagement.setDefaultPaperPresetAsync(setDefaultPaperPresetRequest1 request) {
            return base.Channel.setDefaultPaperPresetAsync(request);
        }
        
        public System.Threading.Tasks.Task<setDefaultPaperPresetResponse1> setDefaultPaperPresetAsync(SETDEFAULTPAPERPRESETREQUEST SETDEFAULTPAPERPRESETREQUEST) {
            setDefaultPaperPresetRequest1 inValue = new setDefaultPaperPresetRequest1();
            inValue.SETDEFAULTPAPERPRESETREQUEST = SETDEFAULTPAPERPRESETREQUEST;
            return ((ILionPaperManagement)(this)).setDefaultPaperPresetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setIdentificationPropertiesResponse1 ILionPaperManagement.setIdentificationProperties(setIdentificationPropertiesRequest1 request) {
            return base.Channel.setIdentificationProperties(request);
        }
        
        public SETIDENTIFICATIONPROPERTIESRESPONSE setIdentificationProperties(SETIDENTIFICATIONPROPERTIESREQUEST SETIDENTIFICATIONPROPERTIESREQUEST) {
            setIdentificationPropertiesRequest1 inValue = new setIdentificationPropertiesRequest1();
            inValue.SETIDENTIFICATIONPROPERTIESREQUEST = SETIDENTIFICATIONPROPERTIESREQUEST;
            setIdentificationPropertiesResponse1 retVal = ((ILionPaperManagement)(this)).setIdentificationProperties(inValue);
            return retVal.SETIDENTIFICATIONPROPERTIESRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setIdentificationPropertiesResponse1> ILionPaperManagement.setIdentificationPropertiesAsync(setIdentificationPropertiesRequest1 request) {
            return base.Channel.setIdentificationPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<setIdentificationPropertiesResponse1> setIdentificationPropertiesAsync(SETIDENTIFICATIONPROPERTIESREQUEST SETIDENTIFICATIONPROPERTIESREQUEST) {
            setIdentificationPropertiesRequest1 inValue = new setIdentificationPropertiesRequest1();
            inValue.SETIDENTIFICATIONPROPERTIESREQUEST = SETIDENTIFICATIONPROPERTIESREQUEST;
            return ((ILionPaperManagement)(this)).setIdentificationPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getIdentificationPropertiesResponse1 ILionPaperManagement.getIdentificationProperties(getIdentificationPropertiesRequest1 request) {
            return base.Channel.getIdentificationProperties(request);
        }
        
        public GETIDENTIFICATIONPROPERTIESRESPONSE getIdentificationProperties(GETIDENTIFICATIONPROPERTIESREQUEST GETIDENTIFICATIONPROPERTIESREQUEST) {
            getIdentificationPropertiesRequest1 inValue = new getIdentificationPropertiesRequest1();
            inValue.GETIDENTIFICATIONPROPERTIESREQUEST = GETIDENTIFICATIONPROPERTIESREQUEST;
            getIdentificationPropertiesResponse1 retVal = ((ILionPaperManagement)(this)).getIdentificationProperties(inValue);
            return retVal.GETIDENTIFICATIONPROPERTIESRESPONSE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getIdentificationPropertiesResponse1> ILionPaperManagement.getIdentificationPropertiesAsync(getIdentificationPropertiesRequest1 request) {
            return base.Channel.getIdentificationPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<getIdentificationPropertiesResponse1> getIdentificationPropertiesAsync(GETIDENTIFICATIONPROPERTIESREQUEST GETIDENTIFICATIONPROPERTIESREQUEST) {
            getIdentificationPropertiesRequest1 inValue = new getIdentificationPropertiesRequest1();
            inValue.GETIDENTIFICATIONPROPERTIESREQUEST = GETIDENTIFICATIONPROPERTIESREQUEST;
            return ((ILionPaperManagement)(this)).getIdentificationPropertiesAsync(inValue);
        }
    }
}
