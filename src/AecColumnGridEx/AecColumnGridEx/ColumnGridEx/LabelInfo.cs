using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Aec.ColumnGridEx
{
    public enum LabelSortingStyle
    {
        Ascending,
        Descending
    }

    // the label of a grid line: a main label (letters or a number) or a sub label of a main label,
    // with a prefix shown in front of it
    public class LabelInfo
    {
        public LabelInfo(String prefixString, String mainLabel, String splitChar, String subLabel)
        {
            PrefixString = prefixString ?? "";
            MainLabel = mainLabel ?? "";
            SplitChar = splitChar ?? "";
            SubLabel = subLabel ?? "";
            IsMainBeforeSub = true;
        }

        public String PrefixString { get; set; }
        public String MainLabel { get; }
        public String SplitChar { get; }
        public String SubLabel { get; }
        public bool IsMainBeforeSub { get; set; }

        public bool IsMainLabel
        {
            get { return SubLabel.Length == 0; }
        }

        // the label without its prefix; the main label before the first letter reads 0
        public String LabelString
        {
            get
            {
                if (IsMainLabel)
                {
                    return MainLabel;
                }
                String main = MainLabel.Length == 0 ? "0" : MainLabel;
                return IsMainBeforeSub ? main + SplitChar + SubLabel : SubLabel + SplitChar + main;
            }
        }

        public override String ToString()
        {
            return PrefixString + LabelString;
        }
    }

    // the label sequence of one direction of a grid, from its initial label on
    public class StandardLabelInfoCollection
    {
        private readonly List<LabelInfo> labels = new List<LabelInfo>();
        private readonly bool isMainBeforeSub;
        private readonly char[] skipCharacters;
        private readonly String splitChar;
        private readonly LabelSortingStyle sortingStyle;

        public StandardLabelInfoCollection(bool isMainBeforeSub, char[] skipCharacters, String splitChar, LabelSortingStyle sortingStyle)
        {
            this.isMainBeforeSub = isMainBeforeSub;
            this.skipCharacters = skipCharacters ?? new char[0];
            this.splitChar = splitChar ?? "";
            this.sortingStyle = sortingStyle;
        }

        // "I,O" -> { 'I', 'O' }
        public static char[] ToCharArray(String characters)
        {
            return (characters ?? "").Where(c => c != ',' && !Char.IsWhiteSpace(c)).ToArray();
        }

        public int Count
        {
            get { return labels.Count; }
        }

        public LabelInfo this[int index]
        {
            get { return labels[index]; }
        }

        public void SetInitialLabel(LabelInfo label)
        {
            labels.Clear();
            if (null != label)
            {
                labels.Add(Create(label.PrefixString, label.MainLabel, label.SubLabel));
            }
        }

        public void Append(bool isMain)
        {
            Append(isMain, null);
        }

        // appends the label that follows the last one: the next main label, or the next sub label of the
        // last main label; a line that shows a prefix keeps it when the sequence brings none
        public void Append(bool isMain, LabelInfo currentLabel)
        {
            LabelInfo last = labels[labels.Count - 1];
            String prefix = last.PrefixString.Length == 0 && null != currentLabel ? currentLabel.PrefixString : last.PrefixString;
            if (isMain)
            {
                labels.Add(Create(prefix, Step(last.MainLabel, sortingStyle == LabelSortingStyle.Descending ? -1 : 1), ""));
            }
            else
            {
                int sub;
                Int32.TryParse(last.SubLabel, out sub);
                labels.Add(Create(prefix, last.MainLabel, (sub + 1).ToString()));
            }
        }

        // inserts before the label at index the label that comes before it: the main label before its main
        // label, or the first sub label of that one
        public void Insert(int index, bool isMain)
        {
            LabelInfo next = labels[index];
            String main = Step(next.MainLabel, sortingStyle == LabelSortingStyle.Descending ? 1 : -1);
            labels.Insert(index, Create(next.PrefixString, main, isMain ? "" : "1"));
        }

        // "B.1" -> sub label 1 of B (main before sub), "B" -> main label B
        public LabelInfo Parse(String text)
        {
            text = (text ?? "").Trim();
            int at = splitChar.Length == 0 ? -1 : text.IndexOf(splitChar, StringComparison.Ordinal);
            if (at > 0 && at + splitChar.Length < text.Length)
            {
                String before = text.Substring(0, at);
                String after = text.Substring(at + splitChar.Length);
                String sub = isMainBeforeSub ? after : before;
                if (sub.All(Char.IsDigit))
                {
                    return Create("", isMainBeforeSub ? before : after, sub);
                }
            }
            return Create("", text, "");
        }

        // "P,A" -> label A with prefix P
        public LabelInfo ParseWithPrefix(String text)
        {
            String[] parts = (text ?? "").Split(',');
            LabelInfo label = Parse(parts[parts.Length - 1]);
            label.PrefixString = parts.Length > 1 ? parts[0] : "";
            return label;
        }

        private LabelInfo Create(String prefix, String main, String sub)
        {
            LabelInfo label = new LabelInfo(prefix, main, splitChar, sub);
            label.IsMainBeforeSub = isMainBeforeSub;
            return label;
        }

        // counts the trailing number or letters (A..Z, AA, AB, ...) of a main label up or down,
        // passing over values that show a skip character
        private String Step(String main, int step)
        {
            int n = main.Length;
            bool digits = n > 0 && Char.IsDigit(main[n - 1]);
            while (n > 0 && (digits ? Char.IsDigit(main[n - 1]) : Char.IsLetter(main[n - 1])))
            {
                n--;
            }
            String head = main.Substring(0, n);
            String tail = main.Substring(n);
            bool lower = tail.Length > 0 && Char.IsLower(tail[0]);
            long value = digits ? Int64.Parse(tail) : tail.ToUpperInvariant().Aggregate(0L, (v, c) => v * 26 + (c - 'A' + 1));
            do
            {
                value += step;
                tail = digits ? value.ToString() : ToLetters(value, lower);
            }
            while (value > 0 && tail.IndexOfAny(skipCharacters) >= 0);
            return head + tail;
        }

        private static String ToLetters(long value, bool lower)
        {
            String letters = "";
            for (; value > 0; value = (value - 1) / 26)
            {
                letters = (char)((lower ? 'a' : 'A') + (value - 1) % 26) + letters;
            }
            return letters;
        }
    }
}
