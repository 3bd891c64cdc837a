/*
 * tests the label rules alone, apart from the host: standard sequences grown from an initial label
 * (skipped characters, roll-over, sub labels, prefixes, descending order), per-line label texts at
 * both ends of each line, and the helpers that pick runs of vertical segments by index and by main
 * or sub status.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Aec.ColumnGridEx;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Xunit;

namespace AecColumnGridEx.Tests
{
    public class LabelRuleTests
    {
        /// <summary>
        /// skip is split into characters by ToCharArray, sub labels use "." and start may carry a
        /// prefix before a comma, so "P,A" starts at A shown as PA.
        /// </summary>
        private static StandardLabelInfoCollection Labels(string start, string skip = "", bool mainBeforeSub = true,
            LabelSortingStyle sort = LabelSortingStyle.Ascending)
        {
            var labels = new StandardLabelInfoCollection(mainBeforeSub, StandardLabelInfoCollection.ToCharArray(skip), ".", sort);
            labels.SetInitialLabel(labels.ParseWithPrefix(start));
            return labels;
        }

        /// <summary>
        /// appends one main or sub label per flag; the initial label is counted too, so three flags
        /// give four labels.
        /// </summary>
        private static string Sequence(StandardLabelInfoCollection labels, params bool[] mains)
        {
            foreach (bool isMain in mains)
                labels.Append(isMain);
            return string.Join(" ", Enumerable.Range(0, labels.Count).Select(i => labels[i].ToString()));
        }

        [Fact]
        public void MainLabelsCountOnPastSkippedCharactersAndRollOver()
        {
            Assert.Equal("G H J K", Sequence(Labels("G", "I,O"), true, true, true));
            Assert.Equal("Y Z AA AB", Sequence(Labels("Y"), true, true, true));
            Assert.Equal("3 5 6", Sequence(Labels("3", "4"), true, true));
            Assert.Equal("9 10 11", Sequence(Labels("9"), true, true));
        }

        [Fact]
        public void SubLabelsBelongToTheLastMainLabel()
        {
            // sub labels count from 1 after the last main label and start again after each new
            // main one.
            Assert.Equal("B B.1 B.2 C C.1", Sequence(Labels("B"), false, false, true, false));
            // with mainBeforeSub false the sub number comes before the main label.
            Assert.Equal("B 1.B 2.B C", Sequence(Labels("B", mainBeforeSub: false), false, false, true));
            LabelInfo parsed = Labels("A").Parse("C.2");
            Assert.False(parsed.IsMainLabel);
            Assert.Equal("C", parsed.MainLabel);
            // without the separator, B1 parses as a main label.
            Assert.True(Labels("A").Parse("B1").IsMainLabel);
        }

        [Fact]
        public void PrefixIsShownInFrontAndDescendingCountsDown()
        {
            Assert.Equal("PA PB PB.1", Sequence(Labels("P,A"), true, false));
            Assert.Equal("D C B", Sequence(Labels("D", sort: LabelSortingStyle.Descending), true, true));
        }

        [Fact]
        public void ALineBeforeTheFirstMainLabelIsASubLabelOfZero()
        {
            StandardLabelInfoCollection labels = Labels("A");
            // inserted ahead of A it has no main label before it, so it reads 0.1; taken as the
            // initial label, the mains after it start again from A.
            labels.Insert(0, false);
            Assert.Equal("0.1", labels[0].ToString());

            labels.SetInitialLabel(labels[0]);
            Assert.Equal("0.1 A B", Sequence(labels, true, true));
        }

        [Fact]
        public void LineLabelsGrowWithTheLabelsAfterTheLastAndBlankHidesABubble()
        {
            // 500 is the label extension that new line labels get.
            var labels = new ArbitraryLabelInfoCollection(null, Labels("A"), true, 500);
            labels.SetCount(2);
            // a new line's P end starts with no label.
            Assert.False(labels[1].SubLabelP.HasLabel);
            labels.SetLabelText(0, true, "C");
            labels.SetLabelText(1, false, "P,D");
            labels.SetCount(4);
            labels.SetLabelText(0, true, "");

            Assert.Equal(new[] { "", "", "PE", "PF" }, Enumerable.Range(0, 4).Select(i => labels.GetLabelText(i, true)));
            Assert.Equal(new[] { "", "PD", "PE", "PF" }, Enumerable.Range(0, 4).Select(i => labels.GetLabelText(i, false)));
            Assert.Equal(500, labels[1].SubLabelN.LabelExtension);
            // SetCount also shrinks the collection.
            labels.SetCount(1);
            Assert.Equal(1, labels.Count);
        }
    }

    public class SubRangeTests
    {
        // the five vertical lines of a grid, those at the given positions sub lines
        private static GridCustomSegmentEx[] Lines(params int[] subLines)
        {
            // four spacings of 1 give five vertical lines; the asserts rely on a flag set through
            // one GetSegmentsOfVerticalDirection call showing in the next.
            var config = new GridConfiguration { XSpacings = new List<double> { 1, 1, 1, 1 } };
            GridCustomColumnEx gridEx = GridCustomColumnEx.CreateFrom(config.CreateColumnGridByConfiguration());
            foreach (int i in subLines)
                gridEx.GetSegmentsOfVerticalDirection()[i].IsMainSegment = false;
            return gridEx.GetSegmentsOfVerticalDirection();
        }

        private static string Indexes(IEnumerable<GridCustomSegmentEx> segments) => string.Join(",", segments.Select(s => s.Index));

        [Fact]
        public void SubSegmentsRunFromTheFirstToTheLastPickInEitherOrder()
        {
            GridCustomSegmentEx[] lines = Lines();
            // the run goes from the first pick to the second in index order, whatever the order of
            // the array passed in.
            Assert.Equal("1,2,3", Indexes(AecCustomGridLabelEx.getSubSegmentsFrom(lines.Reverse().ToArray(), lines[1], lines[3])));
            Assert.Equal("3,2,1", Indexes(AecCustomGridLabelEx.getSubSegmentsFrom(lines, lines[3], lines[1])));
            // compares by Index, giving -1 when the first segment's is lower.
            Assert.Equal(-1, AecCustomGridLabelEx.sortSegmentByIndex(lines[0], lines[4]));
        }

        [Fact]
        public void LeadingSubLinesAreThoseBeforeTheFirstMainLine()
        {
            GridCustomSegmentEx[] lines = Lines(0, 1, 2);
            Assert.True(lines[1].IsMainSegment == false && lines[3].IsMainSegment);
            Assert.True(AecCustomGridLabelEx.isSegmentsBeforeFirstMain(lines, lines[2], lines[1]));
            Assert.False(AecCustomGridLabelEx.isSegmentsBeforeFirstMain(lines, lines[1], lines[3]));
            // the leading sub lines between the two picks, listed by ascending index.
            Assert.Equal("1,2", Indexes(AecCustomGridLabelEx.getStartingSubSegmentsAfter(lines, lines[2], lines[1])));
            Assert.Empty(AecCustomGridLabelEx.getStartingSubSegmentsAfter(Lines(2), Lines(2)[2], Lines(2)[2]));
        }
    }
}
