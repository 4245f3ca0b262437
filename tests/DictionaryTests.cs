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
            long first = (long)Call("Example.UnitListPage", "Insert", "[{\"Name\":\"Metre\"}]");
            long second = (long)Call("Example.UnitListPage", "Insert", "[{\"Code\":\"\",\"Name\":\"Litre\"}]");

            Assert.Equal(new[] { "U30001", "U30002" }, new[] { Stored(first).Code, Stored(second).Code });
        }

        [Fact]
        public void BlankNameIsRefused()
        {
            var e = Assert.Throws<AppFrameException>(() => Call("Example.UnitListPage", "Insert", "[{\"Code\":\"x\",\"Name\":\"\"}]"));

            Assert.Equal("000009$BLANK_NAME", e.ErrorCode);
        }
    }
}
