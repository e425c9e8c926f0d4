/*
 * Declares designer action and hover enums and the contract of an instance that connects to a
 * window handle, is told of designer actions through PerformAction, keeps serialization contexts
 * in a sorted list and exposes the designer host.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ObroVik.Design
{
    #region Enums
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named action.
    /// </summary>
    internal enum ActionNames
    {
        anComponentAdding = 1,
        anComponentAdded = 2,
        anComponentChanging = 3,
        anComponentChanged = 4,
        anComponentRemoving = 5,
        anComponentRemoved = 6,
        anComponentRenamed = 7,
        anSelectionChanging = 8,
        anSelectionChanged = 9,
        anDesignerActivated = 10,
        anActiveTabChanged = 11,
        anComponentExists = 12
    }

    internal enum HoverTypes
    {
        HoverStart = 0,
        HoverEnd = 1
    }
    #endregion

    #region Interfaces
    internal interface IAldaLixerInstance
    {
        void Connect(IntPtr window);
        void Destroy();
        Type[] BaseTypes { get; }
        void SetCallbackEntryPoint(string name, object refObj);
        /// <summary>
        /// Carries the action kind with the affected component, its old and new values, and the
        /// member descriptor involved.
        /// </summary>
        void PerformAction(ActionNames action, IComponent component, object oldValue, object newValue, MemberDescriptor memberName);
        SortedList SerializationContexts { get; }
        void SynchronizeProperties(object component, string initialId);
        IDesignerHost DesignerHost { get; }
    }
    #endregion
}
