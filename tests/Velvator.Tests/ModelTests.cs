/*
 * Tests the declaration model's change tracking, its XmlSerializer round trip and the
 * reference-data loader's field help. LoadedDeclaration builds a declaration with a house
 * consignment holding one goods item, plus one guarantee. It then marks the declaration unchanged,
 * as though freshly read, so each test starts with no changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Velvator.Model;
using Velvator.ReferenceData;
using Xunit;

namespace Velvator.Tests
{
    public class ModelTests
    {
        private static Declaration LoadedDeclaration()
        {
            var decl = new Declaration { DID = 7, LRN = "24123000252", StatusID = "000", DeclDate = new DateTime(2024, 5, 6) };
            var hc = new DeclHouseConsignment();
            hc.DeclConsignmentItems.Add(new DeclConsignmentItem { GoodsItemNo = 1, DescriptionOfGoods = "Obuća" });
            decl.DeclHouseConsignments.Add(hc);
            decl.DeclGuarantees.Add(new DeclGuarantee { GuaranteeType = "1" });
            // SetUnchanged is called after the children are added, so building them does not count
            // as an edit.
            decl.SetUnchanged();
            return decl;
        }

        [Fact]
        public void DeclarationChangeTrackingReportsEditsAndSetUnchangedClearsThem()
        {
            var decl = LoadedDeclaration();
            Assert.False(decl.HasChanges());

            decl.Remark = "izmena";
            Assert.True(decl.HasChanges());
            decl.SetUnchanged();
            Assert.False(decl.HasChanges());

            // An edit two levels down, in a goods item of a house consignment, is a change of the
            // declaration too, and SetUnchanged reaches it.
            DeclConsignmentItem item = decl.DeclHouseConsignments[0].DeclConsignmentItems[0];
            item.GrossMass = 12.5m;
            Assert.True(decl.HasChanges());
            decl.SetUnchanged();
            // The item's own flag is cleared too, not only the declaration's answer.
            Assert.False(item.IsChanged);
            Assert.False(decl.HasChanges());
        }

        [Fact]
        public void DeclarationRoundTripsThroughTheSerializerWithItsChildrenAndWithoutTheTrackingFlag()
        {
            var decl = LoadedDeclaration();
            decl.Remark = "izvoz";
            // One serializer, built with the model's overrides, both writes and reads, so both
            // directions leave IsChanged out.
            var serializer = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());

            string xml;
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, decl);
                xml = writer.ToString();
            }
            Assert.DoesNotContain("IsChanged", xml);

            Declaration read;
            using (var reader = new StringReader(xml))
            {
                read = (Declaration)serializer.Deserialize(reader);
            }
            // Scalar fields, a child two levels down and a guarantee each survive the round trip.
            Assert.Equal("24123000252", read.LRN);
            Assert.Equal("izvoz", read.Remark);
            Assert.Equal("Obuća", read.DeclHouseConsignments.Single().DeclConsignmentItems.Single().DescriptionOfGoods);
            Assert.Equal("1", read.DeclGuarantees.Single().GuaranteeType);
        }

        [Fact]
        public void ReferenceDataLoaderReadsTheFieldHelpFromItsEmbeddedResource()
        {
            // The loader's own reader, which LoadReferenceData calls after the code lists.
            MethodInfo read = typeof(ReferenceDataLoader).GetMethod("LoadTDeclarationFieldInfos", BindingFlags.NonPublic | BindingFlags.Instance);
            var infos = (List<DocumentFieldInfo>)read.Invoke(new ReferenceDataLoader(), null);

            Assert.NotEmpty(infos);
            // Every entry is expected to belong to the TDOC document.
            Assert.All(infos, i => Assert.Equal("TDOC", i.DocumentID));
            DocumentFieldInfo co = infos.Single(i => i.FieldID == "CODept");
            // The CODept entry's ToString gives exactly this text.
            Assert.Equal("F2 - Šifarnik carinarnica", co.ToString());
        }
    }
}
