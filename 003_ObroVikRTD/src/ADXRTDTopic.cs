/*
 * A component that holds one realtime topic: 28 string slots (indices 0–27), a few settings, and
 * handlers for refresh, connect and disconnect. Creating an instance adds it to the shared
 * ADXTopicCollection.Topics list, and disposing it removes it again. The internal Do* methods are
 * the runtime entry points: DoConnect rebuilds the joined Text and raises Connect, DoRefreshData
 * asks the RefreshData handler for a value and records whether it differs from the previous one,
 * and DoDisconnect clears the cached Text and raises Disconnect. The topic ID stays -1 until it is
 * set through InternalTopicID.
 */
using System;
using System.ComponentModel;
using System.Collections;
using ObroVik.Projects.Common;

namespace ObroVik.RTD
{
  /// <summary>
  /// ADXRTDTopic component class. 
  /// A realtime updateable function that can be placed in an Excel spreadsheet cell. 
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false),
    ToolboxItem(false),
    DesignTimeVisible(true),
    ADXToolBoxItem(typeof(ADXRTDTopic), new string[] { "RTDTopic.bmp", "RTDTopic-11.bmp" }),
    Designer("ObroVik.Design.ADXRTDTopicDesigner, ObroVik.Design.2005")]
  public sealed class ADXRTDTopic : Component, ICloneable
	{
    #region Events
    /// <summary>
    /// Refreshes data of the RTD topic 
    /// </summary>
    [Description("This event fires on refreshing data of the RTD topic.")]
    public event ADXRefreshData_EventHandler RefreshData;
    
		/// <summary>
		/// Occurs before the RTD topic is disconnected.
		/// </summary>
		[Description("This event fires before the RTD topic is disconnected.")]
		public event System.EventHandler Disconnect;

		/// <summary>
		/// Occurs after the RTD topic is connected.
		/// </summary>
		[Description("This event fires after the RTD topic is connected.")]
		public event System.EventHandler Connect;
    #endregion

    #region Private data members
		private System.ComponentModel.Container components;
		
		private bool enabled = true;
		// Keyed by int 0..27, and InitializeComponent fills every key, so Count is always 28.
		// Because the keys equal the positions, strings[i] returns slot i. The setters turn null
		// into string.Empty, so no stored value is ever null.
		private System.Collections.SortedList strings;
		private bool useStoredValue;
		private string defaultValue = "";
		// Child topics owned by this one; Dispose disposes each of them and then empties the list.
		private System.Collections.ArrayList nestedTopics;
		// Stays -1 until InternalTopicID is assigned; Clone copies it to the new instance.
		private int topicID = -1;
    private string tag = "";
    // The value returned by the previous RefreshData call. DoRefreshData compares the new value
    // against it; it is null before the first refresh.
    private object oldValue;
    private bool valueChanged;
    private bool checkOldValue;
    // The number of leading non-empty slots, set by CalculateParamCount or copied by Clone.
    private int paramCount;
    #endregion

    #region Constructors/Destructors
    // Adding the component to the container means the container disposes it. Both constructors go
    // through InitializeComponent, which also registers the instance in ADXTopicCollection.Topics.
    public ADXRTDTopic(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
    
    /// <summary>
    /// For internal use only.
    /// </summary>
		public ADXRTDTopic()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
    {
			// Cleanup runs only on an explicit dispose. It takes this topic out of the shared
			// list, then disposes its nested topics.
			if( disposing )
			{
        // IndexOf finds this instance; RemoveAt then removes only that one entry.
        int topicIndex = ADXTopicCollection.Topics.IndexOf(this);
        if (topicIndex >= 0)
          ADXTopicCollection.Topics.RemoveAt(topicIndex);
        for (int i = 0; i < nestedTopics.Count; i++)
        {
          // Every entry must be an ADXRTDTopic, because the as cast yields null for any other type
          // and the following call would throw.
          ADXRTDTopic topic = nestedTopics[i] as ADXRTDTopic;
					topic.Dispose();
        }
        nestedTopics.Clear();
        strings.Clear();
			}
			// Runs on both paths, so base cleanup happens whether or not disposing is true.
			base.Dispose(disposing);
		}
    #endregion
    
#region Clonning support
    // The copy is built with the parameterless constructor, so the clone is also added to
    // ADXTopicCollection.Topics. Copied: settings, the topic ID, the parameter count, the handlers
    // and all 28 slots. Not copied: oldValue, valueChanged, the nested topics and the cached Text,
    // so the clone starts with no refresh history.
    public object Clone()
    {
      ADXRTDTopic ts = new ADXRTDTopic();
      ts.Tag = this.Tag;
      ts.InternalTopicID = this.TopicID;
      ts.Enabled = this.Enabled;
      ts.UseStoredValue = this.UseStoredValue;
      ts.DefaultValue = this.DefaultValue;
      // Assigning the event field copies the delegate reference. Delegates are immutable, so a
      // later += or -= on either topic does not change the other.
      ts.RefreshData = this.RefreshData;
      ts.Connect = this.Connect;
      ts.Disconnect = this.Disconnect;
      ts.CheckOldValue = this.CheckOldValue;
      ts.ParamCount = this.paramCount;
      // 28 matches slots 0..27; copying through the indexer keeps the null-to-empty rule.
      for (int i = 0; i < 28; i++)
        ts[i] = this[i];
      return ts;
    }
#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			strings = new SortedList();
      for (int i = 0; i <= 27; i++)
        strings[i] = string.Empty;
      nestedTopics = new ArrayList();
			ADXTopicCollection.Topics.Add(this);
		}
		#endregion

		#region Updating the "Topic" properties at the Design time

		[Browsable(true), 
		DefaultValue(true),
		Description("Enables or disables the RTD topic.")]
    public bool Enabled
    {
      get
      {
        return enabled;
      }
      set
      {
			  enabled = value;
      }
    }

		[Browsable(true), 
		DefaultValue(""),
		Description("Specifies the default value of the RTD topic.")]
		public string DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;
			}
		}

		[Browsable(true), 
		DefaultValue(false),
		Description("If false, the RTD topic returns the default value when Excel starts. " +
								"If true, the RTD topic returns the last value shown in the previous session.")]
		public bool UseStoredValue
		{
			get
			{
				return useStoredValue;
			}
			set
			{
				useStoredValue = value;
			}
		}

    [Browsable(true), 
    DefaultValue(false),
     Description("ObroVik uses this property to decide if the cell contents should " +
                 "be refreshed when the new topic value is equal to the currently displayed one.")]
    public bool CheckOldValue
    {
      get
      {
        return checkOldValue;
      }
      set
      {
        checkOldValue = value;
      }
    }

    // Read-only to the public; the value can only be written through the internal InternalTopicID
    // setter.
    [Browsable(false)]
    public int TopicID
		{
			get
			{
				return this.topicID;
			}
		}

    internal int ParamCount
    {
      get
      {
        return this.paramCount;
      }
      set
      {
        this.paramCount = value;
      }
    }

    /// <summary>
    /// For internal use only. Sets the RTD topic's unique ID (set by ObroVik). 
    /// </summary>
    internal int InternalTopicID
		{
			set
			{
				this.topicID = value;
			}
    }

    /// <summary>
    /// For internal use only. Returns the previous value of the RTD topic. 
    /// </summary>
    internal object OldValue
    {
      // Null until the first DoRefreshData call that finds a handler.
      get
      {
        return this.oldValue;
      }
    }

		/// <summary>
		/// Returns or sets a custom string value associated with the component.
		/// </summary>
    [Browsable(true), 
    DefaultValue("Returns or sets a custom string value associated with the component.")]
    public string Tag
    {
      get 
      {
        return tag;
      }
      set
      {
        tag = value;
      }
    }

    // Cache for the joined slot strings; String.Empty means the cache has not been built.
    // DoConnect rebuilds it and DoDisconnect clears it. A slot changed after the cache is built
    // does not show up in Text until one of those runs.
    private string fullString = String.Empty;
    [Browsable(false)]
    public string Text
    {
      get
      {
        // Built lazily by joining the slots in index order. For example, slots "A" and "B"
        // followed by 26 empty slots give "AB". If every slot is empty, the result stays empty and
        // the loop runs again on each read.
        if (fullString == String.Empty)
          for(int i = 0; i < strings.Count; i++)
            fullString += strings[i];
        return fullString; 
      }
    }

    [Browsable(false)]
    public string this[int index]
    {
      get
      {
        // The bounds match the 28 slots created in InitializeComponent; an index of 28 or -1
        // throws a plain Exception with the index in its message.
        if ((index < 0) || (index > 27))
          throw new Exception(string.Format("List index out of bounds ({0}).", index));
        return (string)strings[index];
      }
      set
      {
        if ((index < 0) || (index > 27))
          throw new Exception(string.Format("List index out of bounds ({0}).", index));
        // Storing empty instead of null keeps the Text join and CalculateParamCount working on
        // real strings.
        if( value == null )
          strings[index] = string.Empty;
        else
          strings[index] = value;
      }
    }

    // StringNN maps to slot NN-1 (String01 is slot 0 and String28 is slot 27). These properties
    // read and write the list directly, without the indexer's bounds check.
    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String01
    {
      get
      {
        return (string)strings[0];
      }
      set
      {
        if( value == null )
          strings[0] = string.Empty;
        else
          strings[0] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String02
    {
      get
      {
        return (string)strings[1];
      }
      set
      {
        if( value == null )
          strings[1] = string.Empty;
        else
          strings[1] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String03
    {
      get
      {
        return (string)strings[2];
      }
      set
      {
        if( value == null )
          strings[2] = string.Empty;
        else
          strings[2] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String04
    {
      get
      {
        return (string)strings[3];
      }
      set
      {
        if( value == null )
          strings[3] = string.Empty;
        else
          strings[3] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String05
    {
      get
      {
        return (string)strings[4];
      }
      set
      {
        if( value == null )
          strings[4] = string.Empty;
        else
          strings[4] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String06
    {
      get
      {
        return (string)strings[5];
      }
      set
      {
        if( value == null )
          strings[5] = string.Empty;
        else
          strings[5] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String07
    {
      get
      {
        return (string)strings[6];
      }
      set
      {
        if( value == null )
          strings[6] = string.Empty;
        else
          strings[6] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String08
    {
      get
      {
        return (string)strings[7];
      }
      set
      {
        if( value == null )
          strings[7] = string.Empty;
        else
          strings[7] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String09
    {
      get
      {
        return (string)strings[8];
      }
      set
      {
        if( value == null )
          strings[8] = string.Empty;
        else
          strings[8] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String10
    {
      get
      {
        return (string)strings[9];
      }
      set
      {
        if( value == null )
          strings[9] = string.Empty;
        else
          strings[9] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String11
    {
      get
      {
        return (string)strings[10];
      }
      set
      {
        if( value == null )
          strings[10] = string.Empty;
        else
          strings[10] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String12
    {
      get
      {
        return (string)strings[11];
      }
      set
      {
        if( value == null )
          strings[11] = string.Empty;
        else
          strings[11] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String13
    {
      get
      {
        return (string)strings[12];
      }
      set
      {
        if( value == null )
          strings[12] = string.Empty;
        else
          strings[12] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String14
    {
      get
      {
        return (string)strings[13];
      }
      set
      {
        if( value == null )
          strings[13] = string.Empty;
        else
          strings[13] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String15
    {
      get
      {
        return (string)strings[14];
      }
      set
      {
        if( value == null )
          strings[14] = string.Empty;
        else
          strings[14] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String16
    {
      get
      {
        return (string)strings[15];
      }
      set
      {
        if( value == null )
          strings[15] = string.Empty;
        else
          strings[15] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String17
    {
      get
      {
        return (string)strings[16];
      }
      set
      {
        if( value == null )
          strings[16] = string.Empty;
        else
          strings[16] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String18
    {
      get
      {
        return (string)strings[17];
      }
      set
      {
        if( value == null )
          strings[17] = string.Empty;
        else
          strings[17] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String19
    {
      get
      {
        return (string)strings[18];
      }
      set
      {
        if( value == null )
          strings[18] = string.Empty;
        else
          strings[18] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String20
    {
      get
      {
        return (string)strings[19];
      }
      set
      {
        if( value == null )
          strings[19] = string.Empty;
        else
          strings[19] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String21
    {
      get
      {
        return (string)strings[20];
      }
      set
      {
        if( value == null )
          strings[20] = string.Empty;
        else
          strings[20] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String22
    {
      get
      {
        return (string)strings[21];
      }
      set
      {
        if( value == null )
          strings[21] = string.Empty;
        else
          strings[21] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String23
    {
      get
      {
        return (string)strings[22];
      }
      set
      {
        if( value == null )
          strings[22] = string.Empty;
        else
          strings[22] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String24
    {
      get
      {
        return (string)strings[23];
      }
      set
      {
        if( value == null )
          strings[23] = string.Empty;
        else
          strings[23] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String25
    {
      get
      {
        return (string)strings[24];
      }
      set
      {
        if( value == null )
          strings[24] = string.Empty;
        else
          strings[24] = value;
            
      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String26
    {
      get
      {
        return (string)strings[25];
      }
      set
      {
        if( value == null )
          strings[25] = string.Empty;
        else
          strings[25] = value;
            
      }
    }

    [Browsable(true),
     DefaultValue(""),
     Description("Returns or sets the topic's string.")]
    public string String27
    {
      get
      {
        return (string)strings[26];
      }
      set
      {
        if( value == null )
          strings[26] = string.Empty;
        else
          strings[26] = value;

      }
    }

    [Browsable(true),
    DefaultValue(""),
    Description("Returns or sets the topic's string.")]
    public string String28
    {
      get
      {
        return (string)strings[27];
      }
      set
      {
        if( value == null )
          strings[27] = string.Empty;
        else
          strings[27] = value;
      }
    }
    #endregion

    #region Internal runtime helper methods
    /// <summary>
    /// For internal use only. The list of nested topics.
    /// </summary>
    internal ArrayList NestedTopics
    {
      // Returns the live list rather than a copy. Whatever callers add here is disposed together
      // with this topic.
      get
      {
        return nestedTopics;
      }
    }

    // Holds the result of the most recent DoRefreshData call; callers can also overwrite it.
    internal bool IsValueChanged
    {
      get
      {
        return this.valueChanged;
      }
      set
      {
        this.valueChanged = value;
      }
    }

    // Resets the change flag, then calls the handler. If several handlers are attached, the
    // returned value comes from the last one. The comparison treats null→value and value→null as
    // changed, and null→null as unchanged. Different runtime types also count as changed: a
    // previous int 5 and a new double 5.0 are flagged even though they are numerically equal.
    // Otherwise the values' own Equals decides.
    internal object DoRefreshData()
    {
      this.valueChanged = false;
      if (this.RefreshData != null)
      {
        object newValue = RefreshData(this);
        if (this.oldValue == null)
        {
          if (newValue != null)
            this.valueChanged = true;
        }
        else if (newValue == null)
          this.valueChanged = true;
        else if (!newValue.GetType().Equals(this.oldValue.GetType()))
          this.valueChanged = true;
        else if (!newValue.Equals(this.oldValue))
          this.valueChanged = true;
        // Stored only after the comparison, so the next call compares against this value.
        this.oldValue = newValue;
        return newValue;
      }
      // With no handler attached, oldValue is left alone, the change flag stays false, and the
      // caller receives this fixed string.
      return "Unrecognized";
    }
    
    // Clearing the cache first makes Text rebuild from the current slots the next time it is read,
    // including from inside a Disconnect handler.
    internal void DoDisconnect()
    {
      this.fullString = String.Empty;
      if (this.Disconnect != null)
        Disconnect(this, System.EventArgs.Empty);
    }

    // Counts the leading non-empty slots and stops at the first empty one. Slots "a", "", "b" give
    // 1. With all 28 slots filled it stops at 28, because the <= 27 test short-circuits before the
    // indexer would throw.
    internal void CalculateParamCount()
    {
      this.paramCount = 0;
      while ((this.paramCount <= 27) && !string.IsNullOrEmpty(this[this.paramCount]))
        this.paramCount++;
    }

    // Rebuilds Text from the current slots before Connect fires, so handlers see the joined string
    // that matches the slots' present values.
    internal void DoConnect()
    {
      this.fullString = String.Empty;
      for (int i = 0; i < strings.Count; i++)
        this.fullString += strings[i];
      if (this.Connect != null)
        Connect(this, System.EventArgs.Empty);
    }
    #endregion
	}
}
