/*
 * Gives the rest of the assembly one static entry point for native imaging calls. Each method
 * passes its arguments unchanged to a matching export in Leadtools.Internal.LtDisExports, to one
 * in LtFilExports, or to a Unicode Win32 function, and returns that result as is. No wrapper adds
 * checks, translates status codes or handles exceptions. Callers therefore own every buffer and
 * handle, and must keep managed memory pinned until the call returns. The only conversions are
 * pointer casts, which keep the address, so a null result becomes a null typed handle.
 */
using System.Runtime.InteropServices;
using System.Security;
using Leadtools.ScreenCapture.Internals;

internal partial class Module1
{
	/// <summary>
	/// The position is passed as nRow then nCol, the reverse of the x, y order used by the
	/// MagicWand and Border wrappers. Swapping the two at a call site would query the transposed
	/// position.
	/// </summary>
	internal static unsafe int L_IsPtInBitmapRgn(_BITMAPHANDLE* pBitmap, int nRow, int nCol)
	{
		return Leadtools.Internal.LtDisExports.L_IsPtInBitmapRgn(pBitmap, nRow, nCol);
	}
	/// <summary>
	/// The offsets are also row first, then column. The int result is the export's status, returned
	/// without interpretation.
	/// </summary>
	internal static unsafe int L_OffsetBitmapRgn(_BITMAPHANDLE* pBitmap, int nRowOffset, int nColOffset)
	{
		return Leadtools.Internal.LtDisExports.L_OffsetBitmapRgn(pBitmap, nRowOffset, nColOffset);
	}
	/// <summary>
	/// The source and destination rectangles each come with a clip rectangle, and all four are
	/// passed by address. uROP3 reaches the export untouched.
	/// </summary>
	internal static unsafe int L_PaintRgnDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
	{
		return Leadtools.Internal.LtDisExports.L_PaintRgnDC(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3);
	}
	/// <summary>
	/// Takes the same arguments as L_PaintRgnDC plus pBuffer, nRow and nCount, all forwarded as
	/// given. The caller's buffer must stay valid and fixed until the call returns.
	/// </summary>
	internal static unsafe int L_PaintRgnDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount)
	{
		return Leadtools.Internal.LtDisExports.L_PaintRgnDCBuffer(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount);
	}
	/// <summary>
	/// The colour and uCombineMode are plain uint values. This layer does not check which values
	/// the export accepts.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColor(pBitmap, crColor, uCombineMode);
	}
	/// <summary>
	/// crLower and crUpper are forwarded in that order. The wrapper neither compares nor reorders
	/// them.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnColorRGBRange(_BITMAPHANDLE* pBitmap, uint crLower, uint crUpper, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColorRGBRange(pBitmap, crLower, crUpper, uCombineMode);
	}
	/// <summary>
	/// The seed point is given as x, y, unlike the row, column order of L_IsPtInBitmapRgn.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnMagicWand(pBitmap, x, y, crLowerTolerance, crUpperTolerance, uCombineMode);
	}
	/// <summary>
	/// The shape setters all follow one pattern: the bitmap, an _RGNXFORM pointer, the shape data,
	/// then uCombineMode as the last argument.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnEllipse(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnEllipse(pBitmap, pXForm, pRect, uCombineMode);
	}
	/// <summary>
	/// pMask is a second bitmap handle passed alongside the target. Both are plain pointers, so
	/// neither bitmap is copied here.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnFromMask(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _BITMAPHANDLE* pMask, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnFromMask(pBitmap, pXForm, pMask, uCombineMode);
	}
	/// <summary>
	/// The wrapper neither duplicates nor releases hRgn.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__* hRgn, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnHandle(pBitmap, pXForm, hRgn, uCombineMode);
	}
	/// <summary>
	/// A raw pointer carries no length, so uPoints travels separately from pPoints and the two must
	/// agree.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnPolygon(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagPOINT* pPoints, uint uPoints, uint uFillMode, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnPolygon(pBitmap, pXForm, pPoints, uPoints, uFillMode, uCombineMode);
	}
	internal static unsafe int L_SetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRect(pBitmap, pXForm, pRect, uCombineMode);
	}
	/// <summary>
	/// nWidthEllipse and nHeightEllipse sit between the rectangle and uCombineMode.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnRoundRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, int nWidthEllipse, int nHeightEllipse, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRoundRect(pBitmap, pXForm, pRect, nWidthEllipse, nHeightEllipse, uCombineMode);
	}
	internal static unsafe int L_SetBitmapRgnCurve(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _CURVE* pCurve, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnCurve(pBitmap, pXForm, pCurve, uCombineMode);
	}
	/// <summary>
	/// A void* carries no size, so nDataSize tells the export how large pData is.
	/// L_SetBitmapRgnData takes the same pair plus uCombineMode, so data read here can be passed
	/// back in that shape.
	/// </summary>
	internal static unsafe int L_GetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnData(pBitmap, pXForm, nDataSize, pData);
	}
	internal static unsafe int L_SetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnData(pBitmap, pXForm, nDataSize, pData, uCombineMode);
	}
	/// <summary>
	/// bClip is an int rather than a bool, so whatever integer the caller supplies reaches the
	/// export as is.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int bClip)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnClip(pBitmap, bClip);
	}
	/// <summary>
	/// The clip state comes back through pbClip, while the return value stays the export's status.
	/// </summary>
	internal static unsafe int L_GetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int* pbClip)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnClip(pBitmap, pbClip);
	}
	/// <summary>
	/// The result is written into the caller's tagRECT at pRect.
	/// </summary>
	internal static unsafe int L_GetBitmapRgnBoundsClip(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBoundsClip(pBitmap, pXForm, pRect);
	}
	/// <summary>
	/// The From forms of the WMF and EMF wrappers take a width, a height and uStructSize and return
	/// an int status. The To forms return the metafile handle itself.
	/// </summary>
	internal static unsafe int L_ConvertFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ConvertFromWMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
	}
	internal static unsafe int L_ChangeFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ChangeFromWMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
	}
	internal static unsafe HMETAFILE__* L_ConvertToWMF(_BITMAPHANDLE* pBitmap)
	{
		// The export returns an untyped pointer, and the cast only retypes it, so a null result
		// stays null.
		void* result = Leadtools.Internal.LtDisExports.L_ConvertToWMF(pBitmap);
		return (HMETAFILE__*)result;
	}
	internal static unsafe HMETAFILE__* L_ChangeToWMF(_BITMAPHANDLE* pBitmap)
	{
		void* result = Leadtools.Internal.LtDisExports.L_ChangeToWMF(pBitmap);
		return (HMETAFILE__*)result;
	}
	/// <summary>
	/// The parameter is named hWmf, but its type is HENHMETAFILE__*.
	/// </summary>
	internal static unsafe int L_ConvertFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ConvertFromEMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
	}
	internal static unsafe int L_ChangeFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ChangeFromEMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
	}
	internal static unsafe HENHMETAFILE__* L_ConvertToEMF(_BITMAPHANDLE* pBitmap)
	{
		void* result = Leadtools.Internal.LtDisExports.L_ConvertToEMF(pBitmap);
		return (HENHMETAFILE__*)result;
	}
	internal static unsafe HENHMETAFILE__* L_ChangeToEMF(_BITMAPHANDLE* pBitmap)
	{
		void* result = Leadtools.Internal.LtDisExports.L_ChangeToEMF(pBitmap);
		return (HENHMETAFILE__*)result;
	}
	/// <summary>
	/// nIndex is the one extra argument, placed between the bitmap and the rectangles. Otherwise
	/// the arguments match L_PaintRgnDC.
	/// </summary>
	internal static unsafe int L_PaintDCOverlay(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCOverlay(hDC, pBitmap, nIndex, pSrc, pClipSrc, pDst, pClipDst, uROP3);
	}
	/// <summary>
	/// Adds crBorderColor before the two tolerances, and the seed is again given as x, y.
	/// </summary>
	internal static unsafe int L_SetBitmapRgnBorder(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnBorder(pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode);
	}
	/// <summary>
	/// Only prcDestRect is a pointer, so it is the one argument through which the export can hand
	/// data back besides its int result.
	/// </summary>
	internal static unsafe int L_CalculatePaintModeRectangle(uint uSrcWidth, uint uSrcHeight, tagRECT* prcDestRect, uint uSizeMode, uint uHorzAlignMode, uint uVertAlignMode)
	{
		return Leadtools.Internal.LtDisExports.L_CalculatePaintModeRectangle(uSrcWidth, uSrcHeight, prcDestRect, uSizeMode, uHorzAlignMode, uVertAlignMode);
	}
	/// <summary>
	/// This is the only wrapper that converts an argument. The _BITMAPHANDLE** array is cast to
	/// void** because the export takes an untyped array, and the address is unchanged.
	/// uBitmapArrayCount must match the number of bitmap pointers at that address.
	/// </summary>
	internal static unsafe int L_PaintDCCMYKArray(HDC__* hDC, _BITMAPHANDLE** ppBitmapArray, uint uBitmapArrayCount, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, void* hClrHandle)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCCMYKArray(hDC, (void**)ppBitmapArray, uBitmapArrayCount, pSrc, pClipSrc, pDst, pClipDst, uROP3, hClrHandle);
	}
	internal static unsafe int L_DoubleBufferEnable(void* hDoubleBufferHandle, int bEnable)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferEnable(hDoubleBufferHandle, bEnable);
	}
	/// <summary>
	/// Writes the new handle through phDoubleBufferHandle. The Enable, Begin, End and Destroy
	/// wrappers take that handle as void*.
	/// </summary>
	internal static unsafe int L_DoubleBufferCreateHandle(void** phDoubleBufferHandle)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferCreateHandle(phDoubleBufferHandle);
	}
	internal static unsafe int L_DoubleBufferDestroyHandle(void* hDoubleBufferHandle)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferDestroyHandle(hDoubleBufferHandle);
	}
	/// <summary>
	/// Returns the export's HDC, cast from void*. cx and cy are forwarded as given.
	/// </summary>
	internal static unsafe HDC__* L_DoubleBufferBegin(void* hDoubleBufferHandle, HDC__* hDC, int cx, int cy)
	{
		void* result = Leadtools.Internal.LtDisExports.L_DoubleBufferBegin(hDoubleBufferHandle, hDC, cx, cy);
		return (HDC__*)result;
	}
	/// <summary>
	/// Forwards the double-buffer handle and an HDC, in that order.
	/// </summary>
	internal static unsafe int L_DoubleBufferEnd(void* hDoubleBufferHandle, HDC__* hDC)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferEnd(hDoubleBufferHandle, hDC);
	}
	/// <summary>
	/// Every magnifying-glass wrapper is keyed by the window handle hWnd rather than by a separate
	/// handle object.
	/// </summary>
	internal static unsafe int L_StopMagGlass(HWND__* hWnd)
	{
		return Leadtools.Internal.LtDisExports.L_StopMagGlass(hWnd);
	}
	internal static unsafe int L_UpdateMagGlassRect(HWND__* hWnd, tagRECT* prcDst)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassRect(hWnd, prcDst);
	}
	internal static unsafe int L_UpdateMagGlassPaintFlags(HWND__* hWnd, uint uPaintFlags)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassPaintFlags(hWnd, uPaintFlags);
	}
	/// <summary>
	/// pColor and pMaskPlane are caller buffers, forwarded with the nMaskPlaneStart and
	/// nMaskPlaneEnd values. bUpdateBitmap is an int flag.
	/// </summary>
	internal static unsafe int L_UpdateMagGlass(HWND__* hWnd, uint* pColor, byte* pMaskPlane, int nMaskPlaneStart, int nMaskPlaneEnd, int bUpdateBitmap)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlass(hWnd, pColor, pMaskPlane, nMaskPlaneStart, nMaskPlaneEnd, bUpdateBitmap);
	}
	internal static unsafe int L_UpdateMagGlassBitmap(HWND__* hWnd, _BITMAPHANDLE* pBitmap, int bUpdateBitmap)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassBitmap(hWnd, pBitmap, bUpdateBitmap);
	}
	internal static unsafe int L_WindowHasMagGlass(HWND__* hWnd)
	{
		return Leadtools.Internal.LtDisExports.L_WindowHasMagGlass(hWnd);
	}
	internal static unsafe int L_SetMagGlassPaintOptions(HWND__* hWnd, _MAGGLASSPAINTOPTIONS* pMagGlassPaintOptions)
	{
		return Leadtools.Internal.LtDisExports.L_SetMagGlassPaintOptions(hWnd, pMagGlassPaintOptions);
	}
	internal static unsafe int L_ShowMagGlass(HWND__* hWnd, int bShowMagGlass)
	{
		return Leadtools.Internal.LtDisExports.L_ShowMagGlass(hWnd, bShowMagGlass);
	}
	internal static unsafe int L_SetMagGlassPos(HWND__* hWnd, int xPos, int yPos)
	{
		return Leadtools.Internal.LtDisExports.L_SetMagGlassPos(hWnd, xPos, yPos);
	}
	/// <summary>
	/// The wrapper does not check that uMagGlassShape and hMagGlassRgn agree.
	/// </summary>
	internal static unsafe int L_UpdateMagGlassShape(HWND__* hWnd, uint uMagGlassShape, HRGN__* hMagGlassRgn)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassShape(hWnd, uMagGlassShape, hMagGlassRgn);
	}
	/// <summary>
	/// From here on, the wrappers forward to LtFilExports instead of LtDisExports.
	/// </summary>
	internal static unsafe int L_CompressBuffer(byte* pBuffer)
	{
		return Leadtools.Internal.LtFilExports.L_CompressBuffer(pBuffer);
	}
	/// <summary>
	/// Has no pointer arguments or results, so it is not marked unsafe.
	/// </summary>
	internal static int L_EndCompressBuffer()
	{
		return Leadtools.Internal.LtFilExports.L_EndCompressBuffer();
	}
	/// <summary>
	/// The wrapper does not check dwBufferSize against the real size of pBuffer.
	/// </summary>
	internal static unsafe int L_FeedLoad(void* hLoad, byte* pBuffer, uint dwBufferSize)
	{
		return Leadtools.Internal.LtFilExports.L_FeedLoad(hLoad, pBuffer, dwBufferSize);
	}
	internal static unsafe int L_GetComment(uint uType, byte* pComment, uint uLength)
	{
		return Leadtools.Internal.LtFilExports.L_GetComment(uType, pComment, uLength);
	}
	/// <summary>
	/// pType, pCount and pData are passed straight through. The tag and type are 16-bit here, while
	/// L_SetGeoKey and L_GetGeoKey use uint for the type.
	/// </summary>
	internal static unsafe int L_GetTag(ushort uTag, ushort* pType, uint* pCount, void* pData)
	{
		return Leadtools.Internal.LtFilExports.L_GetTag(uTag, pType, pCount, pData);
	}
	internal static unsafe int L_SetComment(uint uType, byte* pComment, uint uLength)
	{
		return Leadtools.Internal.LtFilExports.L_SetComment(uType, pComment, uLength);
	}
	/// <summary>
	/// Returns the export's untyped pointer without the cast that the metafile and double-buffer
	/// wrappers apply.
	/// </summary>
	internal static unsafe void* L_GetLoadInfoCallbackData()
	{
		return Leadtools.Internal.LtFilExports.L_GetLoadInfoCallbackData();
	}
	internal static int L_SetLoadResolution(int nFormat, uint nWidth, uint nHeight)
	{
		return Leadtools.Internal.LtFilExports.L_SetLoadResolution(nFormat, nWidth, nHeight);
	}
	internal static unsafe int L_SetTag(ushort uTag, ushort uType, uint uCount, void* pData)
	{
		return Leadtools.Internal.LtFilExports.L_SetTag(uTag, uType, uCount, pData);
	}
	internal static unsafe int L_StopFeedLoad(void* hLoad)
	{
		return Leadtools.Internal.LtFilExports.L_StopFeedLoad(hLoad);
	}
	internal static unsafe int L_StopDecompressBuffer(void* hDecompress)
	{
		return Leadtools.Internal.LtFilExports.L_StopDecompressBuffer(hDecompress);
	}
	/// <summary>
	/// Filter text goes out as char*, which in C# is UTF-16, and it must sit in fixed memory for
	/// the call.
	/// </summary>
	internal static unsafe int L_IgnoreFilters(char* pszFilters)
	{
		return Leadtools.Internal.LtFilExports.L_IgnoreFilters(pszFilters);
	}
	internal static unsafe int L_PreLoadFilters(int nFixedFilters, int nCachedFilters, char* pszFilters)
	{
		return Leadtools.Internal.LtFilExports.L_PreLoadFilters(nFixedFilters, nCachedFilters, pszFilters);
	}
	/// <summary>
	/// uSize goes to the export with the caller's pszFilters buffer. L_GetPreLoadFilters also
	/// returns two counts through pointers.
	/// </summary>
	internal static unsafe int L_GetIgnoreFilters(char* pszFilters, uint uSize)
	{
		return Leadtools.Internal.LtFilExports.L_GetIgnoreFilters(pszFilters, uSize);
	}
	internal static unsafe int L_GetPreLoadFilters(char* pszFilters, uint uSize, int* pnFixedFilters, int* pnCachedFilters)
	{
		return Leadtools.Internal.LtFilExports.L_GetPreLoadFilters(pszFilters, uSize, pnFixedFilters, pnCachedFilters);
	}
	/// <summary>
	/// Create, Load, Get and Copy write a markers handle through a void** argument. Free, Set,
	/// Delete, Insert, GetMarkerCount, GetMarker and DeleteMarkerIndex take such a handle as void*.
	/// </summary>
	internal static unsafe int L_CreateMarkers(void** phMarkers)
	{
		return Leadtools.Internal.LtFilExports.L_CreateMarkers(phMarkers);
	}
	internal static unsafe int L_LoadMarkers(char* pszFilename, void** phMarkers, uint uFlags)
	{
		return Leadtools.Internal.LtFilExports.L_LoadMarkers(pszFilename, phMarkers, uFlags);
	}
	internal static unsafe int L_FreeMarkers(void* hMarkers)
	{
		return Leadtools.Internal.LtFilExports.L_FreeMarkers(hMarkers);
	}
	internal static unsafe int L_SetMarkers(void* hMarkers, uint uFlags)
	{
		return Leadtools.Internal.LtFilExports.L_SetMarkers(hMarkers, uFlags);
	}
	internal static unsafe int L_GetMarkers(void** phMarkers, uint uFlags)
	{
		return Leadtools.Internal.LtFilExports.L_GetMarkers(phMarkers, uFlags);
	}
	/// <summary>
	/// Takes a marker value and a count, whereas L_DeleteMarkerIndex takes a position. Mixing the
	/// two up passes uMarker where an index is expected.
	/// </summary>
	internal static unsafe int L_DeleteMarker(void* hMarkers, uint uMarker, int nCount)
	{
		return Leadtools.Internal.LtFilExports.L_DeleteMarker(hMarkers, uMarker, nCount);
	}
	internal static unsafe int L_InsertMarker(void* hMarkers, uint uIndex, uint uMarker, uint uMarkerSize, byte* pMarkerData)
	{
		return Leadtools.Internal.LtFilExports.L_InsertMarker(hMarkers, uIndex, uMarker, uMarkerSize, pMarkerData);
	}
	internal static unsafe int L_CopyMarkers(void** phMarkersDst, void* hMarkersSrc)
	{
		return Leadtools.Internal.LtFilExports.L_CopyMarkers(phMarkersDst, hMarkersSrc);
	}
	internal static unsafe int L_GetMarkerCount(void* hMarkers, uint* puCount)
	{
		return Leadtools.Internal.LtFilExports.L_GetMarkerCount(hMarkers, puCount);
	}
	/// <summary>
	/// Results come back through puMarker, puMarkerSize and pMarkerData.
	/// </summary>
	internal static unsafe int L_GetMarker(void* hMarkers, uint uIndex, uint* puMarker, uint* puMarkerSize, byte* pMarkerData)
	{
		return Leadtools.Internal.LtFilExports.L_GetMarker(hMarkers, uIndex, puMarker, puMarkerSize, pMarkerData);
	}
	internal static unsafe int L_DeleteMarkerIndex(void* hMarkers, uint uIndex)
	{
		return Leadtools.Internal.LtFilExports.L_DeleteMarkerIndex(hMarkers, uIndex);
	}
	/// <summary>
	/// pStruct is untyped, and it is forwarded with ulBytes and pDataBuffer.
	/// </summary>
	internal static unsafe int L_SaveData(void* pStruct, byte* pDataBuffer, uint ulBytes)
	{
		return Leadtools.Internal.LtFilExports.L_SaveData(pStruct, pDataBuffer, ulBytes);
	}
	internal static unsafe int L_StopSaveData(void* pStruct)
	{
		return Leadtools.Internal.LtFilExports.L_StopSaveData(pStruct);
	}
	internal static unsafe int L_SetGeoKey(ushort uTag, uint uType, uint uCount, void* pData)
	{
		return Leadtools.Internal.LtFilExports.L_SetGeoKey(uTag, uType, uCount, pData);
	}
	internal static unsafe int L_GetGeoKey(ushort uTag, uint* puType, uint* puCount, void* pData)
	{
		return Leadtools.Internal.LtFilExports.L_GetGeoKey(uTag, puType, puCount, pData);
	}
	internal static int L_GetLoadStatus()
	{
		return Leadtools.Internal.LtFilExports.L_GetLoadStatus();
	}
	/// <summary>
	/// The export writes back through ppOutputData, a pointer to a pointer. nLength accompanies
	/// pInputData.
	/// </summary>
	internal static unsafe int L_DecodeABIC(byte* pInputData, int nLength, byte** ppOutputData, int nAlign, int nWidth, int nHeight, int bBiLevel)
	{
		return Leadtools.Internal.LtFilExports.L_DecodeABIC(pInputData, nLength, ppOutputData, nAlign, nWidth, nHeight, bBiLevel);
	}
	/// <summary>
	/// The export writes back through ppOutputData and pnLength. bBiLevel is an int flag, as in
	/// L_DecodeABIC.
	/// </summary>
	internal static unsafe int L_EncodeABIC(byte* pInputData, int nAlign, int nWidth, int nHeight, byte** ppOutputData, int* pnLength, int bBiLevel)
	{
		return Leadtools.Internal.LtFilExports.L_EncodeABIC(pInputData, nAlign, nWidth, nHeight, ppOutputData, pnLength, bBiLevel);
	}
	internal static unsafe int L_SetPNGTRNS(byte* pData, uint uSize)
	{
		return Leadtools.Internal.LtFilExports.L_SetPNGTRNS(pData, uSize);
	}
	/// <summary>
	/// Unlike its neighbours, this returns a uint rather than an int, passed back unchanged.
	/// </summary>
	internal static unsafe uint L_GetPNGTRNS(byte* pData)
	{
		return Leadtools.Internal.LtFilExports.L_GetPNGTRNS(pData);
	}
	/// <summary>
	/// Returns both resolutions through pointers, while L_SetWMFResolution takes them by value.
	/// </summary>
	internal static unsafe int L_GetWMFResolution(int* lpXResolution, int* lpYResolution)
	{
		return Leadtools.Internal.LtFilExports.L_GetWMFResolution(lpXResolution, lpYResolution);
	}
	internal static int L_SetPCDResolution(int nResolution)
	{
		return Leadtools.Internal.LtFilExports.L_SetPCDResolution(nResolution);
	}
	internal static int L_SetWMFResolution(int nXResolution, int nYResolution)
	{
		return Leadtools.Internal.LtFilExports.L_SetWMFResolution(nXResolution, nYResolution);
	}
	/// <summary>
	/// uBufSize is passed to the export with the caller's pszInitDir buffer.
	/// </summary>
	internal static unsafe int L_GetPDFInitDir(char* pszInitDir, uint uBufSize)
	{
		return Leadtools.Internal.LtFilExports.L_GetPDFInitDir(pszInitDir, uBufSize);
	}
	internal static unsafe int L_SetPDFInitDir(char* pszInitDir)
	{
		return Leadtools.Internal.LtFilExports.L_SetPDFInitDir(pszInitDir);
	}
	/// <summary>
	/// Forwards to SendMessageW, with wParam as a uint and lParam as an int. The result is the
	/// value returned by the receiving window's processing.
	/// </summary>
	internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}
	/// <summary>
	/// Uses the W form, so lpClassName receives UTF-16 text. nMaxCount is a character count, and
	/// the Win32 result is the number of characters copied, or 0 on failure.
	/// </summary>
	internal static unsafe int GetClassName(HWND__* hWnd, char* lpClassName, int nMaxCount)
	{
		return GetClassNameW(hWnd, lpClassName, nMaxCount);
	}
	/// <summary>
	/// c is the byte size of the buffer at pv. GetObjectW returns the number of bytes stored, or 0
	/// on failure.
	/// </summary>
	internal static unsafe int GetObject(void* h, int c, void* pv)
	{
		return GetObjectW(h, c, pv);
	}
	/// <summary>
	/// Returns DispatchMessageW's result unchanged.
	/// </summary>
	internal static unsafe int DispatchMessage(tagMSG* lpMsg)
	{
		return DispatchMessageW(lpMsg);
	}
	/// <summary>
	/// Strings go through the W form as UTF-16. The result is the identifier of the button chosen,
	/// or 0 on failure.
	/// </summary>
	internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
	{
		return MessageBoxW(hWnd, lpText, lpCaption, uType);
	}
	/// <summary>
	/// Forwards both arguments to ms and returns its result. The MarshalAs attribute marks _Ch as a
	/// 16-bit unsigned value, matching the size of a C# char.
	/// </summary>
	unsafe internal static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return ms(_Str, _Ch);
	}
}
