using System;

namespace Velvator.Model
{
    /*CREATE TABLE [DAAuthorisation]
(
 [DAAID] Int IDENTITY(1,1) NOT NULL,
 [DAID] Int NOT NULL,
 [SequenceNumber] Int NOT NULL,
 [AuthType] Nchar(3) NULL,
 [RefNo] NVarChar(35) NOT NULL,
 CONSTRAINT [PK_DAAuthorisation] PRIMARY KEY([DAAID]),
 CONSTRAINT [FK_DAAuthorisation_Declarations] FOREIGN KEY ([DAID])		REFERENCES [Declarations] ([DID]) ON UPDATE NO ACTION ON DELETE NO ACTION)*/

    [Serializable]
    public class DAAuthorisation : StateTrackingEntity
    {
        /// <summary>
        /// Authorisation entry of a declaration. DAID holds the Declarations.DID it belongs to, as
        /// the foreign key in the script shows. SequenceNumber and RefNo are required columns,
        /// AuthType is optional.
        /// </summary>
        private int _dAAID;
        private int _dAID;
        private int _sequenceNumber;
        private string _authType;
        private string _refNo;

        ///////////////////////////////////////
        //---- EntityFramework properties ---- 
        ///////////////////////////////////////

        public int DAAID
        {
            get { return _dAAID; }
            set
            {
                _dAAID = value;
                OnPropertyChanged("DAAID");
            }
        }

        public int DAID
        {
            get { return _dAID; }
            set
            {
                _dAID = value;
                OnPropertyChanged("DAID");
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

        public string AuthType
        {
            get { return _authType; }
            set
            {
                _authType = value;
                OnPropertyChanged("AuthType");
            }
        }

        public string RefNo
        {
            get { return _refNo; }
            set
            {
                _refNo = value;
                OnPropertyChanged("RefNo");
            }
        }

        /// <summary>
        /// The entity has no children, so its change state is only its own flag.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
