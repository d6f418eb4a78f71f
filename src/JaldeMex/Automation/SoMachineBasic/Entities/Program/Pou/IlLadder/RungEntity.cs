using System;
using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder
{
    /// <summary>
    /// One rung: its ladder elements, its IL lines with comments, name, label and main comment.
    /// </summary>
    public class RungEntity
    {
        public RungEntity()
        {
            LadderElements = new Collection<LadderEntity>();
            InstructionLines = new Collection<InstructionLineEntity>();
        }

        public Collection<LadderEntity> LadderElements { get; set; }

        public Collection<InstructionLineEntity> InstructionLines { get; set; }

        public string Name { get; set; }

        public string MainComment { get; set; }

        public string Label { get; set; }

        public bool IsLadderSelected { get; set; }

        /// <summary>
        /// Run-time id, not saved; given by SoftwareConfiguration.InitializePouRungIdsAndIndexes.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Run-time position of the rung in its POU, not saved; set by SoftwareConfiguration.InitializePouRungIdsAndIndexes.
        /// </summary>
        public int Index { get; set; }
    }
}
