/*
 * Extension method that creates an object of a type found by name in an assembly. It picks the
 * public constructor whose parameter types equal the runtime types of the given arguments.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace Klient
{
    public static class AssemblyExtensions
    {

        public static object CreateInstance(this Assembly a, string typeName, params object[] pars)
        {
            Type t = a.GetType(typeName);

            List<Type> types = new List<Type>();

            foreach (object par in pars)
            {
                types.Add(par.GetType());
            }


            ConstructorInfo ci = t.GetConstructor(types.ToArray());

            // When no public constructor takes exactly these parameter types, the caller gets null
            // rather than an exception.
            if (ci == null)
                return null;

            return ci.Invoke(pars);
        }



    }
}
