/*
 * Holds one transport-equipment row of an arrival incident, together with the goods references and
 * seals that belong to it. Each scalar setter reports every assignment through the base
 * OnPropertyChanged. The constructor gives both child lists an empty value, and HasChanges and
 * SetUnchanged rely on that because they walk the lists without null checks. HasChanges combines
 * the entity's own IsChanged flag with the flags of its direct goods and seals, and SetUnchanged
 * clears those same flags in one pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    // DB obohaceno o DAIID pro prehlednost a systematicke mazani

    /*CREATE TABLE [DAIncidentTransportEquip]
    (
     [EID] Int IDENTITY(1,1) NOT NULL,
     [DAIID] INT NOT NULL
     [SequenceNumber] Int NOT NULL,
     [ContainerID] NVarChar(17) NULL,
     [NumerOfSeals] Int NULL,
    CONSTRAINT [PK_DAIncidentTransportEquip] PRIMARY KEY([EID])*/

    [Serializable]
    public class DAIncidentTransportEquip : StateTrackingEntity
    {
        private int _eID;
        private int _dAIID;
        private int _sequenceNumber;
        private string _containerID;
        private int? _numerOfSeals;

        ///////////////////////////////////////
        //---- EntityFramework properties ---- 
        ///////////////////////////////////////
        public int EID
        {
            get { return _eID; }
            set
            {
                _eID = value;
                // The field is written before OnPropertyChanged is called, so a handler that reads
                // EID already sees the new value. No equality check is made, so reassigning the
                // same number still raises the notification.
                OnPropertyChanged("EID");
            }
        }

        public int DAIID
        {
            get { return _dAIID; }
            set
            {
                _dAIID = value;
                OnPropertyChanged("DAIID");
            }
        }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        public string ContainerID
        {
            get { return _containerID; }
            set
            {
                _containerID = value;
                OnPropertyChanged("ContainerID");
            }
        }

        public int? NumerOfSeals
        {
            get { return _numerOfSeals; }
            set
            {
                _numerOfSeals = value;
                OnPropertyChanged("NumerOfSeals");
            }
        }

        ///////////////////////////////////////
        //--- EntityFramework Navigator --- 
        ///////////////////////////////////////
        public DAIncidentTransportEquip()
        {
            DAIncidentGoods = new List<DAIncidentGood>();
            DAIncidentSeals = new List<DAIncidentSeal>();
        }

        /// <summary>
        /// This is the parent link. HasChanges does not look upward, so changes on the incident are
        /// not reported through this entity.
        /// </summary>
        public virtual DeclarationArrivalIncident DeclarationArrivalIncident { get; set; }
        public virtual List<DAIncidentGood> DAIncidentGoods { get; set; }
        public virtual List<DAIncidentSeal> DAIncidentSeals { get; set; }

        public override bool HasChanges()
        {
            // The non-short-circuit | evaluates every operand, so both lists are scanned even when
            // the entity itself is already changed. Only the IsChanged flag of each direct child
            // is read, not the child's HasChanges.
            return IsChanged | DAIncidentGoods.Any(p => p.IsChanged) | DAIncidentSeals.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
            DAIncidentGoods.ForEach(p => p.IsChanged = false);
            DAIncidentSeals.ForEach(p => p.IsChanged = false);
        }
    }
}
