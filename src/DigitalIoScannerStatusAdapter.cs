/*
 * Reads and writes a DigitalIoScannerStatus as XML through the shared base PLC object reader and
 * writer helpers. Reading builds a new object, fills it while walking to the matching end element,
 * and only then stores it in Value. Writing outputs nothing when Value is null.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
  /// <summary>
  /// This class convert a Digital IO scanner parameter set   to and read data from a XML database file.
  /// </summary>
  internal class DigitalIoScannerStatusAdapter : SerializerAdapterBase<DigitalIoScannerStatus>
  {
    #region CTOR

    public DigitalIoScannerStatusAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService,
      Version version, bool isMetadata)
    : base(provider, managementLevelService, version, isMetadata)
    {
    }

    #endregion

    #region APIs

    public override void ReadXml(XmlReader reader)
    {
      DigitalIoScannerStatus hwConfig = new DigitalIoScannerStatus();
      if (!reader.IsEmptyElement)
      {
        string ParentName = reader.Name;
        // The loop ends at EOF or at the end tag named like the start element. Element nodes are
        // not read here, so progress depends on the shared reader advancing.
        while (!(reader.EOF || (reader.Name  == ParentName && reader.NodeType == XmlNodeType.EndElement)))
        {
          if (reader.NodeType == XmlNodeType.Element)
          {
            switch (reader.Name)
            {
              // Every element name reaches this default branch.
              default:
                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, hwConfig);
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
        // An empty element has no end tag, so one Read skips it and Value gets a default object.
        reader.Read();
      }     
      this.Value = hwConfig;
    }

    public override void WriteXml(XmlWriter writer)
    {
      if (this.Value != null)
      {
        MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);     
      }
    }
    #endregion
  }
}
