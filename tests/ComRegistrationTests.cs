using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class ComRegistrationTests
    {
        /// <summary>
        /// Runs each class's registration hooks as the registration tool does (Mono has no
        /// RegistrationServices): the class key names the class, only the server list
        /// configurator registers as a control, and unregistering removes the key.
        /// </summary>
        [Fact]
        public void RegistrationHooks_WriteAndRemoveTheClassKeys()
        {
            var hooked = typeof(aaPenProperties).Assembly.GetTypes().Where(t => Hook<ComRegisterFunctionAttribute>(t) != null).ToList();
            Assert.Equal(new[] { "aaHistClientReportRunner", "aaHistClientWorkbookRunner", "aaPenProperties", "aaServerListConfigurator" },
                hooked.Select(t => t.Name).OrderBy(n => n));
            foreach (Type t in hooked)
            {
                string key = @"CLSID\{" + t.GUID.ToString().ToUpperInvariant() + "}";
                Hook<ComRegisterFunctionAttribute>(t).Invoke(null, new object[] { t });
                using (RegistryKey written = Registry.ClassesRoot.OpenSubKey(key))
                {
                    Assert.Equal(t.FullName, written.GetValue(null));
                    Assert.Equal(t == typeof(aaServerListConfigurator), written.GetSubKeyNames().Contains("Control", StringComparer.OrdinalIgnoreCase));
                }
                Hook<ComUnregisterFunctionAttribute>(t).Invoke(null, new object[] { t });
                Assert.Null(Registry.ClassesRoot.OpenSubKey(key));
            }
        }

        static MethodInfo Hook<T>(Type t) where T : Attribute
        {
            return t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.IsDefined(typeof(T)));
        }
    }
}
