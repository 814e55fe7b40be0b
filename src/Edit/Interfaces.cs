/*
 * Contract between an edit host and the EditElement objects it holds. The host exposes lock and
 * undo state and its regions, and offers methods to lock editing to one element, to add or remove
 * elements with or without undo, and to register IEditMemto mementos.
 */
using System;
using System.Drawing;

namespace Zenvitor.OnlineRecorder.Edit
{
    public interface IEditElementParent
    {
        event EventHandler EditModeChanged;

        bool ElementLock { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }

        Rectangle EditRegion { get; }
        Rectangle ControlRegion1 { get; }
        Rectangle ControlRegion2 { get; }

        void UpdateShow();
        void SetElementLock(EditElement lockingElement);
        void CancelElementLock();
        void AddElement(EditElement element, bool canUndo);
        void RemoveElement(EditElement element, bool canUndo);
        void RemoveAllElements(bool canUndo);

        void MakeUndoable(IEditMemto memto);
        void ClearUndoRedoState();

        Point PointToScreen(Point pt);
    }

    /// <summary>
    /// Restore returns an IEditMemto rather than void, so a restore can hand back a memento that
    /// reverses it.
    /// </summary>
    public interface IEditMemto
    {
        IEditMemto Restore();
    }
}
