/*
 * Loads a set of AUTOSAR files into a newly created domain and records problems in an ImportResult
 * instead of throwing. ReadDocument replaces any existing domain, and the AutosarDomain setter
 * disposes the old one, before the files are loaded. Failures while creating the domain or loading
 * the files become import errors. Each unresolved reference left in the loaded model becomes one
 * warning naming the element path, the target path and both types. AutosarModel dereferences the
 * domain, so it needs a domain to be set.
 */
using GenTool_CsDataServerDomAsr4;
using GenTool_CsDataServerDomAsr4.Iface;
using System;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Parser
{
  class AutosarDocumentReader
  {
    private IDomain autosarDomain;

    #region properties
    internal IDomain AutosarDomain
    {
      get
      {
        return this.autosarDomain;
      }
      set
      {
        // Replacing an existing domain disposes it first, so a model taken from it must not be
        // used after the next ReadDocument.
        if (this.autosarDomain != null)
        {
          this.ResetDomain();
        }

        this.autosarDomain = value;
      }
    }

    internal IAUTOSAR AutosarModel
    {
      get
      {
        return this.AutosarDomain.Model;
      }
    }
    #endregion

    #region public methods
    public bool ReadDocument(string[] files, ImportResult result)
    {
      // If CreateDomain failed, the setter stores null and the && short-circuit returns false
      // without trying to load.
      this.AutosarDomain = this.CreateDomain(result);
      return this.AutosarDomain != null && this.LoadASRFile(files, result);
    }
    #endregion
    #region private methods
    private IDomain CreateDomain(ImportResult result)
    {
      IDomain idomain = null;
      try
      {
        idomain = DomainFactory.Instance.Create();
      }
      catch (Exception e)
      {
        result.AddImportError(e.Message);
      }

      return idomain;
    }

    private bool LoadASRFile(string[] files, ImportResult result)
    {
      if (this.AutosarDomain != null)
      {
        try
        {
          AutosarDomain.Load(files, true);
          // Unresolved references do not fail the load; each one is reported as a warning and the
          // method still returns true.
          foreach (IARRef<IReferrable> obj in AutosarModel.UnresolvedReferences)
          {
            var path = GetAsrPathLabel(obj);
            var value = obj.Value;
            var type = GenerateTypeString(obj.GetType());
            var destType = GenerateTypeString(obj.DestType);

            result.AddImportWarning("Unresolved reference:, ElementPath: " + path + ", TargetPath: " + value + ", ElementType: " + type + ", TargetType: " + destType);
          }
        }
        catch (Exception e)
        {
          result.AddImportError(e.Message);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Builds a short type label. For a ReferrableType value it is the ToString text without its
    /// first character. Otherwise it is the name of the given Type, or of the object's runtime
    /// type, with a leading "V" or "I" removed, so "IFoo" becomes "Foo". Null yields an empty
    /// string.
    /// </summary>
    private string GenerateTypeString(object obj)
    {
      var type = string.Empty;

      if (obj != null)
      {
        if (obj is ReferrableType)
        {
          var reft = (obj as GenTool_CsDataServerDomAsr4.Iface.ReferrableType?);
          type = reft.ToString().Substring(1);
        }
        else
        {
          Type t = null;
          if (obj is Type)
          {
            t = obj as Type;
          }
          else
          {
            t = obj.GetType();
          }

          if (null != t)
          {
            if (t.Name.StartsWith("V") || t.Name.StartsWith("I"))
            {
              type = t.Name.Substring(1);
            }
            else
            {
              type = t.Name;
            }
          }
        }
      }

      return type;
    }

    /// <summary>
    /// If the reference is itself referrable, its own AsrPath is used. Otherwise the method climbs
    /// up to three Owner links and takes the first referrable owner's AsrPath, adding one "/.." per
    /// step climbed. For example, a referrable owner two steps up at "/Pkg/Comp" gives
    /// "/Pkg/Comp/../..". If nothing referrable is found, or the path is empty, the result is
    /// "&lt;no path&gt;".
    /// </summary>
    private string GetAsrPathLabel(GenTool_CsDataServerDomAsr4.Iface.IARRef obj)
    {
      var path = string.Empty;
      GenTool_CsDataServerDomAsr4.Iface.IReferrable referrable = null;
      Meta.Iface.IMetaObjectInstance owner = null;
      GenTool_CsDataServerDomAsr4.Iface.IARRef owner2 = null;

      referrable = obj as GenTool_CsDataServerDomAsr4.Iface.IReferrable;
      owner = obj as Meta.Iface.IMetaObjectInstance;
      owner2 = obj as GenTool_CsDataServerDomAsr4.Iface.IARRef;
      if (referrable != null)
      {
        path = referrable.AsrPath;
      }
      else
      {
        if (owner != null)
        {
          owner = owner.Owner;
        }
        else if (owner2 != null)
        {
          owner = owner2.Owner;
        }
        else
        {
          path = "<no path>";
        }
        if (owner != null)
        {
          referrable = owner as GenTool_CsDataServerDomAsr4.Iface.IReferrable;
          if (referrable != null)
          {
            path = referrable.AsrPath + "/..";
          }
          else if (owner != null)
          {
            if (owner != null)
            {
              owner = owner.Owner;
            }
            else
            {
              path = "<no path>";
            }
            if (owner != null)
            {
              referrable = owner as GenTool_CsDataServerDomAsr4.Iface.IReferrable;
              if (referrable != null)
              {
                path = referrable.AsrPath + "/../..";
              }
              else
              {
                if (owner != null)
                {
                  owner = owner.Owner;
                }
                else
                {
                  path = "<no path>";
                }
                if (owner != null)
                {
                  referrable = owner as GenTool_CsDataServerDomAsr4.Iface.IReferrable;
                  if (referrable != null)
                  {
                    path = referrable.AsrPath + "/../../..";
                  }
                  else
                  {
                    path = "<no path>";
                  }
                }
              }
            }
          }
        }
      }

      if (String.IsNullOrEmpty(path))
      {
        path = "<no path>";
      }

      return path;
    }

    /// <summary>
    /// Expects a domain to be set; the AutosarDomain setter checks for that before calling this.
    /// </summary>
    internal void ResetDomain()
    {
      this.autosarDomain.Dispose();
      this.autosarDomain = null;
    }
    #endregion
  }
}
