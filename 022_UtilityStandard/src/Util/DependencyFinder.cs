/*
 * Checks that classes in an assembly can be built from a Unity container. It first copies the
 * container's registrations into a map from registered type to mapped type. Then it walks each
 * eligible class's public constructor parameters recursively, replacing interfaces with their
 * mapped implementation. The walk throws an Exception with the chain of types when an interface
 * has no mapping outside System or Microsoft namespaces, or when a type reappears in its own
 * chain. The static collections are shared, so calls running at the same time use the same lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Unity;
namespace Utility.Standard.Util
{
    public class DependencyFinder
    {
        /// <summary>
        /// Both collections are static and shared by all calls. Both are cleared on each call, so
        /// mappings from earlier containers do not carry over.
        /// </summary>
        static List<Type> typesAlreadyVerified = new List<Type>();
        static Dictionary<Type, Type> typeMaps = new Dictionary<Type, Type>();
        /// <summary>
        /// Success is signalled only by returning null; every problem surfaces as an exception.
        /// </summary>
        public static string FindDependency(Assembly assembly, IUnityContainer unityContainer)
        {
            typesAlreadyVerified.Clear();
            typeMaps.Clear();
            foreach(IContainerRegistration registration in unityContainer.Registrations)
            {
                // If a registered type appears more than once, the first registration's mapping is
                // kept and later ones are ignored.
                if (!typeMaps.ContainsKey(registration.RegisteredType))
                {
                    typeMaps.Add(registration.RegisteredType, registration.MappedToType);
                }
            }
            foreach (Type type in assembly.GetTypes())
            {
                    if (isTypeToBeChecked(type))
                    {
                        List<Type> currentChain = new List<Type>();
                        currentChain.Add(type);
                        FindChain(type, currentChain);
                    }

            }
            return null;
        }
        private static void FindChain(Type parentType, List<Type> currentChainTypes)
        {
            // Parameters of all public constructors are pooled, so a class with two constructors
            // must satisfy both, not only the one Unity would pick.
            List<Type> parameterTypes = getConstructorParametersType(parentType);
            foreach (Type parameterType in parameterTypes)
            {
                Type innerType = parameterType;
                // Only interface parameters go through the map; concrete class parameters are
                // followed as they are.
                if (parameterType.IsInterface)
                {
                    if (!typeMaps.ContainsKey(innerType))
                    {
                        // A missing mapping is reported unless the interface belongs to a System
                        // or Microsoft namespace.
                        if (innerType.Namespace == null || (!innerType.Namespace.StartsWith("Microsoft.") && !innerType.Namespace.StartsWith("System.") && innerType.Namespace != "System"))
                        {
                            StringBuilder sb1 = new StringBuilder();
                            foreach(Type t in currentChainTypes)
                            {
                                sb1.Append(t.ToString() + " => ");
                            }
                            sb1.Append(innerType.ToString());
                            // For example, the chain A, B followed by an unmapped interface IC
                            // gives the sequence "A => B => IC".
                            throw new Exception("Type is not registered for dependency injection: " + innerType.ToString()+", Calling Sequence: "+ sb1.ToString());
                        }
                    }
                    else
                    {
                        innerType = typeMaps[innerType];
                    }
                }
                // For example, with chain A, B, C and an inner type of B, the message lists "B =>
                // C => B", starting from the first occurrence.
                if (currentChainTypes.Any(a => a == innerType))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Cyclic dependency found for the following types. ");
                    bool startAppending = false;
                    foreach (Type t in currentChainTypes)
                    {
                        if(t == innerType)
                        {
                            startAppending = true;
                        }
                        if (startAppending)
                        {
                            sb.Append(t.ToString() + " => ");
                        }
                    }
                    sb.Append(innerType.ToString());
                    throw new Exception(sb.ToString());
                }
                if (isTypeToBeChecked(innerType))
                {
                    // Each branch gets its own copy of the chain, so sibling parameters do not see
                    // each other's entries.
                    List<Type> newChain = new List<Type>();
                    newChain.AddRange(currentChainTypes);
                    newChain.Add(innerType);
                    FindChain(innerType, newChain);
                }
            }
            // A type is recorded only after all its parameters pass; a throw leaves it unrecorded.
            typesAlreadyVerified.Add(parentType);
        }
        private static bool isTypeToBeChecked(Type type)
        {
            // Namespace is null for types in the global namespace; such classes are checked.
            if (type.IsClass && !type.FullName.StartsWith("<") && type.GetConstructors().Length > 0 && !typesAlreadyVerified.Contains(type) && (type.Namespace == null || (!type.Namespace.StartsWith("Microsoft.") && !type.Namespace.StartsWith("System.") && type.Namespace != "System")))
            {
                return true;
            }
            return false;
        }
        private static List<Type> getConstructorParametersType(Type type)
        {
            // GetConstructors returns only public instance constructors, so a class with none is
            // skipped by isTypeToBeChecked.
            ConstructorInfo[] constructorInfos = type.GetConstructors();
            List<Type> params1 = new List<Type>();
            foreach(ConstructorInfo info in constructorInfos)
            {
                params1.AddRange(info.GetParameters().Select(a => a.ParameterType).ToList());
            }
            return params1;
        }
    }
}
