/*
 * Manages a local machine account named ShVaultUser and a vault through the Vault type, based on
 * command-line arguments. With exactly two arguments, the first one (compared case-insensitively
 * via ToUpper) selects UNLOCK, DELETEUSER or DELETEVAULT, and the second is passed to the vault
 * calls. Any other argument count just creates the account. Every step returns "ok::" on success
 * or an error message, which is written to the console without stopping the steps after it.
 */
using System;
using ShreeEwayBill;
using System.Security.Permissions;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;



namespace ShVaultApp
{
    class Program
    {
        static void Main(string[] args)
        {
            
            // With two arguments whose first word matches no command, nothing happens.
            if(args.Length ==2)
            {
                string st = args[0];

                if (st.ToUpper() == "UNLOCK")
                {
                    Vault v1 = new Vault();
                   string str = v1.CheckVault("tst", args[1]);
                   if (str != "ok::")
                   {
                       System.Console.Write(str);

                   }
                   // This runs even if CheckVault returned an error; the DELETEVAULT branch makes
                   // the same call but passes 2 instead of 0 as the last argument.
                   str = v1.CopyVault("test",  args[1], "test",0);
                   if (str != "ok::")
                   {
                       System.Console.Write(str);

                   }

                }
                // Any existing account is removed before CreateUser adds it again.
                if (st.ToUpper() == "DELETEUSER")
                {
                   using PrincipalContext context = new PrincipalContext(ContextType.Machine);
                   using UserPrincipal user1 = UserPrincipal.FindByIdentity(context, "ShVaultUser");

                   if (user1 != null)
                   {
                       user1.Delete();
                   }

                    string str = CreateUser();
                    if (str != "ok::")
                    {
                        System.Console.Write(str);

                    }

                }

                if (st.ToUpper() == "DELETEVAULT")
                {
                    Vault v1 = new Vault();
                    string str = v1.CheckVault("tst", args[1]);
                    if (str != "ok::")
                    {
                        System.Console.Write(str);

                    }
                    str = v1.CopyVault("test", args[1], "test", 2);
                    if (str != "ok::")
                    {
                        System.Console.Write(str);

                  }

                }

            
            }
            else
            {
                string str = CreateUser();
                if (str != "ok::")
                {
                    System.Console.Write(str);

                }
            }
        }

        /// <summary>
        /// Binds through the WinNT provider to the local computer and returns the exception message
        /// instead of throwing, so callers only compare against "ok::".
        /// </summary>
        public static string CreateUser()
        {
            try
            {
                using DirectoryEntry AD = new DirectoryEntry("WinNT://" +
                    Environment.MachineName + ",computer");
                using DirectoryEntry NewUser = AD.Children.Add("ShVaultUser", "user");
                NewUser.Invoke("SetPassword", new object[] { "<VAULT_USER_PASSWORD>" });
                NewUser.Invoke("Put", new object[] { "Description", "Shree Vault User" });
                // The password and description are not saved until this call.
                NewUser.CommitChanges();

            }
            catch(Exception e1)
            {
                return e1.Message;
            }
            return "ok::";
        }
    }
}
