using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Aec.ColumnGridEx
{
    // the bubble on one end of a grid line
    public class SubLabelInfo
    {
        public LabelInfo Label { get; set; }
        public double LabelExtension { get; set; }
        public bool ShowLabel { get; set; } = true;

        public bool HasLabel
        {
            get { return null != Label; }
        }
    }

    // the labels of one grid line as they are, whatever the label sequence says
    public class ArbitraryLabelInfo
    {
        // top (vertical line) or left (horizontal line)
        public SubLabelInfo SubLabelP { get; } = new SubLabelInfo();

        // bottom or right
        public SubLabelInfo SubLabelN { get; } = new SubLabelInfo();
    }

    // the labels of the grid lines of one direction, in order of position
    public class ArbitraryLabelInfoCollection
    {
        private readonly StandardLabelInfoCollection standardLabels;

        public ArbitraryLabelInfoCollection(List<ArbitraryLabelInfo> rawList, StandardLabelInfoCollection standardLabels,
            bool isXDirection, double labelExtension)
        {
            RawList = rawList ?? new List<ArbitraryLabelInfo>();
            this.standardLabels = standardLabels;
            IsXDirection = isXDirection;
            LabelExtension = labelExtension;
        }

        public List<ArbitraryLabelInfo> RawList { get; }

        // the labels of vertical lines
        public bool IsXDirection { get; }

        // the extension of a bubble that a line gains
        public double LabelExtension { get; }

        public int Count
        {
            get { return RawList.Count; }
        }

        public ArbitraryLabelInfo this[int index]
        {
            get { return RawList[index]; }
        }

        // the text of the bubble on the top/left (positive) or bottom/right end of a line, "" when it has none
        public String GetLabelText(int index, bool positive)
        {
            SubLabelInfo label = positive ? RawList[index].SubLabelP : RawList[index].SubLabelN;
            return label.HasLabel && label.ShowLabel ? label.Label.ToString() : "";
        }

        // blank hides the bubble; "P,A" is label A with prefix P
        public void SetLabelText(int index, bool positive, String text)
        {
            SubLabelInfo label = positive ? RawList[index].SubLabelP : RawList[index].SubLabelN;
            text = (text ?? "").Trim();
            if (text == GetLabelText(index, positive))
            {
                return;
            }
            label.ShowLabel = text.Length > 0;
            if (label.ShowLabel)
            {
                if (!label.HasLabel)
                {
                    label.LabelExtension = LabelExtension;
                }
                label.Label = standardLabels.ParseWithPrefix(text);
            }
        }

        // drops the last lines, or adds lines that take the labels following the last label
        public void SetCount(int count)
        {
            if (count < RawList.Count)
            {
                RawList.RemoveRange(count, RawList.Count - count);
            }
            LabelInfo last = RawList.Select(l => l.SubLabelP.Label ?? l.SubLabelN.Label).LastOrDefault(l => null != l);
            standardLabels.SetInitialLabel(last);
            while (RawList.Count < count)
            {
                ArbitraryLabelInfo label = new ArbitraryLabelInfo();
                if (null != last)
                {
                    standardLabels.Append(true);
                    label.SubLabelP.Label = label.SubLabelN.Label = standardLabels[standardLabels.Count - 1];
                }
                label.SubLabelP.LabelExtension = label.SubLabelN.LabelExtension = LabelExtension;
                RawList.Add(label);
            }
        }
    }
}
