/*
 * Supplies the importer's lookup and mapping helpers. It does a depth-first search for a namespace
 * by name, either under a given parent or across every top-level namespace of the library. It also
 * gives the set of functional endpoints a communication object uses as source or target. Finally,
 * it translates PDU type names and string encoding names into the function bus enums. The helpers
 * keep no state and can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using INamespace = ZenraRo.FunctionBus.Editing.INamespace;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    using ZenraRo.FunctionBus.Editing;
    internal static class FBUtils
    {
        /// <summary>
        /// Finds the specified namespace in the library. If a parent namespace is specified then any sub namespace
        /// matching the specified name is also taken into account.
        /// </summary>
        /// <param name="name">The namespace name to find</param>
        /// <param name="parentNamespace">The optional parent namespace</param>
        /// <param name="library">The function bus library which defines the top level namespaces</param>
        /// <returns>The first matching namespace or null if not found.</returns>
        internal static INamespace FindNamespace(string name, INamespace parentNamespace, IFunctionBusLibrary library)
        {
            // When a parent is given, only its descendants are searched, never the parent itself,
            // and the library is not read.
            if (parentNamespace != null)
            {
                return FindSubnameSpaceRecursive(name, parentNamespace);
            }

            // The search is pre-order and depth-first: each top-level namespace is checked, then
            // its whole subtree, before the next one. So a nested match under an earlier namespace
            // wins over a matching top-level namespace later in the list.
            foreach (INamespace subNs in library.Namespaces)
            {
                if (subNs.Name == name)
                {
                    return subNs;
                }

                // A null from the subtree search means there is no match below this namespace, so
                // the loop moves on to the next top-level one.
                INamespace ns = FindSubnameSpaceRecursive(name, subNs);
                if (ns != null)
                {
                    return ns;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up a namespace (with name "name") in "parentNs" and in all of its child namespaces.
        /// </summary>
        /// <param name="name">The name of the namespace we are looking for.</param>
        /// <param name="parentNs">The namespace whose child namespaces are searched.</param>
        /// <returns>Returns the found namespace or null (if not found).</returns>
        private static INamespace FindSubnameSpaceRecursive(string name, INamespace parentNs)
        {
            // This is the same pre-order walk one level down. The recursion goes as deep as the
            // namespaces are nested, and the first match in enumeration order is returned.
            foreach (INamespace subNameSpace in parentNs.Subnamespaces)
            {
                if (subNameSpace.Name == name)
                {
                    return subNameSpace;
                }
                INamespace ns = FindSubnameSpaceRecursive(name, subNameSpace);
                if (ns != null)
                {
                    return ns;
                }
            }
            return null;
        }

        /// <summary>
        /// Union drops endpoints that appear in both the source and target lists, using default
        /// equality, and yields source endpoints first.
        /// </summary>
        internal static IEnumerable<IFunctionalEndPoint> FEPs(this ICommunicationObject co)
        {
            return co.SourceFEPs.Union(co.TargetFEPs);
        }

        /// <summary>
        /// Compares against resource strings with exact, case-sensitive equality, and each
        /// recognised name maps to the enum member of the same name.
        /// </summary>
        internal static bool MapPduType(string pduType, out PDUTypeType fbPduType)
        {
            if (pduType == Properties.Resources.ContainerIPdu)
            {
                fbPduType = PDUTypeType.ContainerIPdu;
                return true;
            }

            if (pduType == Properties.Resources.DcmIPdu)
            {
                fbPduType = PDUTypeType.DcmIPdu;
                return true;
            }

            if (pduType == Properties.Resources.GeneralPurposePdu)
            {
                fbPduType = PDUTypeType.GeneralPurposePdu;
                return true;
            }

            if (pduType == Properties.Resources.GeneralPurposeIPdu)
            {
                fbPduType = PDUTypeType.GeneralPurposeIPdu;
                return true;
            }

            if (pduType == Properties.Resources.ISignalIPdu)
            {
                fbPduType = PDUTypeType.ISignalIPdu;
                return true;
            }

            if (pduType == Properties.Resources.MultiplexedIPdu)
            {
                fbPduType = PDUTypeType.MultiplexedIPdu;
                return true;
            }

            if (pduType == Properties.Resources.NmPdu)
            {
                fbPduType = PDUTypeType.NmPdu;
                return true;
            }

            if (pduType == Properties.Resources.NPdu)
            {
                fbPduType = PDUTypeType.NPdu;
                return true;
            }

            if (pduType == Properties.Resources.UserDefinedPdu)
            {
                fbPduType = PDUTypeType.UserDefinedPdu;
                return true;
            }
            
            if (pduType == Properties.Resources.UserDefinedIPdu)
            {
                fbPduType = PDUTypeType.UserDefinedIPdu;
                return true;
            }

            if (pduType == Properties.Resources.XcpPdu)
            {
                fbPduType = PDUTypeType.XcpPdu;
                return true;
            }

            if (pduType == Properties.Resources.J1939DcmIPdu)
            {
                fbPduType = PDUTypeType.J1939DcmIPdu;
                return true;
            }

            if (pduType == Properties.Resources.SecuredIPdu)
            {
                fbPduType = PDUTypeType.SecuredIPdu;
                return true;
            }

            // With no match, ISignalIPdu is still assigned because an out parameter must be set.
            // Callers must check the false result rather than use this value.
            fbPduType = PDUTypeType.ISignalIPdu;
            return false;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "utf-8" or "UTF8" yields Undefined, as do null
        /// and empty input.
        /// </summary>
        internal static StringEncoding MapStringTypeEncoding(string stringEncoding)
        {
            if (stringEncoding == "ISO-8859-1")
            {
                return StringEncoding.ISO_8859_1;
            }

            if (stringEncoding == "ISO-8859-2")
            {
                return StringEncoding.ISO_8859_2;
            }

            if (stringEncoding == "UTF-16")
            {
                return StringEncoding.UTF_16;
            }

            if (stringEncoding == "UTF-8")
            {
                return StringEncoding.UTF_8;
            }

            if (stringEncoding == "WINDOWS-1252")
            {
                return StringEncoding.WINDOWS_1252;
            }

            return StringEncoding.Undefined;
        }
    }
}
