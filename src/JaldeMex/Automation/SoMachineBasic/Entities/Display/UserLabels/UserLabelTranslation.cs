using System.Collections.Generic;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels
{
    /// <summary>
    /// A user label: its mnemonic and its text in each language.
    /// </summary>
    public class UserLabelTranslation
    {
        public UserLabelTranslation()
        {
            TranslationValues = new Dictionary<UserLabelLanguageCode, string>();
        }

        public UserLabelMnemonic Mnemonic { get; set; }
        public Dictionary<UserLabelLanguageCode, string> TranslationValues { get; set; }
    }
}
