using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.ColumnGridEx;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Autodesk.Aec.DatabaseServices;
using Xunit;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AecColumnGridEx.Tests
{
    // runs the stand-in host's command line on typed input, the way a user runs the plug-in
    internal static class HostSession
    {
        // the answers that place the grid of the dialog filled by Grid(...) at 0,0
        public static readonly string[] AddGrid = { "ADDCOLUMNGRID", "0,0", "" };

        public static string Run(params string[] lines)
        {
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            var written = new StringWriter();
            // The trailing newline ends the last answer. End of input then makes ReadLine return
            // null, which ends Host.Main without QUIT.
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(written);
            try
            {
                // Each run opens a new empty drawing and makes it the active document, so Drawing
                // always gives the drawing of the last run.
                Acad.Host.Main(new[] { typeof(AecColumnGridExCommands).Assembly.Location });
            }
            finally
            {
                // Disposing the timers stops dialog actions not yet used from filling a dialog of
                // a later run.
                timers.ForEach(t => t.Dispose());
                timers.Clear();
                Console.SetIn(input);
                Console.SetOut(output);
            }
            return written.ToString();
        }

        public static Database Drawing => AcadApplication.DocumentManager.MdiActiveDocument.Database;

        public static List<T> Entities<T>() where T : Entity
        {
            using (Transaction trans = Drawing.TransactionManager.StartTransaction())
            {
                return ((BlockTableRecord)trans.GetObject(Drawing.CurrentSpaceId, OpenMode.ForRead))
                    .Select(id => trans.GetObject(id, OpenMode.ForRead)).OfType<T>().ToList();
            }
        }

        // the labels of the bubbles that stand where a point test says, in the order given
        public static string Labels(Func<Point3d, bool> where, Func<Point3d, double> order)
        {
            return string.Join(" ", Entities<MultiViewBlockReference>().Where(b => where(b.Location))
                .OrderBy(b => order(b.Location)).Select(b => b.GetAttributeValue("LABEL")));
        }

        // bubbles of the grid made by AddGrid: above y = 11000, below y = -1000, left of x = -1000, right of x = 21000
        public static string TopLabels() => Labels(p => p.Y > 11000, p => p.X);
        public static string BottomLabels() => Labels(p => p.Y < -1000, p => p.X);
        public static string LeftLabels() => Labels(p => p.X < -1000, p => p.Y);
        public static string RightLabels() => Labels(p => p.X > 21000, p => p.Y);

        private static readonly List<Timer> timers = new List<Timer>();

        // fills the configuration dialogs that the next run opens, one action for each, from a timer on the
        // dialog's loop; a dialog beyond them is cancelled
        public static void FillDialogs(params Action<GridConfigureForm>[] fills)
        {
            var queue = new Queue<Action<GridConfigureForm>>(fills);
            // A Windows Forms timer ticks only while a message loop runs, which here is the modal
            // dialog's loop.
            var timer = new Timer { Interval = 50 };
            GridConfigureForm done = null;
            timer.Tick += (sender, e) =>
            {
                // done skips a form already handled that is still visible, such as one kept open
                // by bad input. Without it the next action or a cancel would be applied to that
                // form again.
                GridConfigureForm form = Application.OpenForms.OfType<GridConfigureForm>().FirstOrDefault(f => f.Visible && f != done);
                if (form == null)
                    return;
                done = form;
                if (queue.Count > 0)
                    queue.Dequeue()(form);
                else
                    Click(form, "cancel");
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>
        /// The search includes nested controls. A name that is not found throws on [0].
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// PerformClick does nothing if the button cannot be selected, for example when it is
        /// hidden or disabled.
        /// </summary>
        public static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();

        // the dialog with these spacings, confirmed with OK
        public static Action<GridConfigureForm> Grid(string xSpacings, string ySpacings)
        {
            return form =>
            {
                Find<TextBox>(form, "xSpacings").Text = xSpacings;
                Find<TextBox>(form, "ySpacings").Text = ySpacings;
                Click(form, "ok");
            };
        }
    }
}
