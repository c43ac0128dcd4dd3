using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Stand-in for any DAO or service interface: records each call, answers from Returns by
    /// method name, else with an empty array or list, a default value or null.
    /// </summary>
    public class IrpFake : DispatchProxy
    {
        public List<(string Method, object[] Args)> Calls { get; } = new List<(string, object[])>();
        public Dictionary<string, Func<object[], object>> Returns { get; } = new Dictionary<string, Func<object[], object>>();

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            Calls.Add((targetMethod.Name, args));
            if (Returns.TryGetValue(targetMethod.Name, out var answer)) return answer(args);
            Type type = targetMethod.ReturnType;
            if (type == typeof(void)) return null;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>Builds a class with every interface it takes (directly or through a class it takes) faked.</summary>
    public class IrpFakes
    {
        private readonly Dictionary<Type, object> fakes = new Dictionary<Type, object>();

        public IrpFake Of<T>() => (IrpFake)Get(typeof(T));

        public object Get(Type type)
        {
            if (!fakes.TryGetValue(type, out object fake))
            {
                fake = DispatchProxy.Create(type, typeof(IrpFake));
                fakes[type] = fake;
            }
            return fake;
        }

        public T Build<T>() => (T)Build(typeof(T));

        private object Build(Type type)
        {
            ConstructorInfo ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            object[] args = ctor.GetParameters().Select(p =>
                p.ParameterType.IsInterface ? Get(p.ParameterType)
                : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType)
                : p.ParameterType == typeof(string) ? null
                : Build(p.ParameterType)).ToArray();
            return ctor.Invoke(args);
        }
    }
}
