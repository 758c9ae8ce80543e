namespace IccLionConnector.Services
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.bpo.hp.com/Languages")]
    public enum Language
    {

        en_US,

        fr_FR,

        it_IT,

        de_DE,

        es_ES,

        ca_ES,

        pt_PT,

        ja_JP,

        ko_KR,

        zh_CN,

        zh_TW,

        ru_RU,

        pl_PL,

        nl_NL,

        tr_TR,

        sv_SE,
    }
}
