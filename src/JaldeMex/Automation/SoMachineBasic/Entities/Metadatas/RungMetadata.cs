using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The name, main comment and comment lines of one rung.
    /// </summary>
    public class RungMetadata
    {
        public RungMetadata()
        {
            Comments = new Collection<ObjectMetadata>();
        }

        public Collection<ObjectMetadata> Comments { get; set; }

        public bool IsLadderSelected { get; set; }

        public string MainComment { get; set; }

        public string Name { get; set; }

        public int RungIndex { get; set; }

        /// <summary>
        /// True when every member still holds the value of a new instance.
        /// </summary>
        public bool IsDefault()
        {
            return string.IsNullOrEmpty(MainComment)
                && string.IsNullOrEmpty(Name)
                && (Comments == null || Comments.Count == 0)
                && !IsLadderSelected
                && RungIndex == 0;
        }
    }
}
