// Stand-in for AutoCAD Architecture: the drawing database of the host's managed API, as plain in-memory objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Objects here are plain in-memory instances: an ObjectId wraps the object itself and a handle
    /// is a long counter starting at 1, and open modes are never enforced, unlike AutoCAD, which
    /// throws eNotOpenForWrite when a read-opened object is modified.
    /// </summary>
    public enum OpenMode { ForRead, ForWrite, ForNotify }

    public enum DxfCode { ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001 }

    public struct ObjectId : IEquatable<ObjectId>
    {
        internal ObjectId(DBObject obj)
        {
            Object = obj;
        }

        internal DBObject Object { get; }

        public static ObjectId Null => new ObjectId();

        public bool IsNull => Object == null;

        public Database Database => Object?.Database;

        public long Handle => Object == null ? 0 : Object.Handle;

        public bool Equals(ObjectId other) => Object == other.Object;
        public override bool Equals(object obj) => obj is ObjectId id && Equals(id);
        public override int GetHashCode() => Object == null ? 0 : Object.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
    }

    public class DBObject
    {
        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public Database Database { get; internal set; }
        internal long Handle { get; set; }
        public bool IsErased { get; private set; }
        public ResultBuffer XData { get; set; }

        public void Erase()
        {
            IsErased = true;
        }
    }

    public abstract class Entity : DBObject
    {
        // how far a picked point is from the entity, for the host's pick box
        internal abstract double PickDistance(Point3d point);

        // the entity's data, for the host's LIST command
        internal abstract void List(TextWriter writer);
    }

    /// <summary>
    /// TypedValue is a class here, so it can be null and copies share one instance, whereas in
    /// AutoCAD it is a struct.
    /// </summary>
    public sealed class TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }
        public object Value { get; }
    }

    /// <summary>
    /// Unlike AutoCAD's ResultBuffer, this one has no Dispose, so code that wraps it in a using
    /// statement does not compile against the stub.
    /// </summary>
    public sealed class ResultBuffer : IEnumerable<TypedValue>
    {
        private readonly List<TypedValue> values;

        public ResultBuffer(params TypedValue[] values)
        {
            this.values = new List<TypedValue>(values);
        }

        public TypedValue[] AsArray() => values.ToArray();
        public IEnumerator<TypedValue> GetEnumerator() => values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class IntegerCollection : Collection<int> { }

    public class ObjectIdCollection : Collection<ObjectId> { }

    public sealed class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<Entity> entities = new List<Entity>();

        /// <summary>
        /// Neither this record's open mode nor whether the entity already belongs to a database is
        /// checked here, whereas AutoCAD throws in both cases.
        /// </summary>
        public ObjectId AppendEntity(Entity entity)
        {
            entities.Add(entity);
            return Database.Add(entity);
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return entities.Where(e => !e.IsErased).Select(e => e.ObjectId).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class Database
    {
        private long nextHandle = 1;
        private readonly BlockTableRecord modelSpace = new BlockTableRecord();

        public Database()
        {
            TransactionManager = new TransactionManager();
            Add(modelSpace);
        }

        public TransactionManager TransactionManager { get; }

        public ObjectId CurrentSpaceId => modelSpace.ObjectId;

        // the multi-view block definitions of the drawing (Autodesk.Aec.DatabaseServices.DictionaryMultiViewBlockDefinition)
        internal List<DBObject> MultiViewBlockDefinitions { get; } = new List<DBObject>();

        internal ObjectId Add(DBObject obj)
        {
            obj.Database = this;
            obj.Handle = nextHandle++;
            return obj.ObjectId;
        }
    }

    public sealed class TransactionManager
    {
        internal readonly List<Transaction> Open = new List<Transaction>();

        public Transaction TopTransaction => Open.Count == 0 ? null : Open[Open.Count - 1];

        public Transaction StartTransaction()
        {
            var transaction = new Transaction(this);
            Open.Add(transaction);
            return transaction;
        }
    }

    public sealed class Transaction : IDisposable
    {
        private readonly TransactionManager manager;

        internal Transaction(TransactionManager manager)
        {
            this.manager = manager;
        }

        internal List<DBObject> Added { get; } = new List<DBObject>();

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return GetObject(id, mode, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            // Errors come as ArgumentException and InvalidOperationException with the error name
            // as message, where AutoCAD throws Autodesk.AutoCAD.Runtime.Exception carrying an
            // ErrorStatus.
            if (id.IsNull)
                throw new ArgumentException("eNullObjectId");
            if (id.Object.IsErased && !openErased)
                throw new InvalidOperationException("eWasErased");
            return id.Object;
        }

        // an object added to the drawing in a transaction that is aborted is removed again
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add)
                Added.Add(obj);
        }

        public void Commit()
        {
            // a transaction still open inside this one is committed with it
            int index = manager.Open.IndexOf(this);
            if (index < 0)
                return;
            var added = manager.Open.Skip(index).SelectMany(t => t.Added).ToList();
            manager.Open.RemoveRange(index, manager.Open.Count - index);
            manager.TopTransaction?.Added.AddRange(added);
        }

        public void Abort()
        {
            int index = manager.Open.IndexOf(this);
            if (index < 0)
                return;
            // Aborted new objects are only marked erased here, so GetObject with openErased still
            // returns them, whereas AutoCAD undoes their creation.
            foreach (DBObject obj in manager.Open.Skip(index).SelectMany(t => t.Added))
                obj.Erase();
            manager.Open.RemoveRange(index, manager.Open.Count - index);
        }

        public void Dispose()
        {
            Abort();
        }
    }

    public sealed class RotatedDimension : Entity
    {
        public RotatedDimension(double rotation, Point3d xLine1Point, Point3d xLine2Point, Point3d dimLinePoint, string dimensionText)
        {
            Rotation = rotation;
            XLine1Point = xLine1Point;
            XLine2Point = xLine2Point;
            DimLinePoint = dimLinePoint;
            DimensionText = dimensionText;
        }

        public double Rotation { get; }
        public Point3d XLine1Point { get; }
        public Point3d XLine2Point { get; }
        public Point3d DimLinePoint { get; }
        public string DimensionText { get; }

        // the distance between the two extension line points along the dimension line
        public double Measurement => Math.Abs((XLine2Point - XLine1Point).DotProduct(Direction));

        private Vector3d Direction => new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0);

        internal override double PickDistance(Point3d point)
        {
            Vector3d offset = XLine2Point - XLine1Point;
            Point3d start = DimLinePoint - (DimLinePoint - XLine1Point).DotProduct(Direction) * Direction;
            return new LineSegment3d(start, start + offset.DotProduct(Direction) * Direction).GetDistanceTo(point);
        }

        internal override void List(TextWriter writer)
        {
            writer.WriteLine("  extension line points {0} {1}, dimension line through {2}, measurement {3:0.####}",
                XLine1Point, XLine2Point, DimLinePoint, Measurement);
        }
    }
}
