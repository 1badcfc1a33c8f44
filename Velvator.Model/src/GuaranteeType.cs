/*
 * Lookup entity holding a guarantee type code, description and regime. Its setters notify, and its
 * change check is limited to its own IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable]
    public class GuaranteeType : StateTrackingEntity
    {
        /// <summary>
        /// ValidFrom and ValidTo are NotMapped plain auto-properties, so Entity Framework doesn't
        /// persist them and changing them raises no notification.
        /// </summary>
        [NotMapped]
        public DateTime ValidFrom { get; set; }
        [NotMapped]
        public DateTime ValidTo { get; set; }

        public GuaranteeType()
        {
        }

        #region Primitive Properties

        private string _code;

        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        private string _descr;

        public string Descr
        {
            get { return _descr; }
            set
            {
                _descr = value;
                OnPropertyChanged("Descr");
            }
        }
        private string _regime;

        public string Regime
        {
            get { return _regime; }
            set
            {
                _regime = value;
                OnPropertyChanged("Regime");
            }
        }

        #endregion

        /// <summary>
        /// Only IsChanged is reported, since this class has no navigation properties to check.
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
