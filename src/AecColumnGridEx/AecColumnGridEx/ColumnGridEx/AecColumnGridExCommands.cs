/*
 * Registers seven commands with the AutoCAD host. Each static method carries the command name the
 * user types and does nothing but call one Module1 method, so all the work, prompting included, is
 * done there.
 */
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Aec.ColumnGridEx
{
    // the plug-in's commands, registered by the host when it loads the plug-in
    public class AecColumnGridExCommands
    {
        /// <summary>
        /// The command name comes from the attribute, not from the method name, and is what the
        /// user types at the command line.
        /// </summary>
        [CommandMethod("ADDCOLUMNGRID")]
        public static void AddColumnGrid()
        {
            Module1.AddColumnGridCommand();
        }

        [CommandMethod("MODIFYCOLUMNGRID")]
        public static void ModifyColumnGrid()
        {
            Module1.ModifyColumnGridCommand();
        }

        [CommandMethod("ADDGRIDLABELS")]
        public static void AddGridLabels()
        {
            Module1.AddLabelsCommand();
        }

        [CommandMethod("EDITGRIDLABELS")]
        public static void EditGridLabels()
        {
            Module1.EditLabelsCommand();
        }

        [CommandMethod("ADDGRIDLINE")]
        public static void AddGridLine()
        {
            Module1.AddGridLineCommand();
        }

        [CommandMethod("ADDGRIDDIMENSIONS")]
        public static void AddGridDimensions()
        {
            Module1.AddAllDimensionsCommand();
        }

        [CommandMethod("ADDGRIDDIMENSIONLINES")]
        public static void AddGridDimensionLines()
        {
            Module1.AddDimensionLinesCommand();
        }
    }
}
