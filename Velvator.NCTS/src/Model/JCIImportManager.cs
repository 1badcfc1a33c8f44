/*
 * Stores one list of Deklaracija objects, read and replaced through SelectedJCIs without copying.
 */
using System.Collections.Generic;

namespace Velvator.Model
{
    public class JCIImportManager
    {
        private List<Deklaracija> kt;
        public List<Deklaracija> SelectedJCIs
        {
            get { return kt; }
            set { kt = value; }
        }
    }
}
