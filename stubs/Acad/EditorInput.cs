// Stand-in for AutoCAD Architecture: the editor's prompts, read as lines from the host's command line.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public enum SamplerStatus { OK, NoChange, Cancel }

    public class KeywordCollection : Collection<string> { }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }

    public class PromptEntityOptions : PromptOptions
    {
        public PromptEntityOptions(string message) : base(message) { }
    }

    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }

        public string DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public class PromptDoubleOptions : PromptOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }

        public double DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public class JigPromptPointOptions : PromptOptions
    {
        public JigPromptPointOptions(string message) : base(message) { }
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, string stringResult, Point3d value) : base(status, stringResult)
        {
            Value = value;
        }

        public Point3d Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id, Point3d pickedPoint) : base(status, null)
        {
            ObjectId = id;
            PickedPoint = pickedPoint;
        }

        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; }
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value) : base(status, null)
        {
            Value = value;
        }

        public double Value { get; }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] ids;

        internal SelectionSet(ObjectId[] ids)
        {
            this.ids = ids;
        }

        public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public abstract class Jig
    {
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity)
        {
            Entity = entity;
        }

        protected Entity Entity { get; }

        protected internal abstract bool Update();
    }

    public sealed class JigPrompts
    {
        private readonly Editor editor;

        internal JigPrompts(Editor editor)
        {
            this.editor = editor;
        }

        internal PromptPointResult Result { get; private set; }

        // a jig's point is in world coordinates
        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            PromptPointResult result = editor.AcquirePoint(options);
            return Result = new PromptPointResult(result.Status, result.StringResult, result.Value.TransformBy(editor.CurrentUserCoordinateSystem));
        }
    }

    public sealed class Editor
    {
        // a pick takes the nearest entity of model space within this distance, in drawing units
        internal const double PickBox = 100;

        private readonly Database database;
        private readonly TextReader input;
        private readonly TextWriter output;
        private ObjectId[] impliedSelection = new ObjectId[0];

        // typed points (GetPoint, GetEntity's PickedPoint) are in these user coordinates
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        internal Editor(Database database, TextReader input, TextWriter output)
        {
            this.database = database;
            this.input = input;
            this.output = output;
        }

        public void WriteMessage(string message, params object[] parameter)
        {
            output.Write(parameter.Length == 0 ? message : string.Format(message, parameter));
        }

        // the answer to a prompt: null for Cancel, "" for Enter
        private string Read(string message)
        {
            output.Write(message);
            string line = input.ReadLine();
            // AutoCAD cancels a prompt with Esc, but this stub treats the line *Cancel* (in any
            // case) or the end of input as Cancel.
            if (line == null || line.Trim().Equals("*Cancel*", StringComparison.OrdinalIgnoreCase))
                return null;
            return line.Trim();
        }

        private static string MatchKeyword(PromptOptions options, string answer)
        {
            var matches = options.Keywords.Where(k => k.StartsWith(answer, StringComparison.OrdinalIgnoreCase)).ToList();
            return matches.FirstOrDefault(k => k.Equals(answer, StringComparison.OrdinalIgnoreCase))
                ?? (matches.Count == 1 ? matches[0] : null);
        }

        internal PromptPointResult AcquirePoint(PromptOptions options)
        {
            while (true)
            {
                string answer = Read(options.Message);
                if (answer == null)
                    return new PromptPointResult(PromptStatus.Cancel, null, Point3d.Origin);
                if (answer.Length == 0)
                    return new PromptPointResult(PromptStatus.None, "", Point3d.Origin);
                string keyword = MatchKeyword(options, answer);
                if (keyword != null)
                    return new PromptPointResult(PromptStatus.Keyword, keyword, Point3d.Origin);
                // Only an absolute x,y or x,y,z is read here, so 10,5 gives (10,5,0); AutoCAD's
                // point prompt also takes @ relative and distance<angle polar input.
                double[] xyz = answer.Split(',').Select(s => double.TryParse(s, NumberStyles.Float,
                    CultureInfo.InvariantCulture, out double d) ? d : double.NaN).ToArray();
                if ((xyz.Length == 2 || xyz.Length == 3) && !xyz.Any(double.IsNaN))
                    return new PromptPointResult(PromptStatus.OK, null, new Point3d(xyz[0], xyz[1], xyz.Length == 3 ? xyz[2] : 0));
                output.Write("\nPoint or option keyword required.");
            }
        }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            return AcquirePoint(options);
        }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            PromptPointResult pick = AcquirePoint(options);
            if (pick.Status != PromptStatus.OK)
                return new PromptEntityResult(pick.Status, ObjectId.Null, pick.Value);
            Point3d world = pick.Value.TransformBy(CurrentUserCoordinateSystem);
            // AutoCAD sizes its pick box in screen pixels, but here each entity of the current
            // space gives its own PickDistance to the point in world coordinates, and the nearest
            // within PickBox wins.
            Entity nearest = ((BlockTableRecord)database.CurrentSpaceId.Object)
                .Select(id => new { Entity = (Entity)id.Object, Distance = ((Entity)id.Object).PickDistance(world) })
                .Where(e => e.Distance <= PickBox)
                .OrderBy(e => e.Distance)
                .FirstOrDefault()?.Entity;
            if (nearest == null)
            {
                output.Write("\nNothing selected.");
                return new PromptEntityResult(PromptStatus.Error, ObjectId.Null, pick.Value);
            }
            return new PromptEntityResult(PromptStatus.OK, nearest.ObjectId, pick.Value);
        }

        public PromptResult GetString(PromptStringOptions options)
        {
            // AutoCAD's GetString ends the answer at the first space unless AllowSpaces is set,
            // but this stub takes the whole trimmed line, spaces included.
            string answer = Read(options.Message);
            if (answer == null)
                return new PromptResult(PromptStatus.Cancel, null);
            if (answer.Length == 0)
                return options.UseDefaultValue ? new PromptResult(PromptStatus.OK, options.DefaultValue) : new PromptResult(PromptStatus.None, "");
            return new PromptResult(PromptStatus.OK, answer);
        }

        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            while (true)
            {
                string answer = Read(options.Message);
                if (answer == null)
                    return new PromptDoubleResult(PromptStatus.Cancel, 0);
                if (answer.Length == 0)
                    return new PromptDoubleResult(options.UseDefaultValue ? PromptStatus.OK : PromptStatus.None, options.DefaultValue);
                if (double.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    return new PromptDoubleResult(PromptStatus.OK, value);
                output.Write("\nRequires numeric value.");
            }
        }

        // the pickfirst selection
        public PromptSelectionResult SelectImplied()
        {
            // This stub keeps the set for every command, while AutoCAD clears the pickfirst set
            // when a command without CommandFlags.UsePickSet starts.
            return impliedSelection.Length == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(impliedSelection));
        }

        public void SetImpliedSelection(ObjectId[] selectedObjects)
        {
            impliedSelection = selectedObjects;
        }

        public PromptResult Drag(Jig jig)
        {
            var prompts = new JigPrompts(this);
            // AutoCAD calls Sampler again at each cursor move until a pick or cancel, but this
            // stub calls it once, so the jig sees a single answer.
            SamplerStatus status = jig.Sampler(prompts);
            PromptPointResult result = prompts.Result;
            if (status == SamplerStatus.Cancel || result == null)
                return new PromptResult(PromptStatus.Cancel, null);
            // AutoCAD calls Update only when Sampler returns OK, but here a NoChange from Sampler
            // still leads to Update if the point was given.
            if (result.Status == PromptStatus.OK)
                (jig as EntityJig)?.Update();
            return new PromptResult(result.Status, result.StringResult);
        }
    }
}
