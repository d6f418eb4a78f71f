namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels
{
    /// <summary>
    /// The mnemonic that identifies a user label across its translations.
    /// </summary>
    public class UserLabelMnemonic
    {
        public UserLabelMnemonic()
        {
        }

        public UserLabelMnemonic(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
