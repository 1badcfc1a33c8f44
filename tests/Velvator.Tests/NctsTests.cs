using System;
using System.Collections.Generic;
using System.Linq;
using Velvator.Authentication;
using Velvator.Model;
using Velvator.NCTS;
using Velvator.Shared;
using Xunit;

namespace Velvator.Tests
{
    public class NctsTests
    {
        /// <summary>
        /// Signs in "ana" (employee 17), as the login screen does through the context's service.
        /// </summary>
        private class SignIn : IAuthenticationService
        {
            public Action<IUser> LoginCompleted { get; set; }
            public bool Login(ILoginParameters parameters) { return Login(parameters.UserName, parameters.Password); }
            public bool Login(string userName, string password)
            {
                LoginCompleted(new AuthenticatedUser { UserName = userName, EmpID = "17", Roles = new[] { "0000" } });
                return true;
            }
            public bool Logout(string username) { return true; }
        }

        private static void SignInAt(string place)
        {
            ApplicationContext.Current.Authentication = new SignIn();
            ApplicationContext.Current.Authentication.Login("ana", "x");
            ApplicationContext.Current.OrgUnitData = new OUData { OUPlace = place };
        }

        [Fact]
        public void ANewDeclarationIsInPreparationWithOneNumberedGoodsItemInAHouseConsignment()
        {
            SignInAt("Subotica");

            Declaration declaration = new DeclarationFactory(DocumentCreationMode.New).CreateDeclaration();

            Assert.Equal("000", declaration.StatusID);
            Assert.Equal("17", declaration.EmpID);
            Assert.Equal("Subotica", declaration.DeclPlace);
            Assert.Equal("RS", declaration.NCTSDocLangCode);
            DeclHouseConsignment consignment = Assert.Single(declaration.DeclHouseConsignments);
            Assert.Equal(1, Assert.Single(consignment.DeclConsignmentItems).GoodsItemNo);
            Assert.Single(declaration.ConsignmentItems);
        }

        [Fact]
        public void TheContentCheckNamesTheFieldWithAForbiddenCharacterAndPassesSerbianLetters()
        {
            var declaration = new Declaration { ConsignorName = "Đorđe Šćekić", LRN = "24RS" };
            declaration.AddConsignmentItem(new DeclConsignmentItem { GoodsItemNo = 1, DescriptionOfGoods = "Čaše" });
            Assert.Equal("OK", DeclarationContentChecker.CheckContent(declaration));

            declaration.ConsignmentItems[0].DescriptionOfGoods = "Čaše €";
            string result = DeclarationContentChecker.CheckContent(declaration);

            Assert.NotEqual("OK", result);
            Assert.Contains("Naimenovanje 1", result);
        }

        [Fact]
        public void TheEditorsListOperationsKeepTheRowsNumberedInOrder()
        {
            var first = new DeclCISupportingDocument { DocRefNo = "A" };
            var second = new DeclCISupportingDocument { DocRefNo = "B" };
            var third = new DeclCISupportingDocument { DocRefNo = "C" };
            var rows = new List<DeclCISupportingDocument>();
            Action<DeclCISupportingDocument, int> number = (r, n) => r.SequenceNumber = n;
            DeclarationLists.Add(rows, first, number);
            DeclarationLists.Add(rows, second, number);
            DeclarationLists.Add(rows, third, number);

            Assert.True(DeclarationLists.Move(rows, third, -1, number));
            Assert.Equal(new[] { "A", "C", "B" }, rows.Select(r => r.DocRefNo));
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.SequenceNumber));

            DeclarationLists.Remove(rows, first, number);
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r.SequenceNumber));
            Assert.Equal("C", rows[0].DocRefNo);

            // The first row can't go up nor the last down.
            Assert.False(DeclarationLists.Move(rows, rows[0], -1, number));
            Assert.False(DeclarationLists.Move(rows, rows[1], 1, number));
        }

        [Fact]
        public void AStatusIsTheNumberOfTheMessageThatSetsIt()
        {
            Assert.Equal("013", DeclarationStatusNom.GetStatusForType(NCTSMessageTypes.ND013A));
            Assert.Equal(NCTSMessageTypes.ND015A, DeclarationStatusNom.GetTypeForStatus("015"));
        }
    }
}
