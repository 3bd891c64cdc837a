/*
 * Drags a new column grid through an AutoCAD entity jig until a point is picked. The grid's origin
 * follows the cursor and the grid is turned by the shared configuration's rotation in degrees.
 * Sampler records each picked point, and Update rebuilds the grid's whole placement from that
 * point and the rotation. DoItWithKeyWord runs the drag in a loop: the Rotate keyword asks for a
 * new angle, stores it in the configuration and drags again. A picked point appends the grid to
 * the current space in its own transaction.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.ColumnGridEx.CustomColumnGridCreate.UIElements;
using Autodesk.Aec.Structural.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Aec.ColumnGridEx
{
    // places a new grid with its lower-left crossing at the picked point, turned by the configuration's rotation
    internal class CustomColumnGridCreateEx : EntityJig
    {
        private const String RotateKeyword = "Rotate";
        private readonly GridConfiguration config;
        private Point3d location = Point3d.Origin;

        public CustomColumnGridCreateEx(ColumnGrid grid, GridConfiguration config)
            : base(grid)
        {
            this.config = config;
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions options = new JigPromptPointOptions("\nSpecify insertion point or [" + RotateKeyword + "]: ");
            options.Keywords.Add(RotateKeyword);
            PromptPointResult result = prompts.AcquirePoint(options);
            // cancel ends the drag; a keyword or any other status leaves location unchanged
            if (result.Status == PromptStatus.Cancel)
            {
                return SamplerStatus.Cancel;
            }
            if (result.Status == PromptStatus.OK)
            {
                location = result.Value;
            }
            // OK is returned even when the point did not move, so Update runs on every sample
            return SamplerStatus.OK;
        }

        protected override bool Update()
        {
            ColumnGrid grid = (ColumnGrid)Entity;
            // the right-hand matrix acts first, so the grid is turned about the origin and then
            // moved to location; for example, a rotation of 90 becomes PI/2 radians
            Matrix3d placed = Matrix3d.Displacement(location - Point3d.Origin)
                * Matrix3d.Rotation(config.Rotation * Math.PI / 180.0, Vector3d.ZAxis, Point3d.Origin);
            // multiplying by the inverse of the current Ecs first undoes the previous placement,
            // so each call sets an absolute placement instead of adding to the last one
            grid.TransformBy(placed * grid.Ecs.Inverse());
            return true;
        }

        // drags the grid until a point is picked, which adds it to model space, or Enter or Cancel
        public static PromptStatus DoItWithKeyWord(CustomColumnGridCreateEx jig)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            while (true)
            {
                PromptResult result = doc.Editor.Drag(jig);
                if (result.Status == PromptStatus.Keyword)
                {
                    // the current rotation is the default, so pressing Enter keeps it
                    PromptDoubleOptions options = new PromptDoubleOptions("\nSpecify rotation angle <" + jig.config.Rotation + ">: ");
                    options.DefaultValue = jig.config.Rotation;
                    options.UseDefaultValue = true;
                    PromptDoubleResult angle = doc.Editor.GetDouble(options);
                    // a cancelled or failed angle prompt ends the whole command with that status,
                    // and the grid is not added
                    if (angle.Status != PromptStatus.OK)
                    {
                        return angle.Status;
                    }
                    // the angle is stored in the shared configuration, so both the repeated drag
                    // and later grids use it
                    jig.config.Rotation = angle.Value;
                    continue;
                }
                if (result.Status == PromptStatus.OK)
                {
                    // only a picked point adds the grid; for any other status the grid stays out
                    // of the drawing
                    using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                    {
                        BlockTableRecord space = (BlockTableRecord)trans.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite);
                        space.AppendEntity(jig.Entity);
                        trans.AddNewlyCreatedDBObject(jig.Entity, true);
                        trans.Commit();
                    }
                }
                return result.Status;
            }
        }
    }
}
