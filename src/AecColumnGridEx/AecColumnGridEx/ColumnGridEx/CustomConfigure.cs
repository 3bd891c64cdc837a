/*
 * Holds the label settings that a grid's bubbles are made from, plus the default values that
 * GridConfiguration starts with. GetHardWireGridBubble looks up a bubble style by name. When no
 * style of that name exists, it registers a new, empty multi-view block definition under that name
 * and returns its id.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Aec.ColumnGridEx
{
    // the label settings of a grid that its bubbles are made from
    public class CustomConfigure
    {
        public String LabelStyleName { get; set; }
        public LabelInfo StartLabelX { get; set; }
        public LabelInfo StartLabelY { get; set; }
        public double LabelExtension { get; set; }
        public double GridLineExtension { get; set; }
        public bool AddLabelOnTop { get; set; }
        public bool AddLabelOnBottom { get; set; }
        public bool AddLabelOnLeft { get; set; }
        public bool AddLabelOnRight { get; set; }
    }

    public static class SystemDefaultGridLineSetting
    {
        /// <summary>
        /// the bubble style name that new configurations use
        /// </summary>
        public const String LabelStyleName = "Standard Grid Bubble";
        /// <summary>
        /// the default extensions, in drawing units, that GridConfiguration starts with
        /// </summary>
        public const double LabelExtension = 1000.0;
        public const double GridLineExtension = 1000.0;

        // the bubble's multi-view block definition, added to the drawing when it lacks one of that name
        public static ObjectId GetHardWireGridBubble(String styleName)
        {
            ObjectId id = AecCustomGridLabelEx.GetLabelStyleIdFrom(styleName);
            // a null id means the drawing has no label style of this name
            if (id.IsNull)
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    MultiViewBlockDefinition definition = new MultiViewBlockDefinition();
                    // the new definition is registered under styleName, and the transaction takes
                    // ownership of it before the commit
                    id = new DictionaryMultiViewBlockDefinition(db).AddNewRecord(styleName, definition);
                    trans.AddNewlyCreatedDBObject(definition, true);
                    trans.Commit();
                }
            }
            // either the existing style's id or the id of the definition just added
            return id;
        }
    }
}
