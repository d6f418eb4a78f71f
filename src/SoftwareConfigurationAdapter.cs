/*
 * Converts a SoftwareConfiguration to and from XML. ReadXml walks the child elements of the
 * current element and hands each one, by name, to a ReadWriteXmlHelper call or, for POUs, to
 * adapters fetched from the serializer provider. It fills either a new configuration or, in quick
 * load, the existing Value. After the walk it turns step counter and shift bit register symbol
 * lists into extra custom symbols, initializes POU rung ids and indexes, and publishes the result
 * in Value. WriteXml emits the same element names in a fixed order; in metadata mode it first
 * copies %SBR and %SC custom symbols back into those objects, and in quick save it passes
 * ValueBase to the Custom helpers.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
    using Helpers;

    using Common.CommonCore.ManagementLevel;

    /// <summary>
    /// Derives from the generic serializer base for SoftwareConfiguration and declares no fields of
    /// its own. Every flag and service it reads comes from the base: IsQuickLoad, IsQuickSave,
    /// IsMetadata, CurrentVersion, SerializerProvider, ManagementLevelService and ValueBase. Value
    /// is both the quick-load target and where ReadXml publishes its result. The provider,
    /// CurrentVersion and IsMetadata are handed on to every helper call, so nested objects are read
    /// and written under the same version and metadata setting as the configuration itself.
    /// </summary>
    internal class SoftwareConfigurationAdapter : SerializerAdapterBase<SoftwareConfiguration>
    {
        /// <summary>
        /// Passes all four arguments straight to the base constructor and does nothing else. Which
        /// provider, management level service, version and metadata flag are in effect is decided
        /// entirely by the caller and the base.
        /// </summary>
        public SoftwareConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads one configuration element, starting from that element's start tag. For a non-empty
        /// element the loop stops with the reader on the matching end tag (or at the end of input)
        /// without reading past it. An empty element is stepped over by a single Read. Every case
        /// in the switch must move the reader off the element it handles, or the loop would meet
        /// the same node again and never finish. Value is assigned only at the very end, after the
        /// step counter and shift bit register symbols have been expanded.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // In quick load the existing Value is filled in place, so its collections can already
            // hold items when the cases below run; most of those cases then use the Custom helper
            // variants, and MessageBlocks is cleared by hand. In a normal load a fresh
            // SoftwareConfiguration is used, and Value is replaced only if the whole method
            // completes. In quick load an exception part-way leaves Value partly updated, because
            // it is the same object.
            SoftwareConfiguration softwareConfiguration = this.IsQuickLoad ? this.Value : new SoftwareConfiguration();

            // A self-closing element has no children and no separate end tag, so the loop below
            // would never see an EndElement with this name. The else branch steps past it with one
            // Read instead, and the configuration keeps whatever its constructor, or the
            // quick-load Value, already held.
            if (!reader.IsEmptyElement)
            {
                // The name is captured before the loop moves the reader, because it is the only
                // way the loop recognizes the end tag that closes this element. The test is by
                // name and node type only, not by depth.
                string rootNode = reader.Name;
                // Loops until the input ends or the reader sits on the end tag named rootNode.
                // Both parts of the second test are needed. On the first pass the reader is still
                // on the root start tag, whose name matches but whose node type is Element, so the
                // loop runs and that start tag goes through the switch like any other element. If
                // its name matches no case, default reads past it.
                while (!reader.EOF && ((reader.Name != rootNode) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    // Whitespace, text, comments and the end tags reached while stepping through
                    // unknown elements are not start tags, so the else branch below skips them one
                    // node at a time.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Dispatches on the exact element name; a string switch compares
                        // ordinally, so case matters. Because each name has its own case, the
                        // children may appear in any order in the file, not only the order
                        // WriteXml uses. Single-object cases reassign their property from the
                        // helper's return value, so a later element of the same name decides the
                        // final value.
                        switch (reader.Name)
                        {
                            // Software Pous
                            case "Pous":
                                // FillPous adds the POUs found under Pous to MastPous one by one.
                                // Nothing clears MastPous first, so in quick load the items read
                                // are appended to whatever the existing configuration already
                                // holds.
                                this.FillPous(reader, softwareConfiguration.MastPous);
                                break;

                            // Subroutines
                            case "Subroutines":
                                // All subroutine kinds share one Subroutines element, because
                                // WriteXml writes them together from AllSubroutines. They are
                                // first read into this temporary list and then sorted into the
                                // three typed collections by their runtime type.
                                List<Subroutine> subroutines = new List<Subroutine>();

                                // Both the generic argument and the type passed are the base
                                // Subroutine. The items that come back can still be of derived
                                // types, and the as tests below depend on that.
                                ReadWriteXmlHelper.ReadObjectCollection<Subroutine>(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    subroutines,
                                    typeof(Subroutine));

                                // Tries PeriodicPou, then EventPou, then FreePou, and stops at the
                                // first match, so each item lands in exactly one list. An item
                                // that is none of the three exists only in the temporary list and
                                // is dropped when this case ends. The typed collections are added
                                // to, not cleared, so in quick load earlier entries stay alongside
                                // the new ones.
                                foreach (Subroutine subroutine in subroutines)
                                {
                                    // The as operator yields null instead of throwing when the
                                    // item is not a PeriodicPou, which lets the code fall through
                                    // to the next type test.
                                    PeriodicPou periodicPou = subroutine as PeriodicPou;
                                    if (periodicPou != null)
                                    {
                                        softwareConfiguration.PeriodicPous.Add(periodicPou);
                                    }
                                    else
                                    {
                                        EventPou eventPou = subroutine as EventPou;
                                        if (eventPou != null)
                                        {
                                            softwareConfiguration.EventPous.Add(eventPou);
                                        }
                                        else
                                        {
                                            FreePou freePou = subroutine as FreePou;
                                            if (freePou != null)
                                            {
                                                softwareConfiguration.FreePous.Add(freePou);
                                            }
                                        }
                                    }
                                }

                                break;

                            // Watch lists
                            case "WatchLists":
                                // Watch lists have no quick-load variant: the same helper fills
                                // the configuration's WatchLists collection in both modes.
                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.WatchLists,
                                    typeof(WatchListEntity));
                                break;

                            // Address allocation

                            // Constant words
                            case "ConstantWordsMemoryAllocation":
                                // Each MemoryAllocation element from here down to the Pto one
                                // follows the same shape. The helper gets the property's current
                                // value and MemoryAllocationEntity as the type, and its result is
                                // cast with as, so a result of any other type is stored as null
                                // instead of throwing. These thirteen element names match the
                                // thirteen allocation elements WriteXml emits, so a written file
                                // reads back into the same properties.
                                softwareConfiguration.ConstantWordsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.ConstantWordsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Memory bits
                            case "MemoryBitsMemoryAllocation":
                                // In a normal load the current value passed in is whatever a fresh
                                // SoftwareConfiguration's constructor set; in quick load it is the
                                // existing allocation object. Either way, the helper's return
                                // value then becomes the property.
                                softwareConfiguration.MemoryBitsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.MemoryBitsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Memory words
                            case "MemoryWordsMemoryAllocation":
                                softwareConfiguration.MemoryWordsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.MemoryWordsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Timers
                            case "TimersMemoryAllocation":
                                softwareConfiguration.TimersMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.TimersMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Counters
                            case "CountersMemoryAllocation":
                                softwareConfiguration.CountersMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.CountersMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Registers
                            case "RegistersMemoryAllocation":
                                softwareConfiguration.RegistersMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.RegistersMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Drums
                            case "DrumsMemoryAllocation":
                                softwareConfiguration.DrumsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.DrumsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Shift bit registers
                            case "SbrsMemoryAllocation":
                                softwareConfiguration.SbrsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.SbrsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Step counters
                            case "ScsMemoryAllocation":
                                softwareConfiguration.ScsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.ScsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Fast counters
                            case "FcsMemoryAllocation":
                                softwareConfiguration.FcsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.FcsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Schedule blocks
                            case "SchsMemoryAllocation":
                                softwareConfiguration.SchsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.SchsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // High speed counters
                            case "HscsMemoryAllocation":
                                softwareConfiguration.HscsMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.HscsMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Pto
                            case "PtosMemoryAllocation":
                                // This is the last of the allocation cases. Adding another
                                // allocation needs a case here and a matching WriteObject call
                                // with the same element name in WriteXml.
                                softwareConfiguration.PtosMemoryAllocation = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.PtosMemoryAllocation,
                                    typeof(MemoryAllocationEntity)) as MemoryAllocationEntity;
                                break;

                            // Memory Bits
                            case "MemoryBits":
                                // From here on most collections are read one of two ways. In quick
                                // load, ReadObjectCollectionCustom reads into a collection that
                                // already belongs to the existing Value. Otherwise,
                                // ReadObjectCollection reads into the fresh object's collection.
                                // The two branches pass identical arguments, so a new collection
                                // needs both calls here plus a matching pair of writes in
                                // WriteXml: a Custom one with ValueBase, and a plain one.
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryBits,
                                        typeof(MemoryBit));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryBits,
                                        typeof(MemoryBit));
                                }

                                break;

                            // System Bits
                            case "SystemBits":
                                // System bits are read with MemoryBit as the element type, the
                                // same as memory bits; only the address rewrite below sets them
                                // apart.
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.SystemBits,
                                        typeof(MemoryBit));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.SystemBits,
                                        typeof(MemoryBit));
                                }

                                // Rewrites every M in each system bit's address to S; for example
                                // "%M12" becomes "%S12". string.Replace changes all occurrences,
                                // not just the first. The rewrite runs over the whole collection
                                // after reading, in both modes, so in quick load bits that were
                                // already present are rewritten again, which changes nothing once
                                // no M is left. Each Address must be non-null here, or Replace is
                                // called on null and throws.
                                foreach (MemoryBit systemBit in softwareConfiguration.SystemBits)
                                {
                                    systemBit.Address = systemBit.Address.Replace("M", "S");
                                }

                                break;

                            // System Words
                            case "SystemWords":
                                // System words use their own SystemWord type and, unlike system
                                // bits, get no address rewrite after reading.
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.SystemWords,
                                        typeof(SystemWord));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.SystemWords,
                                        typeof(SystemWord));
                                }

                                break;

                            // Grafcet Steps
                            case "GrafcetSteps":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.GrafcetSteps,
                                        typeof(GrafcetStep));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.GrafcetSteps,
                                        typeof(GrafcetStep));
                                }

                                break;

                            // Memory words
                            case "MemoryWords":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryWords,
                                        typeof(MemoryWord));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryWords,
                                        typeof(MemoryWord));
                                }

                                break;

                            // Memory double words
                            case "MemoryDoubleWords":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryDoubleWords,
                                        typeof(MemoryDoubleWord));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryDoubleWords,
                                        typeof(MemoryDoubleWord));
                                }

                                break;

                            // Memory floats
                            case "MemoryFloats":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryFloats,
                                        typeof(MemoryFloat));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MemoryFloats,
                                        typeof(MemoryFloat));
                                }

                                break;

                            // Constant words
                            case "ConstantWords":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ConstantWords,
                                        typeof(ConstantWord));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ConstantWords,
                                        typeof(ConstantWord));
                                }

                                break;

                            // Constant double words
                            case "ConstantDoubleWords":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ConstantDoubleWords,
                                        typeof(ConstantDoubleWord));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ConstantDoubleWords,
                                        typeof(ConstantDoubleWord));
                                }

                                break;

                            // Constant floats
                            case "ConstantMemoryFloats":
                                // The element is named ConstantMemoryFloats while the element type
                                // is ConstantFloat. The name has to stay exactly as WriteXml
                                // writes it, or this case would never match.
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ConstantMemoryFloats,
                                        typeof(ConstantFloat));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ConstantMemoryFloats,
                                        typeof(ConstantFloat));
                                }

                                break;

                            // CustomSymbols
                            case "CustomSymbols":
                                // The custom symbols read here are only part of the final list.
                                // After the loop, symbols taken from step counters and shift bit
                                // registers can be appended to this same collection, numbered on
                                // from its count at that moment.
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.CustomSymbols,
                                        typeof(CustomSymbol));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.CustomSymbols,
                                        typeof(CustomSymbol));
                                }

                                break;

                            // Timers
                            case "Timers":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Timers,
                                        typeof(TimerTM));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Timers,
                                        typeof(TimerTM));
                                }

                                break;

                            // Counters
                            case "Counters":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Counters,
                                        typeof(Counter));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Counters,
                                        typeof(Counter));
                                }

                                break;

                            // Fast counters
                            case "FastCounters":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.FastCounters,
                                        typeof(FastCounter));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.FastCounters,
                                        typeof(FastCounter));
                                }

                                break;

                            // Registers
                            case "Registers":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Registers,
                                        typeof(Register));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Registers,
                                        typeof(Register));
                                }

                                break;

                            // Drums
                            case "Drums":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Drums,
                                        typeof(Drum));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Drums,
                                        typeof(Drum));
                                }

                                break;

                            // Shift bit registers
                            case "ShiftBitRegisters":
                                // The symbols of the shift bit registers and step counters read in
                                // this case and the StepCounters case are handled again after the
                                // loop. Their per-bit and per-step symbol lists may be turned into
                                // extra custom symbols. That pass runs only once every element has
                                // been read, so the order of these elements in the file does not
                                // affect it.
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ShiftBitRegisters,
                                        typeof(ShiftBitRegister));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ShiftBitRegisters,
                                        typeof(ShiftBitRegister));
                                }

                                break;

                            // Step counters
                            case "StepCounters":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.StepCounters,
                                        typeof(StepCounter));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.StepCounters,
                                        typeof(StepCounter));
                                }

                                break;

                            // Schedule blocks
                            case "ScheduleBlocks":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ScheduleBlocks,
                                        typeof(ScheduleBlock));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.ScheduleBlocks,
                                        typeof(ScheduleBlock));
                                }

                                break;

                            // Pids
                            case "Pids":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Pids,
                                        typeof(Pid));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.Pids,
                                        typeof(Pid));
                                }

                                break;

                            // Message block
                            case "MessageBlocks":
                                // Message blocks have no Custom reader. In quick load the existing
                                // list is emptied first, so the plain reader rebuilds it from the
                                // file instead of adding to entries already in Value; in a normal
                                // load the fresh object's list is used as it is. WriteXml matches
                                // this by writing message blocks with the plain helper in both of
                                // its branches.
                                if (this.IsQuickLoad)
                                {
                                    softwareConfiguration.MessageBlocks.Clear();
                                }

                                ReadWriteXmlHelper.ReadObjectCollection(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.MessageBlocks,
                                    typeof(MessageBlock));
                                break;

                            // Function blocks
                            case "FunctionBlocks":
                                // Function blocks go through dedicated helpers that take no
                                // element type. In quick save WriteXml writes them with
                                // WriteFunctionBlocksCollectionCustom together with
                                // ValueBase.FunctionBlocks; otherwise it uses
                                // WriteFunctionBlocksCollection.
                                if (this.IsQuickLoad)
                                {
                                    // Quick load passes the existing FunctionBlocks collection to
                                    // the Custom reader; nothing here clears it first, unlike
                                    // MessageBlocks.
                                    ReadWriteXmlHelper.ReadFunctionBlockCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.FunctionBlocks);
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadFunctionBlockCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.FunctionBlocks);
                                }

                                break;

                            // Fast task configuration
                            case "FastTask":
                                // FastTask, MastTask and CpuBehavior use the single-object pattern
                                // with their own types and have no quick-load variant; in quick
                                // load the helper receives the existing object as its current
                                // value.
                                softwareConfiguration.FastTask = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.FastTask,
                                    typeof(FastTaskConfiguration)) as FastTaskConfiguration;
                                break;

                            // Task Configuration
                            case "MastTask":
                                softwareConfiguration.MastTask = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.MastTask,
                                    typeof(MastTaskConfiguration)) as MastTaskConfiguration;
                                break;

                            // CpuBehaviorConfiguration
                            case "CpuBehavior":
                                softwareConfiguration.CpuBehavior = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    softwareConfiguration.CpuBehavior,
                                    typeof(CpuBehaviorConfiguration)) as CpuBehaviorConfiguration;
                                break;

                            // Program execution configuration 
                            case "InstListBufferSize":
                                // Reads the buffer size with 0 as the helper's fallback. WriteXml
                                // leaves both buffer-size elements out when the value is 0, so a
                                // size of 0 is saved as no element at all. It then comes back as
                                // whatever the configuration already held, which in a normal load
                                // is the constructor's value.
                                softwareConfiguration.InstListBufferSize = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "ProgramBufferSize":
                                softwareConfiguration.ProgramBufferSize = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            
                            case "TraceTimeBase":
                                // Millisecond is the fallback given to the enum reader. WriteXml
                                // always writes this element, so a file it produced carries an
                                // explicit value.
                                softwareConfiguration.TraceTimeBase = ReadWriteXmlHelper.ReadEnum<TraceTimeBaseEnum>(reader, TraceTimeBaseEnum.Millisecond);
                                break;

                            // Motion task tables follow the two-way quick-load pattern. WriteXml
                            // writes them with the Custom variant and ValueBase in quick save, and
                            // with the plain helper otherwise.
                            case "MotionTaskTables":
                                if (this.IsQuickLoad)
                                {
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MotionTaskTables,
                                        typeof(MotionTaskTable));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.MotionTaskTables,
                                        typeof(MotionTaskTable ));
                                }
                                break;

                            case "UserFunctionPous":
                                // The three user function and user function block collections read
                                // from here on have no quick-load variant. The plain helper is
                                // used in both modes, with an explicit generic argument matching
                                // the element type.
                                ReadWriteXmlHelper.ReadObjectCollection<UserFunctionPou>(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.UserFunctionPous,
                                        typeof(UserFunctionPou));
                                break;

                            case "UserFunctionBlockPous":
                                ReadWriteXmlHelper.ReadObjectCollection<UserFunctionBlockPou>(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.UserFunctionBlockPous,
                                        typeof(UserFunctionBlockPou));
                                break;

                            case "UserDefineFunctionBlocks":
                                // The file holds only the user define function blocks that
                                // WriteXml chose to emit. Blocks it filtered out, because their
                                // symbol and comment were at defaults while WriteUsed was off, are
                                // simply absent here and are not recreated.
                                ReadWriteXmlHelper.ReadObjectCollection<UserDefineFunctionBlock>(
                                        reader,
                                        this.SerializerProvider,
                                        this.CurrentVersion,
                                        this.IsMetadata,
                                        softwareConfiguration.UserDefineFunctionBlocks,
                                        typeof(UserDefineFunctionBlock));
                                break;


                            // Unknown elements are not skipped as a whole. Read moves one node,
                            // into the element's children, and the loop then visits those children
                            // itself. A child whose name matches a case above is therefore handled
                            // as if it were a direct child of the configuration.
                            default:
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Steps over the current non-element node so the loop makes progress.
                        reader.Read();
                    }
                }
            }
            else
            {
                // Moves past the self-closing element. Nothing inside it is read, and the
                // configuration keeps its existing contents.
                reader.Read();
            }

            // Turns per-step symbols into custom symbols. For a step counter with Address "%SC1"
            // and StepSymbols ["A", "", "B"], two entries are added: "%SC1.0" with symbol A and
            // "%SC1.2" with symbol B, because the position counts every slot, including the empty
            // one that is skipped. If CustomSymbols held 5 entries before, the new entries get
            // Index 5 and 6. WriteXml in metadata mode parses such addresses to copy the symbols
            // back.
            foreach (StepCounter stepCounter in softwareConfiguration.StepCounters)
            {
                // A counter qualifies when its own Symbol is null or empty, or when CurrentVersion
                // is older than the project version the management level service returns for
                // StepCounterDiag. A counter that has a symbol in a file at or above that version
                // is left alone. Entries are appended without checking whether one with the same
                // address is already in CustomSymbols.
                if (string.IsNullOrEmpty(stepCounter.Symbol) ||
                    (this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(ManagementLevel.StepCounterDiag)))
                {
                    // Reset for each qualifying counter, so the address suffixes start at 0 for
                    // every counter.
                    int stepIndex = 0;
                    foreach (string stepSymbol in stepCounter.StepSymbols)
                    {
                        if (!string.IsNullOrEmpty(stepSymbol))
                        {
                            // Index is taken from Count before the Add, so new entries continue
                            // the list's numbering without gaps. The address text joins the
                            // counter's Address and the slot position with a dot.
                            softwareConfiguration.CustomSymbols.Add(new CustomSymbol
                                                                    {
                                                                        Address = string.Format("{0}.{1}", stepCounter.Address, stepIndex),
                                                                        Symbol = stepSymbol,
                                                                        Index = softwareConfiguration.CustomSymbols.Count
                                                                    });
                        }

                        // Incremented for every slot, empty or not, so an address suffix always
                        // equals the symbol's position in StepSymbols.
                        stepIndex++;
                    }
                }
            }

            // Applies the same rule to shift bit registers, with BitSymbols in place of
            // StepSymbols; the version gate uses the same StepCounterDiag management level. A
            // register at "%SBR2" with a symbol only in slot 3 yields one custom symbol,
            // "%SBR2.3". This pass runs after the step counter pass, so its entries come after
            // those in CustomSymbols and their Index values continue from there.
            foreach (ShiftBitRegister shiftBitRegister in softwareConfiguration.ShiftBitRegisters)
            {
                if (string.IsNullOrEmpty(shiftBitRegister.Symbol) ||
                    (this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(ManagementLevel.StepCounterDiag)))
                {
                    // Plays the same role as stepIndex above: it restarts at 0 for each register
                    // and counts empty slots too.
                    int bitIndex = 0;
                    foreach (string bitSymbol in shiftBitRegister.BitSymbols)
                    {
                        if (!string.IsNullOrEmpty(bitSymbol))
                        {
                            softwareConfiguration.CustomSymbols.Add(new CustomSymbol
                                                                    {
                                                                        Address = string.Format("{0}.{1}", shiftBitRegister.Address, bitIndex),
                                                                        Symbol = bitSymbol,
                                                                        Index = softwareConfiguration.CustomSymbols.Count
                                                                    });
                        }

                        bitIndex++;
                    }
                }
            }

            // Runs only after every POU collection and the extra custom symbols are in place, and
            // before Value is set, so whoever reads Value next sees the POUs already initialized.
            softwareConfiguration.InitializePouRungIdsAndIndexes();
            this.Value = softwareConfiguration;
        }

        /// <summary>
        /// Fills the POUs.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="pous">The POUs.</param>
        private void FillPous(XmlReader reader, ICollection<ProgramOrganizationUnits> pous)
        {
            // Uses the same walk as ReadXml. On an empty element it steps past with one Read;
            // otherwise it loops until the end tag with the name it started on, leaving the reader
            // on that end tag. It only ever adds to pous, never clears it, and keeps the POUs in
            // file order whatever their kind.
            if (!reader.IsEmptyElement)
            {
                string rootNode = reader.Name;
                while (!reader.EOF && ((reader.Name != rootNode) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // A ProgramOrganizationUnits child is read by an IlLadderPou adapter
                            // fetched from the provider for the current version and metadata flag;
                            // a new adapter is fetched for each child. The adapter's ReadXml has
                            // to move the reader past the element for the loop to advance. The
                            // direct cast throws InvalidCastException for a Value of another type,
                            // while a null Value is added as null.
                            case "ProgramOrganizationUnits":
                                ITypeSerializerAdapter ilLadderSerializerAdapter = this.SerializerProvider.GetSerializerAdapter(typeof(IlLadderPou), this.CurrentVersion, this.IsMetadata);
                                ilLadderSerializerAdapter.ReadXml(reader);
                                pous.Add((IlLadderPou)ilLadderSerializerAdapter.Value);
                                break;
                            // GrafcetPou children go through a GrafcetPou adapter in the same way
                            // and land in the same collection, interleaved with ladder POUs in
                            // file order.
                            case "GrafcetPou":
                                ITypeSerializerAdapter grafcetPouSerializerAdapter = this.SerializerProvider.GetSerializerAdapter(typeof(GrafcetPou), this.CurrentVersion, this.IsMetadata);
                                grafcetPouSerializerAdapter.ReadXml(reader);
                                pous.Add((GrafcetPou)grafcetPouSerializerAdapter.Value);
                                break;
                            // Other nodes are entered one at a time, as in ReadXml. This includes
                            // the Pous start tag on the first pass, since FillPous is called from
                            // the Pous case and that name matches neither label.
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
        }

        /// <inheritdoc/>
        public override void WriteXml(XmlWriter writer)
        {
            // With no Value nothing is written at all, not even empty collection elements.
            if (this.Value != null)
            {
                // These two out targets are shared across all custom symbols; each successful
                // parse overwrites them before they are used.
                int dtIndex;
                int stepIndex;

                // In metadata mode the custom symbols are copied back into the symbol lists of the
                // step counters and shift bit registers they name, the reverse of the expansion at
                // the end of ReadXml. This changes Value itself as a side effect of writing. It
                // has to run before the collections below are written so that those lists carry
                // the symbols. Outside metadata mode the lists are written as they stand.
                if (this.IsMetadata)
                {
                    // Update dictionary
                    foreach (CustomSymbol customSymbol in this.Value.CustomSymbols)
                    {
                        // Contains looks for the prefix anywhere in the address text. Symbols that
                        // name neither %SBR nor %SC stay ordinary custom symbols and are only
                        // written in the CustomSymbols element.
                        if (customSymbol.Address.Contains("%SBR"))
                        {
                            // Both parses must succeed. The last index becomes the bit position,
                            // and the index from ExtractIndexFromVariable picks the register. If
                            // either parse fails, the symbol is skipped for this copy-back but is
                            // still written with the other custom symbols.
                            if (AddressParser.ExtractLastIndexFromVariable(customSymbol.Address, out dtIndex)
                                && AddressParser.ExtractIndexFromVariable(customSymbol.Address, out stepIndex))
                            {
                                // Rebuilds the register address from stepIndex with invariant
                                // formatting; for example, stepIndex 2 gives "%SBR2". The lookup
                                // below needs this exact text.
                                string shiftBitRegisterAddress = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "%SBR{0}",
                                    stepIndex);

                                // Equals is an exact, case-sensitive comparison, and
                                // FirstOrDefault takes the first register with that address; no
                                // match gives null.
                                ShiftBitRegister shiftBitRegister = this.Value.ShiftBitRegisters.FirstOrDefault(e => e.Address.Equals(shiftBitRegisterAddress));

                                // A custom symbol that points at a register not in
                                // ShiftBitRegisters changes nothing.
                                if (shiftBitRegister != null)
                                {
                                    // dtIndex must be a valid position in BitSymbols. The symbol
                                    // text overwrites whatever that slot held, so when several
                                    // custom symbols name one slot, the last one in CustomSymbols
                                    // wins.
                                    shiftBitRegister.BitSymbols[dtIndex] = customSymbol.Symbol;
                                }
                            }
                        }
                        else if (customSymbol.Address.Contains("%SC"))
                        {
                            // Applies the same copy-back to step counters, for addresses that
                            // contain %SC but not %SBR, since the %SBR test comes first.
                            if (AddressParser.ExtractLastIndexFromVariable(customSymbol.Address, out dtIndex)
                                    && AddressParser.ExtractIndexFromVariable(customSymbol.Address, out stepIndex))
                            {
                                // For example, stepIndex 4 gives "%SC4", formatted with the
                                // invariant culture so the digits match the stored addresses.
                                string stepCounterAddress = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "%SC{0}",
                                    stepIndex);

                                StepCounter stepCounter =
                                    this.Value.StepCounters.FirstOrDefault(
                                        e => e.Address.Equals(stepCounterAddress));

                                // When no step counter has that address, the symbol has no effect
                                // on any counter.
                                if (stepCounter != null)
                                {
                                    // dtIndex must lie within StepSymbols; the last custom symbol
                                    // for a given slot decides that slot's value.
                                    stepCounter.StepSymbols[dtIndex] = customSymbol.Symbol;
                                }
                            }
                        }
                    }
                }

                // Software Pous
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Pous", this.Value.MastPous);

                // Store all Subroutines
                ReadWriteXmlHelper.WriteObjectCollection(
                writer,
                this.SerializerProvider,
                this.CurrentVersion,
                this.IsMetadata,
                "Subroutines",
                new System.Collections.ObjectModel.ObservableCollection<Subroutine>(this.Value.AllSubroutines));

                // Watch lists
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "WatchLists", this.Value.WatchLists);

                // Address allocation

                // Custom Symbols
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CustomSymbols", this.Value.CustomSymbols);

                // Constant words
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "ConstantWordsMemoryAllocation",
                    this.Value.ConstantWordsMemoryAllocation);

                // Memory bits
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "MemoryBitsMemoryAllocation",
                    this.Value.MemoryBitsMemoryAllocation);

                // Memory words
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "MemoryWordsMemoryAllocation",
                    this.Value.MemoryWordsMemoryAllocation);

                // Timers
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "TimersMemoryAllocation",
                    this.Value.TimersMemoryAllocation);

                // Counters
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "CountersMemoryAllocation",
                    this.Value.CountersMemoryAllocation);

                // Registers
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "RegistersMemoryAllocation",
                    this.Value.RegistersMemoryAllocation);

                // Drums
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "DrumsMemoryAllocation",
                    this.Value.DrumsMemoryAllocation);

                // Shift bit registers
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "SbrsMemoryAllocation",
                    this.Value.SbrsMemoryAllocation);

                // Step counters
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "ScsMemoryAllocation",
                    this.Value.ScsMemoryAllocation);

                // Fast counters
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "FcsMemoryAllocation",
                    this.Value.FcsMemoryAllocation);

                // Schedule blocks
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "SchsMemoryAllocation",
                    this.Value.SchsMemoryAllocation);

                // High speed counters
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "HscsMemoryAllocation",
                    this.Value.HscsMemoryAllocation);

                // Pto
                ReadWriteXmlHelper.WriteObject(
                    writer,
                    this.SerializerProvider,
                    this.CurrentVersion,
                    this.IsMetadata,
                    "PtosMemoryAllocation",
                    this.Value.PtosMemoryAllocation);

                // Before this point the order is Pous, Subroutines, WatchLists, CustomSymbols and
                // the thirteen allocation objects. Subroutines are written together from
                // AllSubroutines, and ReadXml splits them back by type. In quick save each
                // collection goes through a Custom helper that also receives the matching
                // ValueBase collection, except MessageBlocks, which uses the plain helper as on
                // the read side. The element names in both branches must match the case labels in
                // ReadXml exactly.
                if (this.IsQuickSave)
                {
                    // Memory bits
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "MemoryBits",
                        this.Value.MemoryBits,
                        this.ValueBase.MemoryBits);

                    // System bits
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "SystemBits",
                        this.Value.SystemBits,
                        this.ValueBase.SystemBits);

                    // System words
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "SystemWords",
                        this.Value.SystemWords,
                        this.ValueBase.SystemWords);

                    // Grafcet Steps
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "GrafcetSteps",
                        this.Value.GrafcetSteps,
                        this.ValueBase.GrafcetSteps);

                    // Memory words
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "MemoryWords",
                        this.Value.MemoryWords,
                        this.ValueBase.MemoryWords);

                    // Memory double words
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "MemoryDoubleWords",
                        this.Value.MemoryDoubleWords,
                        this.ValueBase.MemoryDoubleWords);

                    // Memory floats
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "MemoryFloats",
                        this.Value.MemoryFloats,
                        this.ValueBase.MemoryFloats);

                    // Constant words
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "ConstantWords",
                        this.Value.ConstantWords,
                        this.ValueBase.ConstantWords);

                    // Constant double words
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "ConstantDoubleWords",
                        this.Value.ConstantDoubleWords,
                        this.ValueBase.ConstantDoubleWords);

                    // Constant floats
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "ConstantMemoryFloats",
                        this.Value.ConstantMemoryFloats,
                        this.ValueBase.ConstantMemoryFloats);

                    // Timers
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "Timers",
                        this.Value.Timers,
                        this.ValueBase.Timers);

                    // Counters
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "Counters",
                        this.Value.Counters,
                        this.ValueBase.Counters);

                    // Fast counters
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "FastCounters",
                        this.Value.FastCounters,
                        this.ValueBase.FastCounters);

                    // Registers
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "Registers",
                        this.Value.Registers,
                        this.ValueBase.Registers);

                    // Drums
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "Drums",
                        this.Value.Drums,
                        this.ValueBase.Drums);

                    // Shift bit registers
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "ShiftBitRegisters",
                        this.Value.ShiftBitRegisters,
                        this.ValueBase.ShiftBitRegisters);

                    // Step counters
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "StepCounters",
                        this.Value.StepCounters,
                        this.ValueBase.StepCounters);

                    // Schedule blocks
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "ScheduleBlocks",
                        this.Value.ScheduleBlocks,
                        this.ValueBase.ScheduleBlocks);

                    // Pids
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "Pids",
                        this.Value.Pids,
                        this.ValueBase.Pids);

                    // Messages
                    ReadWriteXmlHelper.WriteObjectCollection(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "MessageBlocks",
                        this.Value.MessageBlocks);

                    // Function blocks
                    ReadWriteXmlHelper.WriteFunctionBlocksCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "FunctionBlocks",
                        this.Value.FunctionBlocks,
                        this.ValueBase.FunctionBlocks);

                    // Motion Task Tables
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "MotionTaskTables",
                        this.Value.MotionTaskTables,
                        this.ValueBase.MotionTaskTables);
                }
                else
                {
                    // Memory bits
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MemoryBits", this.Value.MemoryBits);

                    // System bits
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SystemBits", this.Value.SystemBits);

                    // System words
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "SystemWords", this.Value.SystemWords);

                    // Grafcet Steps
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "GrafcetSteps", this.Value.GrafcetSteps);

                    // Memory words
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MemoryWords", this.Value.MemoryWords);

                    // Memory double words
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MemoryDoubleWords", this.Value.MemoryDoubleWords);

                    // Memory floats
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MemoryFloats", this.Value.MemoryFloats);

                    // Constant words
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ConstantWords", this.Value.ConstantWords);

                    // Constant double words
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ConstantDoubleWords", this.Value.ConstantDoubleWords);

                    // Constant floats
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ConstantMemoryFloats", this.Value.ConstantMemoryFloats);

                    // Timers
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Timers", this.Value.Timers);

                    // Counters
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Counters", this.Value.Counters);

                    // Fast counters
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "FastCounters", this.Value.FastCounters);

                    // Registers
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Registers", this.Value.Registers);

                    // Drums
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Drums", this.Value.Drums);

                    // Shift bit registers
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ShiftBitRegisters", this.Value.ShiftBitRegisters);

                    // Step counters
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "StepCounters", this.Value.StepCounters);

                    // Schedule blocks
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ScheduleBlocks", this.Value.ScheduleBlocks);

                    // Pids
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Pids", this.Value.Pids);

                    // Messages
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MessageBlocks", this.Value.MessageBlocks);

                    // Function blocks
                    ReadWriteXmlHelper.WriteFunctionBlocksCollection(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "FunctionBlocks",
                        this.Value.FunctionBlocks);

                    // Motion Task Tables
                    ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MotionTaskTables", this.Value.MotionTaskTables);
                }

                // Task configuration
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "FastTask", this.Value.FastTask);
                // The fast task, MastTask and CpuBehavior objects are written the same way in both
                // modes, after all collections; ReadXml accepts them in any position.
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "MastTask", this.Value.MastTask);
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CpuBehavior", this.Value.CpuBehavior);

                // Program execution configuration 
                if(Value.InstListBufferSize != 0)
                    ReadWriteXmlHelper.WriteInteger(writer, "InstListBufferSize", Value.InstListBufferSize);

                // Zero sizes are left out. For example, a ProgramBufferSize of 0 produces no
                // element, while 512 produces one that ReadXml reads back with ReadInteger.
                if(Value.ProgramBufferSize != 0)
                    ReadWriteXmlHelper.WriteInteger(writer, "ProgramBufferSize", Value.ProgramBufferSize);

                // Written unconditionally, even when it holds Millisecond, the read side's
                // fallback.
                ReadWriteXmlHelper.WriteEnum(writer, "TraceTimeBase", Value.TraceTimeBase);

                // User function POUs and, next, user function block POUs are written in full in
                // every mode, with no quick-save variant and no filtering.
                ReadWriteXmlHelper.WriteObjectCollection(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "UserFunctionPous",
                        this.Value.UserFunctionPous);

                ReadWriteXmlHelper.WriteObjectCollection(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "UserFunctionBlockPous",
                        this.Value.UserFunctionBlockPous);

                // Writes a user define function block only if AreSymbolAndCommentByDefault returns
                // false for it, or if the provider's WriteUsed is set. For example, with WriteUsed
                // false and three blocks of which one has default symbol and comment, two blocks
                // are written. ToList builds the filtered list before the helper runs, so the
                // helper receives a fixed list rather than the lazy query.
                ReadWriteXmlHelper.WriteObjectCollection(
                        writer,
                        this.SerializerProvider,
                        this.CurrentVersion,
                        this.IsMetadata,
                        "UserDefineFunctionBlocks",
                        this.Value.UserDefineFunctionBlocks.Where(udfb =>
                                                udfb.AreSymbolAndCommentByDefault() == false || SerializerProvider.WriteUsed)
                                                           .ToList());
            }
        }
    }
}
