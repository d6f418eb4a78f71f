/*
 * Converts a KP_Action, an event paired with one action object, to and from XML. ReadXml takes the
 * event type from an Event element. It chooses the action class, KP_Function or KP_Navigation,
 * from the element name and hands the nested read to ReadWriteXmlHelper.ReadObject with this
 * adapter's provider, version and metadata flag. WriteXml names the action element after the
 * runtime class of DoAction, which keeps written names in step with the two read cases.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class KP_ActionAdapter : SerializerAdapterBase<KP_Action>
    {
        public KP_ActionAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {

            KP_Action kp_Action = new KP_Action();

            if (!reader.IsEmptyElement)
            {
                var startElementName = reader.Name;
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Event":
                                // EventType.PRESS is passed as the default value for the event.
                                kp_Action.Event =  ReadWriteXmlHelper.ReadEnum(reader, EventType.PRESS);
                                break;
                            case "KP_Function":
                                // The element name alone fixes the type to read. The result, cast
                                // to IAction, replaces DoAction, so when both action elements
                                // appear the one read last wins, and a result that is not an
                                // IAction leaves DoAction null.
                                kp_Action.DoAction = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Action.DoAction, typeof(KP_Function)) as IAction;
                                break;
                            case "KP_Navigation":
                                kp_Action.DoAction = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Action.DoAction, typeof(KP_Navigation)) as IAction;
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

            Value = kp_Action;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // DoAction must be non-null because its runtime type supplies the element name; when
            // Value or DoAction is null, no elements are written.
            if (Value != null && Value.DoAction != null)
            {
                ReadWriteXmlHelper.WriteEnum(writer, "Event", Value.Event);
                // GetType().Name gives the class name without its namespace, so a KP_Navigation
                // instance is written as a KP_Navigation element, which the read switch maps back.
                // An action of any other class would be written under a name the reader skips.
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, Value.DoAction.GetType().Name, Value.DoAction);
            }
            else
            {
                Console.WriteLine("");
            }
        }
    }
}
