/*
 * Reads and writes project objects as XML, handing each object's own content to an
 * ITypeSerializerAdapter that the provider picks by runtime type, project version and metadata
 * flag. Writers open an element per object, set the adapter's Value and call WriteXml.
 * Interface-typed entries carry a Type attribute that the readers resolve back to a class. The
 * Custom writers emit only objects whose serialized XML differs from a base object, and their
 * readers merge what they find into existing collections by Index or Address. Collection readers
 * share one loop over a container's like-named children, and scalar readers consume an element's
 * text and then its end tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonResources;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers
{
    #region XmlReader/Writer Helper

    /// <summary>
    /// Holds no state of its own. Each method works only on the reader or writer, provider and
    /// arguments it is given, and fetches its adapter per call. Within one call, a single adapter
    /// instance is reused by reassigning Value.
    /// </summary>
    public static class ReadWriteXmlHelper
    {
        #region WriteXmlStuff

        #region DynamicStuff

        /// <summary>
        /// Generic function to compare two object corresponding to same type
        /// We compare the objects by checking if their serialized result using given adapter are identical or not
        /// </summary>
        /// <typeparam name="T">Type of the objects we want to compare</typeparam>
        /// <param name="provider">Type serializer provider</param>
        /// <param name="version">Version of the project used to get correct adapter</param>
        /// <param name="isMetadata">Indicate if we serialize metadata or not</param>
        /// <param name="obj1">First object to compare (normally the object we want to persist)</param>
        /// <param name="obj2">Second object to compare (normally the object we want to compare the first with)</param>
        /// <returns>True if the two objects are identical</returns>
        private static bool AreEquals<T>(ITypeSerializerProvider provider, Version version, bool isMetadata, T obj1, T obj2)
        {
            // Runtime types decide, not T. Two IFunctionBlock values of different classes throw
            // rather than compare as false. Both arguments must be non-null, because GetType is
            // called on each.
            Type firstType = obj1.GetType();
            Type secondType = obj2.GetType();

            if (firstType != secondType)
            {
                throw new InvalidOperationException("The both types are incompatible : type1 = " + firstType + " type2 = " + secondType);

            }
            // The adapter is chosen from the first object's type. The check above guarantees the
            // second object has the same type, so one adapter serves both.
            ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(firstType, version, isMetadata);
            if (adapter != null)
            {
                // Each object is written inside a throwaway Object element into its own
                // StringBuilder. The writer is disposed before ToString is called, so its buffered
                // output has reached the builder.
                StringBuilder builder1 = new StringBuilder();
                using (XmlWriter xmlWriter = XmlWriter.Create(builder1))
                {
                    xmlWriter.WriteStartElement("Object");
                    adapter.Value = obj1;
                    adapter.WriteXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                StringBuilder builder2 = new StringBuilder();
                using (XmlWriter xmlWriter = XmlWriter.Create(builder2))
                {
                    xmlWriter.WriteStartElement("Object");
                    // The same adapter instance is reused with Value overwritten. The first result
                    // is already complete in builder1 because that writer was disposed before this
                    // point.
                    adapter.Value = obj2;
                    adapter.WriteXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                // Ordinal string equality. Any difference in element order, text or attributes
                // counts as a change. For example, two objects that differ in a single serialized
                // value give different strings, and the method returns false.
                return builder1.ToString().Equals(builder2.ToString());
            }
            // With no adapter no comparison can be made, and the objects are reported as not
            // equal.
            return false;
        }

        /// <summary>
        /// Writes a delta of a collection against a base collection, compared position by position.
        /// Elements past the base's end are always written, with a null base. The others are
        /// written only when their XML differs, and then with the base element passed on. Example:
        /// four elements against a two-element base write positions 0 and 1 only if they changed,
        /// and positions 2 and 3 always. collectionBase must be non-null whenever collection is
        /// non-null.
        /// </summary>
        public static void WriteObjectCollectionCustom<T>(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, Collection<T> collection, Collection<T> collectionBase)
        {
            if (collection == null)
            {
                return;
            }

            // The container is written even if no element differs, so an unchanged collection
            // still produces an empty node. A null collection produces nothing at all.
            writer.WriteStartElement(nodeName);
            int index = 0;
            foreach (var element in collection)
            {
                if (index >= collectionBase.Count)
                {
                    // The node is named after the element's runtime class, not after T.
                    WriteObjectCustom(writer, provider, version, isMetadata, element.GetType().Name, element, null);
                }
                else
                {
                    var elementBase = collectionBase[index];
                    if (!AreEquals<T>(provider, version, isMetadata, element, elementBase))
                    {
                        WriteObjectCustom(writer, provider, version, isMetadata, element.GetType().Name, element, elementBase);
                    }
                }
                // The index also advances for unchanged elements, which keeps each element aligned
                // with the base element at the same position.
                index++;
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Like WriteObject, but also sets adapter.ValueBase, so the adapter writes with a base
        /// object available. A null element or a type without an adapter writes nothing.
        /// </summary>
        public static void WriteObjectCustom(this XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, object element, object elementBase, bool addNameSpaceAttributes = false)
        {
            if (element != null)
            {
                Type type = element.GetType();
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    // SystemWord objects are written under the MemoryWord element name, whatever
                    // nodeName the caller passed.
                    if (type == typeof(SystemWord))
                    {
                        nodeName = typeof(MemoryWord).Name;
                    }
                    // Builds the closed default adapter type for this runtime type so the adapter
                    // can be compared by exact type. A subclass of the default adapter does not
                    // match and still gets a wrapper element.
                    Type defaultAdapterType = typeof(DefaultXmlSerializerAdapter<>).MakeGenericType(new[] { type });
                    var isDefaultAdapter = adapter.GetType() == defaultAdapterType;

                    // With the default adapter this helper writes no wrapper element and leaves
                    // the element structure to the adapter.
                    if (!isDefaultAdapter)
                    {
                        writer.WriteStartElement(nodeName);
                    }
                    // Declares the xsi and xsd prefixes so that descendants can use attributes
                    // such as xsi:nil, which WriteNullableInteger and WriteStringArray write.
                    if (addNameSpaceAttributes)
                    {
                        writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    }

                    // Value and ValueBase are both set before WriteXml. ValueBase is null for
                    // elements that have no base counterpart.
                    adapter.Value = element;
                    adapter.ValueBase = elementBase;
                    adapter.WriteXml(writer);

                    if (!isDefaultAdapter)
                    {
                        writer.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Writes only those function blocks that have a counterpart in collectionBase with the
        /// same runtime type and Index, and whose serialized XML differs from it. Blocks without a
        /// counterpart are not written at all. Entries use the IFunctionBlock element with an
        /// assembly-qualified Type attribute, which is the shape ReadFunctionBlockCollectionCustom
        /// reads.
        /// </summary>
        public static void WriteFunctionBlocksCollectionCustom(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, ICollection<IFunctionBlock> collection, ICollection<IFunctionBlock> collectionBase)
        {
            if (collection != null)
            {
                writer.WriteStartElement(nodeName);
                // The Cast requires every block to derive from BasePlcObject, otherwise
                // enumeration throws InvalidCastException. Sorting by class name and then Index
                // gives an output order that does not depend on the collection's order.
                foreach(IFunctionBlock functionBlock in collection.Cast<BasePlcObject>().OrderBy(item => item.GetType().Name).ThenBy(item => item.Index))
                {
                    Type type = functionBlock.GetType();
                    var adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                    if (adapter != null)
                    {
                        var currentFunctionBlock = ((BasePlcObject)functionBlock).Index;
                        // The base block is matched on both runtime type and Index, because blocks
                        // of different classes can share an Index value.
                        var functionBlockBase = collectionBase.FirstOrDefault(item => item.GetType() == type && ((BasePlcObject)item).Index == currentFunctionBlock);
                        if (functionBlockBase != null && !AreEquals<IFunctionBlock>(provider, version, isMetadata, functionBlock, functionBlockBase))
                        {
                            writer.WriteStartElement("IFunctionBlock");
                            writer.WriteAttributeString("Type", type.AssemblyQualifiedName);
                            // Only Value is assigned here. ValueBase is left as it was.
                            adapter.Value = functionBlock;
                            adapter.WriteXml(writer);
                            writer.WriteEndElement();
                        }
                    }
                }
                writer.WriteEndElement();
            }
        }

        #endregion

        #region Partial

        #region Collections

        #region Empty Read Collection
        /// <summary>
        /// Reads a container of like-named child elements into an existing collection, placing each
        /// read object by its Index. Example: with three items, an element with Index 1 replaces
        /// item 1, while one with Index 5 is appended as the fourth item. Values that are not
        /// BasePlcObject are discarded. The reader must start on the container element.
        /// </summary>
        public static void ReadObjectCollectionCustom<T>(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, Collection<T> collectionToFill, Type elementsType)
        {
            // The container name is kept so that its end tag can be recognized, which ends the
            // loop.
            var currentName = reader.Name;
            if (!reader.IsEmptyElement)
            {
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(elementsType, version, isMetadata);
                if (adapter != null)
                {
                    // Steps into the container and skips whitespace or comment nodes until the
                    // first child element is reached.
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                    }

                    // The first child's name becomes the only accepted name. Children with other
                    // names are passed over one node at a time.
                    var childNodeName = reader.Name;
                    while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                    {
                        if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                        {
                            // adapter.ReadXml must move the reader beyond the child it reads.
                            // Otherwise this loop meets the same element again and never ends.
                            adapter.ReadXml(reader);
                            var element = adapter.Value as BasePlcObject;
                            if (element != null)
                            {
                                var index = element.Index;
                                if (index >= collectionToFill.Count)
                                {
                                    collectionToFill.Add((T)adapter.Value);
                                }
                                else
                                {
                                    // RemoveAt followed by Insert replaces the item in place and
                                    // leaves the count unchanged.
                                    collectionToFill.RemoveAt(index);
                                    collectionToFill.Insert(index, (T)adapter.Value);
                                }
                            }
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else
                {
                    reader.Read();
                }
            }
            else
            {
                // An empty container such as a self-closing element has no end tag, so one Read
                // moves past it.
                reader.Read();
            }
        }

        #endregion

        /// <summary>
        /// Reads one object, giving the adapter defaultValue as its starting Value before ReadXml,
        /// and returns the adapter's Value afterwards. An empty element, or a type without an
        /// adapter, returns defaultValue unchanged after one Read.
        /// </summary>
        public static object ReadObjectCustom(this XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, object defaultValue, Type type)
        {
            if (!reader.IsEmptyElement)
            {
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    adapter.Value = defaultValue;
                    adapter.ReadXml(reader);
                    return adapter.Value;
                }
                reader.Read();
            }
            else
            {
                reader.Read();
            }
            return defaultValue;
        }

        /// <summary>
        /// Reads IFunctionBlock entries that carry an assembly-qualified Type attribute. Each one
        /// is swapped into the existing collection in place of the block with an equal Address. A
        /// read block with no Address match is discarded, so this method only updates blocks that
        /// already exist.
        /// </summary>
        public static void ReadFunctionBlockCollectionCustom(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetatada, Collection<IFunctionBlock> collection)
        {
            var currentName = reader.Name;
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                }

                var childNodeName = reader.Name;
                while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                    {
                        // The Type attribute holds the assembly-qualified name written by the
                        // function block writers. Type.GetType returns null when that name cannot
                        // be resolved.
                        var typeName = reader.GetAttribute("Type");
                        if (!String.IsNullOrEmpty(typeName))
                        {
                            Type type = Type.GetType(typeName);
                            if (type != null)
                            {

                                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version,
                                    isMetatada);
                                if (adapter != null)
                                {
                                    adapter.ReadXml(reader);
                                    if (adapter.Value is BasePlcObject)
                                    {
                                        BasePlcObject fb = adapter.Value as BasePlcObject;
                                        IFunctionBlock foundFb = null;
                                        // Linear search by Address equality. The first match wins.
                                        foreach (IFunctionBlock obj in collection)
                                        {
                                            BasePlcObject bObj = obj as BasePlcObject;
                                            if (bObj != null)
                                            {
                                                if (bObj.Address.Equals(fb.Address))
                                                {
                                                    foundFb = obj;
                                                    break;
                                                }
                                            }
                                        }

                                        // Contains repeats the membership check before IndexOf is
                                        // called, so indexOfElt is a valid position.
                                        if (foundFb != null && collection.Contains(foundFb))
                                        {
                                            var elementToFill = adapter.Value as IFunctionBlock;
                                            if (elementToFill != null)
                                            {
                                                var indexOfElt = collection.IndexOf(foundFb);
                                                collection.RemoveAt(indexOfElt);
                                                // The new block's element events are subscribed
                                                // before it takes the replaced block's slot. The
                                                // replaced block is only removed; no method is
                                                // called on it.
                                                elementToFill.SubscribeElementEvents();
                                                collection.Insert(indexOfElt, elementToFill);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                            else
                            {
                                reader.Read();
                            }
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
        }


        /// <summary>
        /// When E is not an enum, defaultValue is returned and the reader is not moved. Otherwise
        /// ReadString consumes the element. Enum.Parse here is case-sensitive and also accepts
        /// numeric text, so "2" gives the value 2 even when no member defines it.
        /// </summary>
        public static E ReadEnum<E>(XmlReader reader, E defaultValue)
        {
            if (!typeof(E).IsEnum)
            {
                return defaultValue;
            }
            string stringValue = ReadString(reader);
            try
            {
                return (E)Enum.Parse(typeof(E), stringValue);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Reads one object by its declared type. For interface types, the concrete class comes
        /// from the element's assembly-qualified Type attribute, as written by WriteIDataObject. A
        /// missing or unresolvable attribute returns defaultValue after one Read.
        /// </summary>
        public static object ReadObject(this XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, object defaultValue, Type type)
        {
            if (!reader.IsEmptyElement)
            {
                if (type.IsInterface)
                {
                    var typeName = reader.GetAttribute("Type");
                    if (!String.IsNullOrEmpty(typeName))
                    {
                        type = Type.GetType(typeName);
                        if (type == null)
                        {
                            reader.Read();
                            return defaultValue;
                        }
                    }
                    else
                    {
                        reader.Read();
                        return defaultValue;
                    }
                }
                // Unlike ReadObjectCustom, no starting Value is given to the adapter, so the
                // result is whatever ReadXml produces.
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    adapter.ReadXml(reader);
                    return adapter.Value;
                }
                reader.Read();
            }
            else
            {
                reader.Read();
            }
            return defaultValue;
        }

        /// <summary>
        /// Reads what WriteEncapsulatedObject writes: the object's content sits inside a wrapper
        /// element, so the reader steps to the first inner element before the adapter reads. The
        /// wrapper's closing tag is not consumed here.
        /// </summary>
        public static object ReadEncapsulatedObject(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, object defaultValue, Type type)
        {
            if (!reader.IsEmptyElement)
            {
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                    }
                    adapter.ReadXml(reader);
                    return adapter.Value;
                }
                reader.Read();
            }
            else
            {
                reader.Read();
            }
            return defaultValue;
        }

        /// <summary>
        /// Reads a function-block parameter in either shape WriteFbParameterObject produces. With
        /// metadata, Type and GenericType hold simple names, which are looked up to rebuild the
        /// closed generic type. Example: Type "Param`1" with GenericType "Int32" finds the generic
        /// definition named Param`1. Int32 is not found in that assembly, so the lookup falls back
        /// to System.Int32 and the definition is closed over it.
        /// </summary>
        public static FbParameterElementBase ReadFbParameterObject(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, FbParameterElementBase defaultValue)
        {
            if (!reader.IsEmptyElement)
            {
                if (isMetadata)
                {
                    // Loads the type list of the assembly that defines BasePlcObject on every
                    // call. Lookups are by simple Name, so the first type with a matching name is
                    // the one used.
                    var liste = Assembly.Load(typeof(BasePlcObject).Assembly.FullName).GetTypes().ToList();
                    var typeName = reader.GetAttribute("Type");
                    var genericTypeName = reader.GetAttribute("GenericType");
                    if (!String.IsNullOrEmpty(typeName) && !String.IsNullOrEmpty(genericTypeName))
                    {
                        Type firstType = liste.FirstOrDefault(t => t.Name == typeName);
                        // Types such as Int32 are not in the entity assembly, which is why the
                        // System namespace fallback exists.
                        Type genericType = liste.FirstOrDefault(t => t.Name == genericTypeName) ?? Type.GetType("System." + genericTypeName);
                        if (firstType != null && genericType != null)
                        {
                            var type = firstType.MakeGenericType(new[] { genericType });
                            ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                            if (adapter != null)
                            {
                                // defaultValue goes to ValueBase, not to Value, so the adapter
                                // reads with the existing parameter as its base.
                                adapter.ValueBase = defaultValue;
                                adapter.ReadXml(reader);
                                return adapter.Value as FbParameterElementBase;
                            }
                            reader.Read();
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
                else
                {
                    // Without metadata the Type attribute is an assembly-qualified name, and it
                    // must resolve for reading to continue. The adapter is still chosen from
                    // defaultValue's runtime type, so defaultValue must be non-null on this path.
                    var typeName = reader.GetAttribute("Type");
                    if (!String.IsNullOrEmpty(typeName))
                    {
                        Type type = Type.GetType(typeName);
                        if (type != null)
                        {
                            ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(defaultValue.GetType(), version, isMetadata);
                            if (adapter != null)
                            {
                                adapter.ValueBase = defaultValue;
                                adapter.ReadXml(reader);
                                return adapter.Value as FbParameterElementBase;
                            }
                            reader.Read();
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
            return defaultValue;
        }


        /// <param name="oldEnumMapping">Key is an obsolete value name to convert, value is the current valid enum value</param>
        public static T ReadStructObject<T>(this XmlReader reader, T defaultValue, Dictionary<string, T> oldEnumMapping = null) where T : struct
        {
            T result;

            if (!reader.IsEmptyElement)
            {
                string stringEnumerationValue = reader.ReadString().Trim();

                var isFlag = typeof(T).GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0;

                // The rewrite also applies to non-flag enums, where a spaced value then fails
                // IsDefined unless it is in the mapping. Text that already contains a comma is
                // left untouched.
                if (stringEnumerationValue.Contains(" ") && !stringEnumerationValue.Contains(","))
                {
                    //Flag enums may be "Stop Pause Halt" but should be "Stop, Pause, Halt" to be check if defined
                    stringEnumerationValue = stringEnumerationValue.Replace(" ", ", ");
                }

                if (!isFlag && !Enum.IsDefined(typeof(T), stringEnumerationValue))
                {
                    // The mapping is consulted only after a value fails IsDefined, so it cannot
                    // override a name that is still defined.
                    if(oldEnumMapping != null && oldEnumMapping.ContainsKey(stringEnumerationValue))
                    {
                        return oldEnumMapping[stringEnumerationValue];
                    }
                    throw new ArgumentException(stringEnumerationValue, NonLocalized.enumTypeNotExisting);
                }

                // TryParse is case-sensitive, the same as the IsDefined check above.
                if (Enum.TryParse(stringEnumerationValue, out result))
                {
                    return result;
                }
                return defaultValue;
            }

            // An empty element carries no text. One Read moves past it, and defaultValue is
            // returned.
            reader.Read();
            return defaultValue;
        }

        /// <summary>
        /// This method is specific to read the user label languages the collection of the UserLabelsManager, because the user labels in
        /// device PLC objects aren't serialized in it.
        /// </summary>
        public static void ReadUserLabelLanguagesCollection(XmlReader reader, ITypeSerializerProvider provider,
            Version version, bool isMetadata, ICollection<UserLabelLanguage> languagesToUpdate)
        {
            var currentName = reader.Name;
            if (!reader.IsEmptyElement)
            {
                // Each child is read into a new object by the adapter and then copied with Load
                // onto the existing language that has the same Code. Languages missing from the
                // XML stay untouched, and read languages with no matching Code are dropped.
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(typeof(UserLabelLanguage), version, isMetadata);
                if (adapter != null)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                    }

                    var childNodeName = reader.Name;
                    while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                    {
                        if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                        {
                            adapter.ReadXml(reader);

                            var deserializedLanguage = adapter.Value as UserLabelLanguage;
                            if(deserializedLanguage != null)
                            {
                                // Retrieve the same language object from the existing user language list and update it.
                                UserLabelLanguage language = languagesToUpdate.SingleOrDefault(item => item.Code == deserializedLanguage.Code);
                                // If two existing languages shared a Code, the SingleOrDefault
                                // above would throw InvalidOperationException, so codes must be
                                // unique in languagesToUpdate.
                                if (language != null)
                                {
                                    language.Load(deserializedLanguage);
                                }
                            }
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else
                {
                    reader.Read();
                }
            }
            else
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Fills a collection from like-named children and decides per element whether to append or
        /// replace. User-defined, instance and template function blocks are always appended. A
        /// HighSpeedCounter replaces the item whose Index equals its own. Other PLC objects use
        /// Index as a list position, replacing that slot or appending when Index is at least Count.
        /// Values that are not PLC objects are appended.
        /// </summary>
        public static void ReadObjectCollection<T>(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ICollection<T> collectionToFill, Type elementsType) where T : class
        {
            var currentName = reader.Name;
            if (!reader.IsEmptyElement)
            {
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(elementsType, version, isMetadata);
                if (adapter != null)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                    }

                    var childNodeName = reader.Name;
                    while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                    {
                        if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                        {
                            adapter.ReadXml(reader);
                            var element = adapter.Value as BasePlcObject;
                            if (element != null)
                            {
                                if (element is UserDefineFunctionBlock || element is InstanceFunctionBlock || element is TemplateFunctionBlock)
                                {
                                    collectionToFill.Add((T)adapter.Value);
                                }
                                else
                                {
                                    var index = element.Index;
                                    // For a HighSpeedCounter the position comes from the matching
                                    // item's location, not from Index itself. A counter with Index
                                    // 7 stored at list position 2 is therefore replaced at
                                    // position 2.
                                    if (element is HighSpeedCounter && collectionToFill.OfType<BasePlcObject>().Any(e => e.Index == index))
                                    {
                                        var list = collectionToFill as IList<T>;
                                        if (list != null)
                                        {
                                            index = list.IndexOf(collectionToFill.OfType<BasePlcObject>().First(e => e.Index == index) as T);
                                            list.RemoveAt(index);
                                            list.Insert(index, (T)adapter.Value);
                                        }
                                    }
                                    else if (index >= collectionToFill.Count)
                                    {
                                        // Example: with three items, an Index of 3 or of 5 both
                                        // append as the fourth item. In this case the object's
                                        // Index is not used as a position.
                                        collectionToFill.Add((T)adapter.Value);
                                    }
                                    else
                                    {
                                        // Replacement needs IList. For other ICollection
                                        // implementations, an element whose Index falls within
                                        // Count is not stored.
                                        var list = collectionToFill as IList<T>;
                                        if (list != null)
                                        {
                                            list.RemoveAt(index);
                                            list.Insert(index, (T)adapter.Value);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Values that are not BasePlcObject, including null, are appended
                                // as read.
                                collectionToFill.Add((T)adapter.Value);
                            }
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else
                {
                    reader.Read();
                }
            }
            else
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Fills a fixed-size array in document order, starting at slot 0. With a two-slot array a
        /// third child is skipped. Slots that get no child keep their previous value.
        /// </summary>
        public static void ReadObjectArray<T>(this XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, T[] array, Type elementsType) where T : class
        {
            var currentName = reader.Name;
            if (!reader.IsEmptyElement)
            {
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(elementsType, version, isMetadata);
                if (adapter != null)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                    }

                    var childNodeName = reader.Name;
                    int index = 0;
                    while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                    {
                        // The index < array.Length test is part of the match, so extra children go
                        // to the Read branch instead of writing past the array's end.
                        if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element && index < array.Length)
                        {
                            adapter.ReadXml(reader);
                            array[index] = (T)adapter.Value;
                            index++;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else
                {
                    reader.Read();
                }
            }
            else
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Reads what WriteIDataObjectCollection writes: each IDataObject child names its concrete
        /// class in an assembly-qualified Type attribute. Resolved entries are appended in document
        /// order.
        /// </summary>
        public static void ReadIDataObjectCollection(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ICollection<IDataObject> collection)
        {
            var currentName = reader.Name;
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                }

                var childNodeName = reader.Name;
                while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                    {
                        var typeName = reader.GetAttribute("Type");
                        if (!String.IsNullOrEmpty(typeName))
                        {
                            Type type = Type.GetType(typeName);
                            if (type != null)
                            {

                                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version,
                                    isMetadata);
                                if (adapter != null)
                                {
                                    adapter.ReadXml(reader);
                                    collection.Add(adapter.Value as IDataObject);
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                            else
                            {
                                reader.Read();
                            }
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Reads the IFunctionBlock form written by WriteFunctionBlocksCollection. Every block
        /// whose Type attribute resolves and whose adapter yields an IFunctionBlock is appended,
        /// with its element events subscribed first. Unlike ReadFunctionBlockCollectionCustom, this
        /// method adds blocks rather than replacing existing ones.
        /// </summary>
        public static void ReadFunctionBlockCollection(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetatada, ICollection<IFunctionBlock> collection)
        {
            var currentName = reader.Name;

            if (!reader.IsEmptyElement)
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                }

                var childNodeName = reader.Name;
                while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                    {
                        var typeName = reader.GetAttribute("Type");
                        if (!String.IsNullOrEmpty(typeName))
                        {
                            Type type = Type.GetType(typeName);

                            if (type != null)
                            {

                                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version,
                                    isMetatada);
                                if (adapter != null)
                                {
                                    adapter.ReadXml(reader);
                                    IFunctionBlock foundFB = adapter.Value as IFunctionBlock;
                                    if (foundFB != null)
                                    {
                                        foundFB.SubscribeElementEvents();
                                        collection.Add(foundFB);
                                    }
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                            else
                            {
                                reader.Read();
                            }
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
        }

        #endregion

        #region Simple Read

        /// <summary>
        /// ReadString returns the element's text and stops on its end tag. The following Read steps
        /// past that tag so the next node becomes current. Most simple readers below use this same
        /// two-step pattern.
        /// </summary>
        public static string ReadString(XmlReader reader)
        {
            var result = reader.ReadString();
            reader.Read();
            return result;
        }

        /// <summary>
        /// XmlConvert.ToBoolean accepts only true, false, 1 and 0, with surrounding whitespace
        /// allowed. "True" therefore fails and yields defaultValue.
        /// </summary>
        public static bool ReadBoolean(this XmlReader reader, bool defaultValue = false)
        {
            var result = reader.ReadString();
            bool toReturn;
            try
            {
                toReturn = XmlConvert.ToBoolean(result);
            }
            catch
            {
                toReturn = defaultValue;
            }
            reader.Read();
            return toReturn;
        }

        /// <summary>
        /// int.TryParse uses the current culture. Text outside the Int32 range, such as 2147483648,
        /// fails and yields defaultValue.
        /// </summary>
        public static int ReadInteger(this XmlReader reader, int defaultValue = default(Int32))
        {
            var valueToRead = reader.ReadString();
            int value;

            if (!int.TryParse(valueToRead,  out value))
            {
                value = defaultValue;
            }

            reader.Read();
            return value;
        }

        /// <summary>
        /// XmlConvert parsing does not depend on culture. Out-of-range text such as 40000 throws an
        /// OverflowException, which is caught and replaced by defaultValue.
        /// </summary>
        public static Int16 ReadInteger16(XmlReader reader, Int16 defaultValue = default(Int16))
        {
            var valueToRead = reader.ReadString();
            Int16 value;

            try
            {
                value = XmlConvert.ToInt16(valueToRead);
            }
            catch
            {
                value = defaultValue;
            }
            reader.Read();
            return value;
        }

        public static double ReadDouble(XmlReader reader, double defaultValue = default(double))
        {
            var valueToRead = reader.ReadString();
            double value;

            try
            {
                value = XmlConvert.ToDouble(valueToRead);
            }
            catch
            {
                value = defaultValue;
            }

            reader.Read();
            return value;
        }

        /// <summary>
        /// Same value range as ReadInteger16, but parsed with Int16.TryParse under the current
        /// culture rather than with XmlConvert.
        /// </summary>
        public static Int16 ReadShort(XmlReader reader, Int16 defaultValue = default(Int16))
        {
            var valueToRead = reader.ReadString();
            short value;

            if (!Int16.TryParse(valueToRead, out value))
            {
                value = defaultValue;
            }

            reader.Read();
            return value;
        }

        /// <summary>
        /// A negative value such as -1 fails XmlConvert.ToUInt32 and yields defaultValue.
        /// </summary>
        public static UInt32 ReadUnsignedInteger(XmlReader reader, UInt32 defaultValue = default(UInt32))
        {
            var valueToRead = reader.ReadString();
            UInt32 value;
            try
            {
                value = XmlConvert.ToUInt32(valueToRead);
            }
            catch
            {
                value = defaultValue;
            }
            reader.Read();
            return value;
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Float. "1.5" and "1.5E3" are
        /// accepted, but a comma as the decimal separator is not.
        /// </summary>
        public static float ReadSingle(XmlReader reader, Single defaultValue = default(Single))
        {
            var valueToRead = reader.ReadString();
            Single value;

            if (!float.TryParse(valueToRead, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture,out value))
            {
                value = defaultValue;
            }

            reader.Read();
            return value;
        }

        /// <summary>
        /// Returns null only when xsi:nil is true. Text that fails to parse yields 0, not null.
        /// Example: a nil element returns null, while an element holding abc returns 0.
        /// </summary>
        public static int? ReadNullableInteger(XmlReader reader)
        {
            int? value = null;
            var isEmpty = false;
            // The attribute is looked up by its qualified name, so it must use the literal xsi
            // prefix, as WriteNullableInteger writes it.
            var valueToRead = reader.GetAttribute("xsi:nil");
            if (!String.IsNullOrEmpty(valueToRead))
            {
                try
                {
                    isEmpty = XmlConvert.ToBoolean(valueToRead);
                }
                catch
                {
                    isEmpty = false;
                }
            }

            if (!isEmpty)
            {
                valueToRead = reader.ReadString();
                try
                {
                    value = XmlConvert.ToInt32(valueToRead);
                }
                catch
                {
                    value = 0;
                }
            }

            // This Read runs in both branches. For a nil element no ReadString was done, so this
            // Read alone moves the reader on.
            reader.Read();
            return value;
        }

        /// <summary>
        /// UInt16 covers 0 to 65535. Text such as 70000 or -1 fails and yields defaultValue.
        /// </summary>
        public static UInt16 ReadUnsignedShort(XmlReader reader, UInt16 defaultValue = default(UInt16))
        {
            var valueToRead = reader.ReadString();
            UInt16 value;

            if (!UInt16.TryParse(valueToRead, out value))
            {
                value = defaultValue;
            }

            reader.Read();
            return value;
        }

        /// <summary>
        /// Same range as ReadUnsignedShort, but parsed with XmlConvert, which does not depend on
        /// culture.
        /// </summary>
        public static UInt16 ReadUnsignedInteger16(XmlReader reader, UInt16 defaultValue = default(UInt16))
        {
            var valueToRead = reader.ReadString();
            UInt16 value;
            try
            {
                value = XmlConvert.ToUInt16(valueToRead);
            }
            catch
            {
                value = defaultValue;
            }
            reader.Read();
            return value;
        }

        /// <summary>
        /// Behaves exactly like ReadUnsignedInteger: XmlConvert parsing, with defaultValue on
        /// failure.
        /// </summary>
        public static uint ReadUnsignedInteger32(XmlReader reader, uint defaultValue = default(UInt32))
        {
            var valueToRead = reader.ReadString();
            UInt32 value;
            try
            {
                value = XmlConvert.ToUInt32(valueToRead);
            }
            catch
            {
                value = defaultValue;
            }
            reader.Read();
            return value;
        }

        /// <summary>
        /// Uses the same Unspecified mode as WriteDateTime, so values written there parse back
        /// here. Unparsable text yields defaultValue, or DateTime.MinValue when none is given.
        /// </summary>
        public static DateTime ReadDateTime(XmlReader reader, DateTime? defaultValue = null )
        {
            var valueToRead = reader.ReadString();
            DateTime value;

            try
            {
                value = XmlConvert.ToDateTime(valueToRead, XmlDateTimeSerializationMode.Unspecified);
            }
            catch
            {
                value = defaultValue.HasValue ? defaultValue.Value : DateTime.MinValue;
            }

            reader.Read();
            return value;
        }
        /// <summary>
        /// Version.TryParse needs two to four numeric components, so "1" alone fails. A failure
        /// returns defaultValue, which may be null.
        /// </summary>
        public static Version ReadProjectVersion(XmlReader reader, Version defaultValue = null)
        {
            var valueToRead = reader.ReadString();
            Version value;

            if(!Version.TryParse(valueToRead, out value))
            {
                value = defaultValue;
            }

            reader.Read();
            return value;
        }

        /// <summary>
        /// Unparsable text yields defaultValue, or Guid.Empty when none is given.
        /// </summary>
        public static Guid ReadGuid(XmlReader reader, Guid? defaultValue = null )
        {
            var valueToRead = reader.ReadString();
            Guid value;

            if (!Guid.TryParse(valueToRead, out value))
            {
                value = defaultValue.HasValue ? defaultValue.Value : Guid.Empty;
            }

            reader.Read();
            return value;
        }

        #endregion

        #region Objects Write

        /// <summary>
        /// Writes one object without namespace declarations by delegating to the private overload.
        /// </summary>
        public static void WriteObject(this XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, object element)
        {
            WriteObject(writer, provider, version, isMetadata, nodeName, element, false);
        }

        /// <summary>
        /// Same as WriteObject, but declares the xsi and xsd prefixes on the wrapper element.
        /// </summary>
        public static void WriteObjectWithNamespaceAttributes(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, object element)
        {
            WriteObject(writer, provider, version, isMetadata, nodeName, element, true);
        }
        /// <summary>
        /// Picks the element name in three steps. A SystemWord becomes MemoryWord. A
        /// UserFunctionObject becomes UserFunctionObject unless the caller asked for InputObject,
        /// OutputObject or IndexedUserFunctionObject. Finally, a non-empty adapter.XmlNodeName
        /// overrides both.
        /// </summary>
        private static void WriteObject(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, object element, bool addNameSpaceAttributes)
        {
            if (element != null)
            {
                Type type = element.GetType();
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    if (type == typeof(SystemWord))
                    {
                        nodeName = typeof(MemoryWord).Name;
                    }
                    else if (element is UserFunctionObject && (nodeName != "InputObject" && nodeName != "OutputObject" && nodeName != "IndexedUserFunctionObject"))
                    {
                        nodeName = typeof(UserFunctionObject).Name;
                    }

                    // Example: a UserFunctionObject passed with nodeName "Item" is written as
                    // UserFunctionObject, unless its adapter supplies its own XmlNodeName.
                    string nameElement = string.IsNullOrEmpty(adapter.XmlNodeName) ? nodeName : adapter.XmlNodeName;

                    Type defaultAdapterType = typeof(DefaultXmlSerializerAdapter<>).MakeGenericType(new[] { type });
                    var isDefaultAdapter = adapter.GetType() == defaultAdapterType;

                    if (!isDefaultAdapter)
                    {
                        writer.WriteStartElement(nameElement);

                        // Unlike WriteObjectCustom, namespace declarations are written only when a
                        // wrapper element exists.
                        if (addNameSpaceAttributes)
                        {
                            writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                            writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                        }
                    }

                    // ValueBase is not set on this path.
                    adapter.Value = element;
                    adapter.WriteXml(writer);

                    if (!isDefaultAdapter)
                    {
                        writer.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a user function or user function block POU through its adapter's WritePlainXml,
        /// always with isMetadata false and with namespace declarations on the wrapper. The adapter
        /// must be a UserFunctionBlockPouAdapter or a UserFunctionPouAdapter; any other adapter
        /// makes the cast below throw InvalidCastException.
        /// </summary>
        public static void WriteCryptedUserFunctionPou(XmlWriter writer, ITypeSerializerProvider provider, Version version, string nodeName, UserFunctionPou element)
        {
            if (element != null)
            {
                Type type = element.GetType();
                var adapter = provider.GetSerializerAdapter(type, version, false);
                if (adapter != null)
                {
                    string nameElement = string.IsNullOrEmpty(adapter.XmlNodeName) ? nodeName : adapter.XmlNodeName;

                    Type defaultAdapterType = typeof(DefaultXmlSerializerAdapter<>).MakeGenericType(new[] { type });
                    var isDefaultAdapter = adapter.GetType() == defaultAdapterType;

                    if (!isDefaultAdapter)
                    {
                        writer.WriteStartElement(nameElement);
                        writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    }

                    adapter.Value = element;
                    // The plain content, not WriteXml, which would encrypt the protected POU again.
                    var blockAdapter = adapter as UserFunctionBlockPouAdapter;
                    if (blockAdapter != null)
                    {
                        blockAdapter.WritePlainXml(writer);
                    }
                    else
                    {
                        ((UserFunctionPouAdapter)adapter).WritePlainXml(writer);
                    }

                    if (!isDefaultAdapter)
                    {
                        writer.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Always wraps the adapter output in nodeName, even for the default adapter.
        /// ReadEncapsulatedObject expects this wrapper and steps into it.
        /// </summary>
        public static void WriteEncapsulatedObject(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, object element)
        {
            if (element != null)
            {
                Type type = element.GetType();
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    writer.WriteStartElement(nodeName);
                    adapter.Value = element;
                    adapter.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Records the parameter's type on the wrapper so that ReadFbParameterObject can rebuild
        /// it. With metadata it writes simple Type and GenericType names; otherwise it writes an
        /// assembly-qualified Type.
        /// </summary>
        public static void WriteFbParameterObject(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, FbParameterElementBase element)
        {
            if (element != null)
            {
                Type type = element.GetType();
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    Type defaultAdapterType = typeof(DefaultXmlSerializerAdapter<>).MakeGenericType(new[] { type });
                    var isDefaultAdapter = adapter.GetType() == defaultAdapterType;

                    // With the default adapter no wrapper is written, so no type attributes are
                    // written either.
                    if (!isDefaultAdapter)
                    {
                        writer.WriteStartElement(nodeName);
                        if (isMetadata)
                        {
                            writer.WriteAttributeString("Type", type.Name);
                            // Only the first generic argument is recorded, so the type must be
                            // generic. A non-generic type has no arguments, and First throws
                            // InvalidOperationException.
                            writer.WriteAttributeString("GenericType", type.GetGenericArguments().First().Name);
                        }
                        else
                        {
                            writer.WriteAttributeString("Type", type.AssemblyQualifiedName);
                        }
                    }

                    adapter.Value = element;
                    adapter.WriteXml(writer);

                    if (!isDefaultAdapter)
                    {
                        writer.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Writes every element under its runtime class name. Elements must be non-null, because
        /// GetType is called before WriteObject's own null check. A null collection writes nothing,
        /// while an empty one writes an empty container.
        /// </summary>
        public static void WriteObjectCollection(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, ICollection collection)
        {
            if (collection == null)
            {
                return;
            }

            writer.WriteStartElement(nodeName);

            foreach (var element in collection)
            {
                WriteObject(writer, provider, version, isMetadata, element.GetType().Name, element);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each entry becomes a string element, and the array must be non-null. Null entries are
        /// written as empty elements with xsi:nil, which needs the xsi prefix declared on an
        /// enclosing element. Example: a, null gives one string element holding a and one nil
        /// string element.
        /// </summary>
        public static void WriteStringArray(this XmlWriter writer, ITypeSerializerProvider provider, Version version, string nodeName, string[] array)
        {
            writer.WriteStartElement(nodeName);
            foreach (var element in array)
            {
                writer.WriteStartElement("string");
                if (element == null)
                {
                    writer.WriteAttributeString("xsi", "nil", null, XmlConvert.ToString(true));
                }
                else
                {
                    writer.WriteString(element);
                }

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Null entries, and types without an adapter, are skipped. Each written entry names its
        /// concrete class in an assembly-qualified Type attribute so that ReadIDataObjectCollection
        /// can resolve it.
        /// </summary>
        public static void WriteIDataObjectCollection(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, ICollection<IDataObject> collection)
        {
            if (collection != null)
            {
                writer.WriteStartElement(nodeName);
                foreach (var element in collection)
                {
                    if (element != null)
                    {
                        Type type = element.GetType();
                        ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                        if (adapter != null)
                        {
                            writer.WriteStartElement("IDataObject");
                            writer.WriteAttributeString("Type", type.AssemblyQualifiedName);
                            adapter.Value = element;
                            adapter.WriteXml(writer);
                            writer.WriteEndElement();
                        }
                    }
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// The wrapper and its Type attribute are written even when no adapter exists. ReadObject
        /// uses that attribute when the declared type is an interface.
        /// </summary>
        public static void WriteIDataObject(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, IDataObject ido)
        {
            if (ido != null)
            {
                writer.WriteStartElement(nodeName);
                Type type = ido.GetType();
                writer.WriteAttributeString("Type", type.AssemblyQualifiedName);
                ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                if (adapter != null)
                {
                    adapter.Value = ido;
                    adapter.WriteXml(writer);
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Full, non-delta form of WriteFunctionBlocksCollectionCustom. Every block with an adapter
        /// is written, ordered by class name and then Index.
        /// </summary>
        public static void WriteFunctionBlocksCollection(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, ICollection<IFunctionBlock> collection)
        {
            if (collection != null)
            {
                writer.WriteStartElement(nodeName);
                foreach (IFunctionBlock functionBlock in collection.Cast<BasePlcObject>().OrderBy(item => item.GetType().Name).ThenBy(item => item.Index))
                {
                    Type type = functionBlock.GetType();
                    var adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                    if (adapter != null)
                    {
                        writer.WriteStartElement("IFunctionBlock");
                        writer.WriteAttributeString("Type", type.AssemblyQualifiedName);
                        adapter.Value = functionBlock;
                        adapter.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }


        #endregion

        #region Simple Write

        /// <summary>
        /// The simple writers use XmlConvert's culture-independent text forms, which the
        /// XmlConvert-based readers above parse back.
        /// </summary>
        public static void WriteGuid(XmlWriter writer, string nodeName, Guid value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteBoolean(this XmlWriter writer,string nodeName, bool value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null value writes nothing, while an empty string writes an empty element, so the two
        /// cases stay distinct in the output.
        /// </summary>
        public static void WriteString(this XmlWriter writer, string nodeName, string value)
        {
            if (value != null)
            {
                writer.WriteStartElement(nodeName);
                if (!String.IsNullOrEmpty(value))
                {
                    writer.WriteString(value);
                }
                writer.WriteEndElement();
            }
        }

        public static void WriteInteger(this XmlWriter writer, string nodeName, int value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteUnsignedInteger(XmlWriter writer, string nodeName, UInt32 value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteInteger16(XmlWriter writer, string nodeName, Int16 value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        /// <summary>
        /// XmlConvert writes infinities as INF and -INF, and NaN as NaN.
        /// </summary>
        public static void WriteDouble(XmlWriter writer, string nodeName, double value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteShort(XmlWriter writer, string nodeName, Int16 value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteSingle(XmlWriter writer, string nodeName, Single value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteUnsignedShort(XmlWriter writer, string nodeName, UInt16 value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteUnsignedInteger16(XmlWriter writer, string nodeName, UInt16 value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        public static void WriteUnsignedInteger32(XmlWriter writer, string nodeName, UInt32 value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Null is written as an empty element with xsi:nil set to true, which ReadNullableInteger
        /// reads back as null. The xsi prefix must be declared on an enclosing element.
        /// </summary>
        public static void WriteNullableInteger(XmlWriter writer, string nodeName, int? value)
        {
            writer.WriteStartElement(nodeName);
            if (value != null)
            {
                writer.WriteString(XmlConvert.ToString(value.Value));
            }
            else
            {
                writer.WriteAttributeString("xsi", "nil", null, XmlConvert.ToString(true));
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Paired with ReadDateTime through the same Unspecified serialization mode.
        /// </summary>
        public static void WriteDateTime(XmlWriter writer, string nodeName, DateTime value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(XmlConvert.ToString(value, XmlDateTimeSerializationMode.Unspecified));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Enum.ToString writes member names, comma-separated for flag combinations, for example
        /// "A, B". An undefined value is written as its number.
        /// </summary>
        public static void WriteEnum(XmlWriter writer, string nodeName, Enum value)
        {
            writer.WriteStartElement(nodeName);
            writer.WriteString(value.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Always uses the ProjectVersion element name. Version.ToString writes only the components
        /// that were set, and ReadProjectVersion parses that form back.
        /// </summary>
        public static void WriteProjectVersion(this XmlWriter writer, Version version)
        {
            writer.WriteStartElement("ProjectVersion");
            writer.WriteString(version.ToString());
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Reads the List of FunctionBlockBase form, where each block element is named after its
        /// class instead of carrying a Type attribute. The class is found by simple name among the
        /// entity assembly's types. Each block is appended after its element events are subscribed.
        /// </summary>
        public static void ReadFunctionBlockCollection(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ICollection<FunctionBlockBase> collection)
        {
            var currentName = reader.Name;

            // The type list is loaded on every call, before the check for an empty element.
            Type[] liste = Assembly.Load(typeof(BasePlcObject).Assembly.FullName).GetTypes();

            if (!reader.IsEmptyElement)
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                }

                var childNodeName = reader.Name;

                while (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.Element)
                    {
                        // The lookup uses the current child name, which changes as runs of
                        // different block classes are met.
                        Type type = liste.First(t => t.Name == childNodeName);
                        if (type != null)
                        {
                            ITypeSerializerAdapter adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                            if (adapter != null)
                            {
                                adapter.ReadXml(reader);
                                FunctionBlockBase foundFB = adapter.Value as FunctionBlockBase;
                                if (foundFB != null)
                                {
                                    foundFB.SubscribeElementEvents();
                                    collection.Add(foundFB);
                                }
                            }
                            else
                            {
                                reader.Read();
                            }
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                    else if (reader.Name == childNodeName && reader.NodeType == XmlNodeType.EndElement)
                    {
                        // On a closing tag of the current child class, the reader advances to the
                        // next element or to the container's end. That node's name becomes the
                        // accepted child name, so a following run of another class is read under
                        // its own name.
                        while (reader.NodeType != XmlNodeType.Element && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                        {
                            reader.Read();
                        }
                        childNodeName = reader.Name;
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Writes blocks ordered by class name and then Index, each under an element named after
        /// its class and with no Type attribute. ReadFunctionBlockCollection for FunctionBlockBase
        /// resolves them by that class name alone.
        /// </summary>
        public static void WriteFunctionBlocksCollection(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, string nodeName, List<FunctionBlockBase> collection)
        {
            if (collection != null)
            {
                writer.WriteStartElement(nodeName);
                foreach (IFunctionBlock functionBlock in collection.OrderBy(ele => ele.GetType().Name).ThenBy(ele => ele.Index))
                {
                    Type type = functionBlock.GetType();
                    var adapter = provider.GetSerializerAdapter(type, version, isMetadata);
                    if (adapter != null)
                    {
                        writer.WriteStartElement(type.Name);
                        adapter.Value = functionBlock;
                        adapter.WriteXml(writer);
                        writer.WriteEndElement();
                    }

                }
                writer.WriteEndElement();
            }
        }

        #endregion
        #endregion

    }
    #endregion
}
