using LogicNP.CryptoLogger;

namespace Support
{
    /// <summary>
    /// State shared by the add-in and the studio: the loggers and their sessions (set up by
    /// AddinModule.OnRibbonLoad), the processing and pending-effect flags, licence and capture state.
    /// </summary>
    internal static class AppState
    {
        // Loggers: ActiveSession writes logs.txt, SessionHost writes logs3DTEXT.txt.
        internal static Logger ActiveSession;
        internal static Logger SessionHost;
        internal static FileLogTarget ThreeDTextLogTarget;

        // Sessions of ActiveSession
        internal static Session Logger2;
        internal static Session DebugLog;
        internal static Session DebugLog2;
        internal static Session LightingLog;
        internal static Session MaterialLog;

        // Sessions of SessionHost
        internal static Session Log;
        internal static Session Logger;
        internal static Session AppErrorLog;

        // Sessions no code opens by name: they write to the main session of ActiveSession.
        internal static Session Logger3 { get { return ActiveSession.MainSession; } }
        internal static Session LogSession { get { return ActiveSession.MainSession; } }
        internal static Session ActivitySession { get { return ActiveSession.MainSession; } }

        internal static bool IsDebugMode;

        // Processing, painting and editing state
        internal static bool IsProcessing;
        internal static bool IsPaintNeeded;
        internal static bool IsLoading;
        internal static bool IsInitialized;
        internal static bool LoadCancelled;
        internal static bool isObjectEdited;
        internal static bool IsImageEdited;
        internal static bool IsStudioEdited;
        internal static bool IsResultSaved;
        internal static bool IsWorkspaceSaved;
        internal static bool IsSaveOrSwitchOnOpen;
        internal static bool isImageListSaved;
        internal static bool isThumbnailListSaved;
        internal static bool isProjectFileImported;
        internal static bool IsReturningSession;
        internal static bool pasteApply;
        internal static bool showingEffect;
        internal static bool EffectPanelActive;
        internal static bool AurigmaEffectFlag;
        internal static bool UndoAndRedo_ButtonsBlock;
        internal static bool Blnadd;
        internal static bool BackgroundChanged;
        internal static bool LayerChanged;
        internal static bool LayersModified;
        internal static bool ShowMultiLayers;
        internal static bool ThumbnailPanelReady;
        internal static bool designsLoaded;
        internal static bool IsUserLibraryActive;
        internal static bool IsSharedLibraryActive;
        internal static bool RadioBtnBackground;
        internal static bool IsTextTexture;
        internal static bool ThreeDTextBar;
        internal static bool ThreeDTextFlag;
        internal static bool _txtTrm;
        internal static bool IsBrandMode;
        internal static bool m_bIsConnected2PVault;
        internal static int DefaultExtraBgPicCount;

        // Effects waiting to be applied
        internal static bool UnderlayPending;
        internal static bool OverLayPending;
        internal static bool MaskTransformPending;
        internal static bool AlphaBlendPending;
        internal static bool PendingTransparencyLayer;

        // Licence state
        internal static bool RegistrationPending;
        internal static bool IsRegistered;
        internal static bool licenseValid;

        // Capture state
        internal static bool IsCaptureRequested;
        internal static bool IsScreenCaptureSelected;
        internal static int CaptureStage;
        internal static string LastHotkeyText;
    }
}
