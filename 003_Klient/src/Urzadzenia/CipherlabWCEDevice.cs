/*
 * Reads the device serial number by reflection from an assembly loaded by relative path. It
 * instantiates Cipherlab.SystemAPI.Member and its nested SysInfo, calls GetSysInfo with that
 * SysInfo object, then reads the object's SerialNum field.
 */
using System;
using System.Reflection;

namespace Klient.Urzadzenia
{
    class CipherlabWCEDevice
    {
        private readonly string _library = @"Libraries\SystemCE_Net.dll";

        public string GetSerialNumber()
        {
            try
            {
                Type memberClassType = GetMemberClassType();
                object memberClass = Activator.CreateInstance(memberClassType);
                Type sysInfoClassType = memberClassType.GetNestedType("SysInfo", BindingFlags.Static);
                object sysInfoClass = Activator.CreateInstance(sysInfoClassType);
                object[] arguments = { sysInfoClass };
                MethodInfo method = memberClassType.GetMethod("GetSysInfo");
                method.Invoke(memberClass, arguments);
                FieldInfo serialNumberField = sysInfoClass.GetType().GetField("SerialNum");
                return serialNumberField.GetValue(sysInfoClass).ToString();
            }
            catch
            {
                // Any failure, such as a missing file, type, method or field, yields an empty
                // string rather than an exception.
                return string.Empty;
            }
        }

        private Type GetMemberClassType()
        {
            Assembly assembly = Assembly.LoadFrom(_library);
            return assembly.GetType("Cipherlab.SystemAPI.Member");
        }
    }
}
