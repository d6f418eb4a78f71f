/*
 * Maps a TechnicalConfiguration to and from XML child elements. ReadXml walks the children of the
 * current element and fills one property for each element name it recognises, and WriteXml emits
 * the same names in a fixed order. PtoConfiguration and ComConfiguration are nested objects
 * handled by ReadWriteXmlHelper.ReadObject and WriteObject, which receive the adapter's serializer
 * provider, version and metadata flag. Every other child is an integer or a boolean. A read stores
 * its result in the inherited Value property and a write reads from it, so a read followed by a
 * write round-trips each listed property. In quick-load mode a read updates the existing Value
 * instead of building a new one.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
   
   #region Class TechnicalConfigurationAdapter

   /// <summary>
   /// Serialisation adapter for TechnicalConfiguration. The provider, management-level service,
   /// version and metadata flag passed to the constructor go to the base class, and the
   /// nested-object reads and writes below forward them unchanged.
   /// </summary>
   internal class TechnicalConfigurationAdapter : SerializerAdapterBase<TechnicalConfiguration>
   {
      #region ctor;

      /// <summary>
      /// Ctor.
      /// </summary>
      public TechnicalConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
         : base(provider, managementLevelService, version, isMetadata)
      {

      } // TechnicalConfigurationAdapter(...);
      #endregion ctor;

      /// <summary>
      /// Effectue la lecture de l'element en cours
      /// </summary>
      /// <param name="reader"></param>
      public override void ReadXml(System.Xml.XmlReader reader)
      {
         // In quick-load mode the current Value is updated in place, so a property whose element
         // is missing from the XML keeps its previous value. Otherwise a fresh
         // TechnicalConfiguration starts from its defaults.
         TechnicalConfiguration value = IsQuickLoad ? Value : new TechnicalConfiguration();

         // A self-closing element has no children and no separate end tag, so the loop is skipped
         // and one Read moves past it.
         if (!reader.IsEmptyElement)
         {
            // The wrapper element's name is captured so the loop can stop at its matching end tag.
            // The reader is left on that end tag, not after it.
            string name = reader.Name;
            // The reader moves forward only through the Read helpers or the explicit reader.Read
            // calls, so every branch must advance it or the loop would not end. Reaching EOF also
            // stops the loop if the end tag never appears.
            while (!reader.EOF && (reader.Name != name || reader.NodeType != XmlNodeType.EndElement))
            {
               // Only element nodes are dispatched. Text, whitespace and comments go to the else
               // branch and are stepped over one node at a time.
               if (reader.NodeType == XmlNodeType.Element)
               {
                  // Children are matched by name alone, so their order in the file does not
                  // matter, and a repeated element overwrites the earlier value.
                  switch (reader.Name)
                  {
                     case "PtoConfiguration":
                        // The existing nested object and the concrete type
                        // PtoTechnicalConfiguration are passed to the helper together with the
                        // adapter's provider, version and metadata flag. The result is cast with
                        // as, so a result that does not implement IPtoTechnicalConfiguration is
                        // stored as null.
                        value.PtoConfiguration = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.PtoConfiguration, typeof(PtoTechnicalConfiguration)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IPtoTechnicalConfiguration;
                        break;

                     case "ComConfiguration":
                        // Follows the PtoConfiguration pattern, with ComTechnicalConfiguration as
                        // the concrete type and IComTechnicalConfiguration as the stored
                        // interface.
                        value.ComConfiguration = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.ComConfiguration, typeof(ComTechnicalConfiguration)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IComTechnicalConfiguration;
                        break; 

                     case "Compatibility":
                        // Each scalar case from here on reads one element's content as an integer
                        // and stores it on the property with the same name.
                        value.Compatibility = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "FastCounterMax":
                        value.FastCounterMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "FourInputsEventTask":
                        value.FourInputsEventTask = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "GrafcetBitsMax":
                        value.GrafcetBitsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "InternalRamStart":
                        value.InternalRamStart = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "LabelsMax":
                        value.LabelsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "LfRegistersMax":
                        value.LfRegistersMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "MemoryConstantWordsMax":
                        value.MemoryConstantWordsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "MemoryWordsMax":
                        value.MemoryWordsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "NumRelays":
                        value.NumRelays = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "NumRelaysMax":
                        value.NumRelaysMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "NumTransistors":
                        value.NumTransistors = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "NumTransistorsMax":
                        value.NumTransistorsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "PidAmountMax":
                        value.PidAmountMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "PlcNumberSysBits":
                        value.PlcNumberSysBits = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "PlcNumberSysWords":
                        value.PlcNumberSysWords = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "PlcStartAddrSysBits":
                        value.PlcStartAddrSysBits = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "PlcType":
                        value.PlcType = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "TimersMax":
                        value.TimersMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "AnalogInputPrecision":
                        value.AnalogInputPrecision = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "AnalogOutputPrecision":
                        value.AnalogOutputPrecision = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "StepCountersMax":
                        value.StepCountersMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "CountersMax":
                        value.CountersMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "DrumsMax":
                        value.DrumsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "ExternalRamSize":
                        value.ExternalRamSize = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "ExternalRamSizeWithDisplay":
                        value.ExternalRamSizeWithDisplay = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "ExternalRamStart":
                        value.ExternalRamStart = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "InternalRamAppStart":
                        value.InternalRamAppStart = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "InternalRamSize":
                        value.InternalRamSize = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "InternalBitsMax":
                        value.InternalBitsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "InternalEepromSize":
                        value.InternalEepromSize = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "MetadataAreaSize":
                        value.MetadataAreaSize = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "ScheduleBlocksMax":
                        value.ScheduleBlocksMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "ShiftBitRegistersMax":
                        value.ShiftBitRegistersMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "SubroutinesMax":
                        value.SubroutinesMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "SupportDoubleWord":
                        // These three flags are read as booleans. Every other scalar element in
                        // this switch is read as an integer.
                        value.SupportDoubleWord = ReadWriteXmlHelper.ReadBoolean(reader);
                        break;

                     case "SupportEvents":
                        value.SupportEvents = ReadWriteXmlHelper.ReadBoolean(reader);
                        break;

                     case "SupportFloatingPoint":
                        value.SupportFloatingPoint = ReadWriteXmlHelper.ReadBoolean(reader);
                        break;

                     case "NumberOf1MsTimerBase":
                        value.NumberOf1MsTimerBase = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "UdfbInstanceMax":
                        value.UdfbInstanceMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "UdfMax":
                        value.UdfMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     case "UdfObjectsMax":
                        value.UdfObjectsMax = ReadWriteXmlHelper.ReadInteger(reader);
                        break;

                     default:
                        // An unrecognised element is advanced by only one node, so this loop then
                        // visits its children one by one instead of skipping the element as a
                        // block.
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
         // Value is assigned on both paths. In the empty-element case it holds either a default
         // instance or the quick-loaded one, unchanged.
         Value = value;

      } // ReadXml(...);

      /// <summary>
      /// Effectue l'ecriture de l'objet
      /// </summary>
      /// <param name="writer"></param>
      public override void WriteXml(XmlWriter writer)
      {
         // When Value is null, no child elements are written at all.
         if (Value != null)
         {
            // Nested configurations are always written for non-metadata output. For metadata they
            // are written only when CurrentVersion is strictly greater than the PRO project
            // version. For example, a metadata write at exactly the PRO version omits both, and a
            // later read leaves those two properties at their default or quick-loaded values.
            if (!IsMetadata || (IsMetadata && CurrentVersion > ManagementLevelService.GetProjectVersion(ManagementLevel.PRO)))
            {
               ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "PtoConfiguration", Value.PtoConfiguration);
               ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ComConfiguration", Value.ComConfiguration);                        
            }

            // Scalars are written in a fixed order under the same names ReadXml matches. Because
            // reading goes by name, a new property needs a case in ReadXml and a write call here,
            // and the call can go at any position.
            ReadWriteXmlHelper.WriteInteger(writer, "Compatibility", Value.Compatibility); 
            ReadWriteXmlHelper.WriteInteger(writer, "FastCounterMax", Value.FastCounterMax);
            ReadWriteXmlHelper.WriteInteger(writer, "FourInputsEventTask", Value.FourInputsEventTask);
            ReadWriteXmlHelper.WriteInteger(writer, "GrafcetBitsMax", Value.GrafcetBitsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "InternalRamStart", Value.InternalRamStart);
            ReadWriteXmlHelper.WriteInteger(writer, "LabelsMax", Value.LabelsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "LfRegistersMax", Value.LfRegistersMax);
            ReadWriteXmlHelper.WriteInteger(writer, "MemoryConstantWordsMax", Value.MemoryConstantWordsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "MemoryWordsMax", Value.MemoryWordsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "NumRelays", Value.NumRelays);
            ReadWriteXmlHelper.WriteInteger(writer, "NumRelaysMax", Value.NumRelaysMax);
            ReadWriteXmlHelper.WriteInteger(writer, "NumTransistors", Value.NumTransistors);
            ReadWriteXmlHelper.WriteInteger(writer, "NumTransistorsMax", Value.NumTransistorsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "PidAmountMax", Value.PidAmountMax);
            ReadWriteXmlHelper.WriteInteger(writer, "PlcNumberSysBits", Value.PlcNumberSysBits);
            ReadWriteXmlHelper.WriteInteger(writer, "PlcNumberSysWords", Value.PlcNumberSysWords);
            ReadWriteXmlHelper.WriteInteger(writer, "PlcStartAddrSysBits", Value.PlcStartAddrSysBits);
            ReadWriteXmlHelper.WriteInteger(writer, "PlcType", Value.PlcType);
            ReadWriteXmlHelper.WriteInteger(writer, "TimersMax", Value.TimersMax);
            ReadWriteXmlHelper.WriteInteger(writer, "AnalogInputPrecision", Value.AnalogInputPrecision);
            ReadWriteXmlHelper.WriteInteger(writer, "AnalogOutputPrecision", Value.AnalogOutputPrecision);
            ReadWriteXmlHelper.WriteInteger(writer, "StepCountersMax", Value.StepCountersMax);
            ReadWriteXmlHelper.WriteInteger(writer, "CountersMax", Value.CountersMax);
            ReadWriteXmlHelper.WriteInteger(writer, "DrumsMax", Value.DrumsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "ExternalRamSize", Value.ExternalRamSize);
            ReadWriteXmlHelper.WriteInteger(writer, "ExternalRamSizeWithDisplay", Value.ExternalRamSizeWithDisplay);
            ReadWriteXmlHelper.WriteInteger(writer, "ExternalRamStart", Value.ExternalRamStart);
            ReadWriteXmlHelper.WriteInteger(writer, "InternalRamAppStart", Value.InternalRamAppStart);
            ReadWriteXmlHelper.WriteInteger(writer, "InternalRamSize", Value.InternalRamSize);
            ReadWriteXmlHelper.WriteInteger(writer, "InternalBitsMax", Value.InternalBitsMax);
            ReadWriteXmlHelper.WriteInteger(writer, "InternalEepromSize", Value.InternalEepromSize);
            ReadWriteXmlHelper.WriteInteger(writer, "MetadataAreaSize", Value.MetadataAreaSize); 
            ReadWriteXmlHelper.WriteInteger(writer, "ScheduleBlocksMax", Value.ScheduleBlocksMax);
            ReadWriteXmlHelper.WriteInteger(writer, "ShiftBitRegistersMax", Value.ShiftBitRegistersMax);
            ReadWriteXmlHelper.WriteInteger(writer, "SubroutinesMax", Value.SubroutinesMax);
            // Booleans are written with WriteBoolean so that they pair with the ReadBoolean cases
            // on the read side.
            ReadWriteXmlHelper.WriteBoolean(writer, "SupportDoubleWord", Value.SupportDoubleWord);
            ReadWriteXmlHelper.WriteBoolean(writer, "SupportEvents", Value.SupportEvents);
            ReadWriteXmlHelper.WriteBoolean(writer, "SupportFloatingPoint", Value.SupportFloatingPoint);
            ReadWriteXmlHelper.WriteInteger(writer, "NumberOf1MsTimerBase", Value.NumberOf1MsTimerBase);
            ReadWriteXmlHelper.WriteInteger(writer, "UdfbInstanceMax", Value.UdfbInstanceMax);
            ReadWriteXmlHelper.WriteInteger(writer, "UdfMax", Value.UdfMax);
            ReadWriteXmlHelper.WriteInteger(writer, "UdfObjectsMax", Value.UdfObjectsMax);
         }
      } // WriteXml(...);


   } // class TechnicalConfigurationAdapter;

   #endregion Class TechnicalConfigurationAdapter

} // namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters;
