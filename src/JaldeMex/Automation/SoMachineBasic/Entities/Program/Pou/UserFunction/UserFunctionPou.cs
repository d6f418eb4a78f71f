using System.Collections.ObjectModel;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// A user function: IL/ladder code with its parameters, description and optional password protection.
    /// </summary>
    public class UserFunctionPou : IlLadderPou
    {
        public UserFunctionPou()
        {
            UserFunctionObjects = new Collection<UserFunctionObject>();
        }

        public Collection<UserFunctionObject> UserFunctionObjects { get; set; }

        public string Description { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The encrypted content as read from a protected file (base64).
        /// </summary>
        public string Crypted { get; set; }

        /// <summary>
        /// A unit with a password is protected: it is saved encrypted and loaded locked.
        /// </summary>
        public bool IsProtected
        {
            get { return !string.IsNullOrEmpty(Password); }
        }

        public bool IsLocked { get; private set; }

        public Collection<UserFunctionObject> InputObjects
        {
            get { return ObjectsOfType(UserFunctionObjectType.VarInput); }
        }

        public Collection<UserFunctionObject> OutputObjects
        {
            get { return ObjectsOfType(UserFunctionObjectType.VarOutput); }
        }

        public void Lock()
        {
            IsLocked = true;
        }

        public void Unlock()
        {
            IsLocked = false;
        }

        private Collection<UserFunctionObject> ObjectsOfType(UserFunctionObjectType type)
        {
            return new Collection<UserFunctionObject>(UserFunctionObjects.Where(o => o.Type == type).ToList());
        }
    }
}
