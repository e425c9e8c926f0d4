/*
 * Receives callbacks from the native text control through the _DNGLTextEvents interface and passes
 * each one on to the AxN3dText parent. Every callback packs its arguments into a matching
 * event-argument object and calls the parent's corresponding Raise method, with the parent as
 * sender. The two drag-and-drop callbacks then read their out result back from that same object.
 */
namespace AxN3DTEXTLib 
{
    using System;
    using System.Runtime.InteropServices;
    using N3DTEXTLib;
    
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so the native side
    /// reaches this object only through the _DNGLTextEvents methods it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxN3dTextEventMulticaster : _DNGLTextEvents  
    {
        
        /// <summary>
        /// Set once by the constructor; every callback passes it to the Raise method both as the
        /// target and as the sender.
        /// </summary>
        private AxN3dText parent;
        
        public AxN3dTextEventMulticaster(AxN3dText parent)  
        {
            this.parent = parent;
        }
        
        public virtual void BackgroundMouseEvent(object mouseState)  
        {
            _DNGLTextEvents_BackgroundMouseEventEvent @event = new _DNGLTextEvents_BackgroundMouseEventEvent(mouseState);
            parent.RaiseOnBackgroundMouseEvent(parent, @event);
        }
        
        public virtual void LabelMouseEvent(int nItemIndex, object mouseState)  
        {
            _DNGLTextEvents_LabelMouseEventEvent @event = new _DNGLTextEvents_LabelMouseEventEvent(nItemIndex, mouseState);
            parent.RaiseOnLabelMouseEvent(parent, @event);
        }
        
        public virtual void TextMouseEvent(object mouseState)  
        {
            _DNGLTextEvents_TextMouseEventEvent @event = new _DNGLTextEvents_TextMouseEventEvent(mouseState);
            parent.RaiseOnTextMouseEvent(parent, @event);
        }
        
        /// <summary>
        /// pRes is copied from the event object only after RaiseOnOnDragOver returns, so the caller
        /// gets whatever value the object holds at that point.
        /// </summary>
        public virtual void OnDragOver(int hWND, object pDataObject, int dwKeyState, int nX, int nY, out N3DTEXTLib.DropEffect pRes)  
        {
            _DNGLTextEvents_OnDragOverEvent @event = new _DNGLTextEvents_OnDragOverEvent(hWND, pDataObject, dwKeyState, nX, nY);
            parent.RaiseOnOnDragOver(parent, @event);
            pRes = @event.pRes;
        }
        
        /// <summary>
        /// pbRet is likewise read back from the event object after RaiseOnOnDrop returns.
        /// </summary>
        public virtual void OnDrop(int hWND, object pDataObject, int nDropEffect, int nX, int nY, out bool pbRet)  
        {
            _DNGLTextEvents_OnDropEvent @event = new _DNGLTextEvents_OnDropEvent(hWND, pDataObject, nDropEffect, nX, nY);
            parent.RaiseOnOnDrop(parent, @event);
            pbRet = @event.pbRet;
        }
        
        public virtual void KeyboardEvent(int nChar, int nRepCnt, int nFlags, N3DTEXTLib.KeyboardState nKeyState)  
        {
            _DNGLTextEvents_KeyboardEventEvent @event = new _DNGLTextEvents_KeyboardEventEvent(nChar, nRepCnt, nFlags, nKeyState);
            parent.RaiseOnKeyboardEvent(parent, @event);
        }
        
        public virtual void OnDownloadDataAvailable()  
        {
            // This callback carries no arguments, so a plain EventArgs is passed;
            // OnDownloadDataFailed does the same.
            System.EventArgs @event = new System.EventArgs();
            parent.RaiseOnOnDownloadDataAvailable(parent, @event);
        }
        
        public virtual void OnDownloadDataProgress(int nPercent)  
        {
            _DNGLTextEvents_OnDownloadDataProgressEvent @event = new _DNGLTextEvents_OnDownloadDataProgressEvent(nPercent);
            parent.RaiseOnOnDownloadDataProgress(parent, @event);
        }
        
        public virtual void OnDownloadDataFailed()  
        {
            System.EventArgs @event = new System.EventArgs();
            parent.RaiseOnOnDownloadDataFailed(parent, @event);
        }
    }
}
