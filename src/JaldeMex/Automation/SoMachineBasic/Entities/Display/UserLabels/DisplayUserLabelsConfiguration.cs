using System;
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels
{
    /// <summary>
    /// The user labels of the display: the languages and the translated labels.
    /// </summary>
    public class DisplayUserLabelsConfiguration
    {
        /// <summary>
        /// Holds one language per language code, since reading a file only updates the languages already here.
        /// </summary>
        public DisplayUserLabelsConfiguration()
        {
            Languages = new Collection<UserLabelLanguage>();
            Translations = new Collection<UserLabelTranslation>();
            foreach (UserLabelLanguageCode code in Enum.GetValues(typeof(UserLabelLanguageCode)))
            {
                Languages.Add(new UserLabelLanguage { Code = code, Name = code.ToString() });
            }
        }

        public Collection<UserLabelLanguage> Languages { get; set; }
        public Collection<UserLabelTranslation> Translations { get; set; }
    }
}
