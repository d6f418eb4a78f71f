/*
 * Reads and writes a Grafcet transition: its id, grid Row and Column, its IL/ladder POU, and links
 * to the element before it and the element after it. Links are loaded in two steps. ReadXml
 * registers the transition under its Id in the shared LinkManager and keeps only the From and To
 * ids. BuildLinks, called once the whole element list is read, replaces those ids with the
 * registered elements. ReadXml and BuildLinks throw InvalidOperationException if LinkManager has
 * not been set.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using Helpers = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
    internal class GrafcetTransitionAdapter : SerializerAdapterBase<GrafcetTransition>, IGrafcetElementAdapter
    {
        /// <summary>
        /// The ids read from the From and To elements are kept until BuildLinks; a missing element
        /// leaves its id null, and BuildLinks then leaves that link untouched.
        /// </summary>
        private Guid? _from;
        private Guid? _to;

        /// <summary>
        /// Set by the owning POU adapter so that every element in one list shares a single id
        /// table.
        /// </summary>
        public GrafcetPersistenceLinkManager LinkManager { get; set; }
        public GrafcetTransitionAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider,managementLevelService,version,isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            if (LinkManager == null)
            {
                throw new InvalidOperationException("LinkManager must be set before loading/saving object");
            }

            var readValue = new GrafcetTransition(0, 0);

            if (!reader.IsEmptyElement)
            {
                string rootElementName = reader.Name;

                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Id":
                                // The transition is registered as soon as its Id element is met,
                                // even before its other fields are read. Guid.Parse throws
                                // FormatException on malformed text, and if the id is a duplicate
                                // the table keeps its first element.
                                LinkManager.RegisterElement(Guid.Parse(Helpers.ReadWriteXmlHelper.ReadString(reader)), readValue);
                                break;
                            case "Row":
                                readValue.Row = Helpers.ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Column":
                                readValue.Column = Helpers.ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "ProgramOrganizationUnits":
                                // The transition's POU is read as an IlLadderPou through the
                                // provider, and the result is cast to that type.
                                readValue.TransitionPou = (IlLadderPou)
                                    Helpers.ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, null, typeof(IlLadderPou));
                                break;
                            case "From":
                                // Only the id is stored here, because the element it refers to may
                                // not have been read yet.
                                _from = Guid.Parse(Helpers.ReadWriteXmlHelper.ReadString(reader));
                                break;
                            case "To":
                                _to = Guid.Parse(Helpers.ReadWriteXmlHelper.ReadString(reader));
                                break;
                            default:
                                reader.Read();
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

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Value must derive from EntityId for this cast to work; otherwise it throws
                // InvalidCastException.
                Helpers.ReadWriteXmlHelper.WriteString(writer, "Id", ((EntityId)Value).Id.ToString());

                Helpers.ReadWriteXmlHelper.WriteInteger(writer, "Row", Value.Row);
                Helpers.ReadWriteXmlHelper.WriteInteger(writer, "Column", Value.Column);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ProgramOrganizationUnits", Value.TransitionPou);

                // From and To are written only when they are set, which matches the HasValue
                // checks in BuildLinks, so an unlinked transition reads back as unlinked.
                if (((GrafcetElementBase<IGrafcetElement, IGrafcetElement>)Value).From!=null)
                {
                    Helpers.ReadWriteXmlHelper.WriteString(writer, "From", ((GrafcetElementBase<IGrafcetElement, IGrafcetElement>)Value).From.Id.ToString());
                }
                if (((GrafcetElementBase<IGrafcetElement, IGrafcetElement>)Value).To!=null)
                {
                    Helpers.ReadWriteXmlHelper.WriteString(writer, "To", ((GrafcetElementBase<IGrafcetElement, IGrafcetElement>)Value).To.Id.ToString());
                }
            }
        }

        /// <summary>
        /// Must run after every element in the list has been read and registered; running it
        /// earlier would look up ids that are not registered yet.
        /// </summary>
        public void BuildLinks()
        {
            if (LinkManager == null)
            {
                throw new InvalidOperationException("LinkManager must be set before loading/saving object");
            }

            // GetElement returns null for an id that was never registered, so a dangling From id
            // sets the link to null.
            if (_from.HasValue)
            {
                ((GrafcetElementBase<IGrafcetElement, IGrafcetElement>)Value).From = LinkManager.GetElement(_from.Value);
            }

            if (_to.HasValue)
            {
                ((GrafcetElementBase<IGrafcetElement, IGrafcetElement>)Value).To = LinkManager.GetElement(_to.Value);
            }
        }
    }
}
