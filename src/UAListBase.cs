/*
 * Base for the setup's typed lists, adding a cached link to the root, a CurrentObjectID that
 * tracks the selected item, and lookups by item Guid. Add selects the new item. Remove clears the
 * selection when it removes the selected item and flags the root as modified. Load selects the
 * first item, or Guid.Empty when the list is empty.
 */
using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.UA.Data;
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class UAListBase<T> : LannolorSEPfsListBase<T> where T : UAObjectBase
    {
        #region Member vars
        private RootPfs _controller;
        #endregion

        #region Properties
        protected RootPfs Controller
        {
            get
            {
                // Resolved lazily from GetRoot when the constructor was given null, then cached.
                if (_controller == null)
                {
                    _controller = this.GetRoot() as RootPfs;
                }

                return _controller;
            }

            private set
            {
                _controller = value;
            }
        }

        public virtual string GetNextShortName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets or sets the ID for the current selected object.
        /// </summary>
        public Guid CurrentObjectID { get; set; }

        /// <summary>
        /// The setter throws ArgumentOutOfRangeException when no item has that Guid; otherwise it
        /// replaces the item in place at the found index.
        /// </summary>
        public new T this[Guid objectID]
        {
            get
            {
                return GetFloodWorkbenchObject(objectID);
            }
            set
            {
                int index = this.IndexOf(objectID);

                if (index == -1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                base[index] = value;
            }
        }

        #endregion //Properties
        public T GetFloodWorkbenchObject(Guid objectID)
        {
            return this.Find(item => item.ObjectID == objectID);
        }

        public void RemoveFloodWorkbenchObject(Guid objectID)
        {
            // Removes every item with that Guid, not just the first.
            this.RemoveAll(item => item.ObjectID == objectID);
        }

        public int IndexOf(Guid objectID)
        {
            return this.FindIndex(item => item.ObjectID == objectID);
        }

        public UAListBase(RootPfs controller)
        {
            Controller = controller;
        }

        public override void Load(IntPtr pfsHandle)
        {
            base.Load(pfsHandle);

            CurrentObjectID = Count > 0 ? this[0].ObjectID : Guid.Empty;
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            return "TabularControlBase";
        }

        public override string GetPropertyViewRuntimeClassName(int nIDD)
        {
            return "PropertyControlBase";
        }

        public override void Add(T item)
        {
            // Set before base.Add runs, so the selection already points at the new item during the
            // add.
            CurrentObjectID = item.ObjectID;
            
            base.Add(item);
        }

        public override bool Remove(T item)
        {
            if (CurrentObjectID == item.ObjectID)
            {
                CurrentObjectID = Guid.Empty;
            }
            // Marked modified before the removal, so the flag is set even if base.Remove returns
            // false.
            Controller.IsModified = true;

            return base.Remove(item);
        }

        public virtual string GetNextObjectName()
        {
            return string.Empty;
        }
    }
}
