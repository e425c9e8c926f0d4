namespace TelraTor
{
    // The message, caption and log texts the panels read from these holders are among the
    // program's hidden strings (see Support.StringResourceTable): their text is not in the code,
    // so, like every string-table lookup, each value here is an empty string.

    internal static class Constants
    {
        internal static readonly string sPreparingErrorMessage = string.Empty;
        internal static readonly string sPreviewingEffectMessage = string.Empty;
        internal static readonly string sFrostyMessage1010 = string.Empty;
        internal static readonly string sEffectFreezeError1020 = string.Empty;
        internal static readonly string sBalanceColorsApplied = string.Empty;
        internal static readonly string sBalanceColorsTitle1160 = string.Empty;
        internal static readonly string slidersLogMessage = string.Empty;
        internal static readonly string slidersLogAssignValue = string.Empty;
    }

    internal static class Names
    {
        internal static readonly string gsErrorOccurred1002 = string.Empty;
        internal static readonly string gsImageFilesUpdated1003 = string.Empty;
    }

    internal static class ProID
    {
        internal static readonly string SmartStudio8 = string.Empty;
    }

    internal static class CLN
    {
        internal static readonly string sNormalLog = string.Empty;
        internal static readonly string sValueLog = string.Empty;
        internal static readonly string sApplyLog = string.Empty;
    }

    internal static class GlobalData
    {
        internal static readonly string ErrorReport = string.Empty;
    }

    internal static class constant
    {
        internal static readonly string strLoadItem = string.Empty;
    }

    internal static class Alerts
    {
        internal static readonly string lblSeparator = string.Empty;
    }

    internal static class StringLiterl
    {
        internal static readonly string GlowBorder_UpdatePaintValues = string.Empty;
    }

    internal static class collaboratorEMail
    {
        internal static readonly string UnhandledException = string.Empty;
    }

    internal static class Licensing
    {
        internal static readonly string ApplicationName = string.Empty;
        internal static readonly string NewMessage = string.Empty;
    }

    internal static class ResourcesString
    {
        internal static readonly string ActionPowerStudio = string.Empty;
        internal static readonly string GetEmptyimg = string.Empty;
    }

    internal static class csGlobalRes
    {
        internal static readonly string _14 = string.Empty;
        internal static readonly string _46 = string.Empty;
        internal static readonly string _184 = string.Empty;
        internal static readonly string _296 = string.Empty;
        internal static readonly string _297 = string.Empty;
        internal static readonly string _298 = string.Empty;
        internal static readonly string _357 = string.Empty;
        internal static readonly string _383 = string.Empty;
        internal static readonly string _384 = string.Empty;
        internal static readonly string _385 = string.Empty;
    }

    /// <summary>Named messages of the log and dialog texts.</summary>
    internal static class GUI_Message
    {
        internal static string Module(string name) { return string.Empty; }
        internal static string Action(string name) { return string.Empty; }
    }

    internal enum ResourceId
    {
        ActionPowerStudio_PowerStudio_TITLE,
        ActionPowerStudio_PowerStudio_SetImageToviewers_Format_of_image_is_invalid_,
        ActionPowerStudio_PowerStudio_AurigmaChangeEffects_Open_Image_to_apply_effects_,
        ActionPowerStudio_PowerStudio_HUEEffect_Hue_effect_cannot_be_applied_to_a_grayscale_image_,
        ActionPowerStudio_PowerStudio_SATURATIONEffect_Saturation_effect_cannot_be_applied_to_a_grayscale_image_,
    }

    internal static class LogCryptoLite
    {
        internal static class LogEvents
        {
            internal static readonly string UIEvents = string.Empty;
        }
    }

    internal static class IioResources
    {
        internal static string GetString(ResourceId id) { return string.Empty; }
    }
}

namespace TelraTor.Class
{
    internal static class resLog
    {
        internal static string GetString(string name) { return string.Empty; }
    }
}

namespace Support
{
    /// <summary>Base64 texts of registry key names; hidden, so empty.</summary>
    internal static class MagicControlsXP
    {
        internal static readonly string CC16 = string.Empty;
        internal static readonly string Remain = string.Empty;
    }

    internal static class HelperClass
    {
        internal static string Base64Decode(string text)
        {
            return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(text));
        }
    }
}
