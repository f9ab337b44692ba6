// Stand-in for the undo/redo library GenericUndoRedo (UndoRedoHistory<T>, IMemento<T>), which
// cannot be had here. Only what ucPlotter calls: undo and redo stacks of mementos.
using System.Collections.Generic;

namespace GenericUndoRedo
{
    /// <summary>A stored state of T that can be written back.</summary>
    public interface IMemento<T>
    {
        /// <summary>Writes the stored state into target and returns the memento of the state it replaced.</summary>
        IMemento<T> Restore(T target);
    }

    /// <summary>Undo and redo history of one subject.</summary>
    public class UndoRedoHistory<T>
    {
        private readonly T subject;
        private readonly Stack<IMemento<T>> undoStack = new Stack<IMemento<T>>();
        private readonly Stack<IMemento<T>> redoStack = new Stack<IMemento<T>>();

        public UndoRedoHistory(T subject)
        {
            this.subject = subject;
        }

        public bool CanUndo
        {
            get { return undoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return redoStack.Count > 0; }
        }

        /// <summary>Records the state before an edit; a new edit makes the redo steps void.</summary>
        public void Do(IMemento<T> m)
        {
            undoStack.Push(m);
            redoStack.Clear();
        }

        public void Undo()
        {
            IMemento<T> m = undoStack.Pop();
            redoStack.Push(m.Restore(subject));
        }

        public void Redo()
        {
            IMemento<T> m = redoStack.Pop();
            undoStack.Push(m.Restore(subject));
        }

        public void Clear()
        {
            undoStack.Clear();
            redoStack.Clear();
        }
    }
}
