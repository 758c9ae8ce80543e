/*
 * Declares the SOAP messages of the paper-management service as WCF message contracts. Each
 * operation has a request wrapper and a response wrapper with one body field, and that field's
 * class describes the XML element placed in the SOAP body. The wrappers are unwrapped, so only the
 * body element, named after its field, goes on the wire. The element classes are mapped for
 * XmlSerializer by attributes and put their children in the paper-management namespace. Most
 * element classes have no members and travel as empty elements; the medium-list response and the
 * profile request and response carry data. Four empty named types in a separate engine-operations
 * namespace follow at the end.
 */
using System.ServiceModel;
using System.Xml.Serialization;

// The message types of the paper-management SOAP service that ILionPaperManagement and
// PaperManagementServiceClient name: the {op}Request1/{op}Response1 message contracts and their
// body elements, with the members the connector reads and writes.
namespace IccLionConnector.Services
{
    /// <summary>
    /// IsWrapped = false drops the wrapper element WCF would otherwise write around the body parts,
    /// so GETSERVICEVERSIONREQUEST becomes the direct child of the SOAP Body; every contract here
    /// uses the same setting.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getServiceVersionRequest1
    {
        /// <summary>
        /// MessageBodyMember sets no Name, so the element takes this field's name; Order = 0 places
        /// it first, which matters only once a contract has a second body member.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETSERVICEVERSIONREQUEST GETSERVICEVERSIONREQUEST;

        /// <summary>
        /// Leaves the body field null until it is assigned.
        /// </summary>
        public getServiceVersionRequest1()
        {
        }

        /// <summary>
        /// Sets the body element at construction so a request can be built in one expression.
        /// </summary>
        public getServiceVersionRequest1(GETSERVICEVERSIONREQUEST GETSERVICEVERSIONREQUEST)
        {
            this.GETSERVICEVERSIONREQUEST = GETSERVICEVERSIONREQUEST;
        }
    }

    /// <summary>
    /// AnonymousType = true gives the class no named schema type of its own; it is described inline
    /// under its element, and with no members the element is written with no attributes or
    /// children.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETSERVICEVERSIONREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getServiceVersionResponse1
    {
        /// <summary>
        /// When a reply is read, the body element with this field's name and namespace fills this
        /// field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETSERVICEVERSIONRESPONSE GETSERVICEVERSIONRESPONSE;

        public getServiceVersionResponse1()
        {
        }

        public getServiceVersionResponse1(GETSERVICEVERSIONRESPONSE GETSERVICEVERSIONRESPONSE)
        {
            this.GETSERVICEVERSIONRESPONSE = GETSERVICEVERSIONRESPONSE;
        }
    }

    /// <summary>
    /// XmlSerializer by default skips child elements and attributes it has no member for, so
    /// anything the service puts inside this element is not kept.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETSERVICEVERSIONRESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getSupportedPrintmodesRequest1
    {
        /// <summary>
        /// Namespace is given on each body member and is not inherited from the contract class, so
        /// every body member repeats it.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETSUPPORTEDPRINTMODESREQUEST GETSUPPORTEDPRINTMODESREQUEST;

        public getSupportedPrintmodesRequest1()
        {
        }

        public getSupportedPrintmodesRequest1(GETSUPPORTEDPRINTMODESREQUEST GETSUPPORTEDPRINTMODESREQUEST)
        {
            this.GETSUPPORTEDPRINTMODESREQUEST = GETSUPPORTEDPRINTMODESREQUEST;
        }
    }

    /// <summary>
    /// The print-mode request body maps nothing, so the query sends no parameters.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETSUPPORTEDPRINTMODESREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getSupportedPrintmodesResponse1
    {
        /// <summary>
        /// Renaming this field renames the element on the wire, because the element name is derived
        /// from it.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETSUPPORTEDPRINTMODESRESPONSE GETSUPPORTEDPRINTMODESRESPONSE;

        public getSupportedPrintmodesResponse1()
        {
        }

        public getSupportedPrintmodesResponse1(GETSUPPORTEDPRINTMODESRESPONSE GETSUPPORTEDPRINTMODESRESPONSE)
        {
            this.GETSUPPORTEDPRINTMODESRESPONSE = GETSUPPORTEDPRINTMODESRESPONSE;
        }
    }

    /// <summary>
    /// No print modes are read from this element, because the class maps no members.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETSUPPORTEDPRINTMODESRESPONSE
    {
    }

    /// <summary>
    /// Because the contract is unwrapped, the class name newCustomMediumRequest1 never appears in
    /// the message; only the body element's name does.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class newCustomMediumRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public NEWCUSTOMMEDIUMREQUEST NEWCUSTOMMEDIUMREQUEST;

        public newCustomMediumRequest1()
        {
        }

        public newCustomMediumRequest1(NEWCUSTOMMEDIUMREQUEST NEWCUSTOMMEDIUMREQUEST)
        {
            this.NEWCUSTOMMEDIUMREQUEST = NEWCUSTOMMEDIUMREQUEST;
        }
    }

    /// <summary>
    /// Sent as an empty NEWCUSTOMMEDIUMREQUEST element: with no members there are no fields to fill
    /// before the call.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class NEWCUSTOMMEDIUMREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class newCustomMediumResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public NEWCUSTOMMEDIUMRESPONSE NEWCUSTOMMEDIUMRESPONSE;

        public newCustomMediumResponse1()
        {
        }

        public newCustomMediumResponse1(NEWCUSTOMMEDIUMRESPONSE NEWCUSTOMMEDIUMRESPONSE)
        {
            this.NEWCUSTOMMEDIUMRESPONSE = NEWCUSTOMMEDIUMRESPONSE;
        }
    }

    /// <summary>
    /// Unlike GETMEDIUMLISTRESPONSE, this class maps no outcome attribute, so an outcome sent on
    /// this element is not kept.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class NEWCUSTOMMEDIUMRESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class deleteCustomMediumRequest1
    {
        /// <summary>
        /// Same single-member shape as the other requests: one element in the paper-management
        /// namespace at position 0.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public DELETECUSTOMMEDIUMREQUEST DELETECUSTOMMEDIUMREQUEST;

        public deleteCustomMediumRequest1()
        {
        }

        public deleteCustomMediumRequest1(DELETECUSTOMMEDIUMREQUEST DELETECUSTOMMEDIUMREQUEST)
        {
            this.DELETECUSTOMMEDIUMREQUEST = DELETECUSTOMMEDIUMREQUEST;
        }
    }

    /// <summary>
    /// The delete request body has no members, so it is sent as an empty element.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class DELETECUSTOMMEDIUMREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class deleteCustomMediumResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public DELETECUSTOMMEDIUMRESPONSE DELETECUSTOMMEDIUMRESPONSE;

        public deleteCustomMediumResponse1()
        {
        }

        public deleteCustomMediumResponse1(DELETECUSTOMMEDIUMRESPONSE DELETECUSTOMMEDIUMRESPONSE)
        {
            this.DELETECUSTOMMEDIUMRESPONSE = DELETECUSTOMMEDIUMRESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class DELETECUSTOMMEDIUMRESPONSE
    {
    }

    /// <summary>
    /// setMediumProperties follows the same unwrapped request/response pattern; its body class
    /// carries no properties, so nothing beyond the empty element is sent.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class setMediumPropertiesRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETMEDIUMPROPERTIESREQUEST SETMEDIUMPROPERTIESREQUEST;

        public setMediumPropertiesRequest1()
        {
        }

        public setMediumPropertiesRequest1(SETMEDIUMPROPERTIESREQUEST SETMEDIUMPROPERTIESREQUEST)
        {
            this.SETMEDIUMPROPERTIESREQUEST = SETMEDIUMPROPERTIESREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETMEDIUMPROPERTIESREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class setMediumPropertiesResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETMEDIUMPROPERTIESRESPONSE SETMEDIUMPROPERTIESRESPONSE;

        public setMediumPropertiesResponse1()
        {
        }

        public setMediumPropertiesResponse1(SETMEDIUMPROPERTIESRESPONSE SETMEDIUMPROPERTIESRESPONSE)
        {
            this.SETMEDIUMPROPERTIESRESPONSE = SETMEDIUMPROPERTIESRESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETMEDIUMPROPERTIESRESPONSE
    {
    }

    /// <summary>
    /// Request half of the medium-list query, whose response further down is one of the few body
    /// classes with members.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getMediumListRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETMEDIUMLISTREQUEST GETMEDIUMLISTREQUEST;

        public getMediumListRequest1()
        {
        }

        public getMediumListRequest1(GETMEDIUMLISTREQUEST GETMEDIUMLISTREQUEST)
        {
            this.GETMEDIUMLISTREQUEST = GETMEDIUMLISTREQUEST;
        }
    }

    /// <summary>
    /// The list request takes no filter, because its body class has no members.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETMEDIUMLISTREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getMediumListResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETMEDIUMLISTRESPONSE GETMEDIUMLISTRESPONSE;

        public getMediumListResponse1()
        {
        }

        public getMediumListResponse1(GETMEDIUMLISTRESPONSE GETMEDIUMLISTRESPONSE)
        {
            this.GETMEDIUMLISTRESPONSE = GETMEDIUMLISTRESPONSE;
        }
    }

    /// <summary>
    /// Attributes and elements are sequenced separately: outcome is an attribute, so only
    /// MediumList uses Order, and XmlSerializer requires Order on every element member once any of
    /// them has it.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETMEDIUMLISTRESPONSE
    {
        /// <summary>
        /// XmlAttribute sets no name, so the attribute is the lower-case outcome on the response
        /// element itself, parsed from its text into Outcome.
        /// </summary>
        [XmlAttribute]
        public Outcome outcome { get; set; }

        /// <summary>
        /// Child element MediumList, in the paper-management namespace that the class's XmlType
        /// sets; if it is missing, the property stays at its default.
        /// </summary>
        [XmlElement(Order = 1)]
        public MediumList MediumList { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class getMediumCategoryListRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETMEDIUMCATEGORYLISTREQUEST GETMEDIUMCATEGORYLISTREQUEST;

        public getMediumCategoryListRequest1()
        {
        }

        public getMediumCategoryListRequest1(GETMEDIUMCATEGORYLISTREQUEST GETMEDIUMCATEGORYLISTREQUEST)
        {
            this.GETMEDIUMCATEGORYLISTREQUEST = GETMEDIUMCATEGORYLISTREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETMEDIUMCATEGORYLISTREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getMediumCategoryListResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETMEDIUMCATEGORYLISTRESPONSE GETMEDIUMCATEGORYLISTRESPONSE;

        public getMediumCategoryListResponse1()
        {
        }

        public getMediumCategoryListResponse1(GETMEDIUMCATEGORYLISTRESPONSE GETMEDIUMCATEGORYLISTRESPONSE)
        {
            this.GETMEDIUMCATEGORYLISTRESPONSE = GETMEDIUMCATEGORYLISTRESPONSE;
        }
    }

    /// <summary>
    /// The category-list request and reply bodies are both empty mappings.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETMEDIUMCATEGORYLISTRESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getMediumListVersionRequest1
    {
        /// <summary>
        /// Only the body field's name and namespace reach the wire; the constructors below merely
        /// set the field or leave it null.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETMEDIUMLISTVERSIONREQUEST GETMEDIUMLISTVERSIONREQUEST;

        public getMediumListVersionRequest1()
        {
        }

        public getMediumListVersionRequest1(GETMEDIUMLISTVERSIONREQUEST GETMEDIUMLISTVERSIONREQUEST)
        {
            this.GETMEDIUMLISTVERSIONREQUEST = GETMEDIUMLISTVERSIONREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETMEDIUMLISTVERSIONREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getMediumListVersionResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETMEDIUMLISTVERSIONRESPONSE GETMEDIUMLISTVERSIONRESPONSE;

        public getMediumListVersionResponse1()
        {
        }

        public getMediumListVersionResponse1(GETMEDIUMLISTVERSIONRESPONSE GETMEDIUMLISTVERSIONRESPONSE)
        {
            this.GETMEDIUMLISTVERSIONRESPONSE = GETMEDIUMLISTVERSIONRESPONSE;
        }
    }

    /// <summary>
    /// The version reply maps no version value, so none can be read from it.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETMEDIUMLISTVERSIONRESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getProfileRequest1
    {
        /// <summary>
        /// Carries GETPROFILEREQUEST, the only request body class here that has fields.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETPROFILEREQUEST GETPROFILEREQUEST;

        public getProfileRequest1()
        {
        }

        public getProfileRequest1(GETPROFILEREQUEST GETPROFILEREQUEST)
        {
            this.GETPROFILEREQUEST = GETPROFILEREQUEST;
        }
    }

    /// <summary>
    /// Explicit Order fixes the written sequence, with MediumId before Key; profileId is an
    /// attribute and takes no Order.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETPROFILEREQUEST
    {
        /// <summary>
        /// A null MediumId is left out of the request rather than sent as an empty element, since
        /// IsNullable is not set.
        /// </summary>
        [XmlElement(Order = 0)]
        public string MediumId { get; set; }

        /// <summary>
        /// Written second, as element Key in the paper-management namespace.
        /// </summary>
        [XmlElement(Order = 1)]
        public ProfilingKey Key { get; set; }

        /// <summary>
        /// Written only when profileIdSpecified is true, by XmlSerializer's {name}Specified
        /// convention: setting profileId alone, with the flag still false, sends no attribute.
        /// </summary>
        [XmlAttribute]
        public PublicIccEnum profileId { get; set; }

        /// <summary>
        /// XmlIgnore keeps the flag off the wire; when such XML is read, the serializer sets it to
        /// true if the attribute is present.
        /// </summary>
        [XmlIgnore]
        public bool profileIdSpecified { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class getProfileResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETPROFILERESPONSE GETPROFILERESPONSE;

        public getProfileResponse1()
        {
        }

        public getProfileResponse1(GETPROFILERESPONSE GETPROFILERESPONSE)
        {
            this.GETPROFILERESPONSE = GETPROFILERESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETPROFILERESPONSE
    {
        /// <summary>
        /// Read from the outcome attribute independently of ProfileContents; nothing in this class
        /// ties the two together.
        /// </summary>
        [XmlAttribute]
        public Outcome outcome { get; set; }

        /// <summary>
        /// base64Binary makes the bytes travel as Base64 text, four characters for every three
        /// bytes, so bytes 01 02 03 become AQID; a null array omits the element and an empty array
        /// gives an empty element.
        /// </summary>
        [XmlElement(DataType = "base64Binary", Order = 1)]
        public byte[] ProfileContents { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class setProfileRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETPROFILEREQUEST SETPROFILEREQUEST;

        public setProfileRequest1()
        {
        }

        public setProfileRequest1(SETPROFILEREQUEST SETPROFILEREQUEST)
        {
            this.SETPROFILEREQUEST = SETPROFILEREQUEST;
        }
    }

    /// <summary>
    /// The setProfile request maps no fields, unlike the getProfile request, so it sends only the
    /// empty element.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETPROFILEREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class setProfileResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETPROFILERESPONSE SETPROFILERESPONSE;

        public setProfileResponse1()
        {
        }

        public setProfileResponse1(SETPROFILERESPONSE SETPROFILERESPONSE)
        {
            this.SETPROFILERESPONSE = SETPROFILERESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETPROFILERESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class deleteProfileRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public DELETEPROFILEREQUEST DELETEPROFILEREQUEST;

        public deleteProfileRequest1()
        {
        }

        public deleteProfileRequest1(DELETEPROFILEREQUEST DELETEPROFILEREQUEST)
        {
            this.DELETEPROFILEREQUEST = DELETEPROFILEREQUEST;
        }
    }

    /// <summary>
    /// deleteProfile carries no medium or profile fields in this mapping, so its element is sent
    /// empty.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class DELETEPROFILEREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class deleteProfileResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public DELETEPROFILERESPONSE DELETEPROFILERESPONSE;

        public deleteProfileResponse1()
        {
        }

        public deleteProfileResponse1(DELETEPROFILERESPONSE DELETEPROFILERESPONSE)
        {
            this.DELETEPROFILERESPONSE = DELETEPROFILERESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class DELETEPROFILERESPONSE
    {
    }

    /// <summary>
    /// The profile-list request, like most requests here, sends its element with no content.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getProfileListRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETPROFILELISTREQUEST GETPROFILELISTREQUEST;

        public getProfileListRequest1()
        {
        }

        public getProfileListRequest1(GETPROFILELISTREQUEST GETPROFILELISTREQUEST)
        {
            this.GETPROFILELISTREQUEST = GETPROFILELISTREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETPROFILELISTREQUEST
    {
    }

    /// <summary>
    /// Response wrapper for the profile-list query; its body class below maps no list, so any
    /// entries returned are not kept.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getProfileListResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETPROFILELISTRESPONSE GETPROFILELISTRESPONSE;

        public getProfileListResponse1()
        {
        }

        public getProfileListResponse1(GETPROFILELISTRESPONSE GETPROFILELISTRESPONSE)
        {
            this.GETPROFILELISTRESPONSE = GETPROFILELISTRESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETPROFILELISTRESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getCurrentLoadedMediaRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETCURRENTLOADEDMEDIAREQUEST GETCURRENTLOADEDMEDIAREQUEST;

        public getCurrentLoadedMediaRequest1()
        {
        }

        public getCurrentLoadedMediaRequest1(GETCURRENTLOADEDMEDIAREQUEST GETCURRENTLOADEDMEDIAREQUEST)
        {
            this.GETCURRENTLOADEDMEDIAREQUEST = GETCURRENTLOADEDMEDIAREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETCURRENTLOADEDMEDIAREQUEST
    {
    }

    /// <summary>
    /// Same pattern for the loaded-media query: the reply's element is read, but its class has no
    /// members to fill.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getCurrentLoadedMediaResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETCURRENTLOADEDMEDIARESPONSE GETCURRENTLOADEDMEDIARESPONSE;

        public getCurrentLoadedMediaResponse1()
        {
        }

        public getCurrentLoadedMediaResponse1(GETCURRENTLOADEDMEDIARESPONSE GETCURRENTLOADEDMEDIARESPONSE)
        {
            this.GETCURRENTLOADEDMEDIARESPONSE = GETCURRENTLOADEDMEDIARESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETCURRENTLOADEDMEDIARESPONSE
    {
    }

    /// <summary>
    /// This pair has no 1 suffix; with IsWrapped = false the class name stays off the wire, so only
    /// C# references depend on it.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getCurrentICCProfilerStatusRequest
    {
        /// <summary>
        /// The element is named exactly as this field, so the field name must match the element
        /// name that the service's schema uses.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETCURRENTICCPROFILRSTATUSREQUEST GETCURRENTICCPROFILRSTATUSREQUEST;

        public getCurrentICCProfilerStatusRequest()
        {
        }

        public getCurrentICCProfilerStatusRequest(GETCURRENTICCPROFILRSTATUSREQUEST GETCURRENTICCPROFILRSTATUSREQUEST)
        {
            this.GETCURRENTICCPROFILRSTATUSREQUEST = GETCURRENTICCPROFILRSTATUSREQUEST;
        }
    }

    /// <summary>
    /// Empty request body: the status query sends no parameters.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETCURRENTICCPROFILRSTATUSREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getCurrentICCProfilerStatusResponse
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETCURRENTICCPROFILRSTATUSRESPONSE GETCURRENTICCPROFILRSTATUSRESPONSE;

        public getCurrentICCProfilerStatusResponse()
        {
        }

        public getCurrentICCProfilerStatusResponse(GETCURRENTICCPROFILRSTATUSRESPONSE GETCURRENTICCPROFILRSTATUSRESPONSE)
        {
            this.GETCURRENTICCPROFILRSTATUSRESPONSE = GETCURRENTICCPROFILRSTATUSRESPONSE;
        }
    }

    /// <summary>
    /// The status reply maps no fields, so no status details are read from it.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETCURRENTICCPROFILRSTATUSRESPONSE
    {
    }

    /// <summary>
    /// restoreICCProfile follows the same unwrapped shape, with an empty request body.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class restoreICCProfileRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public RESTOREICCPROFILEREQUEST RESTOREICCPROFILEREQUEST;

        public restoreICCProfileRequest1()
        {
        }

        public restoreICCProfileRequest1(RESTOREICCPROFILEREQUEST RESTOREICCPROFILEREQUEST)
        {
            this.RESTOREICCPROFILEREQUEST = RESTOREICCPROFILEREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class RESTOREICCPROFILEREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class restoreICCProfileResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public RESTOREICCPROFILERESPONSE RESTOREICCPROFILERESPONSE;

        public restoreICCProfileResponse1()
        {
        }

        public restoreICCProfileResponse1(RESTOREICCPROFILERESPONSE RESTOREICCPROFILERESPONSE)
        {
            this.RESTOREICCPROFILERESPONSE = RESTOREICCPROFILERESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class RESTOREICCPROFILERESPONSE
    {
    }

    /// <summary>
    /// setDefaultPaperPreset, like the other set operations here, sends an empty body element.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class setDefaultPaperPresetRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETDEFAULTPAPERPRESETREQUEST SETDEFAULTPAPERPRESETREQUEST;

        public setDefaultPaperPresetRequest1()
        {
        }

        public setDefaultPaperPresetRequest1(SETDEFAULTPAPERPRESETREQUEST SETDEFAULTPAPERPRESETREQUEST)
        {
            this.SETDEFAULTPAPERPRESETREQUEST = SETDEFAULTPAPERPRESETREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETDEFAULTPAPERPRESETREQUEST
    {
    }

    /// <summary>
    /// Reply wrapper for setDefaultPaperPreset; its body, like the request's, is an empty mapping.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class setDefaultPaperPresetResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETDEFAULTPAPERPRESETRESPONSE SETDEFAULTPAPERPRESETRESPONSE;

        public setDefaultPaperPresetResponse1()
        {
        }

        public setDefaultPaperPresetResponse1(SETDEFAULTPAPERPRESETRESPONSE SETDEFAULTPAPERPRESETRESPONSE)
        {
            this.SETDEFAULTPAPERPRESETRESPONSE = SETDEFAULTPAPERPRESETRESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETDEFAULTPAPERPRESETRESPONSE
    {
    }

    [MessageContract(IsWrapped = false)]
    public class setIdentificationPropertiesRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETIDENTIFICATIONPROPERTIESREQUEST SETIDENTIFICATIONPROPERTIESREQUEST;

        public setIdentificationPropertiesRequest1()
        {
        }

        public setIdentificationPropertiesRequest1(SETIDENTIFICATIONPROPERTIESREQUEST SETIDENTIFICATIONPROPERTIESREQUEST)
        {
            this.SETIDENTIFICATIONPROPERTIESREQUEST = SETIDENTIFICATIONPROPERTIESREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETIDENTIFICATIONPROPERTIESREQUEST
    {
    }

    /// <summary>
    /// Reply wrapper for setIdentificationProperties; the response body holds no members.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class setIdentificationPropertiesResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public SETIDENTIFICATIONPROPERTIESRESPONSE SETIDENTIFICATIONPROPERTIESRESPONSE;

        public setIdentificationPropertiesResponse1()
        {
        }

        public setIdentificationPropertiesResponse1(SETIDENTIFICATIONPROPERTIESRESPONSE SETIDENTIFICATIONPROPERTIESRESPONSE)
        {
            this.SETIDENTIFICATIONPROPERTIESRESPONSE = SETIDENTIFICATIONPROPERTIESRESPONSE;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class SETIDENTIFICATIONPROPERTIESRESPONSE
    {
    }

    /// <summary>
    /// The get and set identification-properties pairs share one shape, and neither body class maps
    /// any property.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getIdentificationPropertiesRequest1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETIDENTIFICATIONPROPERTIESREQUEST GETIDENTIFICATIONPROPERTIESREQUEST;

        public getIdentificationPropertiesRequest1()
        {
        }

        public getIdentificationPropertiesRequest1(GETIDENTIFICATIONPROPERTIESREQUEST GETIDENTIFICATIONPROPERTIESREQUEST)
        {
            this.GETIDENTIFICATIONPROPERTIESREQUEST = GETIDENTIFICATIONPROPERTIESREQUEST;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETIDENTIFICATIONPROPERTIESREQUEST
    {
    }

    [MessageContract(IsWrapped = false)]
    public class getIdentificationPropertiesResponse1
    {
        [MessageBodyMember(Namespace = "http://www.bpo.hp.com/PaperManagement", Order = 0)]
        public GETIDENTIFICATIONPROPERTIESRESPONSE GETIDENTIFICATIONPROPERTIESRESPONSE;

        public getIdentificationPropertiesResponse1()
        {
        }

        public getIdentificationPropertiesResponse1(GETIDENTIFICATIONPROPERTIESRESPONSE GETIDENTIFICATIONPROPERTIESRESPONSE)
        {
            this.GETIDENTIFICATIONPROPERTIESRESPONSE = GETIDENTIFICATIONPROPERTIESRESPONSE;
        }
    }

    /// <summary>
    /// The identification-properties reply maps no members, so no properties are read into it.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/PaperManagement")]
    public class GETIDENTIFICATIONPROPERTIESRESPONSE
    {
    }

    /// <summary>
    /// Unlike the anonymous body types, this is a named XML type in the engine-operations
    /// namespace, so its own child elements would default to that namespace rather than the
    /// paper-management one.
    /// </summary>
    [XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
    public class PaperDetailList
    {
    }

    /// <summary>
    /// Same named-type mapping as PaperDetailList, with no members.
    /// </summary>
    [XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
    public class PrintModeList
    {
    }

    /// <summary>
    /// Fixed and variable medium properties are separate named types in the engine-operations
    /// namespace.
    /// </summary>
    [XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
    public class FixedMediumProperties
    {
    }

    /// <summary>
    /// Mapped like FixedMediumProperties, as a named type whose elements would default to the
    /// engine-operations namespace.
    /// </summary>
    [XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
    public class VariableMediumProperties
    {
    }
}
