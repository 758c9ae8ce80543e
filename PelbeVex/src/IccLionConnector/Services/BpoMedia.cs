using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace IccLionConnector.Services;

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class Profile
{

    private ProfilingKey selectorsField;

    private string mediumIdField;

    private string iccIdField;

    private string revisionField;

    private string iccNameField;

    private XmlElement extensionField;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public ProfilingKey Selectors
    {
        get
        {
            return this.selectorsField;
        }
        set
        {
            this.selectorsField = value;
        }
    }

    [XmlElement(Order = 1)]
    public string mediumId
    {
        get
        {
            return this.mediumIdField;
        }
        set
        {
            this.mediumIdField = value;
        }
    }

    [XmlElement(Order = 2)]
    public string iccId
    {
        get
        {
            return this.iccIdField;
        }
        set
        {
            this.iccIdField = value;
        }
    }

    [XmlElement(Order = 3)]
    public string Revision
    {
        get
        {
            return this.revisionField;
        }
        set
        {
            this.revisionField = value;
        }
    }

    [XmlElement(Order = 4)]
    public string iccName
    {
        get
        {
            return this.iccNameField;
        }
        set
        {
            this.iccNameField = value;
        }
    }

    [XmlElement(Order = 5)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class ProfilingKey
{

    private string qualityField;

    private string glossEnhancerField;

    private string maximumDetailField;

    private string extraPassesField;

    private ColorSpacesEnum colorSpaceField;

    private bool colorSpaceFieldSpecified;

    private string econofastField;

    private XmlElement extensionField;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public string Quality
    {
        get
        {
            return this.qualityField;
        }
        set
        {
            this.qualityField = value;
        }
    }

    [XmlElement(Order = 1)]
    public string GlossEnhancer
    {
        get
        {
            return this.glossEnhancerField;
        }
        set
        {
            this.glossEnhancerField = value;
        }
    }

    [XmlElement(Order = 2)]
    public string MaximumDetail
    {
        get
        {
            return this.maximumDetailField;
        }
        set
        {
            this.maximumDetailField = value;
        }
    }

    [XmlElement(Order = 3)]
    public string ExtraPasses
    {
        get
        {
            return this.extraPassesField;
        }
        set
        {
            this.extraPassesField = value;
        }
    }

    [XmlElement(Order = 4)]
    public ColorSpacesEnum ColorSpace
    {
        get
        {
            return this.colorSpaceField;
        }
        set
        {
            this.colorSpaceField = value;
        }
    }

    [XmlIgnore()]
    public bool ColorSpaceSpecified
    {
        get
        {
            return this.colorSpaceFieldSpecified;
        }
        set
        {
            this.colorSpaceFieldSpecified = value;
        }
    }

    [XmlElement(Order = 5)]
    public string Econofast
    {
        get
        {
            return this.econofastField;
        }
        set
        {
            this.econofastField = value;
        }
    }

    [XmlElement(Order = 6)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class ProfilingList
{

    private Profile[] profileField;

    private XmlElement extensionField;

    private XmlAttribute[] anyAttrField;

    [XmlElement("Profile", Order = 0)]
    public Profile[] Profile
    {
        get
        {
            return this.profileField;
        }
        set
        {
            this.profileField = value;
        }
    }

    [XmlElement(Order = 1)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class MediumList
{

    private string versionField;

    private Medium[] mediumField;

    private XmlElement extensionField;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public string Version
    {
        get
        {
            return this.versionField;
        }
        set
        {
            this.versionField = value;
        }
    }

    [XmlElement("Medium", Order = 1)]
    public Medium[] Medium
    {
        get
        {
            return this.mediumField;
        }
        set
        {
            this.mediumField = value;
        }
    }

    [XmlElement(Order = 2)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class Medium
{

    private string mediumIdField;

    private string versionField;

    private string mediaChecksumField;

    private string revisionField;

    private string wsRevisionField;

    private string categoryIdField;

    private string billingTypeIdField;

    private bool factoryField;

    private string vendorField;

    private MediumLocalization localizationField;

    private CategoryLocalization categoryLocalizationField;

    private string donorIdField;

    private MediumCalibration calibrationField;

    private bool visibleField;

    private bool visibleFieldSpecified;

    private bool protectedPaperField;

    private bool protectedPaperFieldSpecified;

    private ProfilingTicket[] profilingTicketField;

    private bool lockedField;

    private bool lockedFieldSpecified;

    private MediumProperties propertiesField;

    private PaperDetailList detailsField;

    private PrintModeList supportedPrintmodesHalftonePathField;

    private PrintModeList supportedPrintmodesContonePathField;

    private XmlElement extensionField;

    private string mediaKeyField;

    private string languageField;

    private string shortNameField;

    private string longNameField;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public string MediumId
    {
        get
        {
            return this.mediumIdField;
        }
        set
        {
            this.mediumIdField = value;
        }
    }

    [XmlElement(Order = 1)]
    public string Version
    {
        get
        {
            return this.versionField;
        }
        set
        {
            this.versionField = value;
        }
    }

    [XmlElement(Order = 2)]
    public string MediaChecksum
    {
        get
        {
            return this.mediaChecksumField;
        }
        set
        {
            this.mediaChecksumField = value;
        }
    }

    [XmlElement(Order = 3)]
    public string Revision
    {
        get
        {
            return this.revisionField;
        }
        set
        {
            this.revisionField = value;
        }
    }

    [XmlElement(Order = 4)]
    public string wsRevision
    {
        get
        {
            return this.wsRevisionField;
        }
        set
        {
            this.wsRevisionField = value;
        }
    }

    [XmlElement(Order = 5)]
    public string CategoryId
    {
        get
        {
            return this.categoryIdField;
        }
        set
        {
            this.categoryIdField = value;
        }
    }

    [XmlElement(Order = 6)]
    public string BillingTypeId
    {
        get
        {
            return this.billingTypeIdField;
        }
        set
        {
            this.billingTypeIdField = value;
        }
    }

    [XmlElement(Order = 7)]
    public bool factory
    {
        get
        {
            return this.factoryField;
        }
        set
        {
            this.factoryField = value;
        }
    }

    [XmlElement(Order = 8)]
    public string Vendor
    {
        get
        {
            return this.vendorField;
        }
        set
        {
            this.vendorField = value;
        }
    }

    [XmlElement(Order = 9)]
    public MediumLocalization Localization
    {
        get
        {
            return this.localizationField;
        }
        set
        {
            this.localizationField = value;
        }
    }

    [XmlElement(Order = 10)]
    public CategoryLocalization CategoryLocalization
    {
        get
        {
            return this.categoryLocalizationField;
        }
        set
        {
            this.categoryLocalizationField = value;
        }
    }

    [XmlElement(Order = 11)]
    public string DonorId
    {
        get
        {
            return this.donorIdField;
        }
        set
        {
            this.donorIdField = value;
        }
    }

    [XmlElement(Order = 12)]
    public MediumCalibration Calibration
    {
        get
        {
            return this.calibrationField;
        }
        set
        {
            this.calibrationField = value;
        }
    }

    [XmlElement(Order = 13)]
    public bool Visible
    {
        get
        {
            return this.visibleField;
        }
        set
        {
            this.visibleField = value;
        }
    }

    [XmlIgnore()]
    public bool VisibleSpecified
    {
        get
        {
            return this.visibleFieldSpecified;
        }
        set
        {
            this.visibleFieldSpecified = value;
        }
    }

    [XmlElement(Order = 14)]
    public bool ProtectedPaper
    {
        get
        {
            return this.protectedPaperField;
        }
        set
        {
            this.protectedPaperField = value;
        }
    }

    [XmlIgnore()]
    public bool ProtectedPaperSpecified
    {
        get
        {
            return this.protectedPaperFieldSpecified;
        }
        set
        {
            this.protectedPaperFieldSpecified = value;
        }
    }

    [XmlElement("ProfilingTicket", Order = 15)]
    public ProfilingTicket[] ProfilingTicket
    {
        get
        {
            return this.profilingTicketField;
        }
        set
        {
            this.profilingTicketField = value;
        }
    }

    [XmlElement(Order = 16)]
    public bool Locked
    {
        get
        {
            return this.lockedField;
        }
        set
        {
            this.lockedField = value;
        }
    }

    [XmlIgnore()]
    public bool LockedSpecified
    {
        get
        {
            return this.lockedFieldSpecified;
        }
        set
        {
            this.lockedFieldSpecified = value;
        }
    }

    [XmlElement(Order = 17)]
    public MediumProperties Properties
    {
        get
        {
            return this.propertiesField;
        }
        set
        {
            this.propertiesField = value;
        }
    }

    [XmlElement(Order = 18)]
    public PaperDetailList Details
    {
        get
        {
            return this.detailsField;
        }
        set
        {
            this.detailsField = value;
        }
    }

    [XmlElement(Order = 19)]
    public PrintModeList supportedPrintmodesHalftonePath
    {
        get
        {
            return this.supportedPrintmodesHalftonePathField;
        }
        set
        {
            this.supportedPrintmodesHalftonePathField = value;
        }
    }

    [XmlElement(Order = 20)]
    public PrintModeList supportedPrintmodesContonePath
    {
        get
        {
            return this.supportedPrintmodesContonePathField;
        }
        set
        {
            this.supportedPrintmodesContonePathField = value;
        }
    }

    [XmlElement(Order = 21)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAttribute()]
    public string MediaKey
    {
        get
        {
            return this.mediaKeyField;
        }
        set
        {
            this.mediaKeyField = value;
        }
    }

    [XmlAttribute(DataType = "language")]
    public string language
    {
        get
        {
            return this.languageField;
        }
        set
        {
            this.languageField = value;
        }
    }

    [XmlAttribute()]
    public string shortName
    {
        get
        {
            return this.shortNameField;
        }
        set
        {
            this.shortNameField = value;
        }
    }

    [XmlAttribute()]
    public string longName
    {
        get
        {
            return this.longNameField;
        }
        set
        {
            this.longNameField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class MediumLocalization
{

    private string nameField;

    private string vendorField;

    private string shortNameField;

    private XmlElement extensionField;

    private Language languageField;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public string Name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    [XmlElement(Order = 1)]
    public string Vendor
    {
        get
        {
            return this.vendorField;
        }
        set
        {
            this.vendorField = value;
        }
    }

    [XmlElement(Order = 2)]
    public string ShortName
    {
        get
        {
            return this.shortNameField;
        }
        set
        {
            this.shortNameField = value;
        }
    }

    [XmlElement(Order = 3)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAttribute()]
    public Language language
    {
        get
        {
            return this.languageField;
        }
        set
        {
            this.languageField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class CategoryLocalization
{

    private Language languageField;

    private bool languageFieldSpecified;

    private string idField;

    private string nameField;

    private string shortNameField;

    private string valueField;

    [XmlAttribute()]
    public Language Language
    {
        get
        {
            return this.languageField;
        }
        set
        {
            this.languageField = value;
        }
    }

    [XmlIgnore()]
    public bool LanguageSpecified
    {
        get
        {
            return this.languageFieldSpecified;
        }
        set
        {
            this.languageFieldSpecified = value;
        }
    }

    [XmlAttribute()]
    public string Id
    {
        get
        {
            return this.idField;
        }
        set
        {
            this.idField = value;
        }
    }

    [XmlAttribute()]
    public string Name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    [XmlAttribute()]
    public string ShortName
    {
        get
        {
            return this.shortNameField;
        }
        set
        {
            this.shortNameField = value;
        }
    }

    [XmlText()]
    public string Value
    {
        get
        {
            return this.valueField;
        }
        set
        {
            this.valueField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class MediumCalibration
{

    private XmlElement extensionField;

    private System.DateTime dateField;

    private bool dateFieldSpecified;

    private bool obsoleteField;

    private bool obsoleteFieldSpecified;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAttribute(DataType = "date")]
    public System.DateTime date
    {
        get
        {
            return this.dateField;
        }
        set
        {
            this.dateField = value;
        }
    }

    [XmlIgnore()]
    public bool dateSpecified
    {
        get
        {
            return this.dateFieldSpecified;
        }
        set
        {
            this.dateFieldSpecified = value;
        }
    }

    [XmlAttribute()]
    public bool obsolete
    {
        get
        {
            return this.obsoleteField;
        }
        set
        {
            this.obsoleteField = value;
        }
    }

    [XmlIgnore()]
    public bool obsoleteSpecified
    {
        get
        {
            return this.obsoleteFieldSpecified;
        }
        set
        {
            this.obsoleteFieldSpecified = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class ProfilingTicket
{

    private ProfilingKey keyField;

    private XmlElement extensionField;

    private System.DateTime dateField;

    private bool dateFieldSpecified;

    private string iccNameField;

    private string uuidField;

    private bool customField;

    private bool customFieldSpecified;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public ProfilingKey Key
    {
        get
        {
            return this.keyField;
        }
        set
        {
            this.keyField = value;
        }
    }

    [XmlElement(Order = 1)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAttribute(DataType = "date")]
    public System.DateTime date
    {
        get
        {
            return this.dateField;
        }
        set
        {
            this.dateField = value;
        }
    }

    [XmlIgnore()]
    public bool dateSpecified
    {
        get
        {
            return this.dateFieldSpecified;
        }
        set
        {
            this.dateFieldSpecified = value;
        }
    }

    [XmlAttribute()]
    public string iccName
    {
        get
        {
            return this.iccNameField;
        }
        set
        {
            this.iccNameField = value;
        }
    }

    [XmlAttribute()]
    public string uuid
    {
        get
        {
            return this.uuidField;
        }
        set
        {
            this.uuidField = value;
        }
    }

    [XmlAttribute()]
    public bool custom
    {
        get
        {
            return this.customField;
        }
        set
        {
            this.customField = value;
        }
    }

    [XmlIgnore()]
    public bool customSpecified
    {
        get
        {
            return this.customFieldSpecified;
        }
        set
        {
            this.customFieldSpecified = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}

[Serializable()]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.bpo.hp.com/EngineOperations")]
public class MediumProperties
{

    private FixedMediumProperties fixedField;

    private VariableMediumProperties variableField;

    private XmlElement extensionField;

    private XmlAttribute[] anyAttrField;

    [XmlElement(Order = 0)]
    public FixedMediumProperties Fixed
    {
        get
        {
            return this.fixedField;
        }
        set
        {
            this.fixedField = value;
        }
    }

    [XmlElement(Order = 1)]
    public VariableMediumProperties Variable
    {
        get
        {
            return this.variableField;
        }
        set
        {
            this.variableField = value;
        }
    }

    [XmlElement(Order = 2)]
    public XmlElement Extension
    {
        get
        {
            return this.extensionField;
        }
        set
        {
            this.extensionField = value;
        }
    }

    [XmlAnyAttribute()]
    public XmlAttribute[] AnyAttr
    {
        get
        {
            return this.anyAttrField;
        }
        set
        {
            this.anyAttrField = value;
        }
    }
}
