// Stand-in for AutoCAD Architecture: the application and its one open drawing.
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// Drawings are built only inside the stub, each handed a TextReader and TextWriter for its
    /// Editor, whereas AutoCAD's document manager opens them itself.
    /// </summary>
    public sealed class Document
    {
        internal Document(TextReader input, TextWriter output)
        {
            Database = new Database();
            Editor = new Editor(Database, input, output);
        }

        public Database Database { get; }
        public Editor Editor { get; }
    }

    public sealed class DocumentCollection
    {
        public Document MdiActiveDocument { get; internal set; }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : System.Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }
}

// imported by the plug-in's files; nothing in these namespaces is called
namespace Autodesk.AutoCAD.Colors { public sealed class Color { } }
namespace Autodesk.Aec.Runtime { public static class NamespaceDoc { } }
namespace Autodesk.Aec.Buildings { public static class NamespaceDoc { } }
