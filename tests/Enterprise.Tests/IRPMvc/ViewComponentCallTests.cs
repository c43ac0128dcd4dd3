/*
 * Walks the IL of every method in the compiled-view assemblies, one instruction at a time. For
 * each IViewComponentHelper.InvokeAsync call it pairs the most recent ViewComponent ComponentName
 * getter with the most recent anonymous-type constructor. The theory then checks the resulting
 * (view, component, member names, member types) tuples against the component's Invoke parameters.
 * The opcode table and OperandSize together keep the decoder aligned on instruction boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// ASP.NET Core binds <c>Component.InvokeAsync(name, new { ... })</c> to the component's Invoke
    /// parameters by name; a member under another name is dropped and the parameter gets its default.
    /// This reads the IL of the compiled views of 004 and 019 and checks every such call: it binds
    /// displayPage, and a member whose type a parameter has carries that parameter's name.
    /// </summary>
    public class ViewComponentCallTests
    {
        /// <summary>
        /// Built once by reflecting over every OpCodes field and keyed by OpCode.Value. Two-byte
        /// opcodes are keyed by the same short value that the decoder composes from their 0xFE
        /// prefix.
        /// </summary>
        private static readonly Dictionary<short, OpCode> OpCodesByValue = typeof(OpCodes)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (OpCode)f.GetValue(null))
            .ToDictionary(o => o.Value);

        public static IEnumerable<object[]> Assemblies()
        {
            // Each assembly is located through one component type it contains, so the name passed
            // to Assembly.Load matches the loaded build.
            yield return new object[] { typeof(global::IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent).Assembly.GetName().Name };
            yield return new object[] { typeof(global::EntMvc.Core.Components.PVMenu.PVMenuViewComponent).Assembly.GetName().Name };
        }

        [Theory]
        [MemberData(nameof(Assemblies))]
        public void CompiledViewsPassComponentArgumentsUnderTheInvokeParameterNames(string assemblyName)
        {
            Assembly assembly = Assembly.Load(assemblyName);
            List<(string View, Type Component, string[] Names, Type[] Types)> calls = FindCalls(assembly).ToList();
            // Guards against a vacuous pass: if the scan found no calls, the theory would
            // otherwise check nothing.
            Assert.NotEmpty(calls);

            var faults = new List<string>();
            foreach (var call in calls)
            {
                ParameterInfo[] parameters = call.Component.GetMethod("Invoke").GetParameters();
                // The name match ignores case, so a member named DisplayPage satisfies the
                // displayPage parameter.
                if (parameters.Any(p => p.Name == "displayPage") && !call.Names.Contains("displayPage", StringComparer.OrdinalIgnoreCase))
                    faults.Add($"{call.View} -> {call.Component.Name}: no displayPage in ({string.Join(", ", call.Names)})");
                for (int i = 0; i < call.Names.Length; i++)
                {
                    // A member is checked only against parameters of its exact type. For example,
                    // a string member "page" facing string parameters displayPage and title is
                    // reported as "page is none of displayPage/title". A member whose type matches
                    // no parameter is not checked.
                    ParameterInfo[] sameType = parameters.Where(p => p.ParameterType == call.Types[i]).ToArray();
                    if (sameType.Length > 0 && !sameType.Any(p => string.Equals(p.Name, call.Names[i], StringComparison.OrdinalIgnoreCase)))
                        faults.Add($"{call.View} -> {call.Component.Name}: {call.Names[i]} is none of {string.Join("/", sameType.Select(p => p.Name))}");
                }
            }
            // All faults are gathered first so that one failure lists every mismatched call.
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
        }

        /// <summary>
        /// Pairs, in each method body, the last <c>XViewComponent.ComponentName</c> read and the last
        /// anonymous object built before a call of <see cref="IViewComponentHelper.InvokeAsync(string, object)"/>.
        /// </summary>
        private static IEnumerable<(string, Type, string[], Type[])> FindCalls(Assembly assembly)
        {
            Type[] types;
            // If some types fail to load, the ones that did load are still scanned; the
            // exception's array holds nulls in place of the failed types.
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

            foreach (Type type in types)
            {
                // DeclaredOnly keeps an inherited method from being scanned again under every
                // derived type.
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Abstract and extern methods have no body and are skipped.
                    byte[] il = method.GetMethodBody()?.GetILAsByteArray();
                    if (il == null)
                        continue;
                    // The pairing state starts fresh in each method body, so nothing carries over
                    // between methods.
                    Type component = null;
                    ConstructorInfo anonymous = null;
                    for (int pos = 0; pos < il.Length;)
                    {
                        // A 0xFE byte prefixes a two-byte opcode. For example, bytes FE 01 compose
                        // the value 0xFE01.
                        short value = il[pos] == 0xFE ? (short)(0xFE00 | il[pos + 1]) : il[pos];
                        OpCode op = OpCodesByValue[value];
                        // This moves past the opcode bytes only, so pos now points at the operand.
                        pos += op.Size;
                        if (op == OpCodes.Call || op == OpCodes.Callvirt || op == OpCodes.Newobj)
                        {
                            MethodBase target = null;
                            // The operand is a four-byte metadata token, resolved with the generic
                            // context of the type and method. Any token that fails to resolve
                            // leaves target null, and the instruction is ignored.
                            try { target = method.Module.ResolveMethod(BitConverter.ToInt32(il, pos), type.IsGenericType ? type.GetGenericArguments() : null, method.IsGenericMethod ? method.GetGenericArguments() : null); }
                            catch (Exception) { }
                            if (target?.Name == "get_ComponentName" && typeof(ViewComponent).IsAssignableFrom(target.DeclaringType))
                                component = target.DeclaringType;
                            else if (target is ConstructorInfo ctor && ctor.DeclaringType.Name.StartsWith("<>f__AnonymousType"))
                                anonymous = ctor;
                            else if (target?.Name == "InvokeAsync" && target.DeclaringType == typeof(IViewComponentHelper) && component != null && anonymous != null)
                            {
                                ParameterInfo[] members = anonymous.GetParameters();
                                // If the method sits in a nested type, such as an async state
                                // machine, the view is reported under the outer type's name.
                                yield return ((type.DeclaringType ?? type).Name, component, members.Select(p => p.Name).ToArray(), members.Select(p => p.ParameterType).ToArray());
                                // Clearing both fields means the next InvokeAsync is paired only
                                // if it has its own component read and anonymous object.
                                component = null;
                                anonymous = null;
                            }
                        }
                        // The call opcodes did not advance past their token, so this single step
                        // skips every instruction's operand.
                        pos += OperandSize(op, il, pos);
                    }
                }
            }
        }

        private static int OperandSize(OpCode op, byte[] il, int pos)
        {
            switch (op.OperandType)
            {
                case OperandType.InlineNone: return 0;
                case OperandType.ShortInlineBrTarget:
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar: return 1;
                case OperandType.InlineVar: return 2;
                case OperandType.InlineI8:
                case OperandType.InlineR: return 8;
                // A switch operand is a four-byte count followed by four bytes per target. For
                // example, three targets take 4 + 12 = 16 bytes.
                case OperandType.InlineSwitch: return 4 + 4 * BitConverter.ToInt32(il, pos);
                // Tokens, four-byte integers and floats, and long branch targets all take four
                // bytes.
                default: return 4;
            }
        }
    }
}
