/*
 * Prunes a function-bus library of child objects that are incomplete or were already dropped
 * elsewhere, then confirms that its three required top-level data-type members are still present.
 * Most child collections are only filtered against data.removedObjects. Namespaces, bindings and
 * provider info are visited again, and any item that leaves data.isObjectIncomplete set is removed
 * and reported as an error issue. All steps share data's flag, last invalid member, removed-object
 * set and path stack. Visit(IPredefinedDataTypes) resets the same state before its base visit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenraRo.FunctionBus.Persistency.Helpers;
using ZenraRo.FunctionBus.Persistency.Internal;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
  internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
  {
    /// <summary>
    /// Leaving data.isObjectIncomplete true on return tells the caller that the library itself is
    /// incomplete, with data.lastInvalidMember naming the member at fault.
    /// </summary>
    public override void Visit(IFunctionBusLibrary node)
    {
      //reset the object state
      data.isObjectIncomplete = false;
      // The flag and member name are shared with every other visit, so stale values from the last
      // object must be cleared before this one is judged.
      data.lastInvalidMember = string.Empty;
      // If the base visit marks the library incomplete, pruning is skipped and the flag stays set
      // for the caller.
      base.Visit(node);
      if (data.isObjectIncomplete)
      {
        return;
      }

      var participants = node.Participants;
      if (participants.Size > 0)
      {
        // i only advances when an element is kept, because RemoveElement shifts later elements
        // down. For [A, B, C] with B removed: A is kept and i becomes 1. B is removed and i stays
        // at 1. C now sits at index 1, is kept, and i becomes 2, which ends the loop. The other
        // filter loops below follow the same pattern.
        for (uint i = 0, iLib = 0; i < participants.Size; ++iLib)
        {
          IParticipant obj = participants.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            participants.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }
      if (data.isObjectIncomplete)
      {
        return;
      }

      //again, check that all namespaces are complete
      var namespaces = node.Namespaces;
      if (namespaces.Size > 0)
      {
        // The header has no increment, so iLib only advances at the end of the body. Elements
        // pruned through removedObjects take the continue and are not counted in the path index.
        for (uint i = 0, iLib = 0; i < namespaces.Size; )
        {
          INamespace obj = namespaces.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            namespaces.RemoveElement(obj);
            continue;
          }
          // This pushes a path segment so that a failing child's issue text shows where it sat.
          // RestoreLastPath below pops it on both branches, so the push and pop must stay paired.
          data.UpdateCurrentPath(obj, "Namespaces", iLib);
          PreVisit(obj);
          Visit(obj);
          PostVisit(obj);
          if (data.isObjectIncomplete)
          {
            // Recording the namespace in removedObjects lets later filter loops, such as the
            // AllNamespaces pass, drop every other reference to the same object.
            data.AddRemovedObject(obj);
            namespaces.RemoveElement(obj);
            issues.Add(
              new ValidationIssue
              {
                Severity = SeverityLevel.Error,
                Type = IssueType.MissingElement,
                Description = "Removed object " + data.currentObjectPath +
                              " because its member '" + data.lastInvalidMember +
                               "' is missing.",
                AffectedElements = new List<IFBModelObject>() { obj },
              });
            // The failure belongs to the child that was just removed, so the flag is cleared to
            // keep the library itself from being marked incomplete.
            data.isObjectIncomplete = false;
          }
          else
          {
            // Only a namespace that stays in the collection moves i forward. After a removal, the
            // next element has shifted into slot i.
            ++i;
          }
          data.RestoreLastPath();
          ++iLib;
        }
      }
      if (data.isObjectIncomplete)
      {
        return;
      }

      //ok now we do the same thing for the communication objects
      var commuObjects = node.CommunicationObjects;
      if (commuObjects.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < commuObjects.Size; ++iLib)
        {
          ICommunicationObject obj = commuObjects.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            commuObjects.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      //namespaces done, lets do data types
      var allNamespaces = node.AllNamespaces;
      if (allNamespaces.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < allNamespaces.Size; ++iLib)
        {
          // Any namespace dropped during the visit loop above is already in removedObjects, so
          // this pass removes it from the AllNamespaces collection as well.
          INamespace obj = allNamespaces.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            allNamespaces.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }
      if (data.isObjectIncomplete)
      {
        return;
      }

      var dataTypes = node.DataTypes;
      if (dataTypes.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < dataTypes.Size; ++iLib)
        {
          IDataType obj = dataTypes.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            dataTypes.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }
      if (data.isObjectIncomplete)
      {
        return;
      }

      //2 timings left to do.
      var timings = node.Timings;
      if (timings.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < timings.Size; ++iLib)
        {
          IAbstractTiming obj = timings.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            timings.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      //Now we do all the bindings:
      var ports = node.Ports;
      if (ports.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < ports.Size; ++iLib)
        {
          IPort obj = ports.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            ports.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      var Feps = node.FunctionalEndPoints;
      if (Feps.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < Feps.Size; ++iLib)
        {
          IFunctionalEndPoint obj = Feps.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            Feps.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      var bindings = node.Bindings;
      if (bindings.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < bindings.Size; )
        {
          IBinding obj = bindings.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            bindings.RemoveElement(obj);
            continue;
          }
          // Bindings use the same visit, remove and report cycle as namespaces. A binding that
          // fails is added to removedObjects and reported with its path and missing member.
          data.UpdateCurrentPath(obj, "Bindings", iLib);
          PreVisit(obj);
          Visit(obj);
          PostVisit(obj);
          if (data.isObjectIncomplete)
          {
            data.AddRemovedObject(obj);
            bindings.RemoveElement(obj);
            issues.Add(
              new ValidationIssue
              {
                Severity = SeverityLevel.Error,
                Type = IssueType.MissingElement,
                Description = "Removed object " + data.currentObjectPath +
                              " because its member '" + data.lastInvalidMember +
                               "' is missing.",
                AffectedElements = new List<IFBModelObject>() { obj },
              });
            data.isObjectIncomplete = false;
          }
          else
          {
            ++i;
          }
          data.RestoreLastPath();
          ++iLib;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      //all left is textencodings, linearEncodings, info and library parts
      var textEncodings = node.TextualEncodings;
      if (textEncodings.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < textEncodings.Size; ++iLib)
        {
          ITextualEncodings obj = textEncodings.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            textEncodings.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      var linEncodings = node.LinearEncodings;
      if (linEncodings.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < linEncodings.Size; ++iLib)
        {
          ILinearEncodings obj = linEncodings.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            linEncodings.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      var infos = node.ProviderInfo;
      if (infos.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < infos.Size; )
        {
          IProviderSpecificInfo obj = infos.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            infos.RemoveElement(obj);
            continue;
          }
          data.UpdateCurrentPath(obj, "ProviderInfo", iLib);
          // A null entry skips PreVisit, PostVisit and the provider visitor. It is kept only as
          // long as the flag stays clear.
          if (obj != null)
          {
            PreVisit(obj);
            // Provider info whose ProviderType has no registered visitor is not inspected here, so
            // the flag can't be set on its account.
            if (providerVisitors.ContainsKey(obj.ProviderType))
            {
              providerVisitors[obj.ProviderType].VisitAdditionalInfoObject(obj);
            }
            PostVisit(obj);
          }
          if (data.isObjectIncomplete)
          {
            // The failing info entry follows the same record, remove, report and reset steps as
            // failing namespaces and bindings.
            data.AddRemovedObject(obj);
            infos.RemoveElement(obj);
            issues.Add(
              new ValidationIssue
              {
                Severity = SeverityLevel.Error,
                Type = IssueType.MissingElement,
                Description = "Removed object " + data.currentObjectPath +
                              " because its member '" + data.lastInvalidMember +
                               "' is missing.",
                AffectedElements = new List<IFBModelObject>() { obj },
              });
            data.isObjectIncomplete = false;
          }
          else
          {
            ++i;
          }
          data.RestoreLastPath();
          // iLib is incremented after the path is restored, so the next entry's path segment gets
          // the next position.
          ++iLib;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      var parts = node.Parts;
      if (parts.Size > 0)
      {
        for (uint i = 0, iLib = 0; i < parts.Size; ++iLib)
        {
          ILibraryPart obj = parts.GetElement(i);
          if (data.removedObjects.Contains(obj))
          {
            parts.RemoveElement(obj);
            continue;
          }
          ++i;
        }
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      //and lastly, the top level datatypes.
      if (node.PredefinedDataTypeFactory != null &&
        data.removedObjects.Contains(node.PredefinedDataTypeFactory))
      {
        node.PredefinedDataTypeFactory = null;
      }

      // The factory is required, so its absence marks the library incomplete and names the member
      // for the caller's report.
      if (node.PredefinedDataTypeFactory == null)
      {
        data.isObjectIncomplete = true;
        data.lastInvalidMember = "PredefinedDataTypeFactory";
      }

      // The three required members are checked in a fixed order, and the first missing one stops
      // the method. Only that member's name is reported.
      if (data.isObjectIncomplete)
      {
        return;
      }

      // State data types get the same detach-then-require handling as the factory.
      if (node.StateDataTypes != null &&
        data.removedObjects.Contains(node.StateDataTypes))
      {
        node.StateDataTypes = null;
      }

      if (node.StateDataTypes == null)
      {
        data.isObjectIncomplete = true;
        data.lastInvalidMember = "StateDataTypes";
      }

      if (data.isObjectIncomplete)
      {
        return;
      }

      // VSIM data types get the same detach-then-require handling, and they are the last member
      // checked.
      if (node.VSIMDataTypes != null &&
        data.removedObjects.Contains(node.VSIMDataTypes))
      {
        node.VSIMDataTypes = null;
      }

      if (node.VSIMDataTypes == null)
      {
        data.isObjectIncomplete = true;
        data.lastInvalidMember = "VSIMDataTypes";
      }

      if (data.isObjectIncomplete)
      {
        return;
      }
    }

    /// <summary>
    /// Only the shared state is reset here before the base visit. Any incomplete flag it sets stays
    /// for the caller to act on.
    /// </summary>
    public override void Visit(IPredefinedDataTypes node)
    {
      //reset the object state
      data.isObjectIncomplete = false;
      data.lastInvalidMember = string.Empty;
      base.Visit(node);
      if (data.isObjectIncomplete)
      {
        return;
      }
    }
  }
}
