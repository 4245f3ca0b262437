/*
 * Checks the organisation controllers against the host's department and user data. It covers child
 * nodes in the department tree, exact-code lookup matching, and the user info built from the
 * session that HostTest sets up.
 */
using System.Linq;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Services.Identification;
using Xunit;

namespace AppFrame.Tests
{
    public class OrganisationTests : HostTest
    {
        private static string[] Nodes(string json)
        {
            return ((CommonOrgObject[])Call("DeptPageUIController", "getOrgChildNodes", json)).Select(n => n.Code).ToArray();
        }

        private static string Match(string page, string json)
        {
            var pager = (IWebUIPager)Call(page, "MatchLookupField", json);
            // A null pager means the lookup found no match.
            return pager == null ? null : ((OrgUnit)pager.Data.Single()).Code;
        }

        [Fact]
        public void ChildNodesAreTheSubDepartmentsAndWhenAskedTheUsers()
        {
            Assert.Equal(new[] { "P", "S" }, Nodes("[\"\",1,false,false]"));
            // The third flag adds department 10's users, here admin, after its sub-departments.
            // The fourth flag brings in SD, which the lookup hides unless dummyVisible is set.
            Assert.Equal(new[] { "SE", "admin" }, Nodes("[\"10\",1,true,false]"));
            Assert.Equal(new[] { "SD", "SE" }, Nodes("[\"10\",1,false,true]"));
        }

        [Fact]
        public void DepartmentLookupNarrowsToTheExactCodeAndHidesDummies()
        {
            // Only an exact code matches, so S finds itself and, for users, the prefix u finds
            // nobody.
            Assert.Equal("S", Match("DeptLookupPageUIController", "[[[\"matchValue\",\"S\"]]]"));
            Assert.Null(Match("DeptLookupPageUIController", "[[[\"matchValue\",\"SD\"]]]"));
            Assert.Equal("SD", Match("DeptLookupPageUIController", "[[[\"matchValue\",\"SD\"],[\"dummyVisible\",\"true\"]]]"));
            Assert.Null(Match("DeptLookupPageUIController", "[[[\"matchValue\",\" \"]]]"));
        }

        [Fact]
        public void UserLookupNarrowsToTheExactCodeOrFindsNone()
        {
            Assert.Equal("u2", Match("UserLookupPageUIController", "[[[\"matchValue\",\"u2\"]]]"));
            Assert.Null(Match("UserLookupPageUIController", "[[[\"matchValue\",\"u\"]]]"));
        }

        [Fact]
        public void UserInfoIsTheSessionsUserAndDepartmentOrEmptyWithoutASession()
        {
            var info = (UserInfo)Call("UserInfoPageUIController", "getUserInfo", "[]");
            // These are the APPFRAME_ values from HostTest, plus the name of department 11.
            Assert.Equal(new[] { "7", "tester", "Tester", "11", "Sales East" }, new[] { info.UserID, info.UserCode, info.UserName, info.DeptID, info.DeptName });

            // Without a session, a UserInfo is still returned, but its UserID is null.
            SessionContext.Current = null;
            Assert.Null(((UserInfo)Call("UserInfoPageUIController", "getUserInfo", "[]")).UserID);
        }
    }
}
