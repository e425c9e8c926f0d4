// Stands in for the native display and file libraries' exports that Leadtools.ScreenCapture's Module1
// forwards to (Leadtools.Internal.LtDisExports: bitmap regions, painting, metafile conversion, double
// buffering, the magnifying glass; Leadtools.Internal.LtFilExports: compression, feed loading, comments,
// tags, markers, filters, resolutions). No capture uses them and this machine has no such display or
// file engine, so each call fails: it returns FAILURE (a null handle, or 0 where the result is a count).
using Leadtools.ScreenCapture.Internals;

namespace Leadtools.Internal
{
    public static unsafe class LtDisExports
    {
        public const int FAILURE = -1;

        public static int L_IsPtInBitmapRgn(_BITMAPHANDLE* pBitmap, int nRow, int nCol) { return FAILURE; }
        public static int L_OffsetBitmapRgn(_BITMAPHANDLE* pBitmap, int nRowOffset, int nColOffset) { return FAILURE; }
        public static int L_PaintRgnDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) { return FAILURE; }
        public static int L_PaintRgnDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount) { return FAILURE; }
        public static int L_SetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnColorRGBRange(_BITMAPHANDLE* pBitmap, uint crLower, uint crUpper, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnEllipse(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnFromMask(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _BITMAPHANDLE* pMask, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__* hRgn, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnPolygon(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagPOINT* pPoints, uint uPoints, uint uFillMode, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnRoundRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, int nWidthEllipse, int nHeightEllipse, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnCurve(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _CURVE* pCurve, uint uCombineMode) { return FAILURE; }
        public static int L_GetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData) { return FAILURE; }
        public static int L_SetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData, uint uCombineMode) { return FAILURE; }
        public static int L_SetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int bClip) { return FAILURE; }
        public static int L_GetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int* pbClip) { return FAILURE; }
        public static int L_GetBitmapRgnBoundsClip(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect) { return FAILURE; }
        public static int L_ConvertFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight) { return FAILURE; }
        public static int L_ChangeFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight) { return FAILURE; }
        public static void* L_ConvertToWMF(_BITMAPHANDLE* pBitmap) { return null; }
        public static void* L_ChangeToWMF(_BITMAPHANDLE* pBitmap) { return null; }
        public static int L_ConvertFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight) { return FAILURE; }
        public static int L_ChangeFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight) { return FAILURE; }
        public static void* L_ConvertToEMF(_BITMAPHANDLE* pBitmap) { return null; }
        public static void* L_ChangeToEMF(_BITMAPHANDLE* pBitmap) { return null; }
        public static int L_PaintDCOverlay(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) { return FAILURE; }
        public static int L_SetBitmapRgnBorder(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode) { return FAILURE; }
        public static int L_CalculatePaintModeRectangle(uint uSrcWidth, uint uSrcHeight, tagRECT* prcDestRect, uint uSizeMode, uint uHorzAlignMode, uint uVertAlignMode) { return FAILURE; }
        public static int L_PaintDCCMYKArray(HDC__* hDC, void** ppBitmapArray, uint uBitmapArrayCount, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, void* hClrHandle) { return FAILURE; }
        public static int L_DoubleBufferEnable(void* hDoubleBufferHandle, int bEnable) { return FAILURE; }
        public static int L_DoubleBufferCreateHandle(void** phDoubleBufferHandle) { return FAILURE; }
        public static int L_DoubleBufferDestroyHandle(void* hDoubleBufferHandle) { return FAILURE; }
        public static void* L_DoubleBufferBegin(void* hDoubleBufferHandle, HDC__* hDC, int cx, int cy) { return null; }
        public static int L_DoubleBufferEnd(void* hDoubleBufferHandle, HDC__* hDC) { return FAILURE; }
        public static int L_StopMagGlass(HWND__* hWnd) { return FAILURE; }
        public static int L_UpdateMagGlassRect(HWND__* hWnd, tagRECT* prcDst) { return FAILURE; }
        public static int L_UpdateMagGlassPaintFlags(HWND__* hWnd, uint uPaintFlags) { return FAILURE; }
        public static int L_UpdateMagGlass(HWND__* hWnd, uint* pColor, byte* pMaskPlane, int nMaskPlaneStart, int nMaskPlaneEnd, int bUpdateBitmap) { return FAILURE; }
        public static int L_UpdateMagGlassBitmap(HWND__* hWnd, _BITMAPHANDLE* pBitmap, int bUpdateBitmap) { return FAILURE; }
        public static int L_WindowHasMagGlass(HWND__* hWnd) { return 0; }
        public static int L_SetMagGlassPaintOptions(HWND__* hWnd, _MAGGLASSPAINTOPTIONS* pMagGlassPaintOptions) { return FAILURE; }
        public static int L_ShowMagGlass(HWND__* hWnd, int bShowMagGlass) { return FAILURE; }
        public static int L_SetMagGlassPos(HWND__* hWnd, int xPos, int yPos) { return FAILURE; }
        public static int L_UpdateMagGlassShape(HWND__* hWnd, uint uMagGlassShape, HRGN__* hMagGlassRgn) { return FAILURE; }
    }

    public static unsafe class LtFilExports
    {
        public const int FAILURE = -1;

        public static int L_CompressBuffer(byte* pBuffer) { return FAILURE; }
        public static int L_EndCompressBuffer() { return FAILURE; }
        public static int L_FeedLoad(void* hLoad, byte* pBuffer, uint dwBufferSize) { return FAILURE; }
        public static int L_GetComment(uint uType, byte* pComment, uint uLength) { return FAILURE; }
        public static int L_GetTag(ushort uTag, ushort* pType, uint* pCount, void* pData) { return FAILURE; }
        public static int L_SetComment(uint uType, byte* pComment, uint uLength) { return FAILURE; }
        public static void* L_GetLoadInfoCallbackData() { return null; }
        public static int L_SetLoadResolution(int nFormat, uint nWidth, uint nHeight) { return FAILURE; }
        public static int L_SetTag(ushort uTag, ushort uType, uint uCount, void* pData) { return FAILURE; }
        public static int L_StopFeedLoad(void* hLoad) { return FAILURE; }
        public static int L_StopDecompressBuffer(void* hDecompress) { return FAILURE; }
        public static int L_IgnoreFilters(char* pszFilters) { return FAILURE; }
        public static int L_PreLoadFilters(int nFixedFilters, int nCachedFilters, char* pszFilters) { return FAILURE; }
        public static int L_GetIgnoreFilters(char* pszFilters, uint uSize) { return FAILURE; }
        public static int L_GetPreLoadFilters(char* pszFilters, uint uSize, int* pnFixedFilters, int* pnCachedFilters) { return FAILURE; }
        public static int L_CreateMarkers(void** phMarkers) { return FAILURE; }
        public static int L_LoadMarkers(char* pszFilename, void** phMarkers, uint uFlags) { return FAILURE; }
        public static int L_FreeMarkers(void* hMarkers) { return FAILURE; }
        public static int L_SetMarkers(void* hMarkers, uint uFlags) { return FAILURE; }
        public static int L_GetMarkers(void** phMarkers, uint uFlags) { return FAILURE; }
        public static int L_DeleteMarker(void* hMarkers, uint uMarker, int nCount) { return FAILURE; }
        public static int L_InsertMarker(void* hMarkers, uint uIndex, uint uMarker, uint uMarkerSize, byte* pMarkerData) { return FAILURE; }
        public static int L_CopyMarkers(void** phMarkersDst, void* hMarkersSrc) { return FAILURE; }
        public static int L_GetMarkerCount(void* hMarkers, uint* puCount) { return FAILURE; }
        public static int L_GetMarker(void* hMarkers, uint uIndex, uint* puMarker, uint* puMarkerSize, byte* pMarkerData) { return FAILURE; }
        public static int L_DeleteMarkerIndex(void* hMarkers, uint uIndex) { return FAILURE; }
        public static int L_SaveData(void* pStruct, byte* pDataBuffer, uint ulBytes) { return FAILURE; }
        public static int L_StopSaveData(void* pStruct) { return FAILURE; }
        public static int L_SetGeoKey(ushort uTag, uint uType, uint uCount, void* pData) { return FAILURE; }
        public static int L_GetGeoKey(ushort uTag, uint* puType, uint* puCount, void* pData) { return FAILURE; }
        public static int L_GetLoadStatus() { return FAILURE; }
        public static int L_DecodeABIC(byte* pInputData, int nLength, byte** ppOutputData, int nAlign, int nWidth, int nHeight, int bBiLevel) { return FAILURE; }
        public static int L_EncodeABIC(byte* pInputData, int nAlign, int nWidth, int nHeight, byte** ppOutputData, int* pnLength, int bBiLevel) { return FAILURE; }
        public static int L_SetPNGTRNS(byte* pData, uint uSize) { return FAILURE; }
        public static uint L_GetPNGTRNS(byte* pData) { return 0; }
        public static int L_GetWMFResolution(int* lpXResolution, int* lpYResolution) { return FAILURE; }
        public static int L_SetPCDResolution(int nResolution) { return FAILURE; }
        public static int L_SetWMFResolution(int nXResolution, int nYResolution) { return FAILURE; }
        public static int L_GetPDFInitDir(char* pszInitDir, uint uBufSize) { return FAILURE; }
        public static int L_SetPDFInitDir(char* pszInitDir) { return FAILURE; }
    }
}
