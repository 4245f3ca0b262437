/*
 * Tests the example's hierarchical entities through the host. Nodes are inserted under a parent
 * ID, read back with QueryFromRoot and moved with TreeMoveNode. Each time, the derived Level,
 * FullCode, OrderNo and IsLeaf values are checked. The last test reads products and materials back
 * with their category nodes.
 */
using System.Collections;
using System.Linq;
using Example;
using VALRELIO.Runtime.Common;
using Xunit;

namespace AppFrame.Tests
{
    public class TreeTests : HostTest
    {
        private static long Node(string entity, long pid, string code)
        {
            // PID 0 makes a root node; the name is the code plus " name", and the return value is
            // the new ID.
            return (long)Call(entity, "InsertEntity", "[{\"PID\":" + pid + ",\"Code\":\"" + code + "\",\"Name\":\"" + code + " name\"}]");
        }

        private static Region[] FromRoot(int level, string filters = "[]")
        {
            var nodes = (IList)Call("Example.RegionListPage", "QueryFromRoot", "[" + level + ",{\"QueryEntity\":\"Example.Region\",\"Filters\":" + filters + "}]");
            return nodes.Cast<Region>().ToArray();
        }

        [Fact]
        public void InsertedNodesGetLevelFullCodeOrderAndTheLastUpdate()
        {
            long north = Node("Example.Region", 0, "N");
            Node("Example.Region", 0, "S");
            Node("Example.Region", north, "NE");

            var nodes = FromRoot(0);
            // Nodes come back level by level. FullCode joins the path's codes with dots, and
            // OrderNo counts from 1 among each parent's children.
            Assert.Equal(new[] { "N", "S", "N.NE" }, nodes.Select(n => n.FullCode));
            Assert.Equal(new[] { 1, 2, 1 }, nodes.Select(n => n.OrderNo));
            Assert.Equal(new[] { false, true, true }, nodes.Select(n => n.IsLeaf));
            // LastUpdateUserName comes from the session user Tester set in HostTest.
            Assert.All(nodes, n => Assert.Equal("Tester", n.LastUpdateUserName));
        }

        [Fact]
        public void QueryFromRootStopsAtTheLevelAndAppliesThePlansFilters()
        {
            long north = Node("Example.Region", 0, "N");
            long east = Node("Example.Region", north, "NE");
            Node("Example.Region", east, "NE1");
            Node("Example.Region", 0, "S");

            // Level 2 leaves out NE1, which is on level 3, and the Like filter on FullCode keeps N
            // and N.NE.
            Assert.Equal(new[] { "N", "S", "N.NE" }, FromRoot(2).Select(n => n.FullCode));
            Assert.Equal(new[] { "N", "N.NE" }, FromRoot(2, "[{\"Name\":\"FullCode\",\"Op\":\"Like\",\"Value\":\"N\"}]").Select(n => n.FullCode));
        }

        [Fact]
        public void MovingANodeCarriesItsSubtreeAndRenumbersBothParents()
        {
            long north = Node("Example.Region", 0, "N");
            long south = Node("Example.Region", 0, "S");
            long east = Node("Example.Region", north, "NE");
            long west = Node("Example.Region", north, "NW");
            long sea = Node("Example.Region", south, "SEA");
            Node("Example.Region", east, "NE1");

            // Moves NE from N to S, with SEA as the third argument; the call returns true.
            Assert.True((bool)Call("Example.RegionListPage", "TreeMoveNode", "[" + east + "," + south + "," + sea + ",\"Example.Region\"]"));

            var nodes = FromRoot(0).ToDictionary(n => n.Code);
            Assert.Equal(south, nodes["NE"].PID);
            // The subtree moves with NE: NE1's FullCode now starts with S, and NE1 stays on level
            // 3.
            Assert.Equal("S.NE.NE1", nodes["NE1"].FullCode);
            Assert.Equal(3, nodes["NE1"].Level);
            // Under S, NE takes order 1 ahead of SEA. NW, left alone under N, is renumbered to 1,
            // and S is no longer a leaf.
            Assert.Equal(new[] { 1, 2 }, new[] { nodes["NE"].OrderNo, nodes["SEA"].OrderNo });
            Assert.Equal(1, nodes["NW"].OrderNo);
            Assert.False(nodes["S"].IsLeaf);
        }

        [Fact]
        public void ANodeCannotMoveUnderItsOwnSubtree()
        {
            long north = Node("Example.Region", 0, "N");
            long east = Node("Example.Region", north, "NE");

            // Moving N under its own child NE throws.
            Assert.Throws<VALRELIOCommonException>(() => Call("Example.RegionListPage", "TreeMoveNode", "[" + north + "," + east + ",0,\"Example.Region\"]"));
        }

        [Fact]
        public void CategoryDictionariesAreReadBackWithTheirCategory()
        {
            long fruit = Node("Example.ProductCategory", 0, "F");
            long metals = Node("Example.MaterialCategory", 0, "M");

            long apple = (long)Call("Example.ProductEditPage", "Insert", "[{\"Code\":\"AP\",\"Name\":\"Apple\",\"CategoryTreeBase\":" + fruit + "}]");
            // Material takes its category as a nested object holding an ID, while Product takes
            // CategoryTreeBase as a bare ID.
            long iron = (long)Call("Example.MaterialEditPage", "Insert", "[{\"Code\":\"FE\",\"Name\":\"Iron\",\"Category\":{\"ID\":" + metals + "}}]");

            var product = (Product)((VALRELIO.Runtime.WebUI.Controllers.IWebUIPager)Call("Example.ProductEditPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.Product\"}]")).Data.Single();
            var material = (Material)((VALRELIO.Runtime.WebUI.Controllers.IWebUIPager)Call("Example.MaterialEditPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.Material\"}]")).Data.Single();
            Assert.Equal(apple, product.ID);
            Assert.Equal("F", product.CategoryTreeBase.Code);
            Assert.Equal(iron, material.ID);
            // The category is read back as a full node, so its Name is the code plus " name" given
            // by Node.
            Assert.Equal("M name", material.Category.Name);
        }
    }
}
