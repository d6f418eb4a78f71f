/*
 * Declares loading user settings from a path and saving them.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    public interface IUserSettingsPersistence
    {
        bool LoadUserSettings(string fullName);
        void SaveUserSettings(string fullName, string propertyToSave);
    }
}
