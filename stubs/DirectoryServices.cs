// Stand-in for the Windows account store: each account is a text file named after the user,
// holding its description, in the folder WinNT under Path.GetTempPath().
using System;
using System.IO;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        public static string Store = Path.Combine(Path.GetTempPath(), "WinNT");
        string name, description = "";

        public DirectoryEntry(string path)
        {
            name = path;
        }

        public void Dispose() { }

        public DirectoryEntries Children { get { return new DirectoryEntries(); } }

        public void Invoke(string methodName, params object[] args)
        {
            // Only a Put of Description is recorded in this stub; any other method or property is
            // ignored, whereas the real Invoke calls the named method on the underlying directory
            // object.
            if (methodName == "Put" && (string)args[0] == "Description")
            {
                description = (string)args[1];
            }
        }

        public void CommitChanges()
        {
            string file = Path.Combine(Store, name);
            if (File.Exists(file))
            {
                throw new Exception("The account " + name + " already exists.");
            }
            Directory.CreateDirectory(Store);
            File.WriteAllText(file, description);
        }
    }

    public class DirectoryEntries
    {
        public DirectoryEntry Add(string name, string schemaClassName)
        {
            return new DirectoryEntry(name);
        }
    }
}

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType) { }

        public void Dispose() { }
    }

    public class UserPrincipal : IDisposable
    {
        string file;

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            string file = Path.Combine(DirectoryEntry.Store, identityValue);
            return File.Exists(file) ? new UserPrincipal { file = file } : null;
        }

        public void Delete()
        {
            File.Delete(file);
        }

        public void Dispose() { }
    }
}
