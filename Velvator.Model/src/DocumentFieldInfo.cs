using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    /// <summary>
    /// Help shown for one field of a document (DocumentID, e.g. "TDOC"): the function keys that
    /// act on the field and what each does. Read from the document settings XML.
    /// </summary>
    public class DocumentFieldInfo
    {
        public DocumentFieldInfo()
        {
            FunctionKeys = new List<KeyInfo>();
        }

        public string DocumentID { get; set; }
        public string FieldID { get; set; }
        public List<KeyInfo> FunctionKeys { get; set; }

        /// <summary>
        /// One line per key, e.g. "F2 - Šifarnik carinarnica".
        /// </summary>
        public override string ToString()
        {
            return string.Join("\r\n", FunctionKeys.Select(k => k.ToString()));
        }
    }

    /// <summary>
    /// A function key (e.g. "F2") and the help text for it.
    /// </summary>
    public class KeyInfo
    {
        public string Key { get; set; }
        public string Info { get; set; }

        public override string ToString()
        {
            return Key + " - " + Info;
        }
    }
}
