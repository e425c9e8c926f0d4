using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace ObroVik.RTD
{
  /// <summary>
  /// Answers a topic's RefreshData: the returned value becomes the cell's value.
  /// </summary>
  public delegate object ADXRefreshData_EventHandler(ADXRTDTopic sender);

  /// <summary>
  /// Names the toolbox bitmaps of a component class for the designer.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
  public sealed class ADXToolBoxItemAttribute : Attribute
  {
    public ADXToolBoxItemAttribute(Type componentType, string[] bitmapNames)
    {
      ComponentType = componentType;
      BitmapNames = bitmapNames;
    }

    public Type ComponentType { get; private set; }
    public string[] BitmapNames { get; private set; }
  }

  /// <summary>
  /// The callback Excel gives an RTD server: UpdateNotify tells Excel that new values wait, and
  /// Excel then calls RefreshData.
  /// </summary>
  public interface IRTDUpdateEvent
  {
    void UpdateNotify();
    int HeartbeatInterval { get; set; }
    void Disconnect();
  }

  /// <summary>
  /// The interface through which Excel drives a real-time data server (the RTD worksheet function).
  /// </summary>
  public interface IRtdServer
  {
    int ServerStart(IRTDUpdateEvent CallbackObject);
    object ConnectData(int TopicID, ref Array Strings, ref bool GetNewValues);
    Array RefreshData(ref int TopicCount);
    void DisconnectData(int TopicID);
    int Heartbeat();
    void ServerTerminate();
  }

  /// <summary>
  /// An RTD server: its topics are the ADXRTDTopic components of its container. A formula's
  /// strings are matched against each topic's strings ("*" in a topic matches any string). Every
  /// Interval milliseconds the module tells Excel that data waits; Excel's RefreshData then
  /// collects the value of each connected topic.
  /// </summary>
  [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
  public class ADXRTDServerModule : Component, IRtdServer
  {
    private IContainer container;
    private IRTDUpdateEvent callback;
    private Timer timer;
    private int interval = 2000;

    /// <summary>Milliseconds between update notifications to Excel.</summary>
    [DefaultValue(2000)]
    public int Interval
    {
      get { return interval; }
      set
      {
        interval = value;
        if (timer != null)
          timer.Change(value, value);
      }
    }

    public event EventHandler OnRTDInitialize;
    public event EventHandler OnRTDFinalize;
    public event ObroVik.SmartTag.ADXError_EventHandler OnError;

    /// <summary>The container of the module's components; a derived module returns its own.</summary>
    public virtual IContainer GetContainer()
    {
      return container ?? (container = new Container());
    }

    /// <summary>The topics of the module and the copies made for further connections.</summary>
    private ArrayList ConnectedTopics()
    {
      ArrayList list = new ArrayList();
      foreach (ADXRTDTopic t in ModuleTopics())
      {
        if (t.TopicID >= 0)
          list.Add(t);
        foreach (ADXRTDTopic nested in t.NestedTopics)
          list.Add(nested);
      }
      return list;
    }

    private ArrayList ModuleTopics()
    {
      ArrayList list = new ArrayList();
      foreach (IComponent c in GetContainer().Components)
        if (c is ADXRTDTopic)
          list.Add(c);
      return list;
    }

    /// <summary>The formula's strings match when each of the topic's strings equals (ignoring case) or is "*".</summary>
    private static bool Matches(ADXRTDTopic topic, string[] strings)
    {
      topic.CalculateParamCount();
      if (topic.ParamCount != strings.Length)
        return false;
      for (int i = 0; i < strings.Length; i++)
        if (topic[i] != "*" && string.Compare(topic[i], strings[i], StringComparison.OrdinalIgnoreCase) != 0)
          return false;
      return true;
    }

    private static bool HasWildcard(ADXRTDTopic topic)
    {
      for (int i = 0; i < topic.ParamCount; i++)
        if (topic[i] == "*")
          return true;
      return false;
    }

    private ADXRTDTopic FindConnected(int topicID)
    {
      foreach (ADXRTDTopic t in ConnectedTopics())
        if (t.TopicID == topicID)
          return t;
      return null;
    }

    #region IRtdServer
    public int ServerStart(IRTDUpdateEvent CallbackObject)
    {
      callback = CallbackObject;
      if (OnRTDInitialize != null)
        OnRTDInitialize(this, EventArgs.Empty);
      timer = new Timer(delegate { Notify(); }, null, interval, interval);
      return 1;
    }

    private void Notify()
    {
      IRTDUpdateEvent cb = callback;
      if (cb == null)
        return;
      try
      {
        cb.UpdateNotify();
      }
      catch (Exception ex)
      {
        DoError(ex);
      }
    }

    /// <summary>
    /// Connects a formula to the first enabled topic whose strings match. A topic with "*" strings,
    /// or already in use by another formula, serves it through a copy with the formula's own
    /// strings, so that RefreshData handlers see what the formula asked for. The value
    /// shown until the first refresh is the topic's DefaultValue, or the one Excel stored when
    /// UseStoredValue is set. An unmatched formula gets #N/A.
    /// </summary>
    public object ConnectData(int TopicID, ref Array Strings, ref bool GetNewValues)
    {
      string[] strings = new string[Strings == null ? 0 : Strings.Length];
      for (int i = 0; i < strings.Length; i++)
        strings[i] = Convert.ToString(Strings.GetValue(Strings.GetLowerBound(0) + i));
      foreach (ADXRTDTopic topic in ModuleTopics())
      {
        if (!topic.Enabled || !Matches(topic, strings))
          continue;
        ADXRTDTopic served = topic;
        if (topic.TopicID >= 0 || HasWildcard(topic))
        {
          served = (ADXRTDTopic)topic.Clone();
          for (int i = 0; i < strings.Length; i++)
            served[i] = strings[i];
          topic.NestedTopics.Add(served);
        }
        served.InternalTopicID = TopicID;
        ADXTopicCollection.TopicsID[TopicID] = served;
        try
        {
          served.DoConnect();
        }
        catch (Exception ex)
        {
          DoError(ex);
        }
        GetNewValues = !served.UseStoredValue;
        return served.DefaultValue;
      }
      return new ErrorWrapper(unchecked((int)0x800A07FA));
    }

    /// <summary>
    /// Collects the values to show: a two-row array of topic IDs and values. A topic whose
    /// CheckOldValue is set is left out while its value has not changed.
    /// </summary>
    public Array RefreshData(ref int TopicCount)
    {
      ArrayList ids = new ArrayList();
      ArrayList values = new ArrayList();
      foreach (ADXRTDTopic topic in ConnectedTopics())
      {
        if (!topic.Enabled)
          continue;
        object value;
        try
        {
          value = topic.DoRefreshData();
        }
        catch (Exception ex)
        {
          DoError(ex);
          continue;
        }
        if (topic.CheckOldValue && !topic.IsValueChanged)
          continue;
        ids.Add(topic.TopicID);
        values.Add(value);
      }
      TopicCount = ids.Count;
      object[,] data = new object[2, ids.Count];
      for (int i = 0; i < ids.Count; i++)
      {
        data[0, i] = ids[i];
        data[1, i] = values[i];
      }
      return data;
    }

    /// <summary>Disconnects a formula: a copy is dropped, a module topic becomes free again.</summary>
    public void DisconnectData(int TopicID)
    {
      ADXRTDTopic topic = FindConnected(TopicID);
      if (topic == null)
        return;
      ADXTopicCollection.TopicsID.Remove(TopicID);
      try
      {
        topic.DoDisconnect();
      }
      catch (Exception ex)
      {
        DoError(ex);
      }
      foreach (ADXRTDTopic owner in ModuleTopics())
      {
        if (owner.NestedTopics.Contains(topic))
        {
          owner.NestedTopics.Remove(topic);
          topic.Dispose();
          return;
        }
      }
      topic.InternalTopicID = -1;
    }

    public int Heartbeat()
    {
      return 1;
    }

    public void ServerTerminate()
    {
      if (timer != null)
      {
        timer.Dispose();
        timer = null;
      }
      foreach (ADXRTDTopic topic in ConnectedTopics())
        DisconnectData(topic.TopicID);
      callback = null;
      if (OnRTDFinalize != null)
        OnRTDFinalize(this, EventArgs.Empty);
    }
    #endregion

    private void DoError(Exception ex)
    {
      ObroVik.SmartTag.ADXErrorEventArgs args = new ObroVik.SmartTag.ADXErrorEventArgs(ex);
      if (OnError != null)
        OnError(args);
      if (!args.Handled)
        Trace.TraceError("{0}: {1}", GetType().FullName, ex);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (timer != null)
          timer.Dispose();
        if (container != null)
          container.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
