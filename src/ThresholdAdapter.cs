/*
 * Maps a Threshold to and from four XML child elements: Index, ThresholdType, Priority and
 * SubroutineNumber. Reading uses a name-matching loop over the children of the current element,
 * and writing emits the four elements in a fixed order through ReadWriteXmlHelper.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
   #region Class ThresholdAdapter

   internal class ThresholdAdapter : SerializerAdapterBase<Threshold>
   {

      #region ctor;

      /// <summary>
      /// Ctor.
      /// </summary>
      public ThresholdAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
         : base(provider, managementLevelService, version, isMetadata)
      {

      } // ThresholdAdapter(...);
      #endregion ctor;

      /// <summary>
      /// Effectue la lecture de l'element en cours
      /// </summary>
      /// <param name="reader"></param>
      public override void ReadXml(System.Xml.XmlReader reader)
      {
         // A fresh Threshold is built on every read, with no quick-load reuse, so any element
         // missing from the XML leaves its property at the Threshold default.
         Threshold value = new Threshold();

         if (!reader.IsEmptyElement)
         {
            string name = reader.Name;
            // Stops on the end tag of the element captured above or at EOF. Every branch must move
            // the reader forward for the loop to progress.
            while (!reader.EOF && (reader.Name != name || reader.NodeType != XmlNodeType.EndElement))
            {
               if (reader.NodeType == XmlNodeType.Element)
               {
                  switch (reader.Name)
                  {
                     case "Index":
                        // Index is an unsigned 32-bit value, read and written with the matching
                        // UnsignedInteger32 helpers.
                        value.Index = ReadWriteXmlHelper.ReadUnsignedInteger32(reader);
                        break;

                     case "ThresholdType":
                        // The element is parsed as the struct type TriggerEventTypeEnum, and the
                        // property's current value is passed along to the helper.
                        value.ThresholdType = ReadWriteXmlHelper.ReadStructObject<TriggerEventTypeEnum>(reader, value.ThresholdType);
                        break;

                     case "Priority":
                        value.Priority = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "SubroutineNumber":
                        value.SubroutineNumber = ReadWriteXmlHelper.ReadString(reader);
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
         Value = value;

      } // ReadXml(...);

      /// <summary>
      /// Effectue l'ecriture de l'objet
      /// </summary>
      /// <param name="writer"></param>
      public override void WriteXml(XmlWriter writer)
      {
         if (Value != null)
         {
            ReadWriteXmlHelper.WriteUnsignedInteger32(writer, "Index", Value.Index);
            // The enum is written as its name through ToString, which is the text form that
            // ReadStructObject parses back on read.
            ReadWriteXmlHelper.WriteString(writer, "ThresholdType", Value.ThresholdType.ToString());
            ReadWriteXmlHelper.WriteInteger(writer, "Priority", Value.Priority);
            // SubroutineNumber is stored as a string, not as an integer, on both the read and the
            // write side.
            ReadWriteXmlHelper.WriteString(writer, "SubroutineNumber", Value.SubroutineNumber);

         }
      } // WriteXml(...);
   } // class ThresholdAdapter;

   #endregion Class ThresholdAdapter
} // namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters;
