/*
 * Holds one piece of transport equipment of a declaration, with its seals and goods references
 * kept in two child lists. Scalar setters assign the value and then call OnPropertyChanged. Change
 * tracking covers the entity and its direct children: HasChanges reports a change anywhere among
 * them, and SetUnchanged clears all their flags.
 */
namespace Velvator.Model {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    [Serializable]
    public class DeclTransportEqup : StateTrackingEntity
    {
        /// <summary>
        /// Both lists start empty so that HasChanges and SetUnchanged, which call Any and ForEach
        /// on them, can run on a new instance; neither list may be null if it is replaced through
        /// its setter.
        /// </summary>
        public DeclTransportEqup()
        {
            this.DeclSeals = new List<DeclSeal>();
            this.DeclGoodsReferences = new List<DeclGoodsReference>();
        }

        private int _eID;

        private int _dID;

        private int _sequenceNumber;

        private string _containerID;

        private Nullable<int> _numerOfSeals;


        public int EID
        {
            get { return _eID; }
            set { _eID = value; OnPropertyChanged("EID"); }
        }

        public int DID
        {
            get { return _dID; }
            set { _dID = value; OnPropertyChanged("DID"); }
        }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber"); }
        }

        public string ContainerID
        {
            get { return _containerID; }
            set { _containerID = value; OnPropertyChanged("ContainerID"); }
        }

        public Nullable<int> NumerOfSeals
        {
            get { return _numerOfSeals; }
            set { _numerOfSeals = value; OnPropertyChanged("NumerOfSeals"); }
        }

    
        public virtual List<DeclSeal> DeclSeals { get; set; }

        public virtual List<DeclGoodsReference> DeclGoodsReferences { get; set; }

        #region Change Tracking
        
        /// <summary>
        /// The non-short-circuit | evaluates all three terms but gives the same result as ||; for
        /// example, an unchanged entity with one changed seal returns true.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged | 
                   DeclSeals.Any(p => p.IsChanged) | 
                   DeclGoodsReferences.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
            // Sets each child's IsChanged flag directly instead of calling the child's own
            // SetUnchanged.
            DeclSeals.ForEach(p => p.IsChanged = false);
            DeclGoodsReferences.ForEach(p => p.IsChanged = false);
        }
        #endregion
    }
}
