/*
 * XML serialization for snapshot objects. OMClassSerializationData picks each type's serializable
 * properties by reflection and caches them per type. Each property is written and read by its own
 * OMSerializerAttribute, or by the Context's DefaultSerializationAttribute. On restore, objects
 * are created by the OMMainInterfaceAttribute on the type's main interface, and
 * CreateAdjustedInstance lets the Context's AdjustHandler veto each object. Properties that fail
 * to restore are queued in Context.repeatList, to be retried later once their object has an ID.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace SOLLAVEX.Configuration;
public static class  CollectionTransactionsHelper
{
    public static IOMTransactionResult OMSave(this IEnumerable<IOMSnapshot> objs, string transactionName = null)
    {
        return OMSave(objs, PhoneSystem.CoreRoot, transactionName);
    }
    public static IOMTransactionResult OMSave(this IEnumerable<IOMSnapshot> objs, IPhoneSystem phoneSystem, string transactionName = null)
    {
        // The batch is disposed when the method returns, after Commit. A null transaction name
        // falls back to "GenericBatchUpdate".
        using var batch = phoneSystem.CreateBatch(transactionName ?? "GenericBatchUpdate");
        batch.AppendUpdate(objs.ToArray());
        return batch.Commit();
    }
    /// <summary>
    /// Unlike OMSave, deletion always goes through PhoneSystem.CoreRoot, and its default batch name
    /// is "Generic".
    /// </summary>
    public static IOMTransactionResult OMDelete(this IEnumerable<IOMSnapshot> objs, string transactionName = null)
    {
        using var batch = PhoneSystem.CoreRoot.CreateBatch(transactionName ?? "Generic");
        batch.AppendDelete(objs.ToArray());
        return batch.Commit();
    }
    /// <summary>
    /// Wraps the object in a one-element array and uses the CoreRoot overload.
    /// </summary>
    public static IOMTransactionResult OMSave(this IOMSnapshot obj, string transactionName = null)
    {
        return new IOMSnapshot[] { obj }.OMSave(transactionName);
    }
    public static IOMTransactionResult OMDelete(this IOMSnapshot obj, string transactionName = null)
    {
        return new IOMSnapshot[] { obj }.OMDelete(transactionName);
    }
}
public  class OMClassSerializationData
{
    /// <summary>
    /// Shared by all threads and never cleared, so each type is analysed at most once per stored
    /// entry.
    /// </summary>
    static readonly ConcurrentDictionary<Type, OMClassSerializationData> cached = new ConcurrentDictionary<Type, OMClassSerializationData>();

    public static OMClassSerializationData Create(Type theType)
    {
        // Two threads that miss at the same time may each build an instance, and the later store
        // replaces the earlier. Both are built from the same type, so either result serves.
        cached.TryGetValue(theType, out var v);
        if (v == null)
        {
            v = cached[theType] = new OMClassSerializationData(theType);
        }
        return v;
    }

    public static OMClassSerializationData Create(IOMSnapshot o)
    {
        return Create(o.GetType());
    }

    private OMClassSerializationData(Type theType)
    {
        {
            // Collects the implemented interfaces whose OMMainInterfaceAttribute allows
            // serialization.
            var interfaces = from x in theType.GetInterfaces() where x.GetCustomAttribute<OMMainInterfaceAttribute>()?.AllowUseForSerialization is true select x;
            if (theType.IsInterface)
            {
                // GetInterfaces on an interface type does not return that type itself, so a marked
                // interface is added explicitly.
                if (theType.GetCustomAttribute<OMMainInterfaceAttribute>()?.AllowUseForSerialization is true)
                {
                    interfaces = new Type[] { theType }.Union(interfaces);
                }
            }
            // Materialized so that the nested All query below walks a fixed list instead of
            // re-running the query.
            interfaces = interfaces.ToArray();
            // Picks the interface that derives from every other collected one. For example, with
            // marked IA and IB : IA, IB is chosen. With two unrelated marked interfaces none
            // qualifies, and MainInterface is null.
            MainInterface = (from x in interfaces where interfaces.All(y => y.IsAssignableFrom(x)) select x).SingleOrDefault();
            // ClassName becomes the XML element name. It falls back to the concrete type name when
            // there is no main interface.
            ClassName = MainInterface?.Name ?? theType.Name;
        }
        var classprops = (from x in theType.GetProperties() select x.Name).ToHashSet();
        // Takes properties from every public interface, not only the marked ones. A property is
        // kept only if the class also exposes that name, and properties marked NullOMSerialization
        // are skipped.
        SerializableProperties = (from x in theType.GetInterfaces() where x.IsPublic from y in x.GetProperties() where classprops.Contains(y.Name) && y.GetCustomAttribute<NullOMSerializationAttribute>() is null select y).ToArray();
    }
    public PropertyInfo[] SerializableProperties  { get; private set; }
    public string ClassName  { get; private set; }
    public Type MainInterface { get; private set; }
    /// <summary>
    /// Returns null when there is no main interface, because creation depends entirely on its
    /// attribute.
    /// </summary>
    public IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
    {
        var attr = MainInterface; //this classif type was restored via usage of interface   
        return attr?.GetCustomAttribute<OMMainInterfaceAttribute>().CreateInstance(xmlNode, owner, context);
    }
    public IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
    {
        if (MainInterface != null)
        {
            var attr = MainInterface; //this classif type was restored via usage of interface   
            return attr?.GetCustomAttribute<OMMainInterfaceAttribute>().CreateArray(array, owner, context);
        }
        else
        {
            // Without a main interface, each child node is created through CoreRoot.CreateFromXML
            // and saved at once. Null results go to rejectedNodes and exceptions go to
            // failedNodes, so one bad node does not stop the rest.
            foreach (var node in array.Elements())
            {
                try
                {
                    var restored = (IOMStorable)PhoneSystem.CoreRoot.CreateFromXML(node, owner, context);
                    if (restored == null)
                    {
                        context.rejectedNodes.Add(node);
                        continue;
                    }
                    restored.Save();
                    continue;
                }
                catch (Exception)
                {
                    context.failedNodes.Add(node);
                }
            }
            // Returns null because the items were already saved, and DeserializeImpl then leaves
            // the property unassigned.
            return null;
        }
    }
}

/// <summary>
/// Handles any property that has no OMSerializerAttribute. Context.DefaultSerializer creates one
/// instance per Context, and it keeps that Context for nested snapshot serialization and restore.
/// </summary>
public class DefaultSerializationAttribute : OMSerializerAttribute
{
    SerializationExtension.Context TheContext;
    internal DefaultSerializationAttribute(SerializationExtension.Context context)
    {
        TheContext = context;
    }

    /// <summary>
    /// Returns null, and so writes no element, for unreadable properties, null values and empty
    /// strings.
    /// </summary>
    public override XElement Serialize(object owner, PropertyInfo p)
    {
        if (p.CanRead)
        {
            var val = p.GetValue(owner);
            if (val != null)
            {
                if (p.PropertyType.IsEnum || p.PropertyType.IsPrimitive || (p.PropertyType == typeof(string)))
                {
                    if (p.PropertyType == typeof(string) && string.IsNullOrEmpty((string)val))
                    {
                        return null;
                    }
                    return new XElement(p.Name, val.ToString());
                }
                else if (p.PropertyType.IsArray && (p.PropertyType.GetElementType().GetInterface(nameof(IOMSnapshot)) != null))
                {
                    // Each element is written as a child node with this owner and property passed
                    // to AdjustHandler. Vetoed elements give null, which XElement ignores.
                    // SerializeObject disposes each element.
                    var arr = ((object[])val).Cast<IOMSnapshot>().Select(x => x.SerializeObject(TheContext, (IOMSnapshot)owner, p));
                    return new XElement(p.Name, arr);
                }
                else if (p.PropertyType.IsValueType)
                {
                    if (val is System.DateTime o1)
                    {
                        return new XElement(p.Name, o1.ToString("yyyy-MM-dd HH\\:mm\\:ss", DateTimeFormatInfo.InvariantInfo));
                    }
                    else if (val is System.TimeSpan o2)
                    {
                        // The hh format takes only the hours component, so for example 1 day
                        // 2:03:04 is written as "02:03:04".
                        return new XElement(p.Name, o2.ToString("hh\\:mm\\:ss"));//format for db
                    }
                }
                // Any other type reaches this point, including a single snapshot that is not in an
                // array, so such properties need a custom serializer to be written.
                throw new NotSupportedException($"{p.PropertyType.Name} {owner.GetType().Name}.{p.Name} requires OMSerializerAttribute");
            }
        }
        return null;
    }

    protected override bool DeserializeImpl(object owner, PropertyInfo p, XElement parentNode)
    {
        var subnode = parentNode.Element(p.Name);
        if (subnode is null)
        {
            // A missing child node counts as success and leaves the property unchanged.
            return true;
        }
        if (p.CanWrite)
        {
            if (p.PropertyType.IsEnum)
            {
                // Accepts member names or numeric text, and throws when the text matches neither.
                var o = Enum.Parse(p.PropertyType,  subnode.Value);
                p.SetValue(owner, o);
                return true;
            }
            else if (p.PropertyType == typeof(string))
            {
                p.SetValue(owner, subnode.Value);
                return true;
            }
            else if (p.PropertyType.IsPrimitive)
            {
                p.SetValue(owner, Convert.ChangeType(subnode.Value, p.PropertyType));
                return true;
            }
            else if (p.PropertyType == typeof(System.DateTime))
            {
                p.SetValue(owner, DateTime.ParseExact( subnode.Value,"yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo,DateTimeStyles.AllowWhiteSpaces));
                return true;
            }
            else if (p.PropertyType == typeof(System.TimeSpan))
            {
                p.SetValue(owner, TimeSpan.ParseExact(subnode.Value, "hh\\:mm\\:ss", CultureInfo.InvariantCulture));//format for db
                return true;
            }
        }
        // Snapshot-typed properties are restored even when they are read-only. Creation is
        // delegated to the element type's serialization data, with this object as the owner.
        bool isarray = p.PropertyType.IsArray;
        var elementType = isarray ? p.PropertyType.GetElementType() : p.PropertyType;
        if (elementType.GetInterface(nameof(IOMSnapshot)) != null)
        {
            var t = OMClassSerializationData.Create(elementType);
            object restored = null;
            if (isarray)
            {
                restored = t.CreateArray(subnode, (IOMSnapshot)owner, TheContext);
            }
            else
            {
                restored = t.CreateInstance(subnode, (IOMSnapshot)owner, TheContext);
            }

            if (restored == null)
            {
                // A null result means the creator has already handled the node or rejected it, so
                // there is nothing to assign.
                return true;
            }
            if (p.CanWrite)
            {
                if (isarray)
                {
                    // CreateArray returns IOMSnapshot[], and SetValue needs an array of the
                    // property's exact element type, so the items are copied into a new typed
                    // array.
                    var arr = Array.CreateInstance(p.PropertyType.GetElementType(), ((Array)restored).Length);
                    Array.Copy(((Array)restored), arr, arr.Length);
                    p.SetValue(owner, arr);
                }
                else
                {
                    p.SetValue(owner, restored);
                }
                return true;
            }
        }
        // Reached for unsupported types, and also for a read-only snapshot property whose restore
        // returned an object.
        throw new NotSupportedException($"{p.PropertyType.Name} {owner.GetType().Name}.{p.Name} requires OMSerializerAttribute for restore");
    }
}
/// <summary>
/// Used to define custom serializer over a property
/// Default behavior: try to serialize/deserialize recursively
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public abstract class OMSerializerAttribute : Attribute
{
    /// <summary>
    /// Holds a property restore that failed, so it can be retried later through its parent
    /// attribute.
    /// </summary>
    public class OMPropertyDeserializer
    {
        internal SerializationExtension.Context Context { get; set; }
        internal OMSerializerAttribute Parent { get; set; }
        public XElement XMLNode { get; internal set; }
        public IOMSnapshot Snapshot { get; internal set; }
        public PropertyInfo Property { get; internal set; }
        public virtual bool Repeat(out OMPropertyDeserializer stateToRepeat)
        {
            // Needs a saved object (ID not 0) that is IOMStorable. The retry runs on a clone,
            // which is saved only when the retry succeeds. A null clone returns false with this
            // same state.
            if (Snapshot.ID != 0 && Snapshot is IOMStorable iomStorable)
            {
                var r = (IOMStorable)iomStorable.Clone();
                if (r == null)
                {
                    stateToRepeat = this;
                    return false;
                }
                if (Parent.Repeat(r, Property, XMLNode, out stateToRepeat))
                {
                    r.Save();
                    return true;
                }
                return false;
            }
            throw new InvalidOperationException("Object state is initial or it is not IOMStorable");
        }
        /// <summary>
        /// Retries directly on the given saved object and does not save it.
        /// </summary>
        public virtual bool Repeat(IOMSnapshot o, out OMPropertyDeserializer stateToRepeat)
        {
            if (o.ID != 0)
            {
                return Parent.Repeat(o, Property, XMLNode, out stateToRepeat);
            }
            throw new InvalidOperationException("Object state is initial (object is not saved yet)");
        }
    }

    public abstract XElement Serialize(object o, PropertyInfo p);
    protected abstract bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode);
    /// <summary>
    /// Subclasses may override this to return a derived deserializer that carries extra state.
    /// </summary>
    internal virtual OMPropertyDeserializer CreateOMPropertyDeserializer(OMSerializerAttribute parent, IOMSnapshot o, PropertyInfo p, XElement parentNode)
    {
        return new OMPropertyDeserializer() { Parent = parent, Snapshot = o, Property = p, XMLNode = parentNode };
    }
    /// <summary>
    /// Lets an attribute supply a Context-specific instance. The base returns itself.
    /// </summary>
    internal virtual OMSerializerAttribute getInstance(SerializationExtension.Context context)
    {
        return this;
    }
    /// <summary>
    /// Returns true when DeserializeImpl succeeds. Otherwise it returns false and hands back a
    /// state built with this attribute as Parent, so the state can be repeated later.
    /// </summary>
    public bool Deserialize(IOMSnapshot o, PropertyInfo p, XElement parentNode, out OMPropertyDeserializer stateToRepeat)
    {
        if (DeserializeImpl(o, p, parentNode))
        {
            stateToRepeat = null;
        }
        else
        {
            stateToRepeat = CreateOMPropertyDeserializer(this, o, p, parentNode);
        }
        return stateToRepeat == null;
    }

    /// <summary>
    /// By default a retry is simply a fresh Deserialize on the given object.
    /// </summary>
    protected virtual bool Repeat(IOMSnapshot o, PropertyInfo p, XElement parentNode, out OMPropertyDeserializer stateToRepeat)
    {
        return Deserialize(o, p, parentNode, out stateToRepeat);
    }

    protected OMSerializerAttribute()
    {
    }
}
public static class SerializationExtension
{
    /// <summary>
    /// Per-run state for one serialization or restore. It holds the veto handler and collects the
    /// deferred properties and the failed and rejected nodes.
    /// </summary>
    public class Context
    {
        private DefaultSerializationAttribute defaultSerializer;
        internal OMSerializerAttribute DefaultSerializer(System.Type p)=>defaultSerializer??=new DefaultSerializationAttribute(this);
        /// <summary>
        /// Returning false drops the object. On restore it is undone and disposed, and on
        /// serialization its node is omitted.
        /// </summary>
        public delegate bool Adjuster(XElement objectNode, IOMSnapshot theObject, IOMSnapshot theOwner, PropertyInfo ownerProperty);
        public Adjuster AdjustHandler { get; set; }
        /// <summary>
        /// CreateAdjustedInstance trims the entries added for objects it rejects. failedNodes and
        /// rejectedNodes are filled only by the CreateArray fallback path.
        /// </summary>
        public List<OMSerializerAttribute.OMPropertyDeserializer> repeatList { get; } = new List<OMSerializerAttribute.OMPropertyDeserializer>();
        public List<XElement> failedNodes { get; } = new List<XElement>();
        public List<XElement> rejectedNodes { get; } = new List<XElement>();
    }
    public static bool TryDeserializeProperty(this IOMSnapshot obj, PropertyInfo p, XElement node, Context context, out OMSerializerAttribute.OMPropertyDeserializer stateToRepeat)
    {

        // A serializer attribute on the property takes precedence over the Context's default
        // serializer.
        return (p.GetCustomAttribute<OMSerializerAttribute>()?.getInstance(context) ?? context.DefaultSerializer(p.PropertyType)).Deserialize(obj, p, node, out stateToRepeat);
    }
    public static XElement SerializeProperty(this IOMSnapshot obj, PropertyInfo p, Context context)
    {
        return (p.GetCustomAttribute<OMSerializerAttribute>()?.getInstance(context) ?? context.DefaultSerializer(p.PropertyType)).Serialize(obj, p);
    }

    public static PropertyInfo[] GetSerializableProperties(this IOMSnapshot obj)
    {
        return OMClassSerializationData.Create(obj).SerializableProperties;
    }
    public static bool Deserialize(this PhoneSystem ps, XElement objectNode, Context context)
    {
        // Restores a top-level object with no owner and saves it when one is created. It always
        // returns true.
        var restored = (IOMStorable)ps.CreateFromXML(objectNode, null, context);
        if (restored != null)
        {
            restored.Save();
        }
        return true;
    }
    internal static IOMSnapshot AdjustOrDispose<T>(this Context context, XElement objectNode, IOMSnapshot theObject, IOMSnapshot theOwner, PropertyInfo ownerProperty, Action<T> undo) where T : class, IOMSnapshot
    {
        // Without a Context or a handler, the object is kept.
        var r = context?.AdjustHandler?.Invoke(objectNode, theObject, theOwner, ownerProperty) ?? true;
        if (r is false)
        {
            if (undo != null)
            {
                undo(theObject as T);
            }
            (theObject as IDisposable)?.Dispose();
            return null;
        }
        return theObject;
    }
    /// <summary>
    /// Creates the object, deserializes its properties, and then asks AdjustHandler whether to keep
    /// it. If the object is rejected, the repeatList entries added during this call are removed.
    /// For example, if the count was 3 before and 5 after, RemoveRange(3, 2) is called, so no retry
    /// targets the discarded object.
    /// </summary>
    internal static IOMSnapshot CreateAdjustedInstance<T>(this Context context, Func<T> creator, XElement objectNode, IOMSnapshot theOwner, PropertyInfo ownerProperty = null, Action<T> undo = null) where T : class, IOMSnapshot
    {
        var res = creator();
        var saveListCount = context.repeatList.Count;
        res.Deserialize(objectNode, context);
        if (null != context.AdjustOrDispose(objectNode, res, theOwner, ownerProperty, undo))
        {
            return res;
        }
        if (context.repeatList.Count > saveListCount)
        {
            context.repeatList.RemoveRange(saveListCount, context.repeatList.Count - saveListCount);
        }
        return null;
    }

    /// <summary>
    /// Keeps going through every property after a failure. It returns false if any property failed,
    /// and queues each failed state with its Context.
    /// </summary>
    public static bool Deserialize(this IOMSnapshot obj, XElement objectNode, Context context)
    {
        bool r = true;
        foreach (var p in obj.GetSerializableProperties())
        {
            if (!obj.TryDeserializeProperty(p, objectNode, context, out var deser))
            {
                r = false;
                deser.Context = context;
                context.repeatList.Add(deser);
            }
        }
        return r;
    }

    public static XElement SerializeObject(this IOMSnapshot obj, Context context, IOMSnapshot owner, PropertyInfo p)
    {
        try
        {
            var t = OMClassSerializationData.Create(obj);
            // The element is named after ClassName, and properties that serialize to null are left
            // out.
            XElement node = new XElement(t.ClassName);
            foreach (var prop in t.SerializableProperties)
            {
                var serialized = obj.SerializeProperty(prop, context);
                if (serialized != null)
                {
                    node.Add(serialized);
                }
            }
            // The finally block disposes the object whether or not it was serialized or vetoed, so
            // callers must not use it afterwards.
            return context?.AdjustHandler?.Invoke(node, obj, owner, p)??true ? node:null;
        }
        finally
        {
            (obj as IDisposable)?.Dispose();
        }
    }
    public static XElement SerializeObjectArray(this IEnumerable<IOMSnapshot> obj, string nodename, Context context, IOMSnapshot owner = null, PropertyInfo p = null)
    {
        // Null items and vetoed items are skipped. Every non-null item is disposed by
        // SerializeObject.
        return new XElement(nodename, from x in obj select x?.SerializeObject(context, owner, p) into n where n is not null select n);
    }
}

/// <summary>
/// OMClassSerializationData already excludes properties with this attribute. Its methods write
/// nothing and report success.
/// </summary>
public class NullOMSerializationAttribute : OMSerializerAttribute
{
    public override XElement Serialize(object o, PropertyInfo p)
    {
        return null;
    }
    protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
    {
        return true;
    }
}
/// <summary>
/// Placed on interfaces. Subclasses create objects from XML and may also implement
/// IOMGetter&lt;T&gt; for lookups.
/// </summary>
[AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
public abstract class OMMainInterfaceAttribute : Attribute
{
    public bool AllowUseForSerialization { get; private set; }
    protected OMMainInterfaceAttribute(bool allowSerialization = true)
    {
        AllowUseForSerialization = allowSerialization;
    }
    internal T TakeOne<T>(int id) where T : class, IOMSnapshot => (this as IOMGetter<T>)?.GetByID(id);
    /// <summary>
    /// Drops IDs that GetByID cannot resolve, so for IDs {1,2,3} where 2 is missing, two items are
    /// returned. It returns null when the attribute does not implement IOMGetter&lt;T&gt;.
    /// </summary>
    internal T[] TakeOnly<T>(params int[] ids) where T : class, IOMSnapshot => this is IOMGetter<T> getter ? (from x in ids select getter.GetByID(x) into o where o != null select o).ToArray() : null;
    internal T[] TakeAll<T>() where T : class, IOMSnapshot => (this as IOMGetter<T>)?.All();
    public abstract IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context);
    public virtual IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
    {
        // Creates one object per child element and drops the nulls from rejected or self-handled
        // nodes.
        return (from x in array.Elements() select CreateInstance(x, owner, context) into os where os != null select os).ToArray();
    }
}
