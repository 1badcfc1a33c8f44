/*
 * Row type with a composite key of SifarnikTip1 and RBPodpodela. SifarnikTipMap stores
 * SifarnikTip1 in a column named SifarnikTip.
 */
namespace Velvator.Model
{
    public class SifarnikTip
    {
        #region Primitive Properties

        public int SifarnikTip1 { get; set; }
        public int RBPodpodela { get; set; }
        public string Naziv { get; set; }

        #endregion

    }
}
