namespace IccLionConnector.Services
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.bpo.hp.com/PublicIcc")]
    public enum PublicIccEnum
    {
        UNDEFINED,

        [System.Xml.Serialization.XmlEnumAttribute("INK-LIMIT")]
        INKLIMIT,

        [System.Xml.Serialization.XmlEnumAttribute("PRINTER-CMYK")]
        PRINTERCMYK,

        [System.Xml.Serialization.XmlEnumAttribute("PRINTER-RGB")]
        PRINTERRGB,

        PANTONE,

        [System.Xml.Serialization.XmlEnumAttribute("CMYK-PLUS")]
        CMYKPLUS,

        SRGBTOCMYK,

        ADOBERGBTOCMYK,

        DEVICERGBTOCMYK,

        SRGBTODRGB,

        ADOBERGBTODRGB,

        [System.Xml.Serialization.XmlEnumAttribute("PS-EMULATION")]
        PSEMULATION,

        SEPARATION,

        SEPARATION2,

        [System.Xml.Serialization.XmlEnumAttribute("SPECIAL-COLORS")]
        SPECIALCOLORS,

        [System.Xml.Serialization.XmlEnumAttribute("CMYK-PROFILING-DATA")]
        CMYKPROFILINGDATA,

        [System.Xml.Serialization.XmlEnumAttribute("RGB-PROFILING-DATA")]
        RGBPROFILINGDATA,

        [System.Xml.Serialization.XmlEnumAttribute("INK-COVERAGE")]
        INKCOVERAGE,

        DEVICECMYKTORGB,
    }
}
