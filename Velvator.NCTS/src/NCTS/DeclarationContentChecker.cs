/*
 * Checks a declaration, its consignment items and each item's previous documents, supporting
 * documents and packagings for string fields that Velvator.Shared.StringChecker.CheckCaracters
 * flags, and reports them as one text. CheckContent walks this object tree and gives each object a
 * location label. CheckObject reflects over one object's string properties and adds a message for
 * each flagged field to a shared error list. GetDisplayName and GetAttributeDisplayName supply the
 * field name shown in each message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using Velvator.Model;

namespace Velvator.NCTS
{
    public static class DeclarationContentChecker
    {

        /// <summary>
        /// Returns "OK" when nothing is flagged. Otherwise it returns every message, each followed
        /// by a space and CRLF, so errors A and B give "A \r\nB \r\n" and "OK" never appears
        /// together with errors.
        /// </summary>
        public static string CheckContent(Declaration declaration)
        {

            string result = "OK";

            List<string> errors = new List<string>();

            CheckObject(declaration, errors, "TRANZITNI POSTUPAK");

            foreach (DeclConsignmentItem item in declaration.ConsignmentItems)
            {
                CheckObject(item, errors, "Naimenovanje " + item.GoodsItemNo);

                // The counter restarts at 1 for each document list, so label numbers count within
                // one item and one list; for example, the second packaging of every item is
                // labelled 2.
                int m = 1;
                foreach (DeclCIPrevDocument d in item.DeclCIPrevDocuments)
                {
                    CheckObject(d, errors, "Naimenovanje " + item.GoodsItemNo + ", Prethodna isprava " + m);
                    m++;
                }

                m = 1;
                foreach (DeclCISupportingDocument d in item.DeclCISupportingDocuments)
                {
                    CheckObject(d, errors, "Naimenovanje " + item.GoodsItemNo + ", Priložena isprava " + m);
                    m++;
                }

                m = 1;
                foreach (DeclCIPackaging d in item.DeclCIPackagings)
                {
                    CheckObject(d, errors, "Naimenovanje " + item.GoodsItemNo + ", Pakovanje " + m);
                    m++;
                }

            }

            if (errors.Count > 0)
            {
                result = "";
                foreach (string s in errors) 
                {
                    result += s + " \r\n";
                }
                
            }

            return result;

        }

        /// <summary>
        /// Uses the runtime type rather than T, so properties of derived types are checked too, and
        /// o must not be null. Only properties declared as string are inspected, and a null value
        /// is checked as an empty string.
        /// </summary>
        private static void CheckObject<T>(T o, List<string> errors, string objectName)
        {
            var properties = o.GetType().GetProperties(); 

            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo property = properties[i];

                if (property.PropertyType == typeof(System.String))
                {
                    string val = Convert.ToString(property.GetValue(o, null) ?? "");

                    // A true result marks the field as invalid. Each flagged property adds its own
                    // message, so an object with three bad fields contributes three lines.
                    if (Velvator.Shared.StringChecker.CheckCaracters(val.ToString()))
                    {
                        string errMsg = string.Format("Polje sadrži nedozvoljene karaktere: {0}, polje: {1}.", objectName, GetDisplayName(property));
                        errors.Add(errMsg);
                    }
                }

            }

        }

        private static string GetFieldName(string fieldID)
        {

            return Velvator.ReferenceData.DocSettingsCatalog.Current.GetFieldName(fieldID);
        }

        /// <summary>
        /// Gets the display name for property.
        /// </summary>
        /// <param name="pinfo">The pinfo.</param>
        /// <returns></returns>
        private static string GetDisplayName(PropertyInfo pinfo)
        {
            // The plain property name is the fallback when the declaring type has no
            // MetadataTypeAttribute, or when its metadata class has no property of that name.
            string displayName = pinfo.Name;

            // Get information about the metadata or "buddy class"
            object[] attributes = pinfo.DeclaringType.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MetadataTypeAttribute), true);
            if (attributes.Length > 0)
            {
                System.ComponentModel.DataAnnotations.MetadataTypeAttribute metadata = attributes[0] as System.ComponentModel.DataAnnotations.MetadataTypeAttribute;

                // Find a property on the buddy class that matches this property
                PropertyInfo buddyProperty = metadata.MetadataClassType.GetProperty(pinfo.Name);

                // If we found a matching property on the buddy class
                if (buddyProperty != null)
                {
                    // If the buddy property exists but has no DisplayNameAttribute, the result is
                    // an empty string rather than the property name.
                    displayName = GetAttributeDisplayName(buddyProperty);
                }
            }

            return displayName;
        }

        /// <summary>
        /// Gets the display name of a property from
        /// its DisplayNameAttribute.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        private static string GetAttributeDisplayName(PropertyInfo property)
        {
            // If the metadata specified a DisplayNameAttribute...
            object[] displayAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), true);
            if (displayAttributes.Length == 0) return ""; // The default value

            // Only the first DisplayNameAttribute found is used, and inherited ones count.
            return (displayAttributes[0] as System.ComponentModel.DisplayNameAttribute).DisplayName;

        }

   }

}
