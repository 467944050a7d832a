// Stand-in for the setup editor's framework, which is not part of this project: the members that
// the data model calls.
using System;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// Node whose children are its items, so ChildCount and Count are the same.
    /// </summary>
    public class LannolorSEPfsListBase<T> : LannolorSePfsBase where T : LannolorSePfsBase
    {
        public int Count
        {
            get { return ChildCount; }
        }

        public T this[int index]
        {
            get
            {
                return (T)Children[index];
            }
            set
            {
                value.Parent = this;
                Children[index] = value;
            }
        }

        public virtual void Add(T item)
        {
            AddChild(item);
        }

        public virtual bool Remove(T item)
        {
            return Children.Remove(item);
        }

        public T Find(Predicate<T> match)
        {
            return (T)Children.Find(child => match((T)child));
        }

        public int FindIndex(Predicate<T> match)
        {
            return Children.FindIndex(child => match((T)child));
        }

        public int RemoveAll(Predicate<T> match)
        {
            return Children.RemoveAll(child => match((T)child));
        }

        public void Clear()
        {
            Children.Clear();
        }
    }
}
