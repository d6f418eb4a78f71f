/*
 * Reads and writes a GrafcetPou. The Elements child holds steps, transitions, junctions and forks;
 * each one is read by the adapter the provider returns for its type. Every other child goes to the
 * shared program-organization-unit reader. Before an element adapter that implements
 * IGrafcetElementAdapter reads anything, it is given this adapter's one link manager, so all ids
 * go into a single table. Only after the whole Elements list has been read does each of those
 * adapters resolve its stored ids through BuildLinks, which lets a link point to an element that
 * appears later in the list.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using Helpers = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using System.Collections.Generic;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
    /// <summary>
    /// Pou adapter
    /// </summary>
    internal class GrafcetPouAdapter : SerializerAdapterBase<GrafcetPou>
    {
        /// <summary>
        /// This one constant serves as the case label in ReadXml, the end-tag test in
        /// FillPouElements and the collection element name in WriteXml, so changing it changes all
        /// three together.
        /// </summary>
        private const string PouElementsNodeName = "Elements";
        /// <summary>
        /// Created once per adapter and not once per ReadXml call, so every read through the same
        /// instance registers its ids into the same table.
        /// </summary>
        private readonly GrafcetPersistenceLinkManager _linkManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="GrafcetPouAdapter"/> class.
        /// </summary>
        /// <param name="provider">serializer provider</param>
        /// <param name="managementLevelService">service to set management levels.</param>
        /// <param name="version">Project version</param>
        /// <param name="isMetadata">Specifies whether it is serialized for metadata or not</param>
        public GrafcetPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
            _linkManager = new GrafcetPersistenceLinkManager();
        }

        /// <summary>
        /// Deserializes the object from XML.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Child elements that are absent leave the new POU with its constructor state, and its
            // Elements list gets only what FillPouElements adds.
            var readValue = new GrafcetPou();

            // A self-closing POU element has no end tag to stop at, so the else branch reads once
            // past it.
            if (!reader.IsEmptyElement)
            {
                string rootElementName = reader.Name;

                // The loop ends at the closing tag of the element the reader started on, or at the
                // end of the stream, and leaves the reader on that tag.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case PouElementsNodeName:
                                // FillPouElements stops on the closing Elements tag without
                                // reading past it; the else branch below then steps over that tag.
                                FillPouElements(reader, readValue);
                                break;
                            default:
                                // Every child other than Elements is handed to the shared reader,
                                // which fills readValue; this loop relies on that call moving the
                                // reader forward.
                                MotherClassAdapterServices.ProgramOrganizationUnitsXmlReader(
                                    reader,
                                    SerializerProvider,
                                    CurrentVersion,
                                    IsMetadata,
                                    readValue);
                                break;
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

            Value = readValue;
        }

        /// <summary>
        /// Expects the reader to be on the opening Elements tag. It reads every supported child
        /// into pou.Elements in document order and then resolves links, so each id must already be
        /// registered before any BuildLinks call looks it up.
        /// </summary>
        private void FillPouElements(XmlReader reader, GrafcetPou pou)
        {
            if (!reader.IsEmptyElement)
            {
                // Only adapters that implement IGrafcetElementAdapter are collected here; an
                // element whose adapter does not implement it is still read and added, but it
                // never gets BuildLinks.
                var adapters = new List<IGrafcetElementAdapter>();
                // The end test uses the fixed name Elements, so closing tags of nested children
                // with other names do not stop the loop.
                while (!reader.EOF && !(reader.Name == PouElementsNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "GrafcetNodeStep":
                                ITypeSerializerAdapter serializerAdd = SerializerProvider.GetSerializerAdapter(typeof(GrafcetNodeStep), CurrentVersion, IsMetadata);
                                IGrafcetElementAdapter grafcetElementAddAdapter = serializerAdd as IGrafcetElementAdapter;
                                // The link manager is attached before ReadXml because the
                                // transition adapter throws InvalidOperationException without one
                                // and registers its Id while it reads.
                                if (grafcetElementAddAdapter != null)
                                {
                                    grafcetElementAddAdapter.LinkManager = _linkManager;
                                    adapters.Add(grafcetElementAddAdapter);
                                }
                                serializerAdd.ReadXml(reader);
                                // The cast takes the adapter's Value as the concrete element type;
                                // if the provider returned an adapter for a different type, this
                                // throws InvalidCastException.
                                pou.Elements.Add((GrafcetNodeStep)serializerAdd.Value);
                                break;
                            case "GrafcetTransition":
                                ITypeSerializerAdapter serializerTrans = SerializerProvider.GetSerializerAdapter(typeof(GrafcetTransition), CurrentVersion, IsMetadata);
                                IGrafcetElementAdapter grafcetElementAdapter = serializerTrans as IGrafcetElementAdapter;
                                if (grafcetElementAdapter != null)
                                {
                                    grafcetElementAdapter.LinkManager = _linkManager;
                                    adapters.Add(grafcetElementAdapter);
                                }
                                serializerTrans.ReadXml(reader);
                                pou.Elements.Add((GrafcetTransition)serializerTrans.Value);
                                break;
                            case "GrafcetAndJunction":
                                ITypeSerializerAdapter serializerAndJ = SerializerProvider.GetSerializerAdapter(typeof(GrafcetAndJunction), CurrentVersion, IsMetadata);
                                IGrafcetElementAdapter grafcetElementAndJAdapter = serializerAndJ as IGrafcetElementAdapter;
                                if (grafcetElementAndJAdapter != null)
                                {
                                    grafcetElementAndJAdapter.LinkManager = _linkManager;
                                    adapters.Add(grafcetElementAndJAdapter);
                                }
                                serializerAndJ.ReadXml(reader);
                                pou.Elements.Add((GrafcetAndJunction)serializerAndJ.Value);
                                break;
                            case "GrafcetOrJunction":
                                ITypeSerializerAdapter serializerOrJ = SerializerProvider.GetSerializerAdapter(typeof(GrafcetOrJunction), CurrentVersion, IsMetadata);
                                IGrafcetElementAdapter grafcetElementOrJAdapter = serializerOrJ as IGrafcetElementAdapter;
                                if (grafcetElementOrJAdapter != null)
                                {
                                    grafcetElementOrJAdapter.LinkManager = _linkManager;
                                    adapters.Add(grafcetElementOrJAdapter);
                                }
                                serializerOrJ.ReadXml(reader);
                                pou.Elements.Add((GrafcetOrJunction)serializerOrJ.Value);
                                break;
                            case "GrafcetAndFork":
                                ITypeSerializerAdapter serializerAndF = SerializerProvider.GetSerializerAdapter(typeof(GrafcetAndFork), CurrentVersion, IsMetadata);
                                IGrafcetElementAdapter grafcetElementAndFAdapter = serializerAndF as IGrafcetElementAdapter;
                                if (grafcetElementAndFAdapter != null)
                                {
                                    grafcetElementAndFAdapter.LinkManager = _linkManager;
                                    adapters.Add(grafcetElementAndFAdapter);
                                }
                                serializerAndF.ReadXml(reader);
                                pou.Elements.Add((GrafcetAndFork)serializerAndF.Value);
                                break;
                            case "GrafcetOrFork":
                                ITypeSerializerAdapter serializerOrF = SerializerProvider.GetSerializerAdapter(typeof(GrafcetOrFork), CurrentVersion, IsMetadata);
                                IGrafcetElementAdapter grafcetOrFElementAdapter = serializerOrF as IGrafcetElementAdapter;
                                if (grafcetOrFElementAdapter != null)
                                {
                                    grafcetOrFElementAdapter.LinkManager = _linkManager;
                                    adapters.Add(grafcetOrFElementAdapter);
                                }
                                serializerOrF.ReadXml(reader);
                                pou.Elements.Add((GrafcetOrFork)serializerOrF.Value);
                                break;
                            default:
                                // An unrecognized element name moves the reader one node into that
                                // element, and its children are then checked by the same switch.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }

                }

                //Once all elements have been read, links are built
                adapters.ForEach(a => a.BuildLinks());
            }
            else
            {
                // An empty Elements tag adds no elements and builds no links; this single Read
                // moves past it.
                reader.Read();
            }
        }

        /// <summary>
        /// With no Value, nothing is written; otherwise the common POU data comes first and then
        /// the Elements collection.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // ReadXml dispatches by element name, so the common POU data and Elements can be
                // read back in either order.
                MotherClassAdapterServices.ProgramOrganizationUnitsXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);

                Helpers.ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, PouElementsNodeName, Value.Elements);
            }
        }
    }
}
