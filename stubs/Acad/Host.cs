// Stand-in for AutoCAD Architecture: the command line. It loads the plug-in the way NETLOAD does, registers
// its [CommandMethod] commands, opens one empty drawing and reads commands and answers from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Acad
{
    public static class Host
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: acad.exe <plug-in>.dll");
                return 2;
            }
            // Only public static methods of exported types are found, by GlobalName alone, whereas
            // AutoCAD also runs instance command methods with one object per document and accepts
            // the local name.
            Dictionary<string, MethodInfo> commands = Assembly.LoadFrom(args[0]).GetExportedTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .Where(m => m.GetCustomAttribute<CommandMethodAttribute>() != null)
                .ToDictionary(m => m.GetCustomAttribute<CommandMethodAttribute>().GlobalName, StringComparer.OrdinalIgnoreCase);
            var document = new Document(Console.In, Console.Out);
            Application.DocumentManager.MdiActiveDocument = document;
            Console.WriteLine("Commands: " + string.Join(", ", commands.Keys));
            while (true)
            {
                Console.Write("\nCommand: ");
                string name = Console.In.ReadLine()?.Trim();
                if (name == null || "QUIT".Equals(name, StringComparison.OrdinalIgnoreCase))
                    break;
                if (name.Length == 0 || "*Cancel*".Equals(name, StringComparison.OrdinalIgnoreCase))
                    continue;
                if ("LIST".Equals(name, StringComparison.OrdinalIgnoreCase))
                    List(document.Database, Console.Out);
                else if ("UCS".Equals(name, StringComparison.OrdinalIgnoreCase))
                    Ucs(document.Editor);
                else if (commands.TryGetValue(name, out MethodInfo command))
                    Run(command);
                else
                    Console.Write("\nUnknown command \"{0}\".", name.ToUpperInvariant());
            }
            Console.WriteLine();
            return 0;
        }

        private static void Run(MethodInfo command)
        {
            try
            {
                // An exception thrown by a command is printed as its message here, where AutoCAD
                // would show its unhandled-exception dialog.
                command.Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Write("\n{0}", e.InnerException.Message);
            }
        }

        // a new user coordinate system: its origin and turn about Z in the current one; Enter at the origin is World
        private static void Ucs(Editor editor)
        {
            PromptPointResult origin = editor.GetPoint(new PromptPointOptions("\nSpecify origin of UCS <World>: "));
            if (origin.Status == PromptStatus.None)
                editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
            if (origin.Status != PromptStatus.OK)
                return;
            PromptDoubleOptions angle = new PromptDoubleOptions("\nSpecify rotation angle about Z axis <0>: ") { UseDefaultValue = true };
            PromptDoubleResult turn = editor.GetDouble(angle);
            if (turn.Status == PromptStatus.OK)
                editor.CurrentUserCoordinateSystem = editor.CurrentUserCoordinateSystem
                    * Matrix3d.Displacement(origin.Value - Point3d.Origin) * Matrix3d.Rotation(turn.Value * Math.PI / 180, Vector3d.ZAxis, Point3d.Origin);
        }

        private static void List(Database database, TextWriter writer)
        {
            var entities = ((BlockTableRecord)database.CurrentSpaceId.Object).Select(id => (Entity)id.Object).ToList();
            writer.WriteLine();
            if (entities.Count == 0)
                writer.WriteLine("The drawing is empty.");
            foreach (Entity entity in entities)
            {
                writer.WriteLine("{0:X} {1}", entity.Handle, entity.GetType().Name);
                entity.List(writer);
            }
        }
    }
}
