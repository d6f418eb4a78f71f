using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The metadata of a user function POU: description, password, objects and call depth.
    /// </summary>
    public class UserFunctionPouMetadata : PouMetadata
    {
        public UserFunctionPouMetadata()
        {
            UserFunctionObjects = new Collection<UserFunctionObject>();
        }

        public int PouIndex { get; set; }

        public string Description { get; set; }

        public string Password { get; set; }

        public Collection<UserFunctionObject> UserFunctionObjects { get; set; }

        public int Depth { get; set; }
    }
}
