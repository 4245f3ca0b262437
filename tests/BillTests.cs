/*
 * Drives expense bills and projects through their pages and entity services, each step by Call
 * with a page or entity name, a method name and the method's arguments as a JSON array. New bills
 * are made by Insert and read back by Stored, which lists every Example.Expense through
 * QueryByCriteria and picks one ID, so each assertion sees what the store holds after the call.
 * Tests that need a failing or watching step hang a handler on EventEngine.Published and unhook it
 * in finally, so it cannot reach the events of later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.WebUI.Controllers;
using Xunit;

namespace AppFrame.Tests
{
    public class BillTests : HostTest
    {
        /// <summary>
        /// The argument list is a JSON array, so the one entity object is wrapped in brackets; the
        /// returned value is cast to long as the new row's ID.
        /// </summary>
        private static long Insert(string json) { return (long)Call("Example.ExpenseEditPage", "Insert", "[" + json + "]"); }

        /// <summary>
        /// Adds an attachment row named receipt.pdf whose ExpenseID points at the given bill; the
        /// HasAttach test calls it for ID 30 before bill 30 is inserted.
        /// </summary>
        private static long Attach(long expenseId) { return (long)Call("Example.ExpenseAttach", "InsertEntity", "[{\"Name\":\"receipt.pdf\",\"ExpenseID\":" + expenseId + "}]"); }

        private static Expense Stored(long id)
        {
            // The plan names only the entity, with no filters, so the match on ID is made here in
            // memory.
            var pager = (IWebUIPager)Call("Example.ExpenseListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.Expense\"}]");
            // Single throws when the ID is absent or listed twice, so a lost insert fails here
            // rather than at a later assertion.
            return pager.Data.Cast<Expense>().Single(e => e.ID == id);
        }

        [Fact]
        public void InsertCodesTheBillFromItsDepartmentAndStampsTheUpdate()
        {
            long id = Insert("{\"Remark\":\"Taxi\",\"Dept\":{\"DeptId\":4}}");

            // With DeptId 4 and no Code given, the test expects the code EX40001, user 7 in the
            // update stamp and no attachment.
            Expense bill = Stored(id);
            Assert.Equal("EX40001", bill.Code);
            Assert.Equal(7, bill.LastUpdateUser.UserId);
            Assert.False(bill.HasAttach);
        }

        [Fact]
        public void InsertSetsHasAttachWhenTheBillsAttachmentLinkHasRows()
        {
            // The link row for ID 30 exists before bill 30 is inserted, so HasAttach must be
            // worked out at insert; bill 31 has no link rows and stays false.
            Attach(30);

            Assert.True(Stored(Insert("{\"ID\":30,\"Code\":\"E30\"}")).HasAttach);
            Assert.False(Stored(Insert("{\"ID\":31,\"Code\":\"E31\"}")).HasAttach);
        }

        [Fact]
        public void SavingAChangedAttachmentLinkRecountsHasAttach()
        {
            long id = Insert("{\"Code\":\"E1\"}");
            long attach = Attach(id);

            // The save sends only the ID and the changed Attachment key; HasAttach is expected to
            // be recounted and the update name stamped as Tester.
            Call("Example.ExpenseEditPage", "SaveChanges", "[{\"ID\":" + id + ",\"Attachment\":" + attach + "}]");

            Assert.True(Stored(id).HasAttach);
            Assert.Equal("Tester", Stored(id).LastUpdateUserName);
        }

        [Fact]
        public void SubmitFromTheEditAndListPagesStoresTheState()
        {
            long a = Insert("{\"Code\":\"A\"}"), b = Insert("{\"Code\":\"B\"}"), c = Insert("{\"Code\":\"C\"}"), d = Insert("{\"Code\":\"D\"}");

            // SubmitByentityType and SubmitBill take the entity type after the ID, Submit takes
            // only the ID, and SubmitBills takes a list of IDs and then the type.
            Call("Example.ExpenseEditPage", "SubmitByentityType", "[" + a + ",\"Example.Expense\"]");
            Call("Example.ExpenseListPage", "Submit", "[" + b + "]");
            Call("Example.ExpenseListPage", "SubmitBill", "[" + c + ",\"Example.Expense\"]");
            Call("Example.ExpenseEditPage", "SubmitBills", "[[" + d + "],\"Example.Expense\"]");

            Assert.All(new[] { a, b, c, d }, id => Assert.Equal(BillState.Submitted, Stored(id).State));
        }

        [Fact]
        public void SubmittingABatchPassesOverAMissingBillAndReportsEveryFailure()
        {
            long id = Insert("{\"Code\":\"A\"}");

            // Key 99 has no bill; the call is expected not to throw and still to submit the bill
            // that exists.
            Call("Example.ExpenseListPage", "SubmitBills", "[[" + id + ",99],\"Example.Expense\"]");

            Assert.Equal(BillState.Submitted, Stored(id).State);
            Action<BizEvent> failing = e => { if (e.EventName == "OnSubmit") throw new InvalidOperationException("listener failed"); };
            EventEngine.Published += failing;
            try
            {
                // With one ID the lone failure comes out as a VALRELIOException carrying the
                // handler's own message, not wrapped in a batch.
                Assert.Equal("listener failed", Assert.Throws<VALRELIOException>(() => Call("Example.ExpenseEditPage", "SubmitBills", "[[" + id + "],\"Example.Expense\"]")).Message);
                // The same ID twice gives two failures, gathered into one VALRELIOBatchException
                // whose message holds the count 2 and both messages joined by "; ".
                Assert.Equal("批量异常(2): listener failed; listener failed", Assert.Throws<VALRELIOBatchException>(() => Call("Example.ExpenseListPage", "SubmitBills", "[[" + id + "," + id + "],\"Example.Expense\"]")).Message);
            }
            finally
            {
                EventEngine.Published -= failing;
            }
        }

        [Fact]
        public void ApprovalMovesTheStateThroughTheBillService()
        {
            long a = Insert("{\"Code\":\"A\"}"), b = Insert("{\"Code\":\"B\"}"), c = Insert("{\"Code\":\"C\"}");
            var updated = new List<object>();
            // Records the entity argument of each event whose name ends in Update; the last
            // assertion expects each to be the bill ID as a long.
            Action<BizEvent> listener = e => { if (e.EventName.EndsWith("Update")) updated.Add(e.Arguments["entity"]); };

            // These calls go to the Example.Expense entity, not a page; BeginApprove runs before
            // the listener is hooked, so its events are not recorded.
            Call("Example.Expense", "BeginApprove", "[" + a + "]");
            Assert.Equal(BillState.Approving, Stored(a).State);
            EventEngine.Published += listener;
            try
            {
                // EndApprove with false is expected to end in ApproveNotPass, the same state
                // EndApproveNoPass gives bill c.
                Call("Example.Expense", "EndApprove", "[" + a + ",false]");
                Call("Example.Expense", "EndApprovePass", "[" + b + "]");
                Call("Example.Expense", "EndApproveNoPass", "[" + c + "]");
            }
            finally
            {
                EventEngine.Published -= listener;
            }

            Assert.Equal(new[] { BillState.ApproveNotPass, BillState.ApprovePass, BillState.ApproveNotPass }, new[] { a, b, c }.Select(id => Stored(id).State));
            // Each end call is expected to publish exactly two update events for its own bill, in
            // call order.
            Assert.Equal(new object[] { a, a, b, b, c, c }, updated);
        }

        [Fact]
        public void BillCodeComesFromTheBillServiceAndIsEmptyWithoutAType()
        {
            // Both calls are expected to give an empty string, once with the entity type and once
            // with an empty type.
            Assert.Equal("", Call("Example.ExpenseEditPage", "GetBillCode", "[\"Example.Expenses\",\"Example.Expense\",false]"));
            Assert.Equal("", Call("Example.ExpenseEditPage", "GetBillCode", "[\"Example.Expenses\",\"\",false]"));
        }

        private static string[] Projects()
        {
            var pager = (IWebUIPager)Call("Example.ProjectListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.Project\"}]");
            return pager.Data.Cast<Project>().Select(p => p.Code).ToArray();
        }

        [Fact]
        public void CascadeDeleteRemovesTheChildrenThenTheNode()
        {
            // P1 has the child P1.1, while P2 and P3 have none, so each of the three delete entry
            // points gets one root.
            long parent = (long)Call("Example.ProjectEditPage", "Insert", "[{\"Code\":\"P1\"}]");
            Call("Example.ProjectEditPage", "Insert", "[{\"Code\":\"P1.1\",\"PID\":" + parent + "}]");
            long other = (long)Call("Example.ProjectEditPage", "Insert", "[{\"Code\":\"P2\"}]");
            long single = (long)Call("Example.ProjectEditPage", "Insert", "[{\"Code\":\"P3\"}]");

            // DeleteEntityByKey on the parent returns 1, yet the empty list below shows that P1.1
            // was removed as well.
            Assert.Equal(1, Call("Example.ProjectListPage", "DeleteEntityByKey", "[" + parent + ",\"Example.Project\"]"));
            Call("Example.ProjectEditPage", "DeleteEntityByKeys", "[[" + other + "],\"Example.Project\"]");
            Call("Example.ProjectListPage", "CascadeDelete", "[" + single + ",\"Example.Project\"]");

            Assert.Empty(Projects());
            // This test made no units, so both keys fail; from either page the two failures are
            // expected as exactly a VALRELIOBatchException.
            foreach (string page in new[] { "Example.ProjectListPage", "Example.ProjectEditPage" })
                Assert.IsType<VALRELIOBatchException>(Record.Exception(() => Call(page, "DeleteEntityByKeys", "[[1,2],\"Example.Unit\"]")));
        }

        [Fact]
        public void AttachmentListReadsTheLinkedRowsAndIsNullWithoutThem()
        {
            long id = Insert("{\"Code\":\"E1\"}");
            Attach(id);
            Attach(id);

            // TotalCount 2 counts both attachments made above, and each row is an AttachPoco named
            // receipt.pdf.
            var pager = (IWebUIPager)Call("VALRELIO.AppFrame.AttachPage", "getAttachList", "[" + id + ",\"Example.Expense\"]");
            Assert.Equal(2, pager.TotalCount);
            Assert.All(pager.Data, row => Assert.Equal("receipt.pdf", ((AttachPoco)row).Name));
            // A bill ID with no attachment rows gives null rather than an empty pager.
            Assert.Null(Call("VALRELIO.AppFrame.AttachPage", "getAttachList", "[" + (id + 1) + ",\"Example.Expense\"]"));
        }
    }
}
