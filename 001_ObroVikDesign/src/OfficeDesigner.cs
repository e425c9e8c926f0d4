/*
 * Design-time instance that keeps the designer host, the base types and a sorted table of
 * serialization contexts, and drives an optional COM command bar designer. The constructor tries
 * to create that COM object from its ProgID. Connect then builds the design-time command bar in
 * the given window, PerformAction adds a control to it whenever an ADXCommandBar component is
 * added, and Destroy tears it down. When the ProgID is not registered, every command bar step is
 * skipped.
 */
namespace ObroVik.Design{
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ObroVik.MSO;
//--------------------------------------------------------------
internal class OfficeDesigner : IAldaLixerInstance{

   #region IDesignerInstance methods
   public System.Collections.SortedList SerializationContexts {get{return this.serializationContexts;}}
   public IDesignerHost DesignerHost {get{return this.designerHost;}}
   void IAldaLixerInstance.Connect(IntPtr window){
      this.window = window;
      // create commandbar's design-time copy
      if(this.commandbarDesigner != null)
         this.commandbarDesigner.CreateCommandBar(this.window.ToInt32(), ADXDockingStyle.adxDockingStyleNone);
   }
   void IAldaLixerInstance.Destroy(){
      if(this.commandbarDesigner != null){
         this.serializationContexts.Clear();
         // Errors from the COM side while destroying the bar are swallowed so the object is still
         // released and the field cleared. After that, a second Destroy does nothing.
         try{
            this.commandbarDesigner.DestroyCommandBar();
         }
         catch{}
         Marshal.ReleaseComObject(this.commandbarDesigner);
         this.commandbarDesigner = null;
      }   
   }
   public Type[] BaseTypes{get{return this.baseTypes;}}
   void IAldaLixerInstance.SetCallbackEntryPoint(string name, object refObj){}
   void IAldaLixerInstance.PerformAction(ActionNames action, IComponent component, object oldValue, object newValue, MemberDescriptor memberName){
      switch(action){
         case ActionNames.anComponentAdded:
            // Other actions and other component types are ignored.
            if(component is ADXCommandBar && this.commandbarDesigner != null){
               // updates the commandbar's design-time copy
               ADXCommandBar commandbar = component as ADXCommandBar;
               // The add is wrapped in BeginUpdate and EndUpdate, and the new combo box is tied to
               // the component through its CommandBarTag.
               this.commandbarDesigner.ToolBar.BeginUpdate("");
               this.commandbarDesigner.ToolBar.AddControl(ADXControlType.adxControlTypeComboBox, "", commandbar.CommandBarTag, "");
               this.commandbarDesigner.ToolBar.EndUpdate("");
            }
            break;
      }
   }
   //-------------------------------------------
   public void SynchronizeProperties(object component, string initialId){
   }
   #endregion

   #region Variable automatically
   private System.ComponentModel.Design.IDesignerHost designerHost;
   private IntPtr window = IntPtr.Zero;
   private System.Collections.SortedList serializationContexts;
   #endregion
   // Variables
   private System.Type[] baseTypes;
   private IADXCommandBar commandbarDesigner;

   public OfficeDesigner(System.Type[] baseTypes, System.ComponentModel.Design.IDesignerHost dh){
      this.baseTypes = baseTypes;
      this.designerHost = dh;
      this.serializationContexts = new System.Collections.SortedList();

      // for embedded commandbars (RCW is used indeed)
      Type commandbarDesignerClass = Type.GetTypeFromProgID("AdxNETDesign.AdxCommandBar",false);
      if(commandbarDesignerClass != null){
         this.commandbarDesigner = System.Activator.CreateInstance(commandbarDesignerClass) as IADXCommandBar;
      }
   }
}
//------------------------------------------------
}
