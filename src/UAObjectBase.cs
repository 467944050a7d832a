using LANNOLOR.SetupEditorEx.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANNOLOR.UA.Data
{
    /// <summary>
    /// Base class for setup objects.
    /// </summary>
    public class UAObjectBase : LannolorSePfsBase
    {
        #region Constants
        /// <summary>
        /// Floats that are close to zero beyond this value are still considered zero
        /// </summary>
        public const double FLOAT_THRESHOLD = 1e-05;
        #endregion

        #region Member vars
        private RootPfs _root;
        #endregion

        #region Methods
        /// <summary>Determines whether two float values are the same using an acceptable deviation value</summary>
        /// <returns>True or false</returns>
        public static bool IsSameFloat(double n1, double n2)
        {
            // Two values count as equal when they differ by strictly less than 1e-05, e.g.
            // 1.000004 and 1.0 are equal, 1.00001 and 1.0 are not.
            double dif = n1 - n2;
            return dif > -FLOAT_THRESHOLD && dif < FLOAT_THRESHOLD;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The id of the object.
        /// </summary>
        public Guid ObjectID { get; set; }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        public virtual string Name { get; set; }

        protected RootPfs root
        {
            get
            {
                // Falls back to the tree root when the constructor was given null; the result is
                // cached.
                if (_root == null)
                {
                    _root = GetRoot() as RootPfs;
                }
                return _root;
            }

            private set
            {
                _root = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UAObjectBase(RootPfs controller)
        {
            this.root = controller;
            ObjectID = Guid.NewGuid();
            Name = string.Empty;
        }
        #endregion

        #region Methods

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            return "TabularControlBase";
        }

        public override string GetPropertyViewRuntimeClassName(int nIDD)
        {
            return "PropertyControlBase";
        }

        /// <summary>
        /// Write data to the Pfs file.
        /// </summary>
        /// <param name="pfsRoot">The pfs file root</param>
        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            // Objects without a section name write Touched here; objects that have one skip it.
            if (string.IsNullOrEmpty(SectionName))
            {
                this.PfsWriteKeyword(pfsRoot, "Touched", Touched);
            }
            // ObjectID is saved so identity survives a save and reload.
            this.PfsWriteKeyword(pfsRoot, "ObjectID", ObjectID);
        }

        /// <summary>
        /// Handle reading and restoring this class from a .pfs file.
        /// </summary>
        /// <param name="pfsHandle">The pfs section to restore from.</param>
        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            if (string.IsNullOrEmpty(SectionName))
            {
                Touched = this.PfsReadParam<bool>(pfsHandle, "Touched", 1, 1, Touched);
            }
            // Falls back to the GUID made in the constructor when the file has no ObjectID.
            ObjectID = this.PfsReadParam<Guid>(pfsHandle, "ObjectID", 1, 1, ObjectID);
        }

        public override int GetHashCode()
        {
            // Hash depends only on ObjectID, so it changes if ObjectID is reassigned, for instance
            // by ReadData.
            return ObjectID.GetHashCode();
        }

        #endregion

        public virtual string ID { get; set; }

        public virtual string FileName { get; set; }

        public virtual string DisplayName
        {
            // Shows only the file part of the path, e.g. ID "3" and "C:\a\b.dfs" give "3: b.dfs".
            get { return ID + ": " + System.IO.Path.GetFileName(FileName); }
        }

        /// <summary>
        /// Marks the root modified only when the value actually changes; setting the same value
        /// leaves the flag alone.
        /// </summary>
        protected void SetPropertyField<T>(ref T field, T newValue)
        {
            if (!EqualityComparer<T>.Default.Equals(field, newValue))
            { 
                field = newValue;
                root.IsModified = true;            
            }
        }
    }
}
