namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators
{
    public enum HPDIIMessageBoxType
    {
        Error,
        Warning,
        Info,
    }

    public enum HPDIIButtonBoxType
    {
        Ok,
        Close,
        YesNo,
        YesCancel,
        ContinueCancel,
    }

    /// <summary>
    /// Kind of promotion, taken from the start of the promotion id.
    /// </summary>
    public enum HPDIIPromotionType
    {
        Unknown,
        Machan,
        SmartApp,
        HPSA,
    }
}
