/*
 * Checks for and restores a vault directory kept beside a path under the name path plus ".vault":
 * CheckVault only tests that it exists, while CopyVault deletes it in mode 2 or otherwise copies
 * its files into path.
 */
using System;
using System.IO;

namespace ShreeEwayBill
{
    public class Vault
    {
        public string CheckVault(string user, string path)
        {
            if (!Directory.Exists(path + ".vault"))
            {
                return path + " has no vault";
            }
            return "ok::";
        }

        public string CopyVault(string user, string path, string password, int mode)
        {
            try
            {
                string vault = path + ".vault";
                if (mode == 2)
                {
                    Directory.Delete(vault, true);
                }
                else
                {
                    foreach (string file in Directory.GetFiles(vault, "*", SearchOption.AllDirectories))
                    {
                        // Keeps each file's place under the vault, so vault/a/b.txt lands at
                        // path/a/b.txt and overwrites any file already there.
                        string target = Path.Combine(path, Path.GetRelativePath(vault, file));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target, true);
                    }
                }
            }
            catch (Exception e1)
            {
                return e1.Message;
            }
            return "ok::";
        }
    }
}
