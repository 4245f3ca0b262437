/*
 * Per inserted node: its database ID and the next child OrderNo, starting at 1.
 */
namespace VALRELIO.AppFrame.Biz.ImportExport {
    class TreeNodeData {
        public object PID { get; set; }

        public int Order { get; set; }

        public TreeNodeData() {
            Order = 1;
        }
    }
}
