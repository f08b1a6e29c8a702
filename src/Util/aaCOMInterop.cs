/*
 * Writes a COM-visible class's registry entry under HKEY_CLASSES_ROOT. The entry holds the class's
 * full name, an Implemented Categories subkey, an optional Control subkey, and the assembly's code
 * base under InprocServer32. Unregistering deletes that whole key tree.
 */
using System;
using Microsoft.Win32;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Writes and removes the registry keys of a COM-visible class, called from its
    /// ComRegisterFunction and ComUnregisterFunction.
    /// </summary>
    public static class aaCOMInterop
    {
        private static string ClassKey(Type t)
        {
            // Both methods build the key name the same way, from the GUID in braces and upper
            // case, so unregistering finds the key that registering wrote.
            return @"CLSID\{" + t.GUID.ToString().ToUpperInvariant() + "}";
        }

        public static void ComRegister(Type t, bool control)
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ClassKey(t)))
            {
                key.SetValue(null, t.FullName);
                key.CreateSubKey("Implemented Categories").Close();
                if (control)
                {
                    key.CreateSubKey("Control").Close();
                }
                using (RegistryKey server = key.CreateSubKey("InprocServer32"))
                {
                    server.SetValue("CodeBase", t.Assembly.CodeBase);
                }
            }
        }

        public static void ComUnregister(Type t)
        {
            // The false argument means an absent key raises no exception.
            Registry.ClassesRoot.DeleteSubKeyTree(ClassKey(t), false);
        }
    }
}
