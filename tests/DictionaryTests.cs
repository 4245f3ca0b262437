/*
 * Tests the Unit dictionary through its list and lookup pages and the Example.Unit entity.
 * DictionaryTests checks inserts: the code is trimmed or, when blank, drawn from the coding
 * engine, a blank name is refused, and the update is stamped; it reads rows straight from the
 * query service. DictionaryChangeTests checks partial saves, the rules on a changed code or name,
 * single and batch deletes, lookup matching and permission checks, reading results back through
 * the pages.
 */
using System.Linq;
using Example;
using VALRELIO.AppFrame;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using Xunit;

namespace AppFrame.Tests
{
    public class DictionaryTests : HostTest
    {
        /// <summary>
        /// Goes past the pages to the query service with an ID equality filter; Single requires
        /// exactly one row.
        /// </summary>
        private static Unit Stored(long id)
        {
            var service = (IQueryService)ServiceFactory.GetService(Unit.METADATA_NAME);
            var criteria = new Criteria();
            criteria.SetFilter(Filter.Equal("ID", id));
            return service.GetEntityList(criteria).Cast<Unit>().Single();
        }

        [Fact]
        public void InsertThroughTheListPageTrimsTheCodeAndStampsTheUpdate()
        {
            // The code is sent with a space on each side and is expected back as kg; the update
            // time must fall within the last minute.
            long id = (long)Call("Example.UnitListPage", "Insert", "[{\"Code\":\" kg \",\"Name\":\"Kilogram\"}]");

            Unit unit = Stored(id);
            Assert.Equal("kg", unit.Code);
            Assert.Equal("Kilogram", unit.Name);
            Assert.Equal("Tester", unit.LastUpdateUserName);
            Assert.True(unit.LastUpdateTime > System.DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void BlankCodeTakesTheCodingEnginesNextCode()
        {
            // The first insert leaves Code out and the second sends it empty; both are expected to
            // take successive codes, U110001 then U110002, so an empty code counts as missing.
            long first = (long)Call("Example.UnitListPage", "Insert", "[{\"Name\":\"Metre\"}]");
            long second = (long)Call("Example.UnitListPage", "Insert", "[{\"Code\":\"\",\"Name\":\"Litre\"}]");

            Assert.Equal(new[] { "U110001", "U110002" }, new[] { Stored(first).Code, Stored(second).Code });
        }

        [Fact]
        public void BlankNameIsRefused()
        {
            // Unlike a blank code, a blank name is refused with an AppFrameException and the error
            // code 000009$BLANK_NAME.
            var e = Assert.Throws<AppFrameException>(() => Call("Example.UnitListPage", "Insert", "[{\"Code\":\"x\",\"Name\":\"\"}]"));

            Assert.Equal("000009$BLANK_NAME", e.ErrorCode);
        }
    }
}

namespace AppFrame.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using Example;
    using VALRELIO.AppFrame;
    using VALRELIO.Runtime.Common;
    using VALRELIO.Runtime.WebUI.Controllers;
    using Xunit;

    /// <summary>
    /// Reads units back through the Example.UnitQuery query entity, so the checks see what the list
    /// page shows.
    /// </summary>
    public class DictionaryChangeTests : HostTest
    {
        /// <summary>
        /// The name is built from the code, so it is never blank, which inserting requires.
        /// </summary>
        private static long Insert(string code)
        {
            return (long)Call("Example.UnitListPage", "Insert", "[{\"Code\":\"" + code + "\",\"Name\":\"" + code + " name\"}]");
        }

        /// <summary>
        /// Lists unit codes through the query entity with Size 50; callers compare the whole array
        /// with an expected one.
        /// </summary>
        private static string[] Codes()
        {
            var pager = (IWebUIPager)Call("Example.UnitListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.UnitQuery\",\"Size\":50}]");
            return pager.Data.Cast<UnitQuery>().Select(u => u.Code).ToArray();
        }

        [Fact]
        public void SavingWritesOnlyTheChangedPropertiesAndStampsTheUpdate()
        {
            long id = Insert("m");
            // Writes Remark and LastUpdateUserName straight to the table, past the service, so the
            // save below can be checked for leaving untouched columns alone and restamping the
            // user.
            VALRELIO.Runtime.DataService.EntityStore.Execute("UPDATE Example_Unit SET Remark = 'kept', LastUpdateUserName = 'someone' WHERE ID = " + id);

            // Only ID and Name are sent; SaveChanges on the entity is expected to return 1.
            Assert.Equal(1, Call("Example.Unit", "SaveChanges", "[{\"ID\":" + id + ",\"Name\":\"Meter\"}]"));

            var unit = (UnitQuery)((IWebUIPager)Call("Example.UnitListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.UnitQuery\"}]")).Data.Single();
            Assert.Equal("Meter", unit.Name);
            // Remark still holds the value written by SQL, so only the changed property was
            // written.
            Assert.Equal("kept", unit.Remark);
            var stored = (Unit)((IWebUIPager)Call("Example.UnitListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.Unit\"}]")).Data.Single();
            // The stamp is read from Example.Unit and is expected to be Tester again, replacing
            // the value written by SQL.
            Assert.Equal("Tester", stored.LastUpdateUserName);
        }

        [Theory]
        [InlineData("Code", "000008$BLANK_BILLCODE")]
        [InlineData("Name", "000009$BLANK_NAME")]
        public void AChangedCodeOrNameMayNotBeBlank(string property, string error)
        {
            long id = Insert("m");

            // Each case blanks one property on save and expects that property's own error code.
            var e = Assert.Throws<AppFrameException>(() => Call("Example.Unit", "SaveChanges", "[{\"ID\":" + id + ",\"" + property + "\":\"\"}]"));
            Assert.Equal(error, e.ErrorCode);
        }

        [Fact]
        public void DeleteByKeyOfAQueryEntityDeletesTheEntity()
        {
            long id = Insert("kg");
            Insert("m");

            // The key is given with the query entity name Example.UnitQuery, yet the Unit row kg
            // is deleted and m stays.
            Assert.Equal(1, Call("Example.UnitListPage", "DeleteEntityByKey", "[" + id + ",\"Example.UnitQuery\"]"));
            Assert.Equal(new[] { "m" }, Codes());
        }

        [Fact]
        public void BatchDeleteDeletesWhatItCanAndThrowsOneFailureAsItIs()
        {
            long id = Insert("kg");

            // Key 98 has no unit; kg is still deleted, and the one failure is thrown as exactly a
            // VALRELIOCommonException, not as a batch.
            Assert.Throws<VALRELIOCommonException>(() => Call("Example.UnitListPage", "DeleteEntityByKeys", "[[" + id + ",98],\"Example.Unit\"]"));
            Assert.Empty(Codes());
        }

        [Fact]
        public void BatchDeleteGathersSeveralFailures()
        {
            long id = Insert("kg");
            Insert("m");

            // Keys 98 and 99 both fail while the key between them still deletes kg; the two
            // failures come back together in one VALRELIOBatchException.
            var e = Assert.Throws<VALRELIOBatchException>(() => Call("Example.UnitListPage", "DeleteEntityByKeys", "[[98," + id + ",99],\"Example.Unit\"]"));
            Assert.Equal(2, e.Exceptions.Length);
            Assert.Equal(new[] { "m" }, Codes());
        }

        [Fact]
        public void LookupMatchesByCodePrefixAndNarrowsToTheExactCode()
        {
            Insert("kg");
            Insert("kgf");
            Insert("m");

            // The argument is a list of field and value pairs; kgf matches only kgf, while kg
            // matches kg and kgf by prefix and is narrowed to the exact kg.
            var one = (IWebUIPager)Call("Example.UnitLookupPage", "MatchLookupField", "[[[\"Code\",\"kgf\"]]]");
            var narrowed = (IWebUIPager)Call("Example.UnitLookupPage", "MatchLookupField", "[[[\"Code\",\"kg\"]]]");
            Assert.Equal("kgf", ((UnitQuery)one.Data.Single()).Code);
            Assert.Equal("kg", ((UnitQuery)narrowed.Data.Single()).Code);
            // k matches kg and kgf with neither exact, and x matches nothing; both are expected to
            // give null.
            Assert.Null(Call("Example.UnitLookupPage", "MatchLookupField", "[[[\"Code\",\"k\"]]]"));
            Assert.Null(Call("Example.UnitLookupPage", "MatchLookupField", "[[[\"Code\",\"x\"]]]"));
        }

        [Fact]
        public void PermissionIsTheGrantForTheRequestsComponentAndFalseWithoutOne()
        {
            // Grants Edit on the component Example.Units to user 7; the checks below pass entity
            // ID 5 or an unsaved entity.
            VALRELIO.Services.Common.Controllers.PermissionController.Grant("Example.Units", "Edit", "7");

            // Edit is granted and Delete is not, so the same request gets true and then false.
            Assert.Equal(true, Call("Example.UnitListPage", "AuthItemDemandById", "[\"Edit\",5]"));
            Assert.Equal(false, Call("Example.UnitListPage", "AuthItemDemandById", "[\"Delete\",5]"));
            Assert.Equal(true, Call("Example.UnitListPage", "AuthItemDemandByEntity", "[\"Edit\",{\"Code\":\"box\",\"Name\":\"Box\"}]"));
            // With the request context's component name cleared, the same Edit checks are expected
            // to give false.
            VALRELIO.Runtime.Common.Context.DataContextManager.RequestContext.BizComponentName = "";
            Assert.Equal(false, Call("Example.UnitListPage", "AuthItemDemandById", "[\"Edit\",5]"));
            Assert.Equal(false, Call("Example.UnitListPage", "AuthItemDemandByEntity", "[\"Edit\",{\"Code\":\"box\"}]"));
        }
    }
}
