/*
 * Resolves the type named by the string with Type.GetType and creates an instance through its
 * parameterless constructor.
 */
using System;
namespace com.welvidex.feecalc.util
{
    public class DynamicClass
    {
        public static Object getInstance(string driverClassName)
        {
            object instance = null;
            Type t = Type.GetType(driverClassName);
            instance = Activator.CreateInstance(t);
            return instance;


        }
    }
}
