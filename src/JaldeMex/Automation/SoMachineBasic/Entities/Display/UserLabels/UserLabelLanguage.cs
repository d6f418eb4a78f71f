using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels
{
    /// <summary>
    /// A language of the user labels and its state (reference, resolved, activated).
    /// </summary>
    public class UserLabelLanguage
    {
        public UserLabelLanguageCode Code { get; set; }
        public string Name { get; set; }
        public bool IsReferenceLanguage { get; set; }
        public bool IsResolvedLanguage { get; set; }
        public bool IsActivated { get; set; }

        /// <summary>
        /// Takes the name and flags of a language read from a file; the code stays as it is.
        /// </summary>
        public void Load(UserLabelLanguage language)
        {
            Name = language.Name;
            IsReferenceLanguage = language.IsReferenceLanguage;
            IsResolvedLanguage = language.IsResolvedLanguage;
            IsActivated = language.IsActivated;
        }
    }
}
