using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Translation of an error value of an error domain for one language.
    /// </summary>
    [Serializable]
    public class MessageError
    {
        public int ErrorID { get; set; }
        public string ErrorDomain { get; set; }
        public string ErrorValue { get; set; }
        public string ErrorTranslation { get; set; }
        public string Language { get; set; }
    }
}
