using System.Linq;
using Example;
using Newtonsoft.Json;
using VALRELIO.AppFrame;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.WebUI.Controllers;
using Xunit;

namespace AppFrame.Tests
{
    public class QuerySchemeTests : HostTest
    {
        private static long Insert(string name, string plan = null)
        {
            // JsonConvert.ToString turns the plan into a quoted JSON string literal with its inner
            // quotes escaped. AccessType 0 is listed as private further down.
            return (long)Call("QuerySchemeUIController", "InsertQueryScheme", "[{\"QuerySchemeName\":\"" + name + "\",\"EntityName\":\"Example.Expense\",\"ControlTypeName\":\"grid\",\"AccessType\":0"
                + (plan == null ? "" : ",\"QueryPlanSequence\":" + JsonConvert.ToString(plan)) + "}]");
        }

        private static QuerySchemeInfo[] Schemes()
        {
            return (QuerySchemeInfo[])Call("QuerySchemeUIController", "GetQuerySchemes", "[\"Example.Expense\",\"grid\"]");
        }

        private static AppFrameException Refused(string action, string json)
        {
            return Assert.Throws<AppFrameException>(() => Call("QuerySchemeUIController", action, json));
        }

        [Fact]
        public void SchemesAreSavedRenamedSharedAndListedPrivateFirst()
        {
            long mine = Insert("Mine");
            long other = Insert("Other");

            // A second insert under the same name is refused even though this request carries no
            // AccessType.
            Assert.Equal("000006$CANNOT_INSERT_SAME_NAME", Refused("InsertQueryScheme", "[{\"QuerySchemeName\":\"Mine\",\"EntityName\":\"Example.Expense\",\"ControlTypeName\":\"grid\"}]").ErrorCode);
            Call("QuerySchemeUIController", "UpdateQuerySchemeName", "[{\"QuerySchemeId\":" + mine + ",\"QuerySchemeName\":\"Renamed\"}]");
            Call("QuerySchemeUIController", "UpdateQuerySchemePlan", "[{\"QuerySchemeId\":" + mine + ",\"QueryPlanText\":\"Code = E1\"}]");
            Call("QuerySchemeUIController", "ShareQueryScheme", "[{\"QuerySchemeId\":" + mine + "}]");

            // Private schemes are listed before public ones, so "Other" comes ahead of "Renamed".
            Assert.Equal(new[] { "Other private", "Renamed public" }, Schemes().Select(s => s.text + " " + s.accessType));
            var full = (System.Collections.Generic.IList<QueryScheme>)Call("QuerySchemeUIController", "GetFullQuerySchemes", "[\"Example.Expense\",\"grid\"]");
            Assert.Equal("Code = E1", full.Single(s => s.QuerySchemeId == mine).QueryPlanText);
            // DeleteQueryScheme takes a bare id, not an object.
            Call("QuerySchemeUIController", "DeleteQueryScheme", "[" + other + "]");
            Assert.Equal(new[] { mine }, Schemes().Select(s => s.querySchemeId));
        }

        [Fact]
        public void ASchemeInsertedWithoutAccessTypeIsPrivate()
        {
            string plain = "[{\"QuerySchemeName\":\"Plain\",\"EntityName\":\"Example.Expense\",\"ControlTypeName\":\"grid\"}]";
            Call("QuerySchemeUIController", "InsertQueryScheme", plain);

            Assert.Equal(new[] { "Plain private" }, Schemes().Select(s => s.text + " " + s.accessType));
            Assert.Equal("000006$CANNOT_INSERT_SAME_NAME", Refused("InsertQueryScheme", plain).ErrorCode);
        }

        [Fact]
        public void APublicNameCannotBeSharedTwice()
        {
            Call("QuerySchemeUIController", "ShareQueryScheme", "[{\"QuerySchemeId\":" + Insert("Mine") + "}]");
            long second = Insert("Second");

            // The share request may carry a name, and sharing under a name that is already public
            // is refused.
            Assert.Equal("000004$CANNOT_SHARE_SAME_NAME", Refused("ShareQueryScheme", "[{\"QuerySchemeId\":" + second + ",\"QuerySchemeName\":\"Mine\"}]").ErrorCode);
        }

        [Fact]
        public void OnlyTheCreatorChangesOrDeletesAPrivateScheme()
        {
            long mine = Insert("Mine");
            // The schemes were created by user "7". Switching to "8" makes every change below a
            // change to someone else's scheme.
            DataContextManager.SessionContext.UserID = "8";

            Assert.Equal("000003$CANNOT_MODIFY_OTHERS", Refused("UpdateQuerySchemeName", "[{\"QuerySchemeId\":" + mine + ",\"QuerySchemeName\":\"Stolen\"}]").ErrorCode);
            Assert.Equal("000003$CANNOT_MODIFY_OTHERS", Refused("UpdateQuerySchemePlan", "[{\"QuerySchemeId\":" + mine + ",\"QueryPlanText\":\"x\"}]").ErrorCode);
            // Only the refusal is checked here, not its error code.
            Refused("DeleteQueryScheme", "[" + mine + "]");
            Assert.Equal("000003$CANNOT_MODIFY_OTHERS", Refused("ShareQueryScheme", "[{\"QuerySchemeId\":" + mine + "}]").ErrorCode);
            Assert.Equal("000003$CANNOT_MODIFY_OTHERS", Refused("DefaultQueryScheme", "[{\"QuerySchemeId\":" + mine + "}]").ErrorCode);
            DataContextManager.SessionContext.UserID = "7";
            // None of the refused calls may have renamed, shared or defaulted the scheme.
            Assert.Equal("Mine private False", Schemes().Select(s => s.text + " " + s.accessType + " " + s.IsDefault).Single());
        }

        [Fact]
        public void DefaultReturnsThePreviousDefaultOrMinusOne()
        {
            long first = Insert("First"), second = Insert("Second");

            // The first default returns -1. Later calls return the previous default's id, and only
            // one scheme stays default.
            Assert.Equal(-1L, Call("QuerySchemeUIController", "DefaultQueryScheme", "[{\"QuerySchemeId\":" + first + "}]"));
            Assert.Equal(first, Call("QuerySchemeUIController", "DefaultQueryScheme", "[{\"QuerySchemeId\":" + second + "}]"));
            Assert.Equal(new[] { second }, Schemes().Where(s => s.IsDefault).Select(s => s.querySchemeId));
        }

        [Fact]
        public void CriteriaOfASchemeIsReadWithItsPlanAndAnUnknownIdIsRefused()
        {
            long id = Insert("Mine", "{\"QueryEntity\":\"Example.Expense\"}");

            Assert.Equal("{\"QueryEntity\":\"Example.Expense\"}", ((QueryScheme)Call("QuerySchemeUIController", "GetCriteriaByQuerySchemeID", "[" + id + "]")).QueryPlanSequence);
            // Id 99 is never inserted, so the lookup fails with this code.
            Assert.Equal("000001$CAN_FIND_QUERY_SCHEME_ID", Refused("GetCriteriaByQuerySchemeID", "[99]").ErrorCode);
        }

        [Fact]
        public void EntityPropertiesCarryTextTypeOrderRangesAndDateFunctions()
        {
            var properties = (QuerySchemePropertyInfo[])Call("QuerySchemeUIController", "GetEntityProperties", "[\"Example.UnitQuery\"]");

            // The properties come in their declared order.
            Assert.Equal(new[] { "Kind", "IsBase", "LastUpdateTime" }, properties.Take(3).Select(p => p.name));
            Assert.Equal(new[] { "0", "1", "2" }, properties[0].valueRange);
            Assert.Equal(new[] { "Mass", "Length", "Volume" }, properties[0].textRange);
            Assert.Equal(new[] { "true", "false" }, properties[1].valueRange);
            Assert.Contains("Today", properties[2].fun.funName);
            // A repeated call returns the very same array instance.
            Assert.Same(properties, Call("QuerySchemeUIController", "GetEntityProperties", "[\"Example.UnitQuery\"]"));
            // The alias is set for en-US, and LangID 1033 is switched on before reading it, so the
            // new text must show even though the earlier result was reused.
            MetadataHelper.Instance.GetEntityInfo("Example.UnitQuery").GetAllProperties().First(p => p.Name == "Kind").Alias.SetValue("Kind (en)", "en-US");
            VALRELIO.Services.Identification.SessionContext.Current.LangID = 1033;
            Assert.Equal("Kind (en)", ((QuerySchemePropertyInfo[])Call("QuerySchemeUIController", "GetEntityProperties", "[\"Example.UnitQuery\"]"))[0].text);
            // Only the query entity passes the check, not the plain entity.
            Assert.Equal(true, Call("QuerySchemeUIController", "CheckIsQueryEntity", "[\"Example.UnitQuery\"]"));
            Assert.Equal(false, Call("QuerySchemeUIController", "CheckIsQueryEntity", "[\"Example.Unit\"]"));
        }

        [Fact]
        public void TheDefaultSchemeIsMergedIntoTheQuery()
        {
            Call("Example.ExpenseEditPage", "Insert", "[{\"Code\":\"E1\",\"Remark\":\"taxi\"}]");
            Call("Example.ExpenseEditPage", "Insert", "[{\"Code\":\"E2\",\"Remark\":\"taxi\"}]");
            Call("Example.ExpenseEditPage", "Insert", "[{\"Code\":\"E3\",\"Remark\":\"hotel\"}]");
            string query = "[{\"QueryEntity\":\"Example.Expense\",\"Size\":10,\"Filters\":[{\"Name\":\"Remark\",\"Op\":\"Equal\",\"Value\":\"taxi\"}]},\"grid\"]";
            // Every call re-runs the query, so the default set below takes effect on the next
            // call.
            System.Func<string[]> codes = () => ((IWebUIPager)Call("Example.ExpenseListPage", "QueryByDefaultCriteria", query)).Data.Cast<Expense>().Select(e => e.Code).ToArray();
            Assert.Equal(new[] { "E1", "E2" }, codes());

            long id = Insert("Only E2", "{\"QueryEntity\":\"Example.Expense\",\"Filters\":[{\"Name\":\"Code\",\"Op\":\"Equal\",\"Value\":\"E2\"}]}");
            Call("QuerySchemeUIController", "DefaultQueryScheme", "[{\"QuerySchemeId\":" + id + "}]");

            // The request's Remark filter and the default scheme's Code filter both apply: taxi
            // gives E1 and E2, and Code E2 leaves only E2.
            Assert.Equal(new[] { "E2" }, codes());
        }
    }
}
