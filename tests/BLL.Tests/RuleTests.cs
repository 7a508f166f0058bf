/*
 * Runs xUnit checks of BLL paging, payment totals and fixed results that need no database, with
 * parallel test runs turned off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL.Interface;
using Xunit;
using static Model.JsonClass;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BLL.Tests
{
    /// <summary>
    /// Rules of 002 that run without a database.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Row i holds the value i, so the values a page returns show exactly which slice of the
        /// table it took.
        /// </summary>
        private static DataTable Numbers(int count)
        {
            var dt = new DataTable();
            dt.Columns.Add("n", typeof(int));
            for (int i = 0; i < count; i++)
            {
                dt.Rows.Add(i);
            }
            return dt;
        }

        [Fact]
        public void DataTablePagesAreZeroBasedAndStopAtTheLastRow()
        {
            var bll = new BaseInterfaceBLL();

            // Pages count from zero: page 2 of size 50 over 160 rows skips 100 rows and returns
            // the values 100 to 149.
            Assert.Equal(Enumerable.Range(100, 50), bll.GetPageTable(Numbers(160), 2, 50).Rows.Cast<DataRow>().Select(r => (int)r["n"]));
            // Without a size a page holds 50 rows: page 3 starts at 150, and a table of 153 rows
            // leaves only 150, 151 and 152.
            Assert.Equal(new[] { 150, 151, 152 }, bll.GetPageTable(Numbers(153), 3).Rows.Cast<DataRow>().Select(r => (int)r["n"]));
            // Page 1 of size 50 starts at row 50, past the end of 10 rows, and gives an empty
            // table.
            Assert.Equal(0, bll.GetPageTable(Numbers(10), 1, 50).Rows.Count);
            // The KHT variant returns 1000 rows for page 0 of 1200, a larger default page than the
            // plain method's.
            Assert.Equal(1000, bll.GetPageTableKHT(Numbers(1200), 0).Rows.Count);
        }

        [Fact]
        public void ListPagesReturnEveryRowWhenThePageStartsPastTheEnd()
        {
            var bll = new BaseInterfaceBLL();
            List<Dictionary<string, object>> rows = Enumerable.Range(0, 60).Select(i => new Dictionary<string, object> { { "n", i } }).ToList();

            // The list overload also starts page 1 at index 50, giving the values 50 to 59 of a
            // 60-item list.
            Assert.Equal(new object[] { 50, 59 }, new[] { bll.GetPageTable(rows, 1).First()["n"], bll.GetPageTable(rows, 1).Last()["n"] });
            // Unlike the DataTable overload, a page starting past the end (index 100 of 60)
            // returns the very same list instance, not an empty page.
            Assert.Same(rows, bll.GetPageTable(rows, 2));
        }

        [Fact]
        public void GetBillGatheringWaySumsEveryRowIncludingArticleNumberRowsAndNamesTheWay()
        {
            var rows = new List<BillGathering>
            {
                new BillGathering { GatheringType = "现金", GatheringTotal = "1" },
                new BillGathering { GatheringType = "货号", GatheringTotal = "2.5" },
                new BillGathering { GatheringType = "现金", GatheringTotal = "4" },
                new BillGathering { GatheringType = "银行", GatheringTotal = "8" }
            };
            string way = "3";
            decimal total = 0;

            new SubmitBill().GetBillGatheringWay(rows, ref way, ref total);

            // Every row counts, including the one whose type differs from the others: 1 + 2.5 + 4
            // + 8 = 15.5.
            Assert.Equal(15.5m, total);
            Assert.Equal("部分结算", way);

            decimal single = 0;
            // way is reused from the call above; only the single row's total of 1 is checked.
            new SubmitBill().GetBillGatheringWay(rows.GetRange(0, 1), ref way, ref single);
            Assert.Equal(1m, single);
        }

        [Fact]
        public void GetFileTypeIsAlwaysFiletype()
        {
            Assert.Equal("filetype", new GetGraspBillFiles().GetFileType());
        }

        [Fact]
        public void ErrorBLLGivesAFreshFailureResult()
        {
            var first = ErrorBLL.Error();
            first["Data"] = "changed";

            // Changing the first result's Data does not reach the second, so each call builds a
            // new object.
            var second = ErrorBLL.Error();
            Assert.Equal("3731", second["State"]);
            Assert.Equal("W12345", second["Data"]);
        }
    }
}
