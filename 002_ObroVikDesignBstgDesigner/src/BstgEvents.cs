using System;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>The control of the preview an event is about, by its designer id.</summary>
  public class BstgEventArgs : EventArgs
  {
    public BstgEventArgs(int controlID)
    {
      ControlID = controlID;
    }

    public int ControlID { get; private set; }
  }

  /// <summary>The user picked a control in the preview, or one item of its collection (ItemIndex -1 for the control).</summary>
  public class BstgBeforeSelectedChangedEventArgs : BstgEventArgs
  {
    public BstgBeforeSelectedChangedEventArgs(int controlID, string collectionName, int itemIndex) : base(controlID)
    {
      CollectionName = collectionName;
      ItemIndex = itemIndex;
    }

    public string CollectionName { get; private set; }
    public int ItemIndex { get; private set; }
  }

  public class BstgControlDoubleClickedEventArgs : BstgEventArgs
  {
    public BstgControlDoubleClickedEventArgs(int controlID) : base(controlID) { }
  }

  public class BstgControlAddedEventArgs : BstgEventArgs
  {
    public BstgControlAddedEventArgs(int controlID) : base(controlID) { }
  }

  public class BstgBeforeControlRemovedEventArgs : BstgEventArgs
  {
    public BstgBeforeControlRemovedEventArgs(int controlID) : base(controlID) { }
  }

  /// <summary>A control goes to another parent.</summary>
  public class BstgBeforeControlMovedEventArgs : BstgEventArgs
  {
    public BstgBeforeControlMovedEventArgs(int controlID) : base(controlID) { }
  }

  /// <summary>A control takes another place under the same parent.</summary>
  public class BstgBeforeControlChangedPositionEventArgs : BstgEventArgs
  {
    public BstgBeforeControlChangedPositionEventArgs(int controlID) : base(controlID) { }
  }

  public delegate void BstgBeforeSelectedChanged_EventHandler(object sender, BstgBeforeSelectedChangedEventArgs e);
  public delegate void BstgControlDoubleClicked_EventHandler(object sender, BstgControlDoubleClickedEventArgs e);
  public delegate void BstgBeforeControlAdded_EventHandler(object sender, BstgControlAddedEventArgs e);
  public delegate void BstgAfterControlAdded_EventHandler(object sender, BstgControlAddedEventArgs e);
  public delegate void BstgBeforeControlRemoved_EventHandler(object sender, BstgBeforeControlRemovedEventArgs e);
  public delegate void BstgBeforeControlMoved_EventHandler(object sender, BstgBeforeControlMovedEventArgs e);
  public delegate void BstgBeforeControlChangedPosition_EventHandler(object sender, BstgBeforeControlChangedPositionEventArgs e);
}
