/*
 * Builds the column-grid dialog in code as a two-column table of captions and controls. OnLoad
 * fills the controls from CurrentConfig, so ShowEdit or GetConfigFrom with setAsCurrent must set
 * CurrentConfig before the dialog is shown. In edit mode, two label tables show each line's bubble
 * texts from the configuration's label collections, and editing the spacings resizes them as the
 * user types. OK checks the spacings and extensions, shows the first problem in red and keeps the
 * dialog open. Otherwise it writes every field into CurrentConfig and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Aec.Structural.DatabaseServices;
using Autodesk.Aec.UiUtilities.Utilities;

namespace Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements
{
    // the column grid configuration dialog; in edit mode it also shows the labels of each line
    public class GridConfigureForm : Form
    {
        /// <summary>
        /// two columns, so each caption and its control share a row
        /// </summary>
        private readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
        private readonly TextBox xSpacings, ySpacings, startLabelX, startLabelY, gridLineExtension, labelExtension, skipCharacters, splitChar;
        private readonly CheckBox labelOnTop, labelOnBottom, labelOnLeft, labelOnRight, mainBeforeSub;
        private readonly ComboBox xSortStyle, ySortStyle;
        private readonly DataGridView xLabels, yLabels;
        /// <summary>
        /// added after the fields and spread over both columns, so a long message does not widen
        /// the caption column
        /// </summary>
        private readonly Label message = new Label { Name = "message", AutoSize = true, ForeColor = Color.Red };

        public GridConfigureForm(bool editMode)
        {
            Text = editMode ? "Modify Column Grid" : "Add Column Grid";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            xSpacings = AddField(new TextBox { Name = "xSpacings", Width = 240 }, "X spacings");
            ySpacings = AddField(new TextBox { Name = "ySpacings", Width = 240 }, "Y spacings");
            startLabelX = AddField(new TextBox { Name = "startLabelX" }, "Start label X");
            startLabelY = AddField(new TextBox { Name = "startLabelY" }, "Start label Y");
            gridLineExtension = AddField(new TextBox { Name = "gridLineExtension" }, "Grid line extension");
            labelExtension = AddField(new TextBox { Name = "labelExtension" }, "Label extension");
            labelOnTop = AddField(new CheckBox { Name = "labelOnTop", Text = "Top" }, "Labels on");
            labelOnBottom = AddField(new CheckBox { Name = "labelOnBottom", Text = "Bottom" }, "");
            labelOnLeft = AddField(new CheckBox { Name = "labelOnLeft", Text = "Left" }, "");
            labelOnRight = AddField(new CheckBox { Name = "labelOnRight", Text = "Right" }, "");
            skipCharacters = AddField(new TextBox { Name = "skipCharacters" }, "Skip characters");
            splitChar = AddField(new TextBox { Name = "splitChar" }, "Split char");
            mainBeforeSub = AddField(new CheckBox { Name = "mainBeforeSub", Text = "Main label before sub label", AutoSize = true }, "");
            xSortStyle = AddField(NewSortStyleBox("xSortStyle"), "X sort style");
            ySortStyle = AddField(NewSortStyleBox("ySortStyle"), "Y sort style");
            // only edit mode creates the label tables; otherwise xLabels and yLabels stay null,
            // which OnLoad and OnOk check
            if (editMode)
            {
                xLabels = AddField(NewLabelGrid("xLabels", "Top", "Bottom"), "X line labels");
                yLabels = AddField(NewLabelGrid("yLabels", "Left", "Right"), "Y line labels");
                // the handlers read CurrentConfig when they fire, not at construction, so they use
                // whichever configuration was set before the dialog was shown
                xSpacings.TextChanged += (sender, e) => ResizeLabels(xSpacings, xLabels, CurrentConfig.ArbitraryLabelsOfXDirection, labelOnTop, labelOnBottom);
                ySpacings.TextChanged += (sender, e) => ResizeLabels(ySpacings, yLabels, CurrentConfig.ArbitraryLabelsOfYDirection, labelOnLeft, labelOnRight);
            }
            table.Controls.Add(message);
            table.SetColumnSpan(message, 2);
            // the OK button sets no DialogResult, so a click closes the dialog only when OnOk
            // accepts the input
            Button ok = AddField(new Button { Name = "ok", Text = "OK" }, "");
            Button cancel = AddField(new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel }, "");
            ok.Click += OnOk;
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            // a default configuration, so OnLoad has values even when neither ShowEdit nor
            // GetConfigFrom was called
            CurrentConfig = new GridConfiguration();
        }

        public GridConfiguration CurrentConfig { get; private set; }

        // the configuration of an existing grid
        public GridConfiguration GetConfigFrom(ColumnGrid grid, bool setAsCurrent)
        {
            // with setAsCurrent false, the returned configuration leaves the dialog's own
            // configuration unchanged
            GridConfiguration config = GridConfiguration.ReadFrom(GridCustomColumnEx.CreateFrom(grid));
            if (setAsCurrent)
            {
                CurrentConfig = config;
            }
            return config;
        }

        // the dialog filled from config; OK writes the changes back into it
        public DialogResult ShowEdit(GridConfiguration config)
        {
            CurrentConfig = config;
            return this.ShowDialogAcad();
        }

        private T AddField<T>(T control, String caption) where T : Control
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
            // the tab order follows the order in which fields are added, because the index is the
            // table's control count after the caption and the control are added
            control.TabIndex = table.Controls.Count;
            return control;
        }

        private static ComboBox NewSortStyleBox(String name)
        {
            ComboBox box = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList };
            // the items are the enum names, so OnLoad can select one with ToString and OnOk can
            // read it back with Enum.Parse
            box.Items.AddRange(Enum.GetNames(typeof(LabelSortingStyle)));
            return box;
        }

        private static DataGridView NewLabelGrid(String name, String positive, String negative)
        {
            // rows can't be added or deleted by hand; only ResizeLabels changes the row count,
            // from the spacings
            DataGridView grid = new DataGridView { Name = name, Width = 300, Height = 140, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            grid.Columns.Add("line", "Line");
            grid.Columns.Add("positive", positive);
            grid.Columns.Add("negative", negative);
            // the line number column is fixed; only the two label columns can be edited
            grid.Columns[0].ReadOnly = true;
            return grid;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            GridConfiguration config = CurrentConfig;
            if (null != xLabels)
            {
                // the label tables are filled before the spacing texts are set, because setting
                // those texts fires ResizeLabels, which first reads the table back into the
                // collection; in edit mode, both label collections must be present
                ShowLabels(xLabels, config.ArbitraryLabelsOfXDirection);
                ShowLabels(yLabels, config.ArbitraryLabelsOfYDirection);
            }
            // the invariant culture writes a point as the decimal mark, so the commas only
            // separate bays, and TryParseSpacings reads them back with the same culture
            xSpacings.Text = String.Join(",", config.XSpacings.Select(Format));
            ySpacings.Text = String.Join(",", config.YSpacings.Select(Format));
            startLabelX.Text = config.StartLabelX;
            startLabelY.Text = config.StartLabelY;
            gridLineExtension.Text = Format(config.GridLineExtension);
            labelExtension.Text = Format(config.LabelExtension);
            labelOnTop.Checked = config.AddLabelOnTop;
            labelOnBottom.Checked = config.AddLabelOnBottom;
            labelOnLeft.Checked = config.AddLabelOnLeft;
            labelOnRight.Checked = config.AddLabelOnRight;
            skipCharacters.Text = config.SkipCharacters;
            splitChar.Text = config.SplitChar;
            mainBeforeSub.Checked = config.IsMainBeforeSub;
            // selects the item whose text is the enum name, matching the items from
            // NewSortStyleBox
            xSortStyle.SelectedItem = config.XSortStyle.ToString();
            ySortStyle.SelectedItem = config.YSortStyle.ToString();
        }

        private static String Format(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static void ShowLabels(DataGridView grid, ArbitraryLabelInfoCollection labels)
        {
            grid.Rows.Clear();
            for (int i = 0; i < labels.Count; i++)
            {
                // row i shows line i+1, with the top or left bubble first; a hidden or missing
                // bubble shows as empty
                grid.Rows.Add((i + 1).ToString(), labels.GetLabelText(i, true), labels.GetLabelText(i, false));
            }
        }

        private static void ReadLabels(DataGridView grid, ArbitraryLabelInfoCollection labels)
        {
            // only rows that have a matching line are read
            for (int i = 0; i < Math.Min(grid.Rows.Count, labels.Count); i++)
            {
                // an empty cell gives null, which SetLabelText treats as blank and so hides that
                // bubble
                labels.SetLabelText(i, true, grid.Rows[i].Cells[1].Value as String);
                labels.SetLabelText(i, false, grid.Rows[i].Cells[2].Value as String);
            }
        }

        // one row for each line of the spacings; a new line shows its labels where the sides ask for them
        private static void ResizeLabels(TextBox spacings, DataGridView grid, ArbitraryLabelInfoCollection labels, CheckBox positive, CheckBox negative)
        {
            List<double> bays;
            // while the spacing text is not valid, for example in the middle of typing, the rows
            // stay as they are
            if (null != TryParseSpacings(spacings.Text, out bays))
            {
                return;
            }
            // edits in the table are read back first, so SetCount and the redraw below keep them
            ReadLabels(grid, labels);
            int count = labels.Count;
            // for example, "6000,6000,6000" gives three bays and four lines; going from three rows
            // to four appends one line that takes the label after the last one, such as D after C
            labels.SetCount(bays.Count + 1);
            // only the lines added just now take their visibility from the side check boxes; the
            // existing lines keep theirs
            for (int i = count; i < labels.Count; i++)
            {
                labels[i].SubLabelP.ShowLabel = positive.Checked;
                labels[i].SubLabelN.ShowLabel = negative.Checked;
            }
            ShowLabels(grid, labels);
        }

        // null when the text is a list of bays, else what is wrong with it
        private static String TryParseSpacings(String text, out List<double> bays)
        {
            // empty text splits into one empty part and fails, so at least one bay is needed; for
            // example, "6000, 4500" gives 6000 and 4500
            bays = new List<double>();
            foreach (String part in text.Split(','))
            {
                double bay;
                // zero and negative bays are refused, because each bay must move the next line
                // forward
                if (!Double.TryParse(part.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out bay) || bay <= 0)
                {
                    return "\"" + part.Trim() + "\" is not a spacing: give positive numbers separated by commas.";
                }
                bays.Add(bay);
            }
            return null;
        }

        private static String TryParseExtension(String text, String name, out double extension)
        {
            // unlike a bay, an extension of 0 is allowed
            if (!Double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out extension) || extension < 0)
            {
                return "The " + name + " must be a number not less than 0.";
            }
            return null;
        }

        // refuses bad input with a message and stays open; else writes the fields into the configuration
        private void OnOk(object sender, EventArgs e)
        {
            List<double> xBays, yBays;
            double lineExtension, bubbleExtension;
            // all four fields are parsed before any check, so each out value is set; only the
            // first error is shown, in the order X spacings, Y spacings, line extension, label
            // extension
            String[] errors =
            {
                TryParseSpacings(xSpacings.Text, out xBays), TryParseSpacings(ySpacings.Text, out yBays),
                TryParseExtension(gridLineExtension.Text, "grid line extension", out lineExtension),
                TryParseExtension(labelExtension.Text, "label extension", out bubbleExtension)
            };
            // valid input clears an earlier message
            message.Text = errors.FirstOrDefault(error => null != error) ?? "";
            if (message.Text.Length > 0)
            {
                return;
            }
            GridConfiguration config = CurrentConfig;
            if (null != xLabels)
            {
                // the table edits are read into the label collections before the spacings are
                // stored
                ReadLabels(xLabels, config.ArbitraryLabelsOfXDirection);
                ReadLabels(yLabels, config.ArbitraryLabelsOfYDirection);
                // a changed label extension is written to both ends of every line, including
                // hidden bubbles; if it is unchanged, each line keeps its own extension
                if (bubbleExtension != config.LabelExtension)
                {
                    foreach (ArbitraryLabelInfo label in config.ArbitraryLabelsOfXDirection.RawList.Concat(config.ArbitraryLabelsOfYDirection.RawList))
                    {
                        label.SubLabelP.LabelExtension = label.SubLabelN.LabelExtension = bubbleExtension;
                    }
                }
            }
            // the parsed lists replace the old ones; the grid's lines are only fitted to them
            // later, by UpdateGridLines
            config.XSpacings = xBays;
            config.YSpacings = yBays;
            config.StartLabelX = startLabelX.Text.Trim();
            config.StartLabelY = startLabelY.Text.Trim();
            config.GridLineExtension = lineExtension;
            config.LabelExtension = bubbleExtension;
            config.AddLabelOnTop = labelOnTop.Checked;
            config.AddLabelOnBottom = labelOnBottom.Checked;
            config.AddLabelOnLeft = labelOnLeft.Checked;
            config.AddLabelOnRight = labelOnRight.Checked;
            config.SkipCharacters = skipCharacters.Text.Trim();
            config.SplitChar = splitChar.Text.Trim();
            config.IsMainBeforeSub = mainBeforeSub.Checked;
            config.XSortStyle = (LabelSortingStyle)Enum.Parse(typeof(LabelSortingStyle), (String)xSortStyle.SelectedItem);
            config.YSortStyle = (LabelSortingStyle)Enum.Parse(typeof(LabelSortingStyle), (String)ySortStyle.SelectedItem);
            // setting DialogResult on a modal dialog closes it, so the caller sees OK only after
            // every field has been written
            DialogResult = DialogResult.OK;
        }
    }
}
