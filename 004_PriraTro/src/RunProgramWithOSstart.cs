/*
 * Adds or removes a value named MyApp under the current user's Run registry key, holding this
 * assembly's path in quotes, so Windows starts the program at user logon while the value is set.
 */
using Microsoft.Win32;
using System;
using System.Reflection;

namespace PriraTro
{
    public class RunProgramWithOSstart
    {
        private RegistryKey _registryKeyApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        
        public void SetRegistryKey()
        {
            try{
                _registryKeyApp.SetValue("MyApp", "\"" + Assembly.GetExecutingAssembly().Location + "\"");
            }catch (Exception exc){
            }
        }

        public void DeleteRegistryKey()
        {
            try{
                _registryKeyApp.DeleteValue("MyApp", false);
            }catch (Exception exc){
            }
        }

    }
}
