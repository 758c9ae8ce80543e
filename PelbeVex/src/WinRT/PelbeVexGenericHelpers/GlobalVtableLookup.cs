/*
 * Registers two type lookups with the WinRT ComWrappers support when the module loads, so that the
 * listed managed objects handed to WinRT get a fixed set of COM interface entries and a runtime
 * class name. Both lookups switch on the exact Type.ToString() text, including generic arguments,
 * and return null for any other type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace WinRT.PelbeVexGenericHelpers
{

    internal static class GlobalVtableLookup
    {
        /// <summary>
        /// ModuleInitializer runs this before other code in the assembly uses its types, so the
        /// lookups are registered before the first object is passed to WinRT.
        /// </summary>
        [ModuleInitializer]
        internal static void InitializeGlobalVtableLookup()
        {
            ComWrappersSupport.RegisterTypeComInterfaceEntriesLookup(LookupVtableEntries);
            ComWrappersSupport.RegisterTypeRuntimeClassNameLookup(LookupRuntimeClassName);
        }

        /// <summary>
        /// HttpClientHandler and FileStream are exposed only as IDisposable, which WinRT sees as
        /// IClosable; this matches the name returned by LookupRuntimeClassName.
        /// </summary>
        private static ComWrappers.ComInterfaceEntry[] LookupVtableEntries(Type type)
        {
            string typeName = type.ToString();
            switch (typeName)
            {
                case "System.Net.Http.HttpClientHandler":
                case "System.IO.FileStream":
                    return
                    [
                        new ComWrappers.ComInterfaceEntry
                        {
                            IID = ABI.System.IDisposableMethods.IID,
                            Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                        }
                    ];
                // These four list types must match the strings exactly, including the element type
                // in brackets, so a List of any other element type falls through to null. They are
                // exposed through the non-generic IList and IEnumerable entries.
                case "System.Collections.ObjectModel.ReadOnlyCollection`1[PelbeVex.Wrappers.Interfaces.IPTOptionWrapper]":
                case "System.Collections.ObjectModel.ReadOnlyCollection`1[PelbeVex.Helpers.Xml.Interfaces.IXmlConstraintNodeWrapper]":
                case "System.Collections.Generic.List`1[PelbeVex.Wrappers.Interfaces.IPTOptionWrapper]":
                case "System.Collections.Generic.List`1[PelbeVex.Helpers.Xml.Interfaces.IXmlConstraintNodeWrapper]":
                    return
                    [
                        new ComWrappers.ComInterfaceEntry
                        {
                            IID = ABI.System.Collections.IListMethods.IID,
                            Vtable = ABI.System.Collections.IListMethods.AbiToProjectionVftablePtr
                        },
                        new ComWrappers.ComInterfaceEntry
                        {
                            IID = ABI.System.Collections.IEnumerableMethods.IID,
                            Vtable = ABI.System.Collections.IEnumerableMethods.AbiToProjectionVftablePtr
                        }
                    ];
            }
            return null;
        }

        private static string LookupRuntimeClassName(Type type)
        {
            string typeName = type.ToString();
            switch (typeName)
            {
                case "System.Net.Http.HttpClientHandler":
                case "System.IO.FileStream":
                    return "Windows.Foundation.IClosable";
                case "System.Collections.ObjectModel.ReadOnlyCollection`1[PelbeVex.Wrappers.Interfaces.IPTOptionWrapper]":
                case "System.Collections.ObjectModel.ReadOnlyCollection`1[PelbeVex.Helpers.Xml.Interfaces.IXmlConstraintNodeWrapper]":
                case "System.Collections.Generic.List`1[PelbeVex.Wrappers.Interfaces.IPTOptionWrapper]":
                case "System.Collections.Generic.List`1[PelbeVex.Helpers.Xml.Interfaces.IXmlConstraintNodeWrapper]":
                    // This name must match the entries that LookupVtableEntries returns for the
                    // same types, so both switches have to be changed together.
                    return "Microsoft.UI.Xaml.Interop.IBindableVector";
            }
            return null;
        }
    }
}
