namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums
{
    /// <summary>
    /// Kind of high speed counter; Wrong marks an unusable type. Files store the member name.
    /// </summary>
    public enum HscTypeEnum
    {
        Wrong,
        CounterOrDownCounterBiPhases
    }
}
