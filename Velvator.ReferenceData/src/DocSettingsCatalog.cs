/*
 * Holds the document-settings lookup tables (error translations, field descriptions, rules and
 * manual entries) in one lazily created shared instance, and answers text lookups against them.
 * The lists are empty references until ReferenceDataLoader.LoadReferenceData assigns them, so
 * every lookup here depends on that call having run first. Each method does a linear scan with
 * FirstOrDefault or Where and falls back to a default instead of failing when nothing matches.
 */
using Velvator.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.ReferenceData
{
    public class DocSettingsCatalog
    {
        /// <summary>
        /// Backing field for Current; it is created on the first read of Current and then reused.
        /// </summary>
        static DocSettingsCatalog _catalog;
        public static DocSettingsCatalog Current
        {
            get
            {
                if (_catalog == null)
                    _catalog = new DocSettingsCatalog();

                return _catalog;
            }
        }

        public List<MessageError> MessageErrors { get; set; }
        public List<DocField> DocFields { get; set; }
        public List<DocRule> DocRules { get; set; }
        public List<DocManual> DocManuals { get; set; }

        public List<DocumentFieldInfo> DocumentFieldsInfos { get; set; }

        /// <summary>
        /// Only MessageError rows with Language "SR" and the exact domain and value match; if none
        /// is found, the original error text is returned unchanged.
        /// </summary>
        public string TranslateError(string error, string domain)
        {
            MessageError m = MessageErrors.FirstOrDefault(e => e.Language == "SR" & e.ErrorDomain == domain & e.ErrorValue == error);

            return m != null ? m.ErrorTranslation : error;
        }

        /// <summary>
        /// Rewrites a slash-separated path segment by segment, e.g. "Items[2]/Name" with a DocField
        /// "Items" described as "Item" and no entry for "Name" gives "Item[2]/Name/"; every
        /// segment, including the last, gets a trailing slash.
        /// </summary>
        public string TranslateMessagePointer(string error)
        {
            string[] arr = error.Split('/');
            string message = "";

            foreach (string element in arr)
            {
                int indexBr = element.IndexOf("[");
                string elementName = element;
                string elementindex = "";
                // The bracket suffix is split off so the bare name is looked up and the index
                // text, such as "[2]", is appended after the description.
                if (indexBr != -1)
                {
                    elementName = element.Substring(0, indexBr);
                    elementindex = element.Substring(indexBr, element.Length - indexBr);
                }

                DocField m = DocFields.FirstOrDefault(e => e.Language == "SR" & e.FieldName == elementName);
                if (m != null)
                {
                    message = message + m.FieldDescr + (String.IsNullOrEmpty(elementindex) ? "" : elementindex) + "/";
                }
                else
                {
                    message = message + element + "/";
                }
            }

            return message;
        }

        /// <summary>
        /// Returns an empty string rather than null when no manual entry has this field name.
        /// </summary>
        public string GetFieldName(string fieldID)
        {
            DocManual d = DocManuals.FirstOrDefault(f => f.FieldName == fieldID);
            return d != null ? d.FieldTitle : "";
        }

        public string GetFieldDescription(string fieldID)
        {
            DocManual d = DocManuals.FirstOrDefault(f => f.FieldName == fieldID);
            return d != null ? d.Descr : "";
        }


        public List<DocRule> GetRulesForField(string fieldID)
        {
            DocManual d = DocManuals.FirstOrDefault(f => f.FieldName == fieldID);
            if (d != null)
            {
                // FieldRules is a comma list; spaces are stripped first so "R1, R2" yields the
                // codes "R1" and "R2".
                string[] rules = d.FieldRules.Replace(" ", "").Split(',');

                // The result keeps the order of DocRules, not of the codes in FieldRules, and
                // codes with no matching rule are skipped.
                return DocRules.Where(r => rules.Contains(r.RuleCode)).ToList();
            }

            return new List<DocRule>();
        }
    }
}
