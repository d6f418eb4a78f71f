/*
 * Converts metadata between a byte array and a MetaDataEntity, with the project version passed in
 * both directions.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using System;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    public interface IMetadataPersistence
    {
        MetaDataEntity ConvertMetadatasCompiloToPc(byte[] metadataBytes, Version projectVersion);
        byte[] ConvertMetadatasPcToCompilo(MetaDataEntity metaDataEntity, Version projectVersion);
    }
}
